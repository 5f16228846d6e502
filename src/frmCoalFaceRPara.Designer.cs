namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    partial class frmCoalFaceRPara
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCoalFaceRPara));
            this.wcWKRPara = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.cboToMiningZone = new System.Windows.Forms.ComboBox();
            this.gbLayeredCount = new System.Windows.Forms.GroupBox();
            this.cboMiningPartedLayer = new System.Windows.Forms.ComboBox();
            this.label56 = new System.Windows.Forms.Label();
            this.rb4 = new System.Windows.Forms.RadioButton();
            this.rb3 = new System.Windows.Forms.RadioButton();
            this.rb2 = new System.Windows.Forms.RadioButton();
            this.chkIsLayered = new System.Windows.Forms.CheckBox();
            this.label57 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.txtWKName = new System.Windows.Forms.TextBox();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.label59 = new System.Windows.Forms.Label();
            this.chkIsUpperNearWkMininged = new System.Windows.Forms.CheckBox();
            this.cboMiningMethod = new System.Windows.Forms.ComboBox();
            this.cboCoalType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTunnWidth = new System.Windows.Forms.TextBox();
            this.txtCoalUncoverDays = new System.Windows.Forms.TextBox();
            this.txtAvgDayOutput = new System.Windows.Forms.TextBox();
            this.txtCoalThick = new System.Windows.Forms.TextBox();
            this.txtExcavateCoalRate = new System.Windows.Forms.TextBox();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.cboNearLayerCount = new System.Windows.Forms.ComboBox();
            this.cboManageMethod = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboFallCoalType = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.txtCoalSeamObliquity = new System.Windows.Forms.TextBox();
            this.txtWkLength = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtWkHeight = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtLeftGASC = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSrcC = new System.Windows.Forms.TextBox();
            this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
            this.cboNearLayer1CoalType = new System.Windows.Forms.ComboBox();
            this.label60 = new System.Windows.Forms.Label();
            this.cboNearLayer1Location = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtNearLayer1Vadf = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtNearLayer1SrcC = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtNearLayer1CoalThick = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtDisNearLayer1To = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.wizardPage5 = new Crownwood.Magic.Controls.WizardPage();
            this.cboNearLayer2CoalType = new System.Windows.Forms.ComboBox();
            this.label61 = new System.Windows.Forms.Label();
            this.cboNearLayer2Location = new System.Windows.Forms.ComboBox();
            this.label54 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtNearLayer2Vadf = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.txtNearLayer2SrcC = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtNearLayer2CoalThick = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtDisNearLayer2To = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.wizardPage6 = new Crownwood.Magic.Controls.WizardPage();
            this.cboNearLayer3CoalType = new System.Windows.Forms.ComboBox();
            this.label62 = new System.Windows.Forms.Label();
            this.cboNearLayer3Location = new System.Windows.Forms.ComboBox();
            this.label55 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txtNearLayer3Vadf = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.txtNearLayer3SrcC = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.txtNearLayer3CoalThick = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.txtDisNearLayer3To = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.wizardPage8 = new Crownwood.Magic.Controls.WizardPage();
            this.cboNearLayer4CoalType = new System.Windows.Forms.ComboBox();
            this.label63 = new System.Windows.Forms.Label();
            this.cboNearLayer4Location = new System.Windows.Forms.ComboBox();
            this.label64 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.txtNearLayer4Vadf = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.txtNearLayer4SrcC = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.txtNearLayer4CoalThick = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.txtDisNearLayer4To = new System.Windows.Forms.TextBox();
            this.label72 = new System.Windows.Forms.Label();
            this.wizardPage9 = new Crownwood.Magic.Controls.WizardPage();
            this.cboNearLayer5CoalType = new System.Windows.Forms.ComboBox();
            this.label73 = new System.Windows.Forms.Label();
            this.cboNearLayer5Location = new System.Windows.Forms.ComboBox();
            this.label74 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.txtNearLayer5Vadf = new System.Windows.Forms.TextBox();
            this.label76 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.txtNearLayer5SrcC = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.txtNearLayer5CoalThick = new System.Windows.Forms.TextBox();
            this.label81 = new System.Windows.Forms.Label();
            this.txtDisNearLayer5To = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.wizardPage10 = new Crownwood.Magic.Controls.WizardPage();
            this.cboNearLayer6CoalType = new System.Windows.Forms.ComboBox();
            this.label83 = new System.Windows.Forms.Label();
            this.cboNearLayer6Location = new System.Windows.Forms.ComboBox();
            this.label84 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.txtNearLayer6Vadf = new System.Windows.Forms.TextBox();
            this.label86 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.txtNearLayer6SrcC = new System.Windows.Forms.TextBox();
            this.label90 = new System.Windows.Forms.Label();
            this.txtNearLayer6CoalThick = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.txtDisNearLayer6To = new System.Windows.Forms.TextBox();
            this.label92 = new System.Windows.Forms.Label();
            this.wizardPage7 = new Crownwood.Magic.Controls.WizardPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSelectInMap = new System.Windows.Forms.Button();
            this.txtY = new System.Windows.Forms.TextBox();
            this.txtX = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.txtQRelatively = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.txtDepth = new System.Windows.Forms.TextBox();
            this.label93 = new System.Windows.Forms.Label();
            this.label94 = new System.Windows.Forms.Label();
            this.wizardPage1.SuspendLayout();
            this.gbLayeredCount.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            this.wizardPage4.SuspendLayout();
            this.wizardPage5.SuspendLayout();
            this.wizardPage6.SuspendLayout();
            this.wizardPage8.SuspendLayout();
            this.wizardPage9.SuspendLayout();
            this.wizardPage10.SuspendLayout();
            this.wizardPage7.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wcWKRPara
            // 
            this.wcWKRPara.ButtonBackText = "< 上一步";
            this.wcWKRPara.ButtonCancelText = "取消";
            this.wcWKRPara.ButtonFinishText = "完成";
            this.wcWKRPara.ButtonNextText = "下一步 >";
            this.wcWKRPara.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wcWKRPara.Location = new System.Drawing.Point(0, 0);
            this.wcWKRPara.Name = "wcWKRPara";
            this.wcWKRPara.Picture = ((System.Drawing.Image)(resources.GetObject("wcWKRPara.Picture")));
            this.wcWKRPara.SelectedIndex = 9;
            this.wcWKRPara.Size = new System.Drawing.Size(450, 381);
            this.wcWKRPara.TabIndex = 0;
            this.wcWKRPara.Title = "采煤工作面瓦斯涌出量参数录入";
            this.wcWKRPara.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage3,
            this.wizardPage4,
            this.wizardPage5,
            this.wizardPage6,
            this.wizardPage8,
            this.wizardPage9,
            this.wizardPage10,
            this.wizardPage7});
            this.wcWKRPara.WizardPageEnter += new Crownwood.Magic.Controls.WizardControl.WizardPageHandler(this.wcWKRPara_WizardPageEnter);
            this.wcWKRPara.CancelClick += new System.EventHandler(this.wcWKRPara_CancelClick);
            this.wcWKRPara.NextClick += new System.ComponentModel.CancelEventHandler(this.wcWorkFaceR_NextClick);
            this.wcWKRPara.BackClick += new System.ComponentModel.CancelEventHandler(this.wcWKRPara_BackClick);
            this.wcWKRPara.FinishClick += new System.EventHandler(this.wcWKRPara_FinishClick);
            // 
            // wizardPage1
            // 
            this.wizardPage1.CaptionTitle = "(Page Title)";
            this.wizardPage1.Controls.Add(this.cboToMiningZone);
            this.wizardPage1.Controls.Add(this.gbLayeredCount);
            this.wizardPage1.Controls.Add(this.chkIsLayered);
            this.wizardPage1.Controls.Add(this.label57);
            this.wizardPage1.Controls.Add(this.label2);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.Controls.Add(this.textBox2);
            this.wizardPage1.Controls.Add(this.txtWKName);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Location = new System.Drawing.Point(0, 0);
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Selected = false;
            this.wizardPage1.Size = new System.Drawing.Size(450, 252);
            this.wizardPage1.SubTitle = "采煤面基本参数";
            this.wizardPage1.TabIndex = 0;
            // 
            // cboToMiningZone
            // 
            this.cboToMiningZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboToMiningZone.FormattingEnabled = true;
            this.cboToMiningZone.Location = new System.Drawing.Point(187, 90);
            this.cboToMiningZone.Name = "cboToMiningZone";
            this.cboToMiningZone.Size = new System.Drawing.Size(146, 21);
            this.cboToMiningZone.TabIndex = 9;
            // 
            // gbLayeredCount
            // 
            this.gbLayeredCount.Controls.Add(this.cboMiningPartedLayer);
            this.gbLayeredCount.Controls.Add(this.label56);
            this.gbLayeredCount.Controls.Add(this.rb4);
            this.gbLayeredCount.Controls.Add(this.rb3);
            this.gbLayeredCount.Controls.Add(this.rb2);
            this.gbLayeredCount.Location = new System.Drawing.Point(89, 137);
            this.gbLayeredCount.Name = "gbLayeredCount";
            this.gbLayeredCount.Size = new System.Drawing.Size(264, 104);
            this.gbLayeredCount.TabIndex = 8;
            this.gbLayeredCount.TabStop = false;
            this.gbLayeredCount.Visible = false;
            // 
            // cboMiningPartedLayer
            // 
            this.cboMiningPartedLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMiningPartedLayer.FormattingEnabled = true;
            this.cboMiningPartedLayer.Items.AddRange(new object[] {
            "一分层",
            "二分层"});
            this.cboMiningPartedLayer.Location = new System.Drawing.Point(129, 73);
            this.cboMiningPartedLayer.Name = "cboMiningPartedLayer";
            this.cboMiningPartedLayer.Size = new System.Drawing.Size(121, 21);
            this.cboMiningPartedLayer.TabIndex = 11;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(13, 76);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(91, 13);
            this.label56.TabIndex = 10;
            this.label56.Text = "当前开采的分层";
            // 
            // rb4
            // 
            this.rb4.AutoSize = true;
            this.rb4.Location = new System.Drawing.Point(201, 32);
            this.rb4.Name = "rb4";
            this.rb4.Size = new System.Drawing.Size(49, 17);
            this.rb4.TabIndex = 9;
            this.rb4.Text = "四层";
            this.rb4.UseVisualStyleBackColor = true;
            this.rb4.CheckedChanged += new System.EventHandler(this.rb2_CheckedChanged);
            // 
            // rb3
            // 
            this.rb3.AutoSize = true;
            this.rb3.Location = new System.Drawing.Point(104, 32);
            this.rb3.Name = "rb3";
            this.rb3.Size = new System.Drawing.Size(49, 17);
            this.rb3.TabIndex = 8;
            this.rb3.Text = "三层";
            this.rb3.UseVisualStyleBackColor = true;
            this.rb3.CheckedChanged += new System.EventHandler(this.rb2_CheckedChanged);
            // 
            // rb2
            // 
            this.rb2.AutoSize = true;
            this.rb2.Checked = true;
            this.rb2.Location = new System.Drawing.Point(16, 32);
            this.rb2.Name = "rb2";
            this.rb2.Size = new System.Drawing.Size(49, 17);
            this.rb2.TabIndex = 7;
            this.rb2.TabStop = true;
            this.rb2.Text = "二层";
            this.rb2.UseVisualStyleBackColor = true;
            this.rb2.CheckedChanged += new System.EventHandler(this.rb2_CheckedChanged);
            // 
            // chkIsLayered
            // 
            this.chkIsLayered.AutoSize = true;
            this.chkIsLayered.Location = new System.Drawing.Point(105, 121);
            this.chkIsLayered.Name = "chkIsLayered";
            this.chkIsLayered.Size = new System.Drawing.Size(74, 17);
            this.chkIsLayered.TabIndex = 7;
            this.chkIsLayered.Text = "分层开采";
            this.chkIsLayered.UseVisualStyleBackColor = true;
            this.chkIsLayered.CheckedChanged += new System.EventHandler(this.chkIsLayered_CheckedChanged);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(108, 93);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(55, 13);
            this.label57.TabIndex = 3;
            this.label57.Text = "所属采区";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(96, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "工作面类型";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(96, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "工作面名称";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(187, 55);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(146, 21);
            this.textBox2.TabIndex = 4;
            this.textBox2.Text = "采煤工作面";
            // 
            // txtWKName
            // 
            this.txtWKName.Location = new System.Drawing.Point(187, 17);
            this.txtWKName.Name = "txtWKName";
            this.txtWKName.Size = new System.Drawing.Size(146, 21);
            this.txtWKName.TabIndex = 2;
            // 
            // wizardPage2
            // 
            this.wizardPage2.CaptionTitle = "(Page Title)";
            this.wizardPage2.Controls.Add(this.label59);
            this.wizardPage2.Controls.Add(this.chkIsUpperNearWkMininged);
            this.wizardPage2.Controls.Add(this.cboMiningMethod);
            this.wizardPage2.Controls.Add(this.cboCoalType);
            this.wizardPage2.Controls.Add(this.label10);
            this.wizardPage2.Controls.Add(this.label94);
            this.wizardPage2.Controls.Add(this.label32);
            this.wizardPage2.Controls.Add(this.label34);
            this.wizardPage2.Controls.Add(this.label5);
            this.wizardPage2.Controls.Add(this.label33);
            this.wizardPage2.Controls.Add(this.label9);
            this.wizardPage2.Controls.Add(this.label58);
            this.wizardPage2.Controls.Add(this.label93);
            this.wizardPage2.Controls.Add(this.label31);
            this.wizardPage2.Controls.Add(this.label52);
            this.wizardPage2.Controls.Add(this.label3);
            this.wizardPage2.Controls.Add(this.txtTunnWidth);
            this.wizardPage2.Controls.Add(this.txtCoalUncoverDays);
            this.wizardPage2.Controls.Add(this.txtAvgDayOutput);
            this.wizardPage2.Controls.Add(this.txtDepth);
            this.wizardPage2.Controls.Add(this.txtCoalThick);
            this.wizardPage2.Controls.Add(this.txtExcavateCoalRate);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Location = new System.Drawing.Point(0, 0);
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.wizardPage2.Size = new System.Drawing.Size(450, 252);
            this.wizardPage2.SubTitle = "开采层参数";
            this.wizardPage2.TabIndex = 1;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(336, 67);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(21, 13);
            this.label59.TabIndex = 37;
            this.label59.Text = "t/d";
            // 
            // chkIsUpperNearWkMininged
            // 
            this.chkIsUpperNearWkMininged.AutoSize = true;
            this.chkIsUpperNearWkMininged.Location = new System.Drawing.Point(199, 117);
            this.chkIsUpperNearWkMininged.Name = "chkIsUpperNearWkMininged";
            this.chkIsUpperNearWkMininged.Size = new System.Drawing.Size(134, 17);
            this.chkIsUpperNearWkMininged.TabIndex = 36;
            this.chkIsUpperNearWkMininged.Text = "上部相邻工作面已采";
            this.chkIsUpperNearWkMininged.UseVisualStyleBackColor = true;
            this.chkIsUpperNearWkMininged.Visible = false;
            // 
            // cboMiningMethod
            // 
            this.cboMiningMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMiningMethod.FormattingEnabled = true;
            this.cboMiningMethod.Items.AddRange(new object[] {
            "长壁后退式回采",
            "长壁前进式回采"});
            this.cboMiningMethod.Location = new System.Drawing.Point(199, 90);
            this.cboMiningMethod.Name = "cboMiningMethod";
            this.cboMiningMethod.Size = new System.Drawing.Size(128, 21);
            this.cboMiningMethod.TabIndex = 35;
            this.cboMiningMethod.SelectedIndexChanged += new System.EventHandler(this.cboMiningMethod_SelectedIndexChanged);
            // 
            // cboCoalType
            // 
            this.cboCoalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCoalType.FormattingEnabled = true;
            this.cboCoalType.Items.AddRange(new object[] {
            "无烟煤",
            "贫煤",
            "瘦煤",
            "褐煤",
            "长焰煤",
            "不粘煤",
            "弱粘煤",
            "气煤",
            "肥煤"});
            this.cboCoalType.Location = new System.Drawing.Point(199, 194);
            this.cboCoalType.Name = "cboCoalType";
            this.cboCoalType.Size = new System.Drawing.Size(128, 21);
            this.cboCoalType.TabIndex = 34;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(333, 229);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(19, 13);
            this.label10.TabIndex = 29;
            this.label10.Text = "天";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(335, 41);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(15, 13);
            this.label32.TabIndex = 29;
            this.label32.Text = "m";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(333, 170);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(15, 13);
            this.label34.TabIndex = 31;
            this.label34.Text = "m";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(125, 199);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 13);
            this.label5.TabIndex = 26;
            this.label5.Text = "煤质类型";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(125, 172);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(55, 13);
            this.label33.TabIndex = 24;
            this.label33.Text = "巷道宽度";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(77, 226);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(103, 13);
            this.label9.TabIndex = 22;
            this.label9.Text = "巷道煤壁暴露时间";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(113, 68);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(67, 13);
            this.label58.TabIndex = 22;
            this.label58.Text = "平均日产量";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(125, 39);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(55, 13);
            this.label31.TabIndex = 22;
            this.label31.Text = "煤层厚度";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(89, 95);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(91, 13);
            this.label52.TabIndex = 23;
            this.label52.Text = "工作面回采方式";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(101, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 23;
            this.label3.Text = "工作面回采率";
            // 
            // txtTunnWidth
            // 
            this.txtTunnWidth.Location = new System.Drawing.Point(199, 166);
            this.txtTunnWidth.Name = "txtTunnWidth";
            this.txtTunnWidth.Size = new System.Drawing.Size(128, 21);
            this.txtTunnWidth.TabIndex = 17;
            // 
            // txtCoalUncoverDays
            // 
            this.txtCoalUncoverDays.Location = new System.Drawing.Point(199, 221);
            this.txtCoalUncoverDays.Name = "txtCoalUncoverDays";
            this.txtCoalUncoverDays.Size = new System.Drawing.Size(128, 21);
            this.txtCoalUncoverDays.TabIndex = 19;
            // 
            // txtAvgDayOutput
            // 
            this.txtAvgDayOutput.Location = new System.Drawing.Point(199, 62);
            this.txtAvgDayOutput.Name = "txtAvgDayOutput";
            this.txtAvgDayOutput.Size = new System.Drawing.Size(128, 21);
            this.txtAvgDayOutput.TabIndex = 19;
            // 
            // txtCoalThick
            // 
            this.txtCoalThick.Location = new System.Drawing.Point(199, 33);
            this.txtCoalThick.Name = "txtCoalThick";
            this.txtCoalThick.Size = new System.Drawing.Size(128, 21);
            this.txtCoalThick.TabIndex = 19;
            // 
            // txtExcavateCoalRate
            // 
            this.txtExcavateCoalRate.Location = new System.Drawing.Point(199, 138);
            this.txtExcavateCoalRate.Name = "txtExcavateCoalRate";
            this.txtExcavateCoalRate.Size = new System.Drawing.Size(128, 21);
            this.txtExcavateCoalRate.TabIndex = 18;
            // 
            // wizardPage3
            // 
            this.wizardPage3.CaptionTitle = "(Page Title)";
            this.wizardPage3.Controls.Add(this.cboNearLayerCount);
            this.wizardPage3.Controls.Add(this.cboManageMethod);
            this.wizardPage3.Controls.Add(this.label4);
            this.wizardPage3.Controls.Add(this.cboFallCoalType);
            this.wizardPage3.Controls.Add(this.label43);
            this.wizardPage3.Controls.Add(this.label14);
            this.wizardPage3.Controls.Add(this.label36);
            this.wizardPage3.Controls.Add(this.label13);
            this.wizardPage3.Controls.Add(this.label35);
            this.wizardPage3.Controls.Add(this.txtCoalSeamObliquity);
            this.wizardPage3.Controls.Add(this.txtWkLength);
            this.wizardPage3.Controls.Add(this.label8);
            this.wizardPage3.Controls.Add(this.label7);
            this.wizardPage3.Controls.Add(this.txtWkHeight);
            this.wizardPage3.Controls.Add(this.label11);
            this.wizardPage3.Controls.Add(this.label15);
            this.wizardPage3.Controls.Add(this.label16);
            this.wizardPage3.Controls.Add(this.txtLeftGASC);
            this.wizardPage3.Controls.Add(this.label29);
            this.wizardPage3.Controls.Add(this.label6);
            this.wizardPage3.Controls.Add(this.txtSrcC);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Location = new System.Drawing.Point(0, 0);
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.wizardPage3.Size = new System.Drawing.Size(450, 252);
            this.wizardPage3.SubTitle = "开采层详细参数";
            this.wizardPage3.TabIndex = 2;
            // 
            // cboNearLayerCount
            // 
            this.cboNearLayerCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNearLayerCount.FormattingEnabled = true;
            this.cboNearLayerCount.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.cboNearLayerCount.Location = new System.Drawing.Point(208, 220);
            this.cboNearLayerCount.Name = "cboNearLayerCount";
            this.cboNearLayerCount.Size = new System.Drawing.Size(128, 21);
            this.cboNearLayerCount.TabIndex = 65;
            // 
            // cboManageMethod
            // 
            this.cboManageMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboManageMethod.FormattingEnabled = true;
            this.cboManageMethod.Items.AddRange(new object[] {
            "全部陷落法",
            "局部充填法",
            "全部充填法"});
            this.cboManageMethod.Location = new System.Drawing.Point(208, 4);
            this.cboManageMethod.Name = "cboManageMethod";
            this.cboManageMethod.Size = new System.Drawing.Size(128, 21);
            this.cboManageMethod.TabIndex = 64;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(110, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 63;
            this.label4.Text = "顶板管理办法";
            // 
            // cboFallCoalType
            // 
            this.cboFallCoalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFallCoalType.FormattingEnabled = true;
            this.cboFallCoalType.Items.AddRange(new object[] {
            "综放",
            "其他"});
            this.cboFallCoalType.Location = new System.Drawing.Point(208, 159);
            this.cboFallCoalType.Name = "cboFallCoalType";
            this.cboFallCoalType.Size = new System.Drawing.Size(128, 21);
            this.cboFallCoalType.TabIndex = 62;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(134, 164);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(55, 13);
            this.label43.TabIndex = 61;
            this.label43.Text = "落煤方式";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(342, 191);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(12, 13);
            this.label14.TabIndex = 60;
            this.label14.Text = "°";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(342, 131);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(15, 13);
            this.label36.TabIndex = 60;
            this.label36.Text = "m";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(134, 196);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(55, 13);
            this.label13.TabIndex = 59;
            this.label13.Text = "煤层倾角";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(122, 133);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(67, 13);
            this.label35.TabIndex = 59;
            this.label35.Text = "工作面长度";
            // 
            // txtCoalSeamObliquity
            // 
            this.txtCoalSeamObliquity.Location = new System.Drawing.Point(208, 188);
            this.txtCoalSeamObliquity.Name = "txtCoalSeamObliquity";
            this.txtCoalSeamObliquity.Size = new System.Drawing.Size(128, 21);
            this.txtCoalSeamObliquity.TabIndex = 58;
            // 
            // txtWkLength
            // 
            this.txtWkLength.Location = new System.Drawing.Point(208, 127);
            this.txtWkLength.Name = "txtWkLength";
            this.txtWkLength.Size = new System.Drawing.Size(128, 21);
            this.txtWkLength.TabIndex = 58;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(342, 106);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 13);
            this.label8.TabIndex = 51;
            this.label8.Text = "m";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(122, 104);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 13);
            this.label7.TabIndex = 50;
            this.label7.Text = "工作面采高";
            // 
            // txtWkHeight
            // 
            this.txtWkHeight.Location = new System.Drawing.Point(208, 98);
            this.txtWkHeight.Name = "txtWkHeight";
            this.txtWkHeight.Size = new System.Drawing.Size(128, 21);
            this.txtWkHeight.TabIndex = 49;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(62, 225);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(127, 13);
            this.label11.TabIndex = 47;
            this.label11.Text = "当前煤层的临近层个数";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(86, 74);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(103, 13);
            this.label15.TabIndex = 47;
            this.label15.Text = "煤层残存瓦斯含量";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(343, 77);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(28, 13);
            this.label16.TabIndex = 48;
            this.label16.Text = "m³/t";
            // 
            // txtLeftGASC
            // 
            this.txtLeftGASC.Location = new System.Drawing.Point(208, 69);
            this.txtLeftGASC.Name = "txtLeftGASC";
            this.txtLeftGASC.Size = new System.Drawing.Size(128, 21);
            this.txtLeftGASC.TabIndex = 46;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(342, 44);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(28, 13);
            this.label29.TabIndex = 45;
            this.label29.Text = "m³/t";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(86, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(103, 13);
            this.label6.TabIndex = 44;
            this.label6.Text = "煤层原始瓦斯含量";
            // 
            // txtSrcC
            // 
            this.txtSrcC.Location = new System.Drawing.Point(208, 36);
            this.txtSrcC.Name = "txtSrcC";
            this.txtSrcC.Size = new System.Drawing.Size(128, 21);
            this.txtSrcC.TabIndex = 43;
            // 
            // wizardPage4
            // 
            this.wizardPage4.CaptionTitle = "(Page Title)";
            this.wizardPage4.Controls.Add(this.cboNearLayer1CoalType);
            this.wizardPage4.Controls.Add(this.label60);
            this.wizardPage4.Controls.Add(this.cboNearLayer1Location);
            this.wizardPage4.Controls.Add(this.label19);
            this.wizardPage4.Controls.Add(this.txtNearLayer1Vadf);
            this.wizardPage4.Controls.Add(this.label20);
            this.wizardPage4.Controls.Add(this.label30);
            this.wizardPage4.Controls.Add(this.label25);
            this.wizardPage4.Controls.Add(this.label21);
            this.wizardPage4.Controls.Add(this.txtNearLayer1SrcC);
            this.wizardPage4.Controls.Add(this.label28);
            this.wizardPage4.Controls.Add(this.txtNearLayer1CoalThick);
            this.wizardPage4.Controls.Add(this.label24);
            this.wizardPage4.Controls.Add(this.txtDisNearLayer1To);
            this.wizardPage4.Controls.Add(this.label53);
            this.wizardPage4.Controls.Add(this.label12);
            this.wizardPage4.FullPage = false;
            this.wizardPage4.Location = new System.Drawing.Point(0, 0);
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Selected = false;
            this.wizardPage4.Size = new System.Drawing.Size(450, 252);
            this.wizardPage4.SubTitle = "邻近层一的参数";
            this.wizardPage4.TabIndex = 3;
            // 
            // cboNearLayer1CoalType
            // 
            this.cboNearLayer1CoalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNearLayer1CoalType.FormattingEnabled = true;
            this.cboNearLayer1CoalType.Items.AddRange(new object[] {
            "无烟煤",
            "贫煤",
            "瘦煤",
            "褐煤",
            "长焰煤",
            "不粘煤",
            "弱粘煤",
            "气煤",
            "肥煤"});
            this.cboNearLayer1CoalType.Location = new System.Drawing.Point(236, 96);
            this.cboNearLayer1CoalType.Name = "cboNearLayer1CoalType";
            this.cboNearLayer1CoalType.Size = new System.Drawing.Size(128, 21);
            this.cboNearLayer1CoalType.TabIndex = 36;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(102, 101);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(115, 13);
            this.label60.TabIndex = 35;
            this.label60.Text = "邻近层一的煤质类型";
            // 
            // cboNearLayer1Location
            // 
            this.cboNearLayer1Location.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNearLayer1Location.FormattingEnabled = true;
            this.cboNearLayer1Location.Items.AddRange(new object[] {
            "上邻近层",
            "下邻近层"});
            this.cboNearLayer1Location.Location = new System.Drawing.Point(235, 22);
            this.cboNearLayer1Location.Name = "cboNearLayer1Location";
            this.cboNearLayer1Location.Size = new System.Drawing.Size(128, 21);
            this.cboNearLayer1Location.TabIndex = 23;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(369, 211);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(18, 13);
            this.label19.TabIndex = 22;
            this.label19.Text = "%";
            // 
            // txtNearLayer1Vadf
            // 
            this.txtNearLayer1Vadf.Location = new System.Drawing.Point(235, 206);
            this.txtNearLayer1Vadf.Name = "txtNearLayer1Vadf";
            this.txtNearLayer1Vadf.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer1Vadf.TabIndex = 21;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(114, 211);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(103, 13);
            this.label20.TabIndex = 20;
            this.label20.Text = "邻近层一的挥发份";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(369, 174);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(28, 13);
            this.label30.TabIndex = 10;
            this.label30.Text = "m³/t";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(369, 136);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(15, 13);
            this.label25.TabIndex = 10;
            this.label25.Text = "m";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(369, 67);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(15, 13);
            this.label21.TabIndex = 10;
            this.label21.Text = "m";
            // 
            // txtNearLayer1SrcC
            // 
            this.txtNearLayer1SrcC.Location = new System.Drawing.Point(235, 167);
            this.txtNearLayer1SrcC.Name = "txtNearLayer1SrcC";
            this.txtNearLayer1SrcC.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer1SrcC.TabIndex = 9;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(78, 174);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(139, 13);
            this.label28.TabIndex = 0;
            this.label28.Text = "邻近层一的原始瓦斯含量";
            // 
            // txtNearLayer1CoalThick
            // 
            this.txtNearLayer1CoalThick.Location = new System.Drawing.Point(235, 129);
            this.txtNearLayer1CoalThick.Name = "txtNearLayer1CoalThick";
            this.txtNearLayer1CoalThick.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer1CoalThick.TabIndex = 9;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(102, 136);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(115, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "邻近层一的煤层厚度";
            // 
            // txtDisNearLayer1To
            // 
            this.txtDisNearLayer1To.Location = new System.Drawing.Point(235, 60);
            this.txtDisNearLayer1To.Name = "txtDisNearLayer1To";
            this.txtDisNearLayer1To.Size = new System.Drawing.Size(128, 21);
            this.txtDisNearLayer1To.TabIndex = 9;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(126, 30);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(91, 13);
            this.label53.TabIndex = 0;
            this.label53.Text = "邻近层一的位置";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(54, 67);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(163, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "邻近层一与开采层的垂直距离";
            // 
            // wizardPage5
            // 
            this.wizardPage5.CaptionTitle = "(Page Title)";
            this.wizardPage5.Controls.Add(this.cboNearLayer2CoalType);
            this.wizardPage5.Controls.Add(this.label61);
            this.wizardPage5.Controls.Add(this.cboNearLayer2Location);
            this.wizardPage5.Controls.Add(this.label54);
            this.wizardPage5.Controls.Add(this.label17);
            this.wizardPage5.Controls.Add(this.txtNearLayer2Vadf);
            this.wizardPage5.Controls.Add(this.label18);
            this.wizardPage5.Controls.Add(this.label26);
            this.wizardPage5.Controls.Add(this.label27);
            this.wizardPage5.Controls.Add(this.label37);
            this.wizardPage5.Controls.Add(this.txtNearLayer2SrcC);
            this.wizardPage5.Controls.Add(this.label38);
            this.wizardPage5.Controls.Add(this.txtNearLayer2CoalThick);
            this.wizardPage5.Controls.Add(this.label41);
            this.wizardPage5.Controls.Add(this.txtDisNearLayer2To);
            this.wizardPage5.Controls.Add(this.label42);
            this.wizardPage5.FullPage = false;
            this.wizardPage5.Location = new System.Drawing.Point(0, 0);
            this.wizardPage5.Name = "wizardPage5";
            this.wizardPage5.Selected = false;
            this.wizardPage5.Size = new System.Drawing.Size(450, 252);
            this.wizardPage5.SubTitle = "邻近层二的参数";
            this.wizardPage5.TabIndex = 4;
            // 
            // cboNearLayer2CoalType
            // 
            this.cboNearLayer2CoalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNearLayer2CoalType.FormattingEnabled = true;
            this.cboNearLayer2CoalType.Items.AddRange(new object[] {
            "无烟煤",
            "贫煤",
            "瘦煤",
            "褐煤",
            "长焰煤",
            "不粘煤",
            "弱粘煤",
            "气煤",
            "肥煤"});
            this.cboNearLayer2CoalType.Location = new System.Drawing.Point(235, 98);
            this.cboNearLayer2CoalType.Name = "cboNearLayer2CoalType";
            this.cboNearLayer2CoalType.Size = new System.Drawing.Size(128, 21);
            this.cboNearLayer2CoalType.TabIndex = 38;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(101, 103);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(115, 13);
            this.label61.TabIndex = 37;
            this.label61.Text = "邻近层二的煤质类型";
            // 
            // cboNearLayer2Location
            // 
            this.cboNearLayer2Location.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNearLayer2Location.FormattingEnabled = true;
            this.cboNearLayer2Location.Items.AddRange(new object[] {
            "上邻近层",
            "下邻近层"});
            this.cboNearLayer2Location.Location = new System.Drawing.Point(235, 23);
            this.cboNearLayer2Location.Name = "cboNearLayer2Location";
            this.cboNearLayer2Location.Size = new System.Drawing.Size(128, 21);
            this.cboNearLayer2Location.TabIndex = 36;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(126, 31);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(91, 13);
            this.label54.TabIndex = 35;
            this.label54.Text = "邻近层二的位置";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(369, 217);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(18, 13);
            this.label17.TabIndex = 34;
            this.label17.Text = "%";
            // 
            // txtNearLayer2Vadf
            // 
            this.txtNearLayer2Vadf.Location = new System.Drawing.Point(235, 211);
            this.txtNearLayer2Vadf.Name = "txtNearLayer2Vadf";
            this.txtNearLayer2Vadf.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer2Vadf.TabIndex = 33;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(114, 219);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(103, 13);
            this.label18.TabIndex = 32;
            this.label18.Text = "邻近层二的挥发份";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(369, 179);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(28, 13);
            this.label26.TabIndex = 29;
            this.label26.Text = "m³/t";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(369, 142);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(15, 13);
            this.label27.TabIndex = 30;
            this.label27.Text = "m";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(369, 68);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(15, 13);
            this.label37.TabIndex = 31;
            this.label37.Text = "m";
            // 
            // txtNearLayer2SrcC
            // 
            this.txtNearLayer2SrcC.Location = new System.Drawing.Point(235, 172);
            this.txtNearLayer2SrcC.Name = "txtNearLayer2SrcC";
            this.txtNearLayer2SrcC.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer2SrcC.TabIndex = 26;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(78, 179);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(139, 13);
            this.label38.TabIndex = 24;
            this.label38.Text = "邻近层二的原始瓦斯含量";
            // 
            // txtNearLayer2CoalThick
            // 
            this.txtNearLayer2CoalThick.Location = new System.Drawing.Point(235, 135);
            this.txtNearLayer2CoalThick.Name = "txtNearLayer2CoalThick";
            this.txtNearLayer2CoalThick.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer2CoalThick.TabIndex = 28;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(102, 142);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(115, 13);
            this.label41.TabIndex = 23;
            this.label41.Text = "邻近层二的煤层厚度";
            // 
            // txtDisNearLayer2To
            // 
            this.txtDisNearLayer2To.Location = new System.Drawing.Point(235, 61);
            this.txtDisNearLayer2To.Name = "txtDisNearLayer2To";
            this.txtDisNearLayer2To.Size = new System.Drawing.Size(128, 21);
            this.txtDisNearLayer2To.TabIndex = 27;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(54, 68);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(163, 13);
            this.label42.TabIndex = 25;
            this.label42.Text = "邻近层二与开采层的垂直距离";
            // 
            // wizardPage6
            // 
            this.wizardPage6.CaptionTitle = "(Page Title)";
            this.wizardPage6.Controls.Add(this.cboNearLayer3CoalType);
            this.wizardPage6.Controls.Add(this.label62);
            this.wizardPage6.Controls.Add(this.cboNearLayer3Location);
            this.wizardPage6.Controls.Add(this.label55);
            this.wizardPage6.Controls.Add(this.label22);
            this.wizardPage6.Controls.Add(this.txtNearLayer3Vadf);
            this.wizardPage6.Controls.Add(this.label23);
            this.wizardPage6.Controls.Add(this.label39);
            this.wizardPage6.Controls.Add(this.label40);
            this.wizardPage6.Controls.Add(this.label44);
            this.wizardPage6.Controls.Add(this.txtNearLayer3SrcC);
            this.wizardPage6.Controls.Add(this.label45);
            this.wizardPage6.Controls.Add(this.txtNearLayer3CoalThick);
            this.wizardPage6.Controls.Add(this.label46);
            this.wizardPage6.Controls.Add(this.txtDisNearLayer3To);
            this.wizardPage6.Controls.Add(this.label47);
            this.wizardPage6.FullPage = false;
            this.wizardPage6.Location = new System.Drawing.Point(0, 0);
            this.wizardPage6.Name = "wizardPage6";
            this.wizardPage6.Selected = false;
            this.wizardPage6.Size = new System.Drawing.Size(450, 252);
            this.wizardPage6.SubTitle = "邻近层三的参数";
            this.wizardPage6.TabIndex = 5;
            // 
            // cboNearLayer3CoalType
            // 
            this.cboNearLayer3CoalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNearLayer3CoalType.FormattingEnabled = true;
            this.cboNearLayer3CoalType.Items.AddRange(new object[] {
            "无烟煤",
            "贫煤",
            "瘦煤",
            "褐煤",
            "长焰煤",
            "不粘煤",
            "弱粘煤",
            "气煤",
            "肥煤"});
            this.cboNearLayer3CoalType.Location = new System.Drawing.Point(235, 93);
            this.cboNearLayer3CoalType.Name = "cboNearLayer3CoalType";
            this.cboNearLayer3CoalType.Size = new System.Drawing.Size(128, 21);
            this.cboNearLayer3CoalType.TabIndex = 40;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(101, 98);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(115, 13);
            this.label62.TabIndex = 39;
            this.label62.Text = "邻近层三的煤质类型";
            // 
            // cboNearLayer3Location
            // 
            this.cboNearLayer3Location.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNearLayer3Location.FormattingEnabled = true;
            this.cboNearLayer3Location.Items.AddRange(new object[] {
            "上邻近层",
            "下邻近层"});
            this.cboNearLayer3Location.Location = new System.Drawing.Point(235, 17);
            this.cboNearLayer3Location.Name = "cboNearLayer3Location";
            this.cboNearLayer3Location.Size = new System.Drawing.Size(128, 21);
            this.cboNearLayer3Location.TabIndex = 38;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(126, 25);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(91, 13);
            this.label55.TabIndex = 37;
            this.label55.Text = "邻近层三的位置";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(369, 216);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(18, 13);
            this.label22.TabIndex = 34;
            this.label22.Text = "%";
            // 
            // txtNearLayer3Vadf
            // 
            this.txtNearLayer3Vadf.Location = new System.Drawing.Point(235, 211);
            this.txtNearLayer3Vadf.Name = "txtNearLayer3Vadf";
            this.txtNearLayer3Vadf.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer3Vadf.TabIndex = 33;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(114, 219);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(103, 13);
            this.label23.TabIndex = 32;
            this.label23.Text = "邻近层三的挥发份";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(369, 180);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(28, 13);
            this.label39.TabIndex = 29;
            this.label39.Text = "m³/t";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(369, 140);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(15, 13);
            this.label40.TabIndex = 30;
            this.label40.Text = "m";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(369, 61);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(15, 13);
            this.label44.TabIndex = 31;
            this.label44.Text = "m";
            // 
            // txtNearLayer3SrcC
            // 
            this.txtNearLayer3SrcC.Location = new System.Drawing.Point(235, 173);
            this.txtNearLayer3SrcC.Name = "txtNearLayer3SrcC";
            this.txtNearLayer3SrcC.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer3SrcC.TabIndex = 26;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(78, 180);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(139, 13);
            this.label45.TabIndex = 24;
            this.label45.Text = "邻近层三的原始瓦斯含量";
            // 
            // txtNearLayer3CoalThick
            // 
            this.txtNearLayer3CoalThick.Location = new System.Drawing.Point(235, 133);
            this.txtNearLayer3CoalThick.Name = "txtNearLayer3CoalThick";
            this.txtNearLayer3CoalThick.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer3CoalThick.TabIndex = 28;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(102, 140);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(115, 13);
            this.label46.TabIndex = 23;
            this.label46.Text = "邻近层三的煤层厚度";
            // 
            // txtDisNearLayer3To
            // 
            this.txtDisNearLayer3To.Location = new System.Drawing.Point(235, 54);
            this.txtDisNearLayer3To.Name = "txtDisNearLayer3To";
            this.txtDisNearLayer3To.Size = new System.Drawing.Size(128, 21);
            this.txtDisNearLayer3To.TabIndex = 27;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(54, 61);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(163, 13);
            this.label47.TabIndex = 25;
            this.label47.Text = "邻近层三与开采层的垂直距离";
            // 
            // wizardPage8
            // 
            this.wizardPage8.CaptionTitle = "(Page Title)";
            this.wizardPage8.Controls.Add(this.cboNearLayer4CoalType);
            this.wizardPage8.Controls.Add(this.label63);
            this.wizardPage8.Controls.Add(this.cboNearLayer4Location);
            this.wizardPage8.Controls.Add(this.label64);
            this.wizardPage8.Controls.Add(this.label65);
            this.wizardPage8.Controls.Add(this.txtNearLayer4Vadf);
            this.wizardPage8.Controls.Add(this.label66);
            this.wizardPage8.Controls.Add(this.label67);
            this.wizardPage8.Controls.Add(this.label68);
            this.wizardPage8.Controls.Add(this.label69);
            this.wizardPage8.Controls.Add(this.txtNearLayer4SrcC);
            this.wizardPage8.Controls.Add(this.label70);
            this.wizardPage8.Controls.Add(this.txtNearLayer4CoalThick);
            this.wizardPage8.Controls.Add(this.label71);
            this.wizardPage8.Controls.Add(this.txtDisNearLayer4To);
            this.wizardPage8.Controls.Add(this.label72);
            this.wizardPage8.FullPage = false;
            this.wizardPage8.Location = new System.Drawing.Point(0, 0);
            this.wizardPage8.Name = "wizardPage8";
            this.wizardPage8.Selected = false;
            this.wizardPage8.Size = new System.Drawing.Size(450, 252);
            this.wizardPage8.SubTitle = "邻近层四的涌出量参数";
            this.wizardPage8.TabIndex = 7;
            // 
            // cboNearLayer4CoalType
            // 
            this.cboNearLayer4CoalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNearLayer4CoalType.FormattingEnabled = true;
            this.cboNearLayer4CoalType.Items.AddRange(new object[] {
            "无烟煤",
            "贫煤",
            "瘦煤",
            "褐煤",
            "长焰煤",
            "不粘煤",
            "弱粘煤",
            "气煤",
            "肥煤"});
            this.cboNearLayer4CoalType.Location = new System.Drawing.Point(235, 93);
            this.cboNearLayer4CoalType.Name = "cboNearLayer4CoalType";
            this.cboNearLayer4CoalType.Size = new System.Drawing.Size(128, 21);
            this.cboNearLayer4CoalType.TabIndex = 56;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(101, 98);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(115, 13);
            this.label63.TabIndex = 55;
            this.label63.Text = "邻近层四的煤质类型";
            // 
            // cboNearLayer4Location
            // 
            this.cboNearLayer4Location.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNearLayer4Location.FormattingEnabled = true;
            this.cboNearLayer4Location.Items.AddRange(new object[] {
            "上邻近层",
            "下邻近层"});
            this.cboNearLayer4Location.Location = new System.Drawing.Point(235, 17);
            this.cboNearLayer4Location.Name = "cboNearLayer4Location";
            this.cboNearLayer4Location.Size = new System.Drawing.Size(128, 21);
            this.cboNearLayer4Location.TabIndex = 54;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(126, 25);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(91, 13);
            this.label64.TabIndex = 53;
            this.label64.Text = "邻近层四的位置";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(369, 216);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(18, 13);
            this.label65.TabIndex = 52;
            this.label65.Text = "%";
            // 
            // txtNearLayer4Vadf
            // 
            this.txtNearLayer4Vadf.Location = new System.Drawing.Point(235, 211);
            this.txtNearLayer4Vadf.Name = "txtNearLayer4Vadf";
            this.txtNearLayer4Vadf.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer4Vadf.TabIndex = 51;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(114, 217);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(103, 13);
            this.label66.TabIndex = 50;
            this.label66.Text = "邻近层四的挥发份";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(369, 180);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(28, 13);
            this.label67.TabIndex = 47;
            this.label67.Text = "m³/t";
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(369, 140);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(15, 13);
            this.label68.TabIndex = 48;
            this.label68.Text = "m";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(369, 61);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(15, 13);
            this.label69.TabIndex = 49;
            this.label69.Text = "m";
            // 
            // txtNearLayer4SrcC
            // 
            this.txtNearLayer4SrcC.Location = new System.Drawing.Point(235, 173);
            this.txtNearLayer4SrcC.Name = "txtNearLayer4SrcC";
            this.txtNearLayer4SrcC.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer4SrcC.TabIndex = 44;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(78, 179);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(139, 13);
            this.label70.TabIndex = 42;
            this.label70.Text = "邻近层四的原始瓦斯含量";
            // 
            // txtNearLayer4CoalThick
            // 
            this.txtNearLayer4CoalThick.Location = new System.Drawing.Point(235, 133);
            this.txtNearLayer4CoalThick.Name = "txtNearLayer4CoalThick";
            this.txtNearLayer4CoalThick.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer4CoalThick.TabIndex = 46;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(102, 140);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(115, 13);
            this.label71.TabIndex = 41;
            this.label71.Text = "邻近层四的煤层厚度";
            // 
            // txtDisNearLayer4To
            // 
            this.txtDisNearLayer4To.Location = new System.Drawing.Point(235, 54);
            this.txtDisNearLayer4To.Name = "txtDisNearLayer4To";
            this.txtDisNearLayer4To.Size = new System.Drawing.Size(128, 21);
            this.txtDisNearLayer4To.TabIndex = 45;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(54, 59);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(163, 13);
            this.label72.TabIndex = 43;
            this.label72.Text = "邻近层四与开采层的垂直距离";
            // 
            // wizardPage9
            // 
            this.wizardPage9.CaptionTitle = "(Page Title)";
            this.wizardPage9.Controls.Add(this.cboNearLayer5CoalType);
            this.wizardPage9.Controls.Add(this.label73);
            this.wizardPage9.Controls.Add(this.cboNearLayer5Location);
            this.wizardPage9.Controls.Add(this.label74);
            this.wizardPage9.Controls.Add(this.label75);
            this.wizardPage9.Controls.Add(this.txtNearLayer5Vadf);
            this.wizardPage9.Controls.Add(this.label76);
            this.wizardPage9.Controls.Add(this.label77);
            this.wizardPage9.Controls.Add(this.label78);
            this.wizardPage9.Controls.Add(this.label79);
            this.wizardPage9.Controls.Add(this.txtNearLayer5SrcC);
            this.wizardPage9.Controls.Add(this.label80);
            this.wizardPage9.Controls.Add(this.txtNearLayer5CoalThick);
            this.wizardPage9.Controls.Add(this.label81);
            this.wizardPage9.Controls.Add(this.txtDisNearLayer5To);
            this.wizardPage9.Controls.Add(this.label82);
            this.wizardPage9.FullPage = false;
            this.wizardPage9.Location = new System.Drawing.Point(0, 0);
            this.wizardPage9.Name = "wizardPage9";
            this.wizardPage9.Selected = false;
            this.wizardPage9.Size = new System.Drawing.Size(450, 252);
            this.wizardPage9.SubTitle = "邻近层五的参数";
            this.wizardPage9.TabIndex = 8;
            // 
            // cboNearLayer5CoalType
            // 
            this.cboNearLayer5CoalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNearLayer5CoalType.FormattingEnabled = true;
            this.cboNearLayer5CoalType.Items.AddRange(new object[] {
            "无烟煤",
            "贫煤",
            "瘦煤",
            "褐煤",
            "长焰煤",
            "不粘煤",
            "弱粘煤",
            "气煤",
            "肥煤"});
            this.cboNearLayer5CoalType.Location = new System.Drawing.Point(235, 95);
            this.cboNearLayer5CoalType.Name = "cboNearLayer5CoalType";
            this.cboNearLayer5CoalType.Size = new System.Drawing.Size(128, 21);
            this.cboNearLayer5CoalType.TabIndex = 72;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(101, 100);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(115, 13);
            this.label73.TabIndex = 71;
            this.label73.Text = "邻近层五的煤质类型";
            // 
            // cboNearLayer5Location
            // 
            this.cboNearLayer5Location.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNearLayer5Location.FormattingEnabled = true;
            this.cboNearLayer5Location.Items.AddRange(new object[] {
            "上邻近层",
            "下邻近层"});
            this.cboNearLayer5Location.Location = new System.Drawing.Point(235, 19);
            this.cboNearLayer5Location.Name = "cboNearLayer5Location";
            this.cboNearLayer5Location.Size = new System.Drawing.Size(128, 21);
            this.cboNearLayer5Location.TabIndex = 70;
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(126, 27);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(91, 13);
            this.label74.TabIndex = 69;
            this.label74.Text = "邻近层五的位置";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(369, 218);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(18, 13);
            this.label75.TabIndex = 68;
            this.label75.Text = "%";
            // 
            // txtNearLayer5Vadf
            // 
            this.txtNearLayer5Vadf.Location = new System.Drawing.Point(235, 213);
            this.txtNearLayer5Vadf.Name = "txtNearLayer5Vadf";
            this.txtNearLayer5Vadf.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer5Vadf.TabIndex = 67;
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(114, 219);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(103, 13);
            this.label76.TabIndex = 66;
            this.label76.Text = "邻近层五的挥发份";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(369, 182);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(28, 13);
            this.label77.TabIndex = 63;
            this.label77.Text = "m³/t";
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(369, 142);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(15, 13);
            this.label78.TabIndex = 64;
            this.label78.Text = "m";
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(369, 63);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(15, 13);
            this.label79.TabIndex = 65;
            this.label79.Text = "m";
            // 
            // txtNearLayer5SrcC
            // 
            this.txtNearLayer5SrcC.Location = new System.Drawing.Point(235, 175);
            this.txtNearLayer5SrcC.Name = "txtNearLayer5SrcC";
            this.txtNearLayer5SrcC.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer5SrcC.TabIndex = 60;
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(78, 181);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(139, 13);
            this.label80.TabIndex = 58;
            this.label80.Text = "邻近层五的原始瓦斯含量";
            // 
            // txtNearLayer5CoalThick
            // 
            this.txtNearLayer5CoalThick.Location = new System.Drawing.Point(235, 135);
            this.txtNearLayer5CoalThick.Name = "txtNearLayer5CoalThick";
            this.txtNearLayer5CoalThick.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer5CoalThick.TabIndex = 62;
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(102, 142);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(115, 13);
            this.label81.TabIndex = 57;
            this.label81.Text = "邻近层五的煤层厚度";
            // 
            // txtDisNearLayer5To
            // 
            this.txtDisNearLayer5To.Location = new System.Drawing.Point(235, 56);
            this.txtDisNearLayer5To.Name = "txtDisNearLayer5To";
            this.txtDisNearLayer5To.Size = new System.Drawing.Size(128, 21);
            this.txtDisNearLayer5To.TabIndex = 61;
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(54, 61);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(163, 13);
            this.label82.TabIndex = 59;
            this.label82.Text = "邻近层五与开采层的垂直距离";
            // 
            // wizardPage10
            // 
            this.wizardPage10.CaptionTitle = "(Page Title)";
            this.wizardPage10.Controls.Add(this.cboNearLayer6CoalType);
            this.wizardPage10.Controls.Add(this.label83);
            this.wizardPage10.Controls.Add(this.cboNearLayer6Location);
            this.wizardPage10.Controls.Add(this.label84);
            this.wizardPage10.Controls.Add(this.label85);
            this.wizardPage10.Controls.Add(this.txtNearLayer6Vadf);
            this.wizardPage10.Controls.Add(this.label86);
            this.wizardPage10.Controls.Add(this.label87);
            this.wizardPage10.Controls.Add(this.label88);
            this.wizardPage10.Controls.Add(this.label89);
            this.wizardPage10.Controls.Add(this.txtNearLayer6SrcC);
            this.wizardPage10.Controls.Add(this.label90);
            this.wizardPage10.Controls.Add(this.txtNearLayer6CoalThick);
            this.wizardPage10.Controls.Add(this.label91);
            this.wizardPage10.Controls.Add(this.txtDisNearLayer6To);
            this.wizardPage10.Controls.Add(this.label92);
            this.wizardPage10.FullPage = false;
            this.wizardPage10.Location = new System.Drawing.Point(0, 0);
            this.wizardPage10.Name = "wizardPage10";
            this.wizardPage10.Selected = false;
            this.wizardPage10.Size = new System.Drawing.Size(450, 252);
            this.wizardPage10.SubTitle = "邻近层六的参数";
            this.wizardPage10.TabIndex = 9;
            // 
            // cboNearLayer6CoalType
            // 
            this.cboNearLayer6CoalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNearLayer6CoalType.FormattingEnabled = true;
            this.cboNearLayer6CoalType.Items.AddRange(new object[] {
            "无烟煤",
            "贫煤",
            "瘦煤",
            "褐煤",
            "长焰煤",
            "不粘煤",
            "弱粘煤",
            "气煤",
            "肥煤"});
            this.cboNearLayer6CoalType.Location = new System.Drawing.Point(235, 95);
            this.cboNearLayer6CoalType.Name = "cboNearLayer6CoalType";
            this.cboNearLayer6CoalType.Size = new System.Drawing.Size(128, 21);
            this.cboNearLayer6CoalType.TabIndex = 88;
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(101, 100);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(115, 13);
            this.label83.TabIndex = 87;
            this.label83.Text = "邻近层六的煤质类型";
            // 
            // cboNearLayer6Location
            // 
            this.cboNearLayer6Location.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNearLayer6Location.FormattingEnabled = true;
            this.cboNearLayer6Location.Items.AddRange(new object[] {
            "上邻近层",
            "下邻近层"});
            this.cboNearLayer6Location.Location = new System.Drawing.Point(235, 19);
            this.cboNearLayer6Location.Name = "cboNearLayer6Location";
            this.cboNearLayer6Location.Size = new System.Drawing.Size(128, 21);
            this.cboNearLayer6Location.TabIndex = 86;
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(126, 27);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(91, 13);
            this.label84.TabIndex = 85;
            this.label84.Text = "邻近层六的位置";
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(369, 218);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(18, 13);
            this.label85.TabIndex = 84;
            this.label85.Text = "%";
            // 
            // txtNearLayer6Vadf
            // 
            this.txtNearLayer6Vadf.Location = new System.Drawing.Point(235, 213);
            this.txtNearLayer6Vadf.Name = "txtNearLayer6Vadf";
            this.txtNearLayer6Vadf.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer6Vadf.TabIndex = 83;
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(114, 219);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(103, 13);
            this.label86.TabIndex = 82;
            this.label86.Text = "邻近层六的挥发份";
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(369, 182);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(28, 13);
            this.label87.TabIndex = 79;
            this.label87.Text = "m³/t";
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(369, 142);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(15, 13);
            this.label88.TabIndex = 80;
            this.label88.Text = "m";
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(369, 63);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(15, 13);
            this.label89.TabIndex = 81;
            this.label89.Text = "m";
            // 
            // txtNearLayer6SrcC
            // 
            this.txtNearLayer6SrcC.Location = new System.Drawing.Point(235, 175);
            this.txtNearLayer6SrcC.Name = "txtNearLayer6SrcC";
            this.txtNearLayer6SrcC.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer6SrcC.TabIndex = 76;
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(78, 181);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(139, 13);
            this.label90.TabIndex = 74;
            this.label90.Text = "邻近层六的原始瓦斯含量";
            // 
            // txtNearLayer6CoalThick
            // 
            this.txtNearLayer6CoalThick.Location = new System.Drawing.Point(235, 135);
            this.txtNearLayer6CoalThick.Name = "txtNearLayer6CoalThick";
            this.txtNearLayer6CoalThick.Size = new System.Drawing.Size(128, 21);
            this.txtNearLayer6CoalThick.TabIndex = 78;
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(102, 142);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(115, 13);
            this.label91.TabIndex = 73;
            this.label91.Text = "邻近层六的煤层厚度";
            // 
            // txtDisNearLayer6To
            // 
            this.txtDisNearLayer6To.Location = new System.Drawing.Point(235, 56);
            this.txtDisNearLayer6To.Name = "txtDisNearLayer6To";
            this.txtDisNearLayer6To.Size = new System.Drawing.Size(128, 21);
            this.txtDisNearLayer6To.TabIndex = 77;
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(54, 61);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(163, 13);
            this.label92.TabIndex = 75;
            this.label92.Text = "邻近层六与开采层的垂直距离";
            // 
            // wizardPage7
            // 
            this.wizardPage7.CaptionTitle = "(Page Title)";
            this.wizardPage7.Controls.Add(this.groupBox1);
            this.wizardPage7.Controls.Add(this.label50);
            this.wizardPage7.Controls.Add(this.txtQRelatively);
            this.wizardPage7.Controls.Add(this.label51);
            this.wizardPage7.FullPage = false;
            this.wizardPage7.Location = new System.Drawing.Point(0, 0);
            this.wizardPage7.Name = "wizardPage7";
            this.wizardPage7.Size = new System.Drawing.Size(450, 252);
            this.wizardPage7.SubTitle = "涌出量预测结果";
            this.wizardPage7.TabIndex = 6;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSelectInMap);
            this.groupBox1.Controls.Add(this.txtY);
            this.groupBox1.Controls.Add(this.txtX);
            this.groupBox1.Controls.Add(this.label48);
            this.groupBox1.Controls.Add(this.label49);
            this.groupBox1.Location = new System.Drawing.Point(63, 77);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(327, 147);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "点坐标";
            // 
            // btnSelectInMap
            // 
            this.btnSelectInMap.Location = new System.Drawing.Point(195, 107);
            this.btnSelectInMap.Name = "btnSelectInMap";
            this.btnSelectInMap.Size = new System.Drawing.Size(75, 23);
            this.btnSelectInMap.TabIndex = 2;
            this.btnSelectInMap.Text = "图选。。。";
            this.btnSelectInMap.UseVisualStyleBackColor = true;
            this.btnSelectInMap.Click += new System.EventHandler(this.btnSelectInMap_Click);
            // 
            // txtY
            // 
            this.txtY.Location = new System.Drawing.Point(138, 65);
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(132, 21);
            this.txtY.TabIndex = 1;
            // 
            // txtX
            // 
            this.txtX.Location = new System.Drawing.Point(138, 28);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(132, 21);
            this.txtX.TabIndex = 1;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(65, 68);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(37, 13);
            this.label48.TabIndex = 0;
            this.label48.Text = "Y坐标";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(65, 31);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(37, 13);
            this.label49.TabIndex = 0;
            this.label49.Text = "X坐标";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(362, 32);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(28, 13);
            this.label50.TabIndex = 6;
            this.label50.Text = "m³/t";
            // 
            // txtQRelatively
            // 
            this.txtQRelatively.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtQRelatively.ForeColor = System.Drawing.Color.Red;
            this.txtQRelatively.Location = new System.Drawing.Point(244, 33);
            this.txtQRelatively.Name = "txtQRelatively";
            this.txtQRelatively.ReadOnly = true;
            this.txtQRelatively.Size = new System.Drawing.Size(90, 14);
            this.txtQRelatively.TabIndex = 5;
            this.txtQRelatively.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(60, 32);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(139, 13);
            this.label51.TabIndex = 4;
            this.label51.Text = "预测的瓦斯相对涌出量值";
            // 
            // txtDepth
            // 
            this.txtDepth.Location = new System.Drawing.Point(199, 5);
            this.txtDepth.Name = "txtDepth";
            this.txtDepth.Size = new System.Drawing.Size(128, 21);
            this.txtDepth.TabIndex = 19;
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(125, 11);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(55, 13);
            this.label93.TabIndex = 22;
            this.label93.Text = "平均埋深";
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(335, 11);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(15, 13);
            this.label94.TabIndex = 29;
            this.label94.Text = "m";
            // 
            // frmCoalFaceRPara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 381);
            this.Controls.Add(this.wcWKRPara);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmCoalFaceRPara";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "采煤面瓦斯涌出量参数";
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            this.gbLayeredCount.ResumeLayout(false);
            this.gbLayeredCount.PerformLayout();
            this.wizardPage2.ResumeLayout(false);
            this.wizardPage2.PerformLayout();
            this.wizardPage3.ResumeLayout(false);
            this.wizardPage3.PerformLayout();
            this.wizardPage4.ResumeLayout(false);
            this.wizardPage4.PerformLayout();
            this.wizardPage5.ResumeLayout(false);
            this.wizardPage5.PerformLayout();
            this.wizardPage6.ResumeLayout(false);
            this.wizardPage6.PerformLayout();
            this.wizardPage8.ResumeLayout(false);
            this.wizardPage8.PerformLayout();
            this.wizardPage9.ResumeLayout(false);
            this.wizardPage9.PerformLayout();
            this.wizardPage10.ResumeLayout(false);
            this.wizardPage10.PerformLayout();
            this.wizardPage7.ResumeLayout(false);
            this.wizardPage7.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private Crownwood.Magic.Controls.WizardControl wcWKRPara;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        private Crownwood.Magic.Controls.WizardPage wizardPage4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox txtWKName;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTunnWidth;
        private System.Windows.Forms.TextBox txtCoalThick;
        private System.Windows.Forms.TextBox txtExcavateCoalRate;
        private System.Windows.Forms.ComboBox cboCoalType;
        private System.Windows.Forms.GroupBox gbLayeredCount;
        private System.Windows.Forms.CheckBox chkIsLayered;
        private System.Windows.Forms.RadioButton rb4;
        private System.Windows.Forms.RadioButton rb3;
        private System.Windows.Forms.RadioButton rb2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtLeftGASC;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtSrcC;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtCoalUncoverDays;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtWkHeight;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtDisNearLayer1To;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtCoalSeamObliquity;
        private System.Windows.Forms.TextBox txtWkLength;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtNearLayer1CoalThick;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtNearLayer1SrcC;
        private System.Windows.Forms.Label label28;
        private Crownwood.Magic.Controls.WizardPage wizardPage5;
        private System.Windows.Forms.ComboBox cboFallCoalType;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.ComboBox cboManageMethod;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtNearLayer1Vadf;
        private System.Windows.Forms.Label label20;
        private Crownwood.Magic.Controls.WizardPage wizardPage6;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtNearLayer3Vadf;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtNearLayer3SrcC;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtNearLayer3CoalThick;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtDisNearLayer3To;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtNearLayer2Vadf;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtNearLayer2SrcC;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtNearLayer2CoalThick;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtDisNearLayer2To;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ComboBox cboNearLayerCount;
        private Crownwood.Magic.Controls.WizardPage wizardPage7;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSelectInMap;
        private System.Windows.Forms.TextBox txtY;
        private System.Windows.Forms.TextBox txtX;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtQRelatively;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.ComboBox cboMiningMethod;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.CheckBox chkIsUpperNearWkMininged;
        private System.Windows.Forms.ComboBox cboNearLayer1Location;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ComboBox cboNearLayer2Location;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.ComboBox cboNearLayer3Location;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.ComboBox cboMiningPartedLayer;
        private System.Windows.Forms.ComboBox cboToMiningZone;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TextBox txtAvgDayOutput;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.ComboBox cboNearLayer1CoalType;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.ComboBox cboNearLayer2CoalType;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.ComboBox cboNearLayer3CoalType;
        private System.Windows.Forms.Label label62;
        private Crownwood.Magic.Controls.WizardPage wizardPage8;
        private System.Windows.Forms.ComboBox cboNearLayer4CoalType;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.ComboBox cboNearLayer4Location;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TextBox txtNearLayer4Vadf;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.TextBox txtNearLayer4SrcC;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.TextBox txtNearLayer4CoalThick;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.TextBox txtDisNearLayer4To;
        private System.Windows.Forms.Label label72;
        private Crownwood.Magic.Controls.WizardPage wizardPage9;
        private Crownwood.Magic.Controls.WizardPage wizardPage10;
        private System.Windows.Forms.ComboBox cboNearLayer5CoalType;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.ComboBox cboNearLayer5Location;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.TextBox txtNearLayer5Vadf;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.TextBox txtNearLayer5SrcC;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.TextBox txtNearLayer5CoalThick;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.TextBox txtDisNearLayer5To;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.ComboBox cboNearLayer6CoalType;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.ComboBox cboNearLayer6Location;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.TextBox txtNearLayer6Vadf;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.TextBox txtNearLayer6SrcC;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.TextBox txtNearLayer6CoalThick;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.TextBox txtDisNearLayer6To;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.TextBox txtDepth;
    }
}
