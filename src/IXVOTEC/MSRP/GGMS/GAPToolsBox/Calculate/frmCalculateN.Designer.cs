namespace IXVOTEC.MSRP.GGMS.GAPToolsBox.Calculate
{
    partial class frmCalculateN
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpCalculateItem = new System.Windows.Forms.GroupBox();
            this.rbTRD = new System.Windows.Forms.RadioButton();
            this.rbARD = new System.Windows.Forms.RadioButton();
            this.rbPorosity = new System.Windows.Forms.RadioButton();
            this.lblPorosity = new System.Windows.Forms.Label();
            this.txtPorosity = new System.Windows.Forms.TextBox();
            this.lblARD = new System.Windows.Forms.Label();
            this.txtARD = new System.Windows.Forms.TextBox();
            this.lblTRD = new System.Windows.Forms.Label();
            this.txtTRD = new System.Windows.Forms.TextBox();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpCalculateItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpCalculateItem
            // 
            this.grpCalculateItem.Controls.Add(this.rbTRD);
            this.grpCalculateItem.Controls.Add(this.rbARD);
            this.grpCalculateItem.Controls.Add(this.rbPorosity);
            this.grpCalculateItem.Location = new System.Drawing.Point(12, 12);
            this.grpCalculateItem.Name = "grpCalculateItem";
            this.grpCalculateItem.Size = new System.Drawing.Size(300, 48);
            this.grpCalculateItem.TabIndex = 0;
            this.grpCalculateItem.TabStop = false;
            this.grpCalculateItem.Text = "计算项目";
            // 
            // rbPorosity
            // 
            this.rbPorosity.AutoSize = true;
            this.rbPorosity.Location = new System.Drawing.Point(16, 20);
            this.rbPorosity.Name = "rbPorosity";
            this.rbPorosity.Size = new System.Drawing.Size(59, 16);
            this.rbPorosity.TabIndex = 0;
            this.rbPorosity.Text = "孔隙率";
            this.rbPorosity.UseVisualStyleBackColor = true;
            this.rbPorosity.CheckedChanged += new System.EventHandler(this.rbCalculateItem_CheckedChanged);
            // 
            // rbARD
            // 
            this.rbARD.AutoSize = true;
            this.rbARD.Location = new System.Drawing.Point(112, 20);
            this.rbARD.Name = "rbARD";
            this.rbARD.Size = new System.Drawing.Size(59, 16);
            this.rbARD.TabIndex = 1;
            this.rbARD.Text = "视密度";
            this.rbARD.UseVisualStyleBackColor = true;
            this.rbARD.CheckedChanged += new System.EventHandler(this.rbCalculateItem_CheckedChanged);
            // 
            // rbTRD
            // 
            this.rbTRD.AutoSize = true;
            this.rbTRD.Location = new System.Drawing.Point(208, 20);
            this.rbTRD.Name = "rbTRD";
            this.rbTRD.Size = new System.Drawing.Size(59, 16);
            this.rbTRD.TabIndex = 2;
            this.rbTRD.Text = "真密度";
            this.rbTRD.UseVisualStyleBackColor = true;
            this.rbTRD.CheckedChanged += new System.EventHandler(this.rbCalculateItem_CheckedChanged);
            // 
            // lblPorosity
            // 
            this.lblPorosity.AutoSize = true;
            this.lblPorosity.Location = new System.Drawing.Point(20, 76);
            this.lblPorosity.Name = "lblPorosity";
            this.lblPorosity.Size = new System.Drawing.Size(77, 12);
            this.lblPorosity.TabIndex = 1;
            this.lblPorosity.Text = "孔隙率(%):";
            // 
            // txtPorosity
            // 
            this.txtPorosity.Location = new System.Drawing.Point(140, 72);
            this.txtPorosity.Name = "txtPorosity";
            this.txtPorosity.Size = new System.Drawing.Size(172, 21);
            this.txtPorosity.TabIndex = 2;
            // 
            // lblARD
            // 
            this.lblARD.AutoSize = true;
            this.lblARD.Location = new System.Drawing.Point(20, 106);
            this.lblARD.Name = "lblARD";
            this.lblARD.Size = new System.Drawing.Size(107, 12);
            this.lblARD.TabIndex = 3;
            this.lblARD.Text = "视密度ARD(t/m³):";
            // 
            // txtARD
            // 
            this.txtARD.Location = new System.Drawing.Point(140, 102);
            this.txtARD.Name = "txtARD";
            this.txtARD.Size = new System.Drawing.Size(172, 21);
            this.txtARD.TabIndex = 4;
            // 
            // lblTRD
            // 
            this.lblTRD.AutoSize = true;
            this.lblTRD.Location = new System.Drawing.Point(20, 136);
            this.lblTRD.Name = "lblTRD";
            this.lblTRD.Size = new System.Drawing.Size(107, 12);
            this.lblTRD.TabIndex = 5;
            this.lblTRD.Text = "真密度TRD(t/m³):";
            // 
            // txtTRD
            // 
            this.txtTRD.Location = new System.Drawing.Point(140, 132);
            this.txtTRD.Name = "txtTRD";
            this.txtTRD.Size = new System.Drawing.Size(172, 21);
            this.txtTRD.TabIndex = 6;
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new System.Drawing.Point(156, 170);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(75, 23);
            this.btnCalculate.TabIndex = 7;
            this.btnCalculate.Text = "计算";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(237, 170);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmCalculateN
            // 
            this.AcceptButton = this.btnCalculate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(326, 207);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.txtTRD);
            this.Controls.Add(this.lblTRD);
            this.Controls.Add(this.txtARD);
            this.Controls.Add(this.lblARD);
            this.Controls.Add(this.txtPorosity);
            this.Controls.Add(this.lblPorosity);
            this.Controls.Add(this.grpCalculateItem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCalculateN";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "孔隙率,视密度,真密度互算";
            this.grpCalculateItem.ResumeLayout(false);
            this.grpCalculateItem.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpCalculateItem;
        private System.Windows.Forms.RadioButton rbTRD;
        private System.Windows.Forms.RadioButton rbARD;
        private System.Windows.Forms.RadioButton rbPorosity;
        private System.Windows.Forms.Label lblPorosity;
        private System.Windows.Forms.TextBox txtPorosity;
        private System.Windows.Forms.Label lblARD;
        private System.Windows.Forms.TextBox txtARD;
        private System.Windows.Forms.Label lblTRD;
        private System.Windows.Forms.TextBox txtTRD;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.Button btnClose;
    }
}
