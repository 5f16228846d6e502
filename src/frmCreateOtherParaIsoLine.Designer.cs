namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    partial class frmCreateOtherParaIsoLine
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
            this.lblUnit = new System.Windows.Forms.Label();
            this.nudInterval = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCreatAllCoalSeamGeoCell = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnReLoadTin = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbsoftLayerThick = new System.Windows.Forms.RadioButton();
            this.rbCoalThick = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(232, 32);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(47, 12);
            this.lblUnit.TabIndex = 9;
            this.lblUnit.Text = "单位:米";
            // 
            // nudInterval
            // 
            this.nudInterval.DecimalPlaces = 1;
            this.nudInterval.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudInterval.Location = new System.Drawing.Point(124, 27);
            this.nudInterval.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudInterval.Name = "nudInterval";
            this.nudInterval.Size = new System.Drawing.Size(99, 21);
            this.nudInterval.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "等值线间隔:";
            // 
            // btnCreatAllCoalSeamGeoCell
            // 
            this.btnCreatAllCoalSeamGeoCell.Location = new System.Drawing.Point(123, 160);
            this.btnCreatAllCoalSeamGeoCell.Name = "btnCreatAllCoalSeamGeoCell";
            this.btnCreatAllCoalSeamGeoCell.Size = new System.Drawing.Size(92, 25);
            this.btnCreatAllCoalSeamGeoCell.TabIndex = 3;
            this.btnCreatAllCoalSeamGeoCell.Text = "生成等值线";
            this.btnCreatAllCoalSeamGeoCell.UseVisualStyleBackColor = true;
            this.btnCreatAllCoalSeamGeoCell.Click += new System.EventHandler(this.btnCreatAllCoalSeamGeoCell_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(261, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "关闭";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.nudInterval);
            this.groupBox2.Controls.Add(this.lblUnit);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(10, 77);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(327, 66);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "等高线参数";
            // 
            // btnReLoadTin
            // 
            this.btnReLoadTin.Location = new System.Drawing.Point(10, 160);
            this.btnReLoadTin.Name = "btnReLoadTin";
            this.btnReLoadTin.Size = new System.Drawing.Size(88, 25);
            this.btnReLoadTin.TabIndex = 13;
            this.btnReLoadTin.Text = "重载后台数据";
            this.btnReLoadTin.UseVisualStyleBackColor = true;
            this.btnReLoadTin.Click += new System.EventHandler(this.btnReLoadTin_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbsoftLayerThick);
            this.groupBox1.Controls.Add(this.rbCoalThick);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(329, 48);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "计算类型";
            // 
            // rbsoftLayerThick
            // 
            this.rbsoftLayerThick.AutoSize = true;
            this.rbsoftLayerThick.Enabled = false;
            this.rbsoftLayerThick.Location = new System.Drawing.Point(194, 20);
            this.rbsoftLayerThick.Name = "rbsoftLayerThick";
            this.rbsoftLayerThick.Size = new System.Drawing.Size(83, 16);
            this.rbsoftLayerThick.TabIndex = 1;
            this.rbsoftLayerThick.Text = "软分层厚度";
            this.rbsoftLayerThick.UseVisualStyleBackColor = true;
            // 
            // rbCoalThick
            // 
            this.rbCoalThick.AutoSize = true;
            this.rbCoalThick.Checked = true;
            this.rbCoalThick.Location = new System.Drawing.Point(53, 20);
            this.rbCoalThick.Name = "rbCoalThick";
            this.rbCoalThick.Size = new System.Drawing.Size(71, 16);
            this.rbCoalThick.TabIndex = 0;
            this.rbCoalThick.TabStop = true;
            this.rbCoalThick.Text = "煤层厚度";
            this.rbCoalThick.UseVisualStyleBackColor = true;
            // 
            // frmCreateOtherParaIsoLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 196);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnReLoadTin);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCreatAllCoalSeamGeoCell);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmCreateOtherParaIsoLine";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "生成其他参数等值线";
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCreatAllCoalSeamGeoCell;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.NumericUpDown nudInterval;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnReLoadTin;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbsoftLayerThick;
        private System.Windows.Forms.RadioButton rbCoalThick;
    }
}
