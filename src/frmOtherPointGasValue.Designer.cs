namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    partial class frmOtherPointGasValue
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbsoftLayerThick = new System.Windows.Forms.RadioButton();
            this.rbCoalThick = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.txtAnyPressure = new System.Windows.Forms.TextBox();
            this.bntExcuteAnyPressure = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnInputCoorFromMap = new System.Windows.Forms.Button();
            this.numericYValue = new System.Windows.Forms.NumericUpDown();
            this.numericXValue = new System.Windows.Forms.NumericUpDown();
            this.lblY = new System.Windows.Forms.Label();
            this.lblX = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnReLoadTin = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericYValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericXValue)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbsoftLayerThick);
            this.groupBox1.Controls.Add(this.rbCoalThick);
            this.groupBox1.Location = new System.Drawing.Point(9, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(329, 48);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "计算类型";
            // 
            // rbsoftLayerThick
            // 
            this.rbsoftLayerThick.AutoSize = true;
            this.rbsoftLayerThick.Enabled = false;
            this.rbsoftLayerThick.Location = new System.Drawing.Point(199, 20);
            this.rbsoftLayerThick.Name = "rbsoftLayerThick";
            this.rbsoftLayerThick.Size = new System.Drawing.Size(83, 16);
            this.rbsoftLayerThick.TabIndex = 3;
            this.rbsoftLayerThick.Text = "软分层厚度";
            this.rbsoftLayerThick.UseVisualStyleBackColor = true;
            // 
            // rbCoalThick
            // 
            this.rbCoalThick.AutoSize = true;
            this.rbCoalThick.Checked = true;
            this.rbCoalThick.Location = new System.Drawing.Point(58, 20);
            this.rbCoalThick.Name = "rbCoalThick";
            this.rbCoalThick.Size = new System.Drawing.Size(71, 16);
            this.rbCoalThick.TabIndex = 2;
            this.rbCoalThick.TabStop = true;
            this.rbCoalThick.Text = "煤层厚度";
            this.rbCoalThick.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblUnit);
            this.groupBox2.Controls.Add(this.txtAnyPressure);
            this.groupBox2.Controls.Add(this.bntExcuteAnyPressure);
            this.groupBox2.Location = new System.Drawing.Point(8, 172);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(327, 49);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "计算及结果";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(266, 24);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(47, 12);
            this.lblUnit.TabIndex = 2;
            this.lblUnit.Text = "单位:米";
            // 
            // txtAnyPressure
            // 
            this.txtAnyPressure.BackColor = System.Drawing.SystemColors.Control;
            this.txtAnyPressure.Location = new System.Drawing.Point(173, 19);
            this.txtAnyPressure.Name = "txtAnyPressure";
            this.txtAnyPressure.ReadOnly = true;
            this.txtAnyPressure.Size = new System.Drawing.Size(82, 21);
            this.txtAnyPressure.TabIndex = 1;
            // 
            // bntExcuteAnyPressure
            // 
            this.bntExcuteAnyPressure.Location = new System.Drawing.Point(75, 18);
            this.bntExcuteAnyPressure.Name = "bntExcuteAnyPressure";
            this.bntExcuteAnyPressure.Size = new System.Drawing.Size(68, 24);
            this.bntExcuteAnyPressure.TabIndex = 0;
            this.bntExcuteAnyPressure.Text = "执行计算";
            this.bntExcuteAnyPressure.UseVisualStyleBackColor = true;
            this.bntExcuteAnyPressure.Click += new System.EventHandler(this.bntExcuteAnyPressure_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnInputCoorFromMap);
            this.groupBox3.Controls.Add(this.numericYValue);
            this.groupBox3.Controls.Add(this.numericXValue);
            this.groupBox3.Controls.Add(this.lblY);
            this.groupBox3.Controls.Add(this.lblX);
            this.groupBox3.Location = new System.Drawing.Point(9, 73);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(326, 83);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "计算位置输入";
            // 
            // btnInputCoorFromMap
            // 
            this.btnInputCoorFromMap.Location = new System.Drawing.Point(227, 54);
            this.btnInputCoorFromMap.Name = "btnInputCoorFromMap";
            this.btnInputCoorFromMap.Size = new System.Drawing.Size(75, 23);
            this.btnInputCoorFromMap.TabIndex = 7;
            this.btnInputCoorFromMap.Text = "图选坐标";
            this.btnInputCoorFromMap.UseVisualStyleBackColor = true;
            this.btnInputCoorFromMap.Click += new System.EventHandler(this.btnInputCoorFromMap_Click);
            // 
            // numericYValue
            // 
            this.numericYValue.DecimalPlaces = 2;
            this.numericYValue.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericYValue.Location = new System.Drawing.Point(199, 21);
            this.numericYValue.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericYValue.Name = "numericYValue";
            this.numericYValue.Size = new System.Drawing.Size(103, 21);
            this.numericYValue.TabIndex = 5;
            // 
            // numericXValue
            // 
            this.numericXValue.DecimalPlaces = 2;
            this.numericXValue.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericXValue.Location = new System.Drawing.Point(48, 21);
            this.numericXValue.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericXValue.Name = "numericXValue";
            this.numericXValue.Size = new System.Drawing.Size(103, 21);
            this.numericXValue.TabIndex = 6;
            // 
            // lblY
            // 
            this.lblY.AutoSize = true;
            this.lblY.Location = new System.Drawing.Point(179, 25);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(17, 12);
            this.lblY.TabIndex = 3;
            this.lblY.Text = "Y:";
            // 
            // lblX
            // 
            this.lblX.AutoSize = true;
            this.lblX.Location = new System.Drawing.Point(25, 25);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(17, 12);
            this.lblX.TabIndex = 4;
            this.lblX.Text = "X:";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(260, 241);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(72, 25);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnReLoadTin
            // 
            this.btnReLoadTin.Location = new System.Drawing.Point(12, 241);
            this.btnReLoadTin.Name = "btnReLoadTin";
            this.btnReLoadTin.Size = new System.Drawing.Size(102, 25);
            this.btnReLoadTin.TabIndex = 12;
            this.btnReLoadTin.Text = "重载后台数据";
            this.btnReLoadTin.UseVisualStyleBackColor = true;
            this.btnReLoadTin.Click += new System.EventHandler(this.btnReLoadTin_Click);
            // 
            // frmOtherPointGasValue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 274);
            this.Controls.Add(this.btnReLoadTin);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmOtherPointGasValue";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "其他参数值预测";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAnyPointPressure_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericYValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericXValue)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.TextBox txtAnyPressure;
        private System.Windows.Forms.Button bntExcuteAnyPressure;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.NumericUpDown numericYValue;
        private System.Windows.Forms.NumericUpDown numericXValue;
        private System.Windows.Forms.Label lblY;
        private System.Windows.Forms.Label lblX;
        private System.Windows.Forms.Button btnInputCoorFromMap;
        private System.Windows.Forms.Button btnReLoadTin;
        private System.Windows.Forms.RadioButton rbsoftLayerThick;
        private System.Windows.Forms.RadioButton rbCoalThick;
    }
}
