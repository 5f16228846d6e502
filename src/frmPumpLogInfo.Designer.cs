namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    partial class frmPumpLogInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPumpLogInfo));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tlbCreatePumpArea = new System.Windows.Forms.ToolStripButton();
            this.tsbEditPumpArea = new System.Windows.Forms.ToolStripButton();
            this.tsbDeletePumpArea = new System.Windows.Forms.ToolStripButton();
            this.tspLocateInDrawing = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCreatePumpLog = new System.Windows.Forms.ToolStripButton();
            this.tsbSavePumpLogInfo = new System.Windows.Forms.ToolStripButton();
            this.tsbDeletePumpLog = new System.Windows.Forms.ToolStripButton();
            this.tsbPumpLogCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPreview = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmPreviewPumpArea = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPreviewPumpLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFilter = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmFilterPumpArea = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFilterPumpLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbExport = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmExportPumpArea = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExportPumpLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbField = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmFieldPumpArea = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFieldPumpLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tspExit = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgvPumpAreaInfo = new System.Windows.Forms.DataGridView();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.dgvPumpLog = new System.Windows.Forms.DataGridView();
            this.prgPumpLogInfo = new AxXtremePropertyGrid.AxPropertyGrid();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPumpAreaInfo)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPumpLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prgPumpLogInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlbCreatePumpArea,
            this.tsbEditPumpArea,
            this.tsbDeletePumpArea,
            this.tspLocateInDrawing,
            this.toolStripSeparator3,
            this.tsbCreatePumpLog,
            this.tsbSavePumpLogInfo,
            this.tsbDeletePumpLog,
            this.tsbPumpLogCancel,
            this.toolStripSeparator1,
            this.tsbPreview,
            this.tsbFilter,
            this.tsbExport,
            this.tsbField,
            this.toolStripSeparator2,
            this.tspExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(875, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tlbCreatePumpArea
            // 
            this.tlbCreatePumpArea.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.AddSketch;
            this.tlbCreatePumpArea.ImageTransparentColor = System.Drawing.Color.White;
            this.tlbCreatePumpArea.Name = "tlbCreatePumpArea";
            this.tlbCreatePumpArea.Size = new System.Drawing.Size(99, 22);
            this.tlbCreatePumpArea.Text = "添加抽放区域";
            this.tlbCreatePumpArea.Click += new System.EventHandler(this.tlbCreatePumpArea_Click);
            // 
            // tsbEditPumpArea
            // 
            this.tsbEditPumpArea.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.LoadSketch;
            this.tsbEditPumpArea.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbEditPumpArea.Name = "tsbEditPumpArea";
            this.tsbEditPumpArea.Size = new System.Drawing.Size(99, 22);
            this.tsbEditPumpArea.Text = "维护抽放区域";
            this.tsbEditPumpArea.Click += new System.EventHandler(this.tsbEditPumpArea_Click);
            // 
            // tsbDeletePumpArea
            // 
            this.tsbDeletePumpArea.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.DeleteSketch;
            this.tsbDeletePumpArea.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbDeletePumpArea.Name = "tsbDeletePumpArea";
            this.tsbDeletePumpArea.Size = new System.Drawing.Size(99, 22);
            this.tsbDeletePumpArea.Text = "删除抽放区域";
            this.tsbDeletePumpArea.Click += new System.EventHandler(this.tsbDeletePumpArea_Click);
            // 
            // tspLocateInDrawing
            // 
            this.tspLocateInDrawing.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.定位;
            this.tspLocateInDrawing.ImageTransparentColor = System.Drawing.Color.White;
            this.tspLocateInDrawing.Name = "tspLocateInDrawing";
            this.tspLocateInDrawing.Size = new System.Drawing.Size(87, 22);
            this.tspLocateInDrawing.Text = "定位到图元";
            this.tspLocateInDrawing.Click += new System.EventHandler(this.tspLocateInDrawing_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCreatePumpLog
            // 
            this.tsbCreatePumpLog.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.新增;
            this.tsbCreatePumpLog.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsbCreatePumpLog.Name = "tsbCreatePumpLog";
            this.tsbCreatePumpLog.Size = new System.Drawing.Size(99, 22);
            this.tsbCreatePumpLog.Text = "添加抽放日志";
            this.tsbCreatePumpLog.Click += new System.EventHandler(this.tlbCreatePumpLog_Click);
            // 
            // tsbSavePumpLogInfo
            // 
            this.tsbSavePumpLogInfo.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.保存1;
            this.tsbSavePumpLogInfo.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsbSavePumpLogInfo.Name = "tsbSavePumpLogInfo";
            this.tsbSavePumpLogInfo.Size = new System.Drawing.Size(99, 22);
            this.tsbSavePumpLogInfo.Text = "保存抽放日志";
            this.tsbSavePumpLogInfo.Click += new System.EventHandler(this.tsbSavePumpLogInfo_Click);
            // 
            // tsbDeletePumpLog
            // 
            this.tsbDeletePumpLog.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.删除;
            this.tsbDeletePumpLog.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbDeletePumpLog.Name = "tsbDeletePumpLog";
            this.tsbDeletePumpLog.Size = new System.Drawing.Size(99, 22);
            this.tsbDeletePumpLog.Text = "删除抽放日志";
            this.tsbDeletePumpLog.Click += new System.EventHandler(this.tsbDeletePumpLog_Click);
            // 
            // tsbPumpLogCancel
            // 
            this.tsbPumpLogCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPumpLogCancel.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.取消;
            this.tsbPumpLogCancel.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbPumpLogCancel.Name = "tsbPumpLogCancel";
            this.tsbPumpLogCancel.Size = new System.Drawing.Size(23, 22);
            this.tsbPumpLogCancel.Text = "取消";
            this.tsbPumpLogCancel.Click += new System.EventHandler(this.tsbPumpLogCancel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbPreview
            // 
            this.tsbPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPreview.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmPreviewPumpArea,
            this.tsmPreviewPumpLog});
            this.tsbPreview.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.打印预览;
            this.tsbPreview.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbPreview.Name = "tsbPreview";
            this.tsbPreview.Size = new System.Drawing.Size(29, 22);
            this.tsbPreview.Text = "打印预览";
            // 
            // tsmPreviewPumpArea
            // 
            this.tsmPreviewPumpArea.Name = "tsmPreviewPumpArea";
            this.tsmPreviewPumpArea.Size = new System.Drawing.Size(134, 22);
            this.tsmPreviewPumpArea.Text = "抽放区域表";
            this.tsmPreviewPumpArea.Click += new System.EventHandler(this.tsmPreviewPumpArea_Click);
            // 
            // tsmPreviewPumpLog
            // 
            this.tsmPreviewPumpLog.Name = "tsmPreviewPumpLog";
            this.tsmPreviewPumpLog.Size = new System.Drawing.Size(134, 22);
            this.tsmPreviewPumpLog.Text = "抽放日志表";
            this.tsmPreviewPumpLog.Click += new System.EventHandler(this.tsmPreviewPumpLog_Click);
            // 
            // tsbFilter
            // 
            this.tsbFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFilterPumpArea,
            this.tsmFilterPumpLog});
            this.tsbFilter.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.查询;
            this.tsbFilter.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbFilter.Name = "tsbFilter";
            this.tsbFilter.Size = new System.Drawing.Size(29, 22);
            this.tsbFilter.Text = "查询";
            // 
            // tsmFilterPumpArea
            // 
            this.tsmFilterPumpArea.Name = "tsmFilterPumpArea";
            this.tsmFilterPumpArea.Size = new System.Drawing.Size(134, 22);
            this.tsmFilterPumpArea.Text = "抽放区域表";
            this.tsmFilterPumpArea.Click += new System.EventHandler(this.tsmFilterPumpArea_Click);
            // 
            // tsmFilterPumpLog
            // 
            this.tsmFilterPumpLog.Name = "tsmFilterPumpLog";
            this.tsmFilterPumpLog.Size = new System.Drawing.Size(134, 22);
            this.tsmFilterPumpLog.Text = "抽放日志表";
            this.tsmFilterPumpLog.Click += new System.EventHandler(this.tsmFilterPumpLog_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmExportPumpArea,
            this.tsmExportPumpLog});
            this.tsbExport.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.导出;
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(29, 22);
            this.tsbExport.Text = "导出";
            // 
            // tsmExportPumpArea
            // 
            this.tsmExportPumpArea.Name = "tsmExportPumpArea";
            this.tsmExportPumpArea.Size = new System.Drawing.Size(134, 22);
            this.tsmExportPumpArea.Text = "抽放区域表";
            this.tsmExportPumpArea.Click += new System.EventHandler(this.tsmExportPumpArea_Click);
            // 
            // tsmExportPumpLog
            // 
            this.tsmExportPumpLog.Name = "tsmExportPumpLog";
            this.tsmExportPumpLog.Size = new System.Drawing.Size(134, 22);
            this.tsmExportPumpLog.Text = "抽放日志表";
            this.tsmExportPumpLog.Click += new System.EventHandler(this.tsmExportPumpLog_Click);
            // 
            // tsbField
            // 
            this.tsbField.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbField.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFieldPumpArea,
            this.tsmFieldPumpLog});
            this.tsbField.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.表头;
            this.tsbField.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbField.Name = "tsbField";
            this.tsbField.Size = new System.Drawing.Size(29, 22);
            this.tsbField.Text = "表头";
            // 
            // tsmFieldPumpArea
            // 
            this.tsmFieldPumpArea.Name = "tsmFieldPumpArea";
            this.tsmFieldPumpArea.Size = new System.Drawing.Size(134, 22);
            this.tsmFieldPumpArea.Text = "抽放区域表";
            this.tsmFieldPumpArea.Click += new System.EventHandler(this.tsmFieldPumpArea_Click);
            // 
            // tsmFieldPumpLog
            // 
            this.tsmFieldPumpLog.Name = "tsmFieldPumpLog";
            this.tsmFieldPumpLog.Size = new System.Drawing.Size(134, 22);
            this.tsmFieldPumpLog.Text = "抽放日志表";
            this.tsmFieldPumpLog.Click += new System.EventHandler(this.tsmFieldPumpLog_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tspExit
            // 
            this.tspExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tspExit.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.退出;
            this.tspExit.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tspExit.Name = "tspExit";
            this.tspExit.Size = new System.Drawing.Size(23, 22);
            this.tspExit.Text = "退出";
            this.tspExit.Click += new System.EventHandler(this.tspExit_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgvPumpAreaInfo);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(875, 477);
            this.splitContainer1.SplitterDistance = 193;
            this.splitContainer1.TabIndex = 2;
            // 
            // dgvPumpAreaInfo
            // 
            this.dgvPumpAreaInfo.AllowUserToAddRows = false;
            this.dgvPumpAreaInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPumpAreaInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPumpAreaInfo.Location = new System.Drawing.Point(0, 0);
            this.dgvPumpAreaInfo.MultiSelect = false;
            this.dgvPumpAreaInfo.Name = "dgvPumpAreaInfo";
            this.dgvPumpAreaInfo.ReadOnly = true;
            this.dgvPumpAreaInfo.RowHeadersWidth = 20;
            this.dgvPumpAreaInfo.RowTemplate.Height = 23;
            this.dgvPumpAreaInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPumpAreaInfo.Size = new System.Drawing.Size(193, 477);
            this.dgvPumpAreaInfo.TabIndex = 0;
            this.dgvPumpAreaInfo.Sorted += new System.EventHandler(this.dgvPumpAreaInfo_Sorted);
            this.dgvPumpAreaInfo.Click += new System.EventHandler(this.dgvPumpAreaInfo_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.dgvPumpLog);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.prgPumpLogInfo);
            this.splitContainer2.Size = new System.Drawing.Size(678, 477);
            this.splitContainer2.SplitterDistance = 296;
            this.splitContainer2.TabIndex = 1;
            // 
            // dgvPumpLog
            // 
            this.dgvPumpLog.AllowUserToAddRows = false;
            this.dgvPumpLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPumpLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPumpLog.Location = new System.Drawing.Point(0, 0);
            this.dgvPumpLog.MultiSelect = false;
            this.dgvPumpLog.Name = "dgvPumpLog";
            this.dgvPumpLog.ReadOnly = true;
            this.dgvPumpLog.RowHeadersWidth = 4;
            this.dgvPumpLog.RowTemplate.Height = 23;
            this.dgvPumpLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPumpLog.Size = new System.Drawing.Size(678, 296);
            this.dgvPumpLog.TabIndex = 0;
            this.dgvPumpLog.Click += new System.EventHandler(this.dgvPumpLog_Click);
            // 
            // prgPumpLogInfo
            // 
            this.prgPumpLogInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.prgPumpLogInfo.Location = new System.Drawing.Point(0, 0);
            this.prgPumpLogInfo.Name = "prgPumpLogInfo";
            this.prgPumpLogInfo.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("prgPumpLogInfo.OcxState")));
            this.prgPumpLogInfo.Size = new System.Drawing.Size(678, 177);
            this.prgPumpLogInfo.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 480);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(875, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // frmPumpLogInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(875, 502);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmPumpLogInfo";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "抽放日志维护";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPumpLogInfo_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPumpAreaInfo)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPumpLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prgPumpLogInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tlbCreatePumpArea;
        private System.Windows.Forms.ToolStripButton tsbCreatePumpLog;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dgvPumpAreaInfo;
        private System.Windows.Forms.DataGridView dgvPumpLog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tspExit;
        private System.Windows.Forms.ToolStripButton tsbEditPumpArea;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private AxXtremePropertyGrid.AxPropertyGrid prgPumpLogInfo;
        private System.Windows.Forms.ToolStripButton tsbSavePumpLogInfo;
        private System.Windows.Forms.ToolStripButton tsbDeletePumpArea;
        private System.Windows.Forms.ToolStripButton tsbDeletePumpLog;
        private System.Windows.Forms.ToolStripButton tsbPumpLogCancel;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripButton tspLocateInDrawing;
        private System.Windows.Forms.ToolStripDropDownButton tsbPreview;
        private System.Windows.Forms.ToolStripDropDownButton tsbFilter;
        private System.Windows.Forms.ToolStripDropDownButton tsbExport;
        private System.Windows.Forms.ToolStripMenuItem tsmPreviewPumpArea;
        private System.Windows.Forms.ToolStripMenuItem tsmPreviewPumpLog;
        private System.Windows.Forms.ToolStripMenuItem tsmFilterPumpArea;
        private System.Windows.Forms.ToolStripMenuItem tsmFilterPumpLog;
        private System.Windows.Forms.ToolStripMenuItem tsmExportPumpArea;
        private System.Windows.Forms.ToolStripMenuItem tsmExportPumpLog;
        private System.Windows.Forms.ToolStripDropDownButton tsbField;
        private System.Windows.Forms.ToolStripMenuItem tsmFieldPumpArea;
        private System.Windows.Forms.ToolStripMenuItem tsmFieldPumpLog;
    }
}
