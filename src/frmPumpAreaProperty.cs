/*
 * Dialog for creating or maintaining one pump-area feature. The constructor fills the property
 * grid from the layer's field setup and adds a "图选..." item. That item's button starts a drawing
 * or editing tool on the map control. The tool's callback keeps the drawn geometry and marks the
 * item "已选择". OK then inserts or updates the feature through LayerFilterFiledInfoManager and
 * mirrors the change into the DataGridView's DataTable. Closing the form unhooks whichever tools
 * were started.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.EditorFramework;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public partial class frmPumpAreaProperty : Form
    {
        //是否是新建
        private bool m_IsCreatePumpArea = false;

        //编辑的要素
        private IFeature m_pEditedFeature = null;
        
        /// <summary>
        /// Shared helper that loads, inserts and updates the grid's field values.
        /// </summary>
        private LayerFilterFiledInfoManager m_pLayerFilterFiledInfoManager = null;
        private AxMapControl m_pAxMapControl = null;
        private IFeatureLayer m_pFeatureLayer = null;        
        /// <summary>
        /// Latest geometry from a drawing or editing tool; it stays null until the callback fires
        /// and is handed to the insert or update on OK.
        /// </summary>
        private IGeometry m_pGeometry = null;
        /// <summary>
        /// Grid whose DataTable mirrors the layer; OK adds a row or updates the selected one.
        /// </summary>
        private DataGridView m_pDataGridView = null;
        private ISnappingUIControl m_pSnappingUIControl = null;

        public frmPumpAreaProperty(bool IsCreatePumpArea, LayerFilterFiledInfoManager pLayerFilterFiledInfoManager, IFeature pEditedFeature
            ,AxMapControl pAxMapControl, IFeatureLayer pFeatureLayer, DataGridView pDataGridView, ISnappingUIControl pSnappingUIControl)
        {
            InitializeComponent();
            m_pAxMapControl = pAxMapControl;

            m_IsCreatePumpArea = IsCreatePumpArea;
            m_pFeatureLayer = pFeatureLayer;
            m_pDataGridView = pDataGridView;
            m_pLayerFilterFiledInfoManager = pLayerFilterFiledInfoManager;
            m_pSnappingUIControl = pSnappingUIControl;
            // Field items must be loaded before the position category is added, and, in maintain
            // mode, before LoadManageFieldValue fills them.
            pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(prgPumpAreaInfo,"抽放区域属性");

            //坐标位置
            XtremePropertyGrid.PropertyGridItem pParentpPropertyItem = prgPumpAreaInfo.AddCategory("坐标位置");
            pParentpPropertyItem.Expanded = true;
            XtremePropertyGrid.PropertyGridItem pPropertyItem = pParentpPropertyItem.AddChildItem
                (XtremePropertyGrid.PropertyItemType.PropertyItemString,
                 "图选...", null);
            pPropertyItem.Flags = XtremePropertyGrid.PropertyItemFlags.ItemHasExpandButton;

            if (IsCreatePumpArea)
            {
                Text = "新建抽放区域";
            }
            else
            {
                Text = "维护抽放区域";
                m_pEditedFeature = pEditedFeature;
                // In maintain mode the feature already has a shape, so OK is allowed without
                // drawing.
                pPropertyItem.Value = "已选择";
                pLayerFilterFiledInfoManager.LoadManageFieldValue(pEditedFeature, prgPumpAreaInfo, new List<string>());
            }
        }


        /// <summary>
        /// Does nothing until the position item reads "已选择". On success it sets OK and closes. An
        /// insert or update failure shows a message and leaves the dialog open, and an exception
        /// sets Cancel and shows "保存失败！".
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            XtremePropertyGrid.PropertyGridItem pPropertyItem = prgPumpAreaInfo.FindItem("图选...");
            if (pPropertyItem.Value.ToString() == "已选择")
            {
                try
                {
                    IFeature pPumpAreaFeature = null;
                    if (m_IsCreatePumpArea)
                    {
                        pPumpAreaFeature = m_pLayerFilterFiledInfoManager.InsertNewFeatureFieldValue(SdeGDBManager.Instance.CurSdeWorkspace as 
                            IWorkspaceEdit, prgPumpAreaInfo, m_pFeatureLayer, m_pGeometry);
                        if (pPumpAreaFeature == null)
                        {
                            System.Windows.Forms.MessageBox.Show("保存操作失败,请检查绘制的抽放区域是否正确?是否越界?", "系统提示", System.Windows.Forms.MessageBoxButtons.OK);
                            return;
                        }
                        m_pLayerFilterFiledInfoManager.InsertNewFeatureValueToDataTable(m_pDataGridView.DataSource as DataTable, pPumpAreaFeature);
                        m_pDataGridView.DataSource = m_pDataGridView.DataSource;
                        // The inserted feature replaces any placeholder created by the drawing
                        // callback, so EditedFeature returns the stored one.
                        m_pEditedFeature = pPumpAreaFeature;
                    }
                    else
                    {
                        bool IsSuc = m_pLayerFilterFiledInfoManager.UpdateManageFieldValue(SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit,
                            m_pEditedFeature, prgPumpAreaInfo, m_pGeometry);
                        if (!IsSuc)
                        {
                            System.Windows.Forms.MessageBox.Show("保存操作失败,请检查绘制的抽放区域是否正确?是否越界?", "系统提示", System.Windows.Forms.MessageBoxButtons.OK);
                            return;
                        }
                        // Requires a selected row, meant to be the edited feature's row. With none
                        // selected, SelectedRows[0] throws, and the catch reports the failure.
                        int nRowIndex = m_pDataGridView.SelectedRows[0].Index;
                        m_pLayerFilterFiledInfoManager.UpdateFeatureValueToDataTable(m_pDataGridView.Rows[nRowIndex].DataBoundItem as DataRowView, m_pEditedFeature);
                        m_pDataGridView.DataSource = m_pDataGridView.DataSource;
                    }
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
                catch (Exception)
                {
                     this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                     System.Windows.Forms.MessageBox.Show("保存失败！");
                }

            }
        }


        /// <summary>
        /// In maintain mode this is the feature passed in. In create mode it is the inserted
        /// feature after a successful OK, or the placeholder from the drawing callback before that.
        /// </summary>
        public IFeature EditedFeature
        {
            get
            {
                return this.m_pEditedFeature;
            }
        }

        private DrawPolygonFeature m_pDrawPolygonFeature = null;
        private EditFeatureTool m_pEditFeatureTool = null;
        /// <summary>
        /// Starts a tool on the map control when the position item's button is pressed; any error
        /// is shown as a message.
        /// </summary>
        private void prgPumpAreaInfo_InplaceButtonDown(object sender, 
            AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            try
            {
                // Free drawing applies only when creating and nothing has been drawn yet.
                // Otherwise the edit tool reshapes m_pEditedFeature, which in create mode is the
                // placeholder from an earlier drawing.
                if (e.item.Caption == "图选..." && m_IsCreatePumpArea && e.item.Value.ToString() != "已选择")
                {
                    m_pDrawPolygonFeature = new DrawPolygonFeature();
                    m_pDrawPolygonFeature.SnappingUIControl = m_pSnappingUIControl;
                    m_pDrawPolygonFeature.IsWindowTool = true;
                    // Both tools report through the same callback, so either one records the
                    // geometry and marks the item.
                    m_pDrawPolygonFeature.OnPolygonDrawed += new deleDrawPolygonElement(pEditFeatureTool_OnPolygonDrawed);
                    m_pDrawPolygonFeature.OnCreate(m_pAxMapControl);
                    m_pAxMapControl.CurrentTool = m_pDrawPolygonFeature;
                    return;
                }
                m_pEditFeatureTool = new EditFeatureTool();
                m_pEditFeatureTool.SnappingUIControl = m_pSnappingUIControl;
                m_pEditFeatureTool.FeatureLayer = m_pFeatureLayer;
                m_pEditFeatureTool.IsWindowTool = true;
                m_pEditFeatureTool.OnPolygonDrawed += new deleDrawPolygonElement(pEditFeatureTool_OnPolygonDrawed);
                m_pEditFeatureTool.Feature = m_pEditedFeature;
                m_pEditFeatureTool.OnCreate(m_pAxMapControl);
                m_pAxMapControl.CurrentTool = m_pEditFeatureTool;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void pEditFeatureTool_OnPolygonDrawed(ESRI.ArcGIS.Geometry.IGeometry pGeometry)
        {
            XtremePropertyGrid.PropertyGridItem pPropertyItem = prgPumpAreaInfo.FindItem("图选...");
            // A feature is created in the layer's class just to carry the drawn shape; when creating it
            // replaces m_pEditedFeature, when maintaining the edited feature stays the one OK updates.
            IFeature pPumpAreaFeature = m_pFeatureLayer.FeatureClass.CreateFeature();  
            pPumpAreaFeature.Shape = pGeometry;
            if (m_IsCreatePumpArea) m_pEditedFeature = pPumpAreaFeature;
            m_pGeometry = pGeometry;
            // This mark is what lets OK save.
            pPropertyItem.Value = "已选择";
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Removes the handlers of both tools; either, both or neither may have been created.
        /// </summary>
        private void frmPumpAreaProperty_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_pEditFeatureTool != null)
            {
                m_pEditFeatureTool.TurnOffTrackerHandler();
                m_pEditFeatureTool.RemoveMapControlAfterDrawHandler();
            }
            if (m_pDrawPolygonFeature != null)
            {
                m_pDrawPolygonFeature.TurnOffTrackerHandler();
                m_pDrawPolygonFeature.RemoveMapControlAfterDrawHandler();
            }
        }


    }
}
