/*
 * Maintains the point features of one coal seam's outburst-accident layer: a read-only grid on the
 * left lists the features, and a property grid on the right edits the selected one or a new one.
 * The constructor builds a DataTable whose columns are the field display names supplied by
 * LayerFilterFiledInfoManager, plus a last, hidden "图元" column that holds each row's IFeature. The
 * grid click handler reads that column and sets m_pCurEditedFeature and m_SelectRowIdx, which
 * save, delete and locate then rely on together with m_IsNewRecord. Edits go through the SDE
 * workspace, redraw the seam's symbol layer and ask the main map form to refresh through its
 * EditorBus property, which is read by reflection. Save, delete, cancel and sort all end by
 * re-running the click handler, so the buttons and the property grid follow the selected row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using IXVOTEC.MSRP.GGMS.GGMSSupport;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using IXVOTEC.MSRP.GGMS.GAPClient;
using IXVOTEC.MSRP.EditorFramework;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using IXVOTEC.MSRP.CommonUI;
using IXVOTEC.MSRP.CommonUI.SimpleReport;
using IXVOTEC.MSRP.GGMS.GAPToolsBox.Calculate;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public partial class frmObrtAcidData : Form
    {
        /// <summary>
        /// CoalSeamCode is the key into the layer dictionaries used here and in save and delete.
        /// pfrmGGMSMapMain must expose a public property named EditorBus, because the map-related
        /// handlers read it by reflection.
        /// </summary>
        public frmObrtAcidData(string CoalSeamCode, Form pfrmGGMSMapMain)
        {
            InitializeComponent();

            try
            {
                m_pfrmGGMSMapMain = pfrmGGMSMapMain;
                m_strCoalSeamCode = CoalSeamCode;
                // The indexer throws when the layer dictionary has no entry for this seam code.
                // The catch shows that message; the grid stays unfilled and the buttons keep
                // their designer state.
                m_pFeatureLayer = MapLayersRefrence.DicObrtAcidFeatureLayer[CoalSeamCode];
                // These names pick which layer fields the manager handles and so which grid
                // columns exist. Names such as "CoalThickness".ToUpper() give "COALTHICKNESS", in
                // the same all-caps form as the other entries.
                m_lstNeedLoadFiledNames = new List<string>();
                m_lstNeedLoadFiledNames.Add("NAME");
                m_lstNeedLoadFiledNames.Add("ADDRESS");
                m_lstNeedLoadFiledNames.Add("FACETYPE");
                m_lstNeedLoadFiledNames.Add("OBRTSTYLE");
                m_lstNeedLoadFiledNames.Add("DEPTHVALUE");
                m_lstNeedLoadFiledNames.Add("ELEVATION");
                m_lstNeedLoadFiledNames.Add("COALTUN");
                m_lstNeedLoadFiledNames.Add("GASPUSH");
                m_lstNeedLoadFiledNames.Add("CoalThickness".ToUpper());
                m_lstNeedLoadFiledNames.Add("TetocMarks".ToUpper());
                m_lstNeedLoadFiledNames.Add("GasP".ToUpper());
                m_lstNeedLoadFiledNames.Add("DIEDPERSON");
                m_lstNeedLoadFiledNames.Add("CURPERSON");
                m_lstNeedLoadFiledNames.Add("OCUDATE");
                m_lstNeedLoadFiledNames.Add("PREMEASUER");
                m_lstNeedLoadFiledNames.Add("PREWKTYPE");
                m_lstNeedLoadFiledNames.Add("ISWORK");
                // This list stays empty, so LoadManageFieldValue in the click handler is given no
                // field to leave out of the property grid.
                m_lstExcludedLoadToPropertyGrid = new List<string>();
                m_pLayerFilterFiledInfoManager = new LayerFilterFiledInfoManager(m_lstNeedLoadFiledNames);
                // The manager must be initialised with the layer here, before CureLayerFieldList
                // is read below and before any load, insert or update call made later.
                m_pLayerFilterFiledInfoManager.InitManagerBase(m_pFeatureLayer);

                DataTable dtNewDataSoure = new DataTable();
                foreach (LayerFieldInfo pLayerFieldInfo in m_pLayerFilterFiledInfoManager.CureLayerFieldList.Values)
                {
                    // A null entry gets no column, so the column count can be smaller than the
                    // number of names listed above.
                    if (pLayerFieldInfo != null)
                    {
                        dtNewDataSoure.Columns.Add(pLayerFieldInfo.FieldChName);
                    }
                }
                // The feature column is added after all field columns and typed Object so a cell
                // can hold an IFeature. The click handler finds it as ColumnCount - 1, so it must
                // remain the last column.
                dtNewDataSoure.Columns.Add("图元", typeof(Object));
                m_pLayerFilterFiledInfoManager.LoadFeatueFieldValueToDataGridView(dtNewDataSoure, "");
                grdFeatureBasicParameter.DataSource = dtNewDataSoure;
                grdFeatureBasicParameter.Columns["图元"].Visible = false;
                grdFeatureBasicParameter.DataBindingComplete += delegate { grdFeatureBasicParameter.Columns["图元"].Visible = false; };//重新绑定时(如窗体显示时)各列重建, 图元列须再隐藏
                this.propFeatureBasicParameter.VisualTheme = XtremePropertyGrid.XTPPropertyGridVisualTheme.xtpGridThemeOffice2003;

                // This second list feeds InitPropertyGrid, which shows these fields under the
                // basic-information category. It is kept apart from the grid list, so the grid and
                // the editor can hold different fields.
                m_lstGeologicBoreFieldInfo = new List<string>();
                m_lstGeologicBoreFieldInfo.Add("NAME");
                m_lstGeologicBoreFieldInfo.Add("ADDRESS");
                m_lstGeologicBoreFieldInfo.Add("FACETYPE");
                m_lstGeologicBoreFieldInfo.Add("OBRTSTYLE");
                m_lstGeologicBoreFieldInfo.Add("DEPTHVALUE");
                m_lstGeologicBoreFieldInfo.Add("ELEVATION");
                m_lstGeologicBoreFieldInfo.Add("COALTUN");
                m_lstGeologicBoreFieldInfo.Add("GASPUSH");
                m_lstGeologicBoreFieldInfo.Add("CoalThickness".ToUpper());
                m_lstGeologicBoreFieldInfo.Add("TetocMarks".ToUpper());
                m_lstGeologicBoreFieldInfo.Add("GasP".ToUpper());
                m_lstGeologicBoreFieldInfo.Add("DIEDPERSON");
                m_lstGeologicBoreFieldInfo.Add("CURPERSON");
                m_lstGeologicBoreFieldInfo.Add("OCUDATE");
                m_lstGeologicBoreFieldInfo.Add("PREMEASUER");
                m_lstGeologicBoreFieldInfo.Add("PREWKTYPE");
                m_lstGeologicBoreFieldInfo.Add("ISWORK");
                // Must run after m_lstGeologicBoreFieldInfo is filled, because InitPropertyGrid
                // reads it.
                InitPropertyGrid();

                // No row is selected yet, so save, delete, cancel, locate and editing stay off
                // until a row is clicked or New is pressed.
                tspSave.Enabled = false;
                rgtSave.Enabled = false;
                tspDelete.Enabled = false;
                rgtDelete.Enabled = false;
                tspCancel.Enabled = false;
                rgtCancel.Enabled = false;
                tspLocateInDrawing.Enabled = false;
                rgtLocateInDrawing.Enabled = false;
                this.propFeatureBasicParameter.Enabled = false;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Reads EditorBus from the main form by reflection and asks the current editor controller
        /// to redraw the map. Any exception, including one raised when the form has no such
        /// property, gives false. The callers shown here ignore the result.
        /// </summary>
        private bool NotifyAppMapUpdate()
        {
            try
            {
                Type type = m_pfrmGGMSMapMain.GetType();
                System.Reflection.PropertyInfo property = type.GetProperty("EditorBus");

                IEditorBus pEditorBus = property.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;
                pEditorBus.CurEditorControllerUI.DoEitorControl(EnumEditorControlOperation.RefreshMapView);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Called by the SelectPointInMap tool that the pick button installs. It writes the picked
        /// coordinates into the X and Y items, which tspSave_Click reads back.
        /// </summary>
        private void pSelectPointInMap_OnGetPoint(ESRI.ArcGIS.Geometry.IPoint pNewPoint)
        {
            ((XtremePropertyGrid.IPropertyGridItem)propFeatureBasicParameter.FindItem("X")).Value = pNewPoint.X;
            ((XtremePropertyGrid.IPropertyGridItem)propFeatureBasicParameter.FindItem("Y")).Value = pNewPoint.Y;
        }
        // 初始化右侧PropertyGrid中的数据
        private void InitPropertyGrid()
        {
            // Adds the attribute category for the fields in m_lstGeologicBoreFieldInfo, then a
            // coordinate category with X and Y double items and a pick item. New and the delete of
            // the last row clear all categories before calling this, which resets the editor to
            // empty values.
            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter, "突出事故点基本信息", m_lstGeologicBoreFieldInfo, false);

            XtremePropertyGrid.IPropertyGridItem pcategory = null;
            pcategory = propFeatureBasicParameter.AddCategory("坐标位置");
            pcategory.Expanded = true;
            pcategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDouble, "X", null);
            pcategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDouble, "Y", null);

            // The expand button on this item raises InplaceButtonDown. That handler finds the item
            // by comparing its caption with this exact text, so the two strings must match.
            XtremePropertyGrid.IPropertyGridItem pItem = pcategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "图选...", null);
            pItem.Flags = XtremePropertyGrid.PropertyItemFlags.ItemHasExpandButton;
        }
        /// <summary>
        /// Passes the grid, with its current rows and columns, to the shared report helper under
        /// the layer's display title. Export below does the same.
        /// </summary>
        private void tspPreview_Click(object sender, EventArgs e)
        {
            SimpleReport.PreviewReport(grdFeatureBasicParameter, "突出事故点");
        }
        private void tspExport_Click(object sender, EventArgs e)
        {
            SimpleReport.ExportReport(grdFeatureBasicParameter, "突出事故点");
        }
        /// <summary>
        /// Row filtering and column choice are done by shared dialogs that act on this grid
        /// directly.
        /// </summary>
        private void tspFiler_Click(object sender, EventArgs e)
        {
            frmFilterRow.FilterRow(this, grdFeatureBasicParameter);
        }
        private void tspField_Click(object sender, EventArgs e)
        {
            frmGrdColSelect.GridColSelect(grdFeatureBasicParameter, this);
        }
        private void tspExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Runs only when a feature is current. The user may be asked to show the map form, and
        /// separately to switch seams when the map is editing another non-empty seam. It then opens
        /// this seam's layers, zooms to the feature and flashes it.
        /// </summary>
        private void rgtLocateInDrawing_Click(object sender, EventArgs e)
        {
            if (m_pCurEditedFeature != null)
            {
                if (!this.m_pfrmGGMSMapMain.Visible)
                {
                    if (MessageBox.Show("当前操作需要打开地图操作界面，是否打开?", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                Type type = m_pfrmGGMSMapMain.GetType();
                System.Reflection.PropertyInfo property = type.GetProperty("EditorBus");
                IEditorBus pEditorBus = property.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;
                // The prompt appears only when the codes differ and the map's current seam is not
                // empty. An empty current seam is switched without asking.
                if (m_strCoalSeamCode != pEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode && pEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode.ToString() != "")
                {
                    if (MessageBox.Show("当前操作需要在地图操作界面切换煤层,是否切换?", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                this.m_pfrmGGMSMapMain.Show();
                pEditorBus.CurEditorControllerUI.OpenCoalSeamMapLayers(this.m_strCoalSeamCode, "");
                this.m_pAxMapControl = pEditorBus.CurEditMapCtrl;
                this.m_pMap = m_pAxMapControl.Map;
                // Show with an owner keeps this form above the map form. The form is hidden first
                // because WinForms will not show an already visible form with a new owner.
                if (this.Owner == null)
                {
                    this.Visible = false;
                    this.Show(this.m_pfrmGGMSMapMain);
                }

                HelpTipsShowMangaer.ShowHelpTips("003");

                // With asRatio false, the extent grows by 100 map units on each side. A point at
                // (500, 300) gives an extent of 400 to 600 on X and 200 to 400 on Y.
                IEnvelope pEnvelope = m_pCurEditedFeature.Shape.Envelope;
                pEnvelope.Expand(100, 100, false);
                IActiveView pActiveView = m_pMap as IActiveView;
                pActiveView.Extent = pEnvelope;
                pActiveView.Refresh();
                // Lets the refresh paint the new extent before the feature flashes, so the redraw
                // does not paint over the flash.
                Application.DoEvents();
                m_pAxMapControl.FlashShape(m_pCurEditedFeature.ShapeCopy, GGMSBaseSetting.FlashTimes, GGMSBaseSetting.FlashInterval, GGMSBaseSetting.PointFlashSymbol);
            }
        }
        /// <summary>
        /// Reacts only to the pick item's button. It goes through the same open and switch prompts
        /// as locate, then makes a new SelectPointInMap the map's current tool. Each picked point
        /// then lands in X and Y through pSelectPointInMap_OnGetPoint until the tool is replaced.
        /// </summary>
        private void propFeatureBasicParameter_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            try
            {
                if (((XtremePropertyGrid.IPropertyGridItem)e.item).Caption == "图选...")
                {
                    if (!this.m_pfrmGGMSMapMain.Visible)
                    {
                        if (MessageBox.Show("当前操作需要打开地图操作界面，是否打开?", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    Type type = m_pfrmGGMSMapMain.GetType();
                    System.Reflection.PropertyInfo property = type.GetProperty("EditorBus");
                    IEditorBus pEditorBus = property.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;
                    if (m_strCoalSeamCode != pEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode && pEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode.ToString() != "")
                    {
                        if (MessageBox.Show("当前操作需要在地图操作界面切换煤层,是否切换?", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    this.m_pfrmGGMSMapMain.Show();
                    pEditorBus.CurEditorControllerUI.OpenCoalSeamMapLayers(this.m_strCoalSeamCode, "");
                    this.m_pAxMapControl = pEditorBus.CurEditMapCtrl;
                    this.m_pMap = m_pAxMapControl.Map;
                    SelectPointInMap pSelectPointInMap = new SelectPointInMap();
                    // The tool gets the editor's snapping control, so picked points can snap the
                    // same way as in the map editor.
                    pSelectPointInMap.SnappingUIControl = pEditorBus.CurSnappingUIControl;
                    pSelectPointInMap.OnGetPoint += new GetOnePointFromMapDelegate(this.pSelectPointInMap_OnGetPoint);
                    pSelectPointInMap.OnCreate(m_pAxMapControl);
                    m_pAxMapControl.CurrentTool = pSelectPointInMap;
                    if (this.Owner == null)
                    {
                        this.Visible = false;
                        this.Show(this.m_pfrmGGMSMapMain);
                    }

                    HelpTipsShowMangaer.ShowHelpTips("002");
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Loads the selected row's feature into the property grid and puts the form in edit mode.
        /// Save, delete, cancel and sort call it again to resync the buttons and editor with the
        /// selection.
        /// </summary>
        private void grdFeatureBasicParameter_Click(object sender, EventArgs e)
        {
            try
            {
                if (grdFeatureBasicParameter.SelectedRows.Count < 1 || grdFeatureBasicParameter.SelectedRows[0].Cells[0].Value == null)//如果没有1行及大于1行表明未选择记录,这里因为有一个列是“图元”故判断第一个列是不是为空
                {
                    return;
                }
                // Kept for delete, cancel and the update path of save, which all address the row
                // by this index.
                m_SelectRowIdx = grdFeatureBasicParameter.SelectedRows[0].Index;

                //上一个选择的
                IFeature pFeature = (IFeature)grdFeatureBasicParameter.SelectedRows[0].Cells[grdFeatureBasicParameter.ColumnCount - 1].Value;
                //将数据加载到PropertyGrid中中
                m_pCurEditedFeature = pFeature;
                // The X and Y items are not layer fields, so they are filled separately below from
                // the feature's geometry, read as a point.
                m_pLayerFilterFiledInfoManager.LoadManageFieldValue(pFeature, propFeatureBasicParameter, m_lstExcludedLoadToPropertyGrid);

                IPoint pPoint = pFeature.ShapeCopy as IPoint;
                XtremePropertyGrid.PropertyGridItem pItem = propFeatureBasicParameter.FindItem("X");
                pItem.Value = pPoint.X;
                pItem = propFeatureBasicParameter.FindItem("Y");
                pItem.Value = pPoint.Y;

                tspSave.Enabled = true;
                rgtSave.Enabled = true;
                tspDelete.Enabled = true;
                rgtDelete.Enabled = true;
                tspCancel.Enabled = false;
                rgtCancel.Enabled = false;
                tspLocateInDrawing.Enabled = true;
                rgtLocateInDrawing.Enabled = true;
                this.propFeatureBasicParameter.Enabled = true;
                m_IsNewRecord = false;
                // Drops any point-picking tool left from an earlier pick, so a later map click can
                // no longer overwrite X and Y for this record.
                if (m_pAxMapControl != null) m_pAxMapControl.CurrentTool = null;

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        // 删除选择要素的信息
        private void tspDelete_Click(object sender, EventArgs e)
        {
            // After confirmation, the symbol and the feature are deleted inside one workspace edit
            // operation, and then the bound DataRow is removed from the table. If an exception
            // occurs, the catch aborts the edit operation and shows the message.
            IWorkspaceEdit pWorkspaceEdit;
            try
            {
                if (MessageBox.Show("此删除操作是不可逆的！确认删除吗？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) return;
                pWorkspaceEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
                pWorkspaceEdit.StartEditOperation();

                // The symbol is removed while the feature still exists, before Delete is called on
                // it.
                GGMSSymbolManage.DeleteParaPointSymbol(MapLayersRefrence.DicGGMSSymbolFeatureLayer[this.m_strCoalSeamCode], m_pCurEditedFeature);

                m_pCurEditedFeature.Delete();
                pWorkspaceEdit.StopEditOperation();
                (grdFeatureBasicParameter.Rows[m_SelectRowIdx].DataBoundItem as DataRowView).Delete();
                // With no rows left there is nothing to select, so editing commands are turned off
                // and the property grid is rebuilt empty.
                if (grdFeatureBasicParameter.Rows.Count == 0)
                {
                    tspDelete.Enabled = false;
                    rgtDelete.Enabled = false;
                    tspSave.Enabled = false;
                    rgtSave.Enabled = false;
                    rgtLocateInDrawing.Enabled = false;
                    tspLocateInDrawing.Enabled = false;
                    m_pCurEditedFeature = null;


                    ((XtremePropertyGrid.IPropertyGridItems)propFeatureBasicParameter.Categories).Clear();
                    InitPropertyGrid();
                }
                else //删除后选择最前一行
                {
                    // After a row is removed, the grid may still report a selected row. If it does
                    // not, row 0 is selected, and the click handler then reloads whichever row is
                    // selected.
                    if (grdFeatureBasicParameter.SelectedRows.Count > 0)
                    {
                        m_SelectRowIdx = grdFeatureBasicParameter.SelectedRows[0].Index;

                        m_pCurEditedFeature = (IFeature)grdFeatureBasicParameter.Rows[m_SelectRowIdx].Cells["图元"].Value;
                    }
                    else
                    {
                        m_SelectRowIdx = 0;
                        grdFeatureBasicParameter.Rows[m_SelectRowIdx].Selected = true;
                        m_pCurEditedFeature = (IFeature)grdFeatureBasicParameter.Rows[m_SelectRowIdx].Cells["图元"].Value;
                    }
                    grdFeatureBasicParameter_Click(this, new EventArgs());
                }
                NotifyAppMapUpdate();
                MessageBox.Show("删除成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (System.Exception ex)
            {
                pWorkspaceEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
                pWorkspaceEdit.AbortEditOperation();
                MessageBox.Show("删除失败！" + ex.Message);
            }
        }
        // 新建要素
        private void tspNew_Click(object sender, EventArgs e)
        {
            // Switches to new-record mode, so the next save inserts a feature. The property grid
            // is cleared and rebuilt with empty values, and delete and locate are turned off
            // because no stored feature is being edited.
            m_IsNewRecord = true;
            tspSave.Enabled = true;
            rgtSave.Enabled = true;
            tspDelete.Enabled = false;
            rgtDelete.Enabled = false;
            tspCancel.Enabled = true;
            rgtCancel.Enabled = true;
            tspLocateInDrawing.Enabled = false;
            rgtLocateInDrawing.Enabled = false;
            this.propFeatureBasicParameter.Enabled = true;
            try
            {
                ((XtremePropertyGrid.IPropertyGridItems)propFeatureBasicParameter.Categories).Clear();
                InitPropertyGrid();
            }
            catch (System.Exception)
            {
            	
            }
        }
        // 保存要素的信息
        private void tspSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Both coordinates come from the property grid as doubles. Zero in either one
                // counts as not entered, so (0, 350.5) is rejected with a warning.
                double dwXDouble = (Double)((XtremePropertyGrid.IPropertyGridItem)propFeatureBasicParameter.FindItem("X")).Value;
                double dwYDouble = (Double)((XtremePropertyGrid.IPropertyGridItem)(propFeatureBasicParameter.FindItem("Y"))).Value;
                if (dwXDouble == 0 || dwYDouble == 0)
                {
                    MessageBox.Show("请先输入点坐标或者图选点坐标!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                IWorkspaceEdit pWorspaceEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
                IPoint pPoint = new PointClass();
                pPoint.X = dwXDouble;
                pPoint.Y = dwYDouble;
                ((IZAware)pPoint).ZAware = true;
                pPoint.Z = 0;
                // A new record is inserted by the manager and appended to the table. An existing
                // record is updated in place, at the row index kept by the click handler. Both
                // paths redraw the point symbol and refresh the map.
                if (this.m_IsNewRecord)//新添加记录
                {
                    IFeature pFeature = m_pLayerFilterFiledInfoManager.InsertNewFeatureFieldValue(SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit, propFeatureBasicParameter, m_pFeatureLayer, pPoint);
                    // A null feature means the manager did not insert it. The message asks the
                    // user to check whether the point lies within the allowed area.
                    if (pFeature == null)
                    {
                        MessageBox.Show("保存操作失败,请检查选择的点位置是否正确?是否越界?", "系统提示", MessageBoxButtons.OK);
                        return;
                    }
                    m_pLayerFilterFiledInfoManager.InsertNewFeatureValueToDataTable(grdFeatureBasicParameter.DataSource as DataTable, pFeature);
                    grdFeatureBasicParameter.DataSource = grdFeatureBasicParameter.DataSource; //更新DataGridView中的数据

                    m_pCurEditedFeature = pFeature;
                    // The new row is found by its feature, since a sorted grid may not place it
                    // last.
                    m_SelectRowIdx = grdFeatureBasicParameter.Rows.Count - 1;
                    foreach (DataGridViewRow pRow in grdFeatureBasicParameter.Rows)
                    {
                        if (pRow.Cells["图元"].Value == (object)pFeature) m_SelectRowIdx = pRow.Index;
                    }
                    // MultiSelect is off, so selecting the new row clears the old selection, and
                    // the click handler at the end of the method then loads this row.
                    grdFeatureBasicParameter.Rows[m_SelectRowIdx].Selected = true;
                    m_IsNewRecord = false;


                    GGMSSymbolManage.DrawObrtPointSysmbol(MapLayersRefrence.DicGGMSSymbolFeatureLayer[this.m_strCoalSeamCode], m_pCurEditedFeature);
                    NotifyAppMapUpdate();
                }
                else
                {
                    // Updating needs a feature taken from a clicked row. Without one, nothing is
                    // written.
                    if (m_pCurEditedFeature == null)
                    {
                        MessageBox.Show("当前选择图元为空!", "系统提示", MessageBoxButtons.OK);
                        return;
                    }
                    bool IsSuccess = m_pLayerFilterFiledInfoManager.UpdateManageFieldValue(SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit, m_pCurEditedFeature, propFeatureBasicParameter, pPoint);
                    if (!IsSuccess)
                    {
                        MessageBox.Show("保存操作失败,请检查选择的点位置是否正确?是否越界?", "系统提示", MessageBoxButtons.OK);
                        return;
                    }
                    // m_SelectRowIdx must still point at the row of m_pCurEditedFeature. The sort
                    // handler keeps it in step by re-running the click handler after each sort.
                    m_pLayerFilterFiledInfoManager.UpdateFeatureValueToDataTable(grdFeatureBasicParameter.Rows[m_SelectRowIdx].DataBoundItem as DataRowView, m_pCurEditedFeature);

                    grdFeatureBasicParameter.DataSource = grdFeatureBasicParameter.DataSource; //更新DataGridView中的数据

                    GGMSSymbolManage.DrawObrtPointSysmbol(MapLayersRefrence.DicGGMSSymbolFeatureLayer[this.m_strCoalSeamCode], m_pCurEditedFeature);
                    NotifyAppMapUpdate();
                }
                // Reloads the editor from the saved feature and returns the buttons to edit mode
                // for the selected row.
                grdFeatureBasicParameter_Click(this, new EventArgs());
                m_IsNewRecord = false;
                MessageBox.Show("保存成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(" 保存失败" + ex.Message);
            }
        }

        private void tspCancel_Click(object sender, EventArgs e)
        {
            // Cancel falls back to the last selected row. When no row was ever selected, index 0
            // is used; on an empty grid there is no row to fall back to.
            if (m_SelectRowIdx >= grdFeatureBasicParameter.Rows.Count) return;
            // Re-selecting the remembered row and re-running the click handler reloads its stored
            // values. This discards unsaved edits in the property grid and leaves new-record mode.
            grdFeatureBasicParameter.Rows[this.m_SelectRowIdx].Selected = true;
            grdFeatureBasicParameter_Click(this, new EventArgs());
        }

        private void tsmCalculateN_Click(object sender, EventArgs e)
        {
            frmCalculateN.CalculateResult(this);
        }

        /// <summary>
        /// Sorting moves rows. Re-running the click handler resets m_SelectRowIdx to the selected
        /// row's new index, so delete and update reach the right DataRow.
        /// </summary>
        private void grdFeatureBasicParameter_Sorted(object sender, EventArgs e)
        {
            grdFeatureBasicParameter_Click(this, new EventArgs());
        }
    }
}
