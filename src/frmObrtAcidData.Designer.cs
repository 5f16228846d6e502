namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    partial class frmObrtAcidData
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmObrtAcidData));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tspNew = new System.Windows.Forms.ToolStripButton();
            this.tspSave = new System.Windows.Forms.ToolStripButton();
            this.tspDelete = new System.Windows.Forms.ToolStripButton();
            this.tspCancel = new System.Windows.Forms.ToolStripButton();
            this.tspLocateInDrawing = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tspPreview = new System.Windows.Forms.ToolStripButton();
            this.tspFiler = new System.Windows.Forms.ToolStripButton();
            this.tspExport = new System.Windows.Forms.ToolStripButton();
            this.tspField = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tspExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grdFeatureBasicParameter = new System.Windows.Forms.DataGridView();
            this.grdRightMenuButton = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rgtSave = new System.Windows.Forms.ToolStripMenuItem();
            this.rgtDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.rgtCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.rgtLocateInDrawing = new System.Windows.Forms.ToolStripMenuItem();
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
            this.tspNew,
            this.tspSave,
            this.tspDelete,
            this.tspCancel,
            this.tspLocateInDrawing,
            this.toolStripSeparator1,
            this.tspPreview,
            this.tspFiler,
            this.tspExport,
            this.tspField,
            this.toolStripSeparator2,
            this.tspExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(882, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tspNew
            // 
            this.tspNew.BackColor = System.Drawing.SystemColors.Control;
            this.tspNew.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.新增;
            this.tspNew.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tspNew.Name = "tspNew";
            this.tspNew.Size = new System.Drawing.Size(51, 22);
            this.tspNew.Text = "新建";
            this.tspNew.Click += new System.EventHandler(this.tspNew_Click);
            // 
            // tspSave
            // 
            this.tspSave.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.保存1;
            this.tspSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspSave.Name = "tspSave";
            this.tspSave.Size = new System.Drawing.Size(51, 22);
            this.tspSave.Text = "保存";
            this.tspSave.Click += new System.EventHandler(this.tspSave_Click);
            // 
            // tspDelete
            // 
            this.tspDelete.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.删除;
            this.tspDelete.ImageTransparentColor = System.Drawing.Color.White;
            this.tspDelete.Name = "tspDelete";
            this.tspDelete.Size = new System.Drawing.Size(51, 22);
            this.tspDelete.Text = "删除";
            this.tspDelete.Click += new System.EventHandler(this.tspDelete_Click);
            // 
            // tspCancel
            // 
            this.tspCancel.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.取消;
            this.tspCancel.ImageTransparentColor = System.Drawing.Color.White;
            this.tspCancel.Name = "tspCancel";
            this.tspCancel.Size = new System.Drawing.Size(51, 22);
            this.tspCancel.Text = "取消";
            this.tspCancel.Click += new System.EventHandler(this.tspCancel_Click);
            // 
            // tspLocateInDrawing
            // 
            this.tspLocateInDrawing.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.定位;
            this.tspLocateInDrawing.ImageTransparentColor = System.Drawing.Color.White;
            this.tspLocateInDrawing.Name = "tspLocateInDrawing";
            this.tspLocateInDrawing.Size = new System.Drawing.Size(87, 22);
            this.tspLocateInDrawing.Text = "定位到图元";
            this.tspLocateInDrawing.Click += new System.EventHandler(this.rgtLocateInDrawing_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tspPreview
            // 
            this.tspPreview.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.打印预览;
            this.tspPreview.ImageTransparentColor = System.Drawing.Color.White;
            this.tspPreview.Name = "tspPreview";
            this.tspPreview.Size = new System.Drawing.Size(75, 22);
            this.tspPreview.Text = "打印预览";
            this.tspPreview.Click += new System.EventHandler(this.tspPreview_Click);
            // 
            // tspFiler
            // 
            this.tspFiler.Image = global::IXVOTEC.MSRP.GGMS.GAPClient.GAPClientRes.查询;
            this.tspFiler.ImageTransparentColor = System.Drawing.Color.White;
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
            this.rgtSave,
            this.rgtDelete,
            this.rgtCancel,
            this.rgtLocateInDrawing});
            this.grdRightMenuButton.Name = "grdRightMenuButton";
            this.grdRightMenuButton.Size = new System.Drawing.Size(135, 92);
            // 
            // rgtSave
            // 
            this.rgtSave.Name = "rgtSave";
            this.rgtSave.Size = new System.Drawing.Size(134, 22);
            this.rgtSave.Text = "保存";
            this.rgtSave.Click += new System.EventHandler(this.tspSave_Click);
            // 
            // rgtDelete
            // 
            this.rgtDelete.Name = "rgtDelete";
            this.rgtDelete.Size = new System.Drawing.Size(134, 22);
            this.rgtDelete.Text = "删除";
            this.rgtDelete.Click += new System.EventHandler(this.tspDelete_Click);
            // 
            // rgtCancel
            // 
            this.rgtCancel.Name = "rgtCancel";
            this.rgtCancel.Size = new System.Drawing.Size(134, 22);
            this.rgtCancel.Text = "取消";
            this.rgtCancel.Click += new System.EventHandler(this.tspCancel_Click);
            // 
            // rgtLocateInDrawing
            // 
            this.rgtLocateInDrawing.Name = "rgtLocateInDrawing";
            this.rgtLocateInDrawing.Size = new System.Drawing.Size(134, 22);
            this.rgtLocateInDrawing.Text = "定位到图元";
            this.rgtLocateInDrawing.Click += new System.EventHandler(this.rgtLocateInDrawing_Click);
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
            this.groupBox1.Text = "突出事故点信息";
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
            // frmObrtAcidData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(882, 547);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmObrtAcidData";
            this.ShowIcon = false;
            this.Text = "突出事故点参数维护";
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
        private System.Windows.Forms.ToolStripButton tspNew;
        private System.Windows.Forms.ToolStripButton tspSave;
        private System.Windows.Forms.ToolStripButton tspDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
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
        private System.Windows.Forms.ToolStripMenuItem rgtSave;
        private System.Windows.Forms.ToolStripMenuItem rgtDelete;
        private System.Windows.Forms.ToolStripMenuItem rgtLocateInDrawing;
        private System.Windows.Forms.GroupBox groupBox1;
        private string m_strCoalSeamCode = "";
        private int m_SelectRowIdx = 0;
        private System.Windows.Forms.ToolStripButton tspCancel;
        private System.Windows.Forms.ToolStripMenuItem rgtCancel;
        private System.Windows.Forms.ToolStripButton tspLocateInDrawing;
        private ESRI.ArcGIS.Geodatabase.IFeature m_pCurEditedFeature = null;
        private bool m_IsNewRecord = false;
        private ESRI.ArcGIS.Carto.IFeatureLayer m_pFeatureLayer;
        private ESRI.ArcGIS.Carto.IMap m_pMap;
        private ESRI.ArcGIS.Controls.AxMapControl m_pAxMapControl;
        private IXVOTEC.MSRP.MSRPCommonSupportLib.LayerFilterFiledInfoManager m_pLayerFilterFiledInfoManager;
        private System.Collections.Generic.List<string> m_lstNeedLoadFiledNames = null;
        private System.Collections.Generic.List<string> m_lstGeologicBoreFieldInfo = null;
        private System.Collections.Generic.List<string> m_lstIndustrialFiledInfo = null;
        private System.Collections.Generic.List<string> m_lstAdsorbConstantFieldInfo = null;
        private System.Collections.Generic.List<string> m_lstAreaDangerForecastFieldInfo = null;
        private System.Collections.Generic.List<string> m_lstCommonFieldInfo = null;
        private System.Collections.Generic.List<string> m_lstExcludedLoadToPropertyGrid = null;
        private System.Windows.Forms.Form m_pfrmGGMSMapMain = null;

    }
}
