namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    partial class frmDugFaceRPara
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtWKName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboToMiningZone = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCoalThick = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDepth = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtA = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDugV = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtTunnLength = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtTunnWidth = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtTunnHeight = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTunnArea = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtSrcGasC = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtLeftGasC = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtVadf = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtARD = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtX = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtY = new System.Windows.Forms.TextBox();
            this.btnSelectInMap = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.txtQRelatively = new System.Windows.Forms.TextBox();
            this.btnCal = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtWKName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cboToMiningZone);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtCoalThick);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtDepth);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtA);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(536, 108);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本参数";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "工作面名称:";
            // 
            // txtWKName
            // 
            this.txtWKName.Location = new System.Drawing.Point(140, 20);
            this.txtWKName.Name = "txtWKName";
            this.txtWKName.Size = new System.Drawing.Size(120, 21);
            this.txtWKName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(275, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "所属采区:";
            // 
            // cboToMiningZone
            // 
            this.cboToMiningZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboToMiningZone.FormattingEnabled = true;
            this.cboToMiningZone.Location = new System.Drawing.Point(400, 20);
            this.cboToMiningZone.Name = "cboToMiningZone";
            this.cboToMiningZone.Size = new System.Drawing.Size(120, 20);
            this.cboToMiningZone.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "煤层厚度(m):";
            // 
            // txtCoalThick
            // 
            this.txtCoalThick.Location = new System.Drawing.Point(140, 47);
            this.txtCoalThick.Name = "txtCoalThick";
            this.txtCoalThick.Size = new System.Drawing.Size(120, 21);
            this.txtCoalThick.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(275, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "平均埋深(m):";
            // 
            // txtDepth
            // 
            this.txtDepth.Location = new System.Drawing.Point(400, 47);
            this.txtDepth.Name = "txtDepth";
            this.txtDepth.Size = new System.Drawing.Size(120, 21);
            this.txtDepth.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(101, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "平均日产量(t/d):";
            // 
            // txtA
            // 
            this.txtA.Location = new System.Drawing.Point(140, 74);
            this.txtA.Name = "txtA";
            this.txtA.Size = new System.Drawing.Size(120, 21);
            this.txtA.TabIndex = 10;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.txtDugV);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txtTunnLength);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtTunnWidth);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtTunnHeight);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.txtTunnArea);
            this.groupBox2.Location = new System.Drawing.Point(12, 126);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(536, 108);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "巷道参数";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "掘进速度(m/min):";
            // 
            // txtDugV
            // 
            this.txtDugV.Location = new System.Drawing.Point(140, 20);
            this.txtDugV.Name = "txtDugV";
            this.txtDugV.Size = new System.Drawing.Size(120, 21);
            this.txtDugV.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(275, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 14;
            this.label7.Text = "巷道长度(m):";
            // 
            // txtTunnLength
            // 
            this.txtTunnLength.Location = new System.Drawing.Point(400, 20);
            this.txtTunnLength.Name = "txtTunnLength";
            this.txtTunnLength.Size = new System.Drawing.Size(120, 21);
            this.txtTunnLength.TabIndex = 15;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 51);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 16;
            this.label8.Text = "巷道宽度(m):";
            // 
            // txtTunnWidth
            // 
            this.txtTunnWidth.Location = new System.Drawing.Point(140, 47);
            this.txtTunnWidth.Name = "txtTunnWidth";
            this.txtTunnWidth.Size = new System.Drawing.Size(120, 21);
            this.txtTunnWidth.TabIndex = 17;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(275, 51);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 12);
            this.label9.TabIndex = 18;
            this.label9.Text = "巷道高度(m):";
            // 
            // txtTunnHeight
            // 
            this.txtTunnHeight.Location = new System.Drawing.Point(400, 47);
            this.txtTunnHeight.Name = "txtTunnHeight";
            this.txtTunnHeight.Size = new System.Drawing.Size(120, 21);
            this.txtTunnHeight.TabIndex = 19;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 78);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(101, 12);
            this.label10.TabIndex = 20;
            this.label10.Text = "巷道断面积(m²):";
            // 
            // txtTunnArea
            // 
            this.txtTunnArea.Location = new System.Drawing.Point(140, 74);
            this.txtTunnArea.Name = "txtTunnArea";
            this.txtTunnArea.Size = new System.Drawing.Size(120, 21);
            this.txtTunnArea.TabIndex = 21;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.txtSrcGasC);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.txtLeftGasC);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.txtVadf);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.txtARD);
            this.groupBox3.Location = new System.Drawing.Point(12, 240);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(536, 81);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "瓦斯参数";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 24);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(125, 12);
            this.label11.TabIndex = 23;
            this.label11.Text = "原始瓦斯含量(m³/t):";
            // 
            // txtSrcGasC
            // 
            this.txtSrcGasC.Location = new System.Drawing.Point(140, 20);
            this.txtSrcGasC.Name = "txtSrcGasC";
            this.txtSrcGasC.Size = new System.Drawing.Size(120, 21);
            this.txtSrcGasC.TabIndex = 24;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(275, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(125, 12);
            this.label12.TabIndex = 25;
            this.label12.Text = "残存瓦斯含量(m³/t):";
            // 
            // txtLeftGasC
            // 
            this.txtLeftGasC.Location = new System.Drawing.Point(400, 20);
            this.txtLeftGasC.Name = "txtLeftGasC";
            this.txtLeftGasC.Size = new System.Drawing.Size(120, 21);
            this.txtLeftGasC.TabIndex = 26;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(15, 51);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(89, 12);
            this.label13.TabIndex = 27;
            this.label13.Text = "煤的挥发分(%):";
            // 
            // txtVadf
            // 
            this.txtVadf.Location = new System.Drawing.Point(140, 47);
            this.txtVadf.Name = "txtVadf";
            this.txtVadf.Size = new System.Drawing.Size(120, 21);
            this.txtVadf.TabIndex = 28;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(275, 51);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(101, 12);
            this.label14.TabIndex = 29;
            this.label14.Text = "煤的密度(t/m³):";
            // 
            // txtARD
            // 
            this.txtARD.Location = new System.Drawing.Point(400, 47);
            this.txtARD.Name = "txtARD";
            this.txtARD.Size = new System.Drawing.Size(120, 21);
            this.txtARD.TabIndex = 30;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.txtX);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.txtY);
            this.groupBox4.Controls.Add(this.btnSelectInMap);
            this.groupBox4.Location = new System.Drawing.Point(12, 327);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(536, 81);
            this.groupBox4.TabIndex = 31;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "工作面位置";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 24);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 12);
            this.label15.TabIndex = 32;
            this.label15.Text = "X坐标:";
            // 
            // txtX
            // 
            this.txtX.Location = new System.Drawing.Point(140, 20);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(120, 21);
            this.txtX.TabIndex = 33;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(275, 24);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 12);
            this.label16.TabIndex = 34;
            this.label16.Text = "Y坐标:";
            // 
            // txtY
            // 
            this.txtY.Location = new System.Drawing.Point(400, 20);
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(120, 21);
            this.txtY.TabIndex = 35;
            // 
            // btnSelectInMap
            // 
            this.btnSelectInMap.Location = new System.Drawing.Point(445, 47);
            this.btnSelectInMap.Name = "btnSelectInMap";
            this.btnSelectInMap.Size = new System.Drawing.Size(75, 23);
            this.btnSelectInMap.TabIndex = 36;
            this.btnSelectInMap.Text = "图选...";
            this.btnSelectInMap.UseVisualStyleBackColor = true;
            this.btnSelectInMap.Click += new System.EventHandler(this.btnSelectInMap_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(27, 423);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(125, 12);
            this.label17.TabIndex = 37;
            this.label17.Text = "相对瓦斯涌出量(m³/t):";
            // 
            // txtQRelatively
            // 
            this.txtQRelatively.Location = new System.Drawing.Point(152, 419);
            this.txtQRelatively.Name = "txtQRelatively";
            this.txtQRelatively.ReadOnly = true;
            this.txtQRelatively.Size = new System.Drawing.Size(120, 21);
            this.txtQRelatively.TabIndex = 38;
            // 
            // btnCal
            // 
            this.btnCal.Location = new System.Drawing.Point(303, 417);
            this.btnCal.Name = "btnCal";
            this.btnCal.Size = new System.Drawing.Size(75, 25);
            this.btnCal.TabIndex = 39;
            this.btnCal.Text = "计算";
            this.btnCal.UseVisualStyleBackColor = true;
            this.btnCal.Click += new System.EventHandler(this.btnCal_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(384, 417);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 40;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(465, 417);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 41;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmDugFaceRPara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 455);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCal);
            this.Controls.Add(this.txtQRelatively);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDugFaceRPara";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "掘进工作面瓦斯涌出量参数";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtWKName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboToMiningZone;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCoalThick;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDepth;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtA;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtDugV;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtTunnLength;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtTunnWidth;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtTunnHeight;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtTunnArea;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtSrcGasC;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtLeftGasC;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtVadf;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtARD;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtX;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtY;
        private System.Windows.Forms.Button btnSelectInMap;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtQRelatively;
        private System.Windows.Forms.Button btnCal;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
