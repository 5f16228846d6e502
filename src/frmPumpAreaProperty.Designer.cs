namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    partial class frmPumpAreaProperty
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPumpAreaProperty));
            this.prgPumpAreaInfo = new AxXtremePropertyGrid.AxPropertyGrid();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.prgPumpAreaInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // prgPumpAreaInfo
            // 
            this.prgPumpAreaInfo.Location = new System.Drawing.Point(0, 0);
            this.prgPumpAreaInfo.Name = "prgPumpAreaInfo";
            this.prgPumpAreaInfo.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("prgPumpAreaInfo.OcxState")));
            this.prgPumpAreaInfo.Size = new System.Drawing.Size(292, 238);
            this.prgPumpAreaInfo.TabIndex = 0;
            this.prgPumpAreaInfo.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.prgPumpAreaInfo_InplaceButtonDown);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(50, 250);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(159, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmPumpAreaProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 285);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.prgPumpAreaInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmPumpAreaProperty";
            this.Text = "frmPumpAreaProperty";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPumpAreaProperty_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.prgPumpAreaInfo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AxXtremePropertyGrid.AxPropertyGrid prgPumpAreaInfo;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
