namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    partial class frmRelatedCoalSampleManageData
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRelatedCoalSampleManageData));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbRelateTo = new System.Windows.Forms.ToolStripButton();
            this.tsbCancelRelateTo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tspPreview = new System.Windows.Forms.ToolStripButton();
            this.tspFiler = new System.Windows.Forms.ToolStripButton();
            this.tspExport = new System.Windows.Forms.ToolStripButton();
            this.tspField = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmCalculateN = new System.Windows.Forms.ToolStripMenuItem();
            this.tspExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grdFeatureBasicParameter = new System.Windows.Forms.DataGridView();
            this.grdRightMenuButton = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmRelateTo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCancelRelateTo = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.propFeatureBasicParameter = new AxXtremePropertyGrid.AxPropertyGrid();
            this.toolStrip1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFeatureBasicParameter)).BeginInit();
            this.grdRightMenuButton.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propFeatureBasicParameter)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRelateTo,
            this.tsbCancelRelateTo,
            this.toolStripSeparator1,
            this.tspPreview,
            this.tspFiler,
            this.tspExport,
            this.tspField,
            this.toolStripSeparator2,
            this.toolStripDropDownButton1,
            this.tspExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(882, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbRelateTo
            // 
            this.tsbRelateTo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbRelateTo.Image = ((System.Drawing.Image)(resources.GetObject("tsbRelateTo.Image")));
            this.tsbRelateTo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRelateTo.Name = "tsbRelateTo";
            this.tsbRelateTo.Size = new System.Drawing.Size(35, 22);
            this.tsbRelateTo.Text = "关联";
            this.tsbRelateTo.Click += new System.EventHandler(this.tsmRelateTo_Click);
            // 
            // tsbCancelRelateTo
            // 
            this.tsbCancelRelateTo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCancelRelateTo.Image = ((System.Drawing.Image)(resources.GetObject("tsbCancelRelateTo.Image")));
            this.tsbCancelRelateTo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCancelRelateTo.Name = "tsbCancelRelateTo";
            this.tsbCancelRelateTo.Size = new System.Drawing.Size(59, 22);
            this.tsbCancelRelateTo.Text = "取消关联";
            this.tsbCancelRelateTo.Click += new System.EventHandler(this.tsmCancelRelateTo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tspPreview
            // 
            this.tspPreview.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.打印预览;
            this.tspPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspPreview.Name = "tspPreview";
            this.tspPreview.Size = new System.Drawing.Size(75, 22);
            this.tspPreview.Text = "打印预览";
            this.tspPreview.Click += new System.EventHandler(this.tspPreview_Click);
            // 
            // tspFiler
            // 
            this.tspFiler.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.查询;
            this.tspFiler.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspFiler.Name = "tspFiler";
            this.tspFiler.Size = new System.Drawing.Size(51, 22);
            this.tspFiler.Text = "查询";
            this.tspFiler.Click += new System.EventHandler(this.tspFiler_Click);
            // 
            // tspExport
            // 
            this.tspExport.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.导出;
            this.tspExport.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tspExport.Name = "tspExport";
            this.tspExport.Size = new System.Drawing.Size(51, 22);
            this.tspExport.Text = "导出";
            this.tspExport.Click += new System.EventHandler(this.tspExport_Click);
            // 
            // tspField
            // 
            this.tspField.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.表头;
            this.tspField.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspField.Name = "tspField";
            this.tspField.Size = new System.Drawing.Size(51, 22);
            this.tspField.Text = "表头";
            this.tspField.Click += new System.EventHandler(this.tspField_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmCalculateN});
            this.toolStripDropDownButton1.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.计算工具;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(84, 22);
            this.toolStripDropDownButton1.Text = "计算工具";
            // 
            // tsmCalculateN
            // 
            this.tsmCalculateN.Name = "tsmCalculateN";
            this.tsmCalculateN.Size = new System.Drawing.Size(214, 22);
            this.tsmCalculateN.Text = "孔隙率,视密度,真密度互算";
            this.tsmCalculateN.Click += new System.EventHandler(this.tsmCalculateN_Click);
            // 
            // tspExit
            // 
            this.tspExit.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.退出;
            this.tspExit.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tspExit.Name = "tspExit";
            this.tspExit.Size = new System.Drawing.Size(51, 22);
            this.tspExit.Text = "退出";
            this.tspExit.Click += new System.EventHandler(this.tspExit_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(882, 522);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 25);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(882, 522);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanelVisible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grdFeatureBasicParameter);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Size = new System.Drawing.Size(882, 522);
            this.splitContainer1.SplitterDistance = 581;
            this.splitContainer1.TabIndex = 0;
            // 
            // grdFeatureBasicParameter
            // 
            this.grdFeatureBasicParameter.AllowUserToAddRows = false;
            this.grdFeatureBasicParameter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdFeatureBasicParameter.ContextMenuStrip = this.grdRightMenuButton;
            this.grdFeatureBasicParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFeatureBasicParameter.Location = new System.Drawing.Point(0, 0);
            this.grdFeatureBasicParameter.MultiSelect = false;
            this.grdFeatureBasicParameter.Name = "grdFeatureBasicParameter";
            this.grdFeatureBasicParameter.ReadOnly = true;
            this.grdFeatureBasicParameter.RowTemplate.Height = 23;
            this.grdFeatureBasicParameter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdFeatureBasicParameter.Size = new System.Drawing.Size(581, 522);
            this.grdFeatureBasicParameter.TabIndex = 0;
            this.grdFeatureBasicParameter.Sorted += new System.EventHandler(this.grdFeatureBasicParameter_Sorted);
            this.grdFeatureBasicParameter.Click += new System.EventHandler(this.grdFeatureBasicParameter_Click);
            // 
            // grdRightMenuButton
            // 
            this.grdRightMenuButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmRelateTo,
            this.tsmCancelRelateTo});
            this.grdRightMenuButton.Name = "grdRightMenuButton";
            this.grdRightMenuButton.Size = new System.Drawing.Size(123, 48);
            // 
            // tsmRelateTo
            // 
            this.tsmRelateTo.Name = "tsmRelateTo";
            this.tsmRelateTo.Size = new System.Drawing.Size(122, 22);
            this.tsmRelateTo.Text = "关联";
            this.tsmRelateTo.Click += new System.EventHandler(this.tsmRelateTo_Click);
            // 
            // tsmCancelRelateTo
            // 
            this.tsmCancelRelateTo.Name = "tsmCancelRelateTo";
            this.tsmCancelRelateTo.Size = new System.Drawing.Size(122, 22);
            this.tsmCancelRelateTo.Text = "取消关联";
            this.tsmCancelRelateTo.Click += new System.EventHandler(this.tsmCancelRelateTo_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.propFeatureBasicParameter);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(297, 522);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "煤样管理数据信息";
            // 
            // propFeatureBasicParameter
            // 
            this.propFeatureBasicParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propFeatureBasicParameter.Location = new System.Drawing.Point(3, 17);
            this.propFeatureBasicParameter.Name = "propFeatureBasicParameter";
            this.propFeatureBasicParameter.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("propFeatureBasicParameter.OcxState")));
            this.propFeatureBasicParameter.Size = new System.Drawing.Size(291, 502);
            this.propFeatureBasicParameter.TabIndex = 0;
            this.propFeatureBasicParameter.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.propFeatureBasicParameter_InplaceButtonDown);
            // 
            // frmRelatedCoalSampleManageData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(882, 547);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmRelatedCoalSampleManageData";
            this.ShowIcon = false;
            this.Text = "关联煤样管理";
            this.Load += new System.EventHandler(this.frmRelatedCoalSampleManageData_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFeatureBasicParameter)).EndInit();
            this.grdRightMenuButton.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propFeatureBasicParameter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tspPreview;
        private System.Windows.Forms.ToolStripButton tspExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tspFiler;
        private System.Windows.Forms.ToolStripButton tspField;
        private System.Windows.Forms.ToolStripButton tspExit;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView grdFeatureBasicParameter;
        private AxXtremePropertyGrid.AxPropertyGrid propFeatureBasicParameter;
        private System.Windows.Forms.ContextMenuStrip grdRightMenuButton;
        private System.Windows.Forms.ToolStripMenuItem tsmRelateTo;
        public System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStripMenuItem tsmCalculateN;
        private System.Windows.Forms.ToolStripMenuItem tsmCancelRelateTo;
        private System.Windows.Forms.ToolStripButton tsbRelateTo;
        private System.Windows.Forms.ToolStripButton tsbCancelRelateTo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
