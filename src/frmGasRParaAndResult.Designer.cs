namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    partial class frmGasRParaAndResult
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGasRParaAndResult));
            this.spcMain = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.chkToMiningZone = new System.Windows.Forms.CheckBox();
            this.cboWKType = new System.Windows.Forms.ComboBox();
            this.chkWorkFaceType = new System.Windows.Forms.CheckBox();
            this.txtWorkFaceName = new System.Windows.Forms.TextBox();
            this.chkWorkFaceName = new System.Windows.Forms.CheckBox();
            this.cboMiningZone = new System.Windows.Forms.ComboBox();
            this.dgvGasRParaAndResult = new System.Windows.Forms.DataGridView();
            this.bdNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.btnQry = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnWKRPara = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnNewDugWKRPara = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNewCoalWKRPara = new System.Windows.Forms.ToolStripMenuItem();
            this.btnWKNRPara = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMineRPara = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMod = new System.Windows.Forms.ToolStripButton();
            this.btnMiningZoneEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.btnPrintView = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExt = new System.Windows.Forms.ToolStripButton();
            this.spcMain.Panel1.SuspendLayout();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGasRParaAndResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdNavigator)).BeginInit();
            this.bdNavigator.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcMain
            // 
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcMain.Location = new System.Drawing.Point(0, 25);
            this.spcMain.Name = "spcMain";
            this.spcMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcMain.Panel1
            // 
            this.spcMain.Panel1.Controls.Add(this.groupBox1);
            // 
            // spcMain.Panel2
            // 
            this.spcMain.Panel2.Controls.Add(this.dgvGasRParaAndResult);
            this.spcMain.Size = new System.Drawing.Size(698, 366);
            this.spcMain.SplitterDistance = 54;
            this.spcMain.TabIndex = 11;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(698, 54);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "查询条件";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 136F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 176F));
            this.tableLayoutPanel2.Controls.Add(this.chkToMiningZone, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboWKType, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkWorkFaceType, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtWorkFaceName, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkWorkFaceName, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboMiningZone, 5, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(692, 34);
            this.tableLayoutPanel2.TabIndex = 11;
            // 
            // chkToMiningZone
            // 
            this.chkToMiningZone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkToMiningZone.AutoSize = true;
            this.chkToMiningZone.Location = new System.Drawing.Point(469, 3);
            this.chkToMiningZone.Name = "chkToMiningZone";
            this.chkToMiningZone.Size = new System.Drawing.Size(72, 16);
            this.chkToMiningZone.TabIndex = 17;
            this.chkToMiningZone.Text = "所属采区";
            this.chkToMiningZone.UseVisualStyleBackColor = true;
            // 
            // cboWKType
            // 
            this.cboWKType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWKType.FormattingEnabled = true;
            this.cboWKType.Items.AddRange(new object[] {
            "掘进工作面",
            "采煤工作面"});
            this.cboWKType.Location = new System.Drawing.Point(310, 3);
            this.cboWKType.Name = "cboWKType";
            this.cboWKType.Size = new System.Drawing.Size(121, 20);
            this.cboWKType.TabIndex = 16;
            // 
            // chkWorkFaceType
            // 
            this.chkWorkFaceType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkWorkFaceType.AutoSize = true;
            this.chkWorkFaceType.Location = new System.Drawing.Point(220, 3);
            this.chkWorkFaceType.Name = "chkWorkFaceType";
            this.chkWorkFaceType.Size = new System.Drawing.Size(84, 16);
            this.chkWorkFaceType.TabIndex = 14;
            this.chkWorkFaceType.Text = "工作面类型";
            this.chkWorkFaceType.UseVisualStyleBackColor = true;
            // 
            // txtWorkFaceName
            // 
            this.txtWorkFaceName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWorkFaceName.Location = new System.Drawing.Point(109, 3);
            this.txtWorkFaceName.Name = "txtWorkFaceName";
            this.txtWorkFaceName.Size = new System.Drawing.Size(96, 21);
            this.txtWorkFaceName.TabIndex = 15;
            // 
            // chkWorkFaceName
            // 
            this.chkWorkFaceName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkWorkFaceName.AutoSize = true;
            this.chkWorkFaceName.Location = new System.Drawing.Point(19, 3);
            this.chkWorkFaceName.Name = "chkWorkFaceName";
            this.chkWorkFaceName.Size = new System.Drawing.Size(84, 16);
            this.chkWorkFaceName.TabIndex = 14;
            this.chkWorkFaceName.Text = "工作面名称";
            this.chkWorkFaceName.UseVisualStyleBackColor = true;
            // 
            // cboMiningZone
            // 
            this.cboMiningZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMiningZone.FormattingEnabled = true;
            this.cboMiningZone.Location = new System.Drawing.Point(547, 3);
            this.cboMiningZone.Name = "cboMiningZone";
            this.cboMiningZone.Size = new System.Drawing.Size(121, 20);
            this.cboMiningZone.TabIndex = 18;
            // 
            // dgvGasRParaAndResult
            // 
            this.dgvGasRParaAndResult.AllowUserToAddRows = false;
            this.dgvGasRParaAndResult.AllowUserToDeleteRows = false;
            this.dgvGasRParaAndResult.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvGasRParaAndResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGasRParaAndResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGasRParaAndResult.Location = new System.Drawing.Point(0, 0);
            this.dgvGasRParaAndResult.MultiSelect = false;
            this.dgvGasRParaAndResult.Name = "dgvGasRParaAndResult";
            this.dgvGasRParaAndResult.ReadOnly = true;
            this.dgvGasRParaAndResult.RowTemplate.Height = 23;
            this.dgvGasRParaAndResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGasRParaAndResult.Size = new System.Drawing.Size(698, 308);
            this.dgvGasRParaAndResult.TabIndex = 9;
            // 
            // bdNavigator
            // 
            this.bdNavigator.AddNewItem = null;
            this.bdNavigator.CountItem = null;
            this.bdNavigator.DeleteItem = null;
            this.bdNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnQry,
            this.toolStripSeparator3,
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.btnWKRPara,
            this.btnMod,
            this.btnMiningZoneEdit,
            this.tsbDelete,
            this.toolStripSeparator1,
            this.btnExport,
            this.btnPrintView,
            this.toolStripSeparator2,
            this.btnExt});
            this.bdNavigator.Location = new System.Drawing.Point(0, 0);
            this.bdNavigator.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bdNavigator.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bdNavigator.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bdNavigator.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bdNavigator.Name = "bdNavigator";
            this.bdNavigator.PositionItem = null;
            this.bdNavigator.Size = new System.Drawing.Size(698, 25);
            this.bdNavigator.TabIndex = 10;
            this.bdNavigator.Text = "bindingNavigator1";
            // 
            // btnQry
            // 
            this.btnQry.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.查询;
            this.btnQry.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnQry.Name = "btnQry";
            this.btnQry.Size = new System.Drawing.Size(51, 22);
            this.btnQry.Text = "查询";
            this.btnQry.Click += new System.EventHandler(this.btnQry_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveFirstItem.Text = "Move first";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMovePreviousItem.Text = "Move previous";
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveNextItem.Text = "Move next";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveLastItem.Text = "Move last";
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnWKRPara
            // 
            this.btnWKRPara.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewDugWKRPara,
            this.btnNewCoalWKRPara,
            this.btnWKNRPara,
            this.btnMineRPara});
            this.btnWKRPara.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.涌出量预测1;
            this.btnWKRPara.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btnWKRPara.Name = "btnWKRPara";
            this.btnWKRPara.Size = new System.Drawing.Size(96, 22);
            this.btnWKRPara.Text = "涌出量预测";
            // 
            // btnNewDugWKRPara
            // 
            this.btnNewDugWKRPara.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.掘进工作面预测;
            this.btnNewDugWKRPara.Name = "btnNewDugWKRPara";
            this.btnNewDugWKRPara.Size = new System.Drawing.Size(152, 22);
            this.btnNewDugWKRPara.Text = "掘进工作面";
            this.btnNewDugWKRPara.Click += new System.EventHandler(this.slbInputJWkRPara_Click);
            // 
            // btnNewCoalWKRPara
            // 
            this.btnNewCoalWKRPara.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.采煤工作面维护1;
            this.btnNewCoalWKRPara.Name = "btnNewCoalWKRPara";
            this.btnNewCoalWKRPara.Size = new System.Drawing.Size(152, 22);
            this.btnNewCoalWKRPara.Text = "采煤工作面";
            this.btnNewCoalWKRPara.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // btnWKNRPara
            // 
            this.btnWKNRPara.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.采区预测1;
            this.btnWKNRPara.Name = "btnWKNRPara";
            this.btnWKNRPara.Size = new System.Drawing.Size(152, 22);
            this.btnWKNRPara.Text = "采区";
            this.btnWKNRPara.Click += new System.EventHandler(this.btnWKNRPara_Click);
            // 
            // btnMineRPara
            // 
            this.btnMineRPara.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.矿井;
            this.btnMineRPara.Name = "btnMineRPara";
            this.btnMineRPara.Size = new System.Drawing.Size(152, 22);
            this.btnMineRPara.Text = "矿井";
            this.btnMineRPara.Click += new System.EventHandler(this.btnMineRPara_Click);
            // 
            // btnMod
            // 
            this.btnMod.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.预测结果维护;
            this.btnMod.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnMod.Name = "btnMod";
            this.btnMod.Size = new System.Drawing.Size(99, 22);
            this.btnMod.Text = "预测参数维护";
            this.btnMod.Click += new System.EventHandler(this.btnMod_Click);
            // 
            // btnMiningZoneEdit
            // 
            this.btnMiningZoneEdit.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.采区维护;
            this.btnMiningZoneEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMiningZoneEdit.Name = "btnMiningZoneEdit";
            this.btnMiningZoneEdit.Size = new System.Drawing.Size(75, 22);
            this.btnMiningZoneEdit.Text = "采区维护";
            this.btnMiningZoneEdit.Click += new System.EventHandler(this.btnMiningZoneEdit_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsbDelete.Image")));
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Ivory;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(51, 22);
            this.tsbDelete.Text = "删除";
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnExport
            // 
            this.btnExport.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.导出;
            this.btnExport.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(51, 22);
            this.btnExport.Text = "导出";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnPrintView
            // 
            this.btnPrintView.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.打印预览;
            this.btnPrintView.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnPrintView.Name = "btnPrintView";
            this.btnPrintView.Size = new System.Drawing.Size(75, 22);
            this.btnPrintView.Text = "打印预览";
            this.btnPrintView.Click += new System.EventHandler(this.tspPreview_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnExt
            // 
            this.btnExt.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.退出;
            this.btnExt.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnExt.Name = "btnExt";
            this.btnExt.Size = new System.Drawing.Size(51, 22);
            this.btnExt.Text = "退出";
            this.btnExt.Click += new System.EventHandler(this.btnExt_Click);
            // 
            // frmGasRParaAndResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 391);
            this.Controls.Add(this.spcMain);
            this.Controls.Add(this.bdNavigator);
            this.Name = "frmGasRParaAndResult";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工作面瓦斯涌出量查询与维护";
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel2.ResumeLayout(false);
            this.spcMain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGasRParaAndResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdNavigator)).EndInit();
            this.bdNavigator.ResumeLayout(false);
            this.bdNavigator.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer spcMain;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkWorkFaceName;
        private System.Windows.Forms.DataGridView dgvGasRParaAndResult;
        private System.Windows.Forms.BindingNavigator bdNavigator;
        private System.Windows.Forms.BindingSource m_BindDS = new System.Windows.Forms.BindingSource();
        private System.Windows.Forms.ToolStripButton btnQry;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripButton btnMod;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnExport;
        private System.Windows.Forms.ToolStripButton btnPrintView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnExt;
        private System.Windows.Forms.TextBox txtWorkFaceName;
        private System.Windows.Forms.CheckBox chkWorkFaceType;
        private System.Windows.Forms.ComboBox cboWKType;
        private System.Windows.Forms.Form m_pfrmGGMSMapMain = null;
        private System.Windows.Forms.ToolStripButton btnMiningZoneEdit;
        private System.Windows.Forms.ToolStripDropDownButton btnWKRPara;
        private System.Windows.Forms.ToolStripMenuItem btnNewDugWKRPara;
        private System.Windows.Forms.ToolStripMenuItem btnNewCoalWKRPara;
        private System.Windows.Forms.ToolStripMenuItem btnWKNRPara;
        private System.Windows.Forms.ToolStripMenuItem btnMineRPara;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.CheckBox chkToMiningZone;
        private System.Windows.Forms.ComboBox cboMiningZone;
        private string m_strCoalSeamCode = "";
    }
}
