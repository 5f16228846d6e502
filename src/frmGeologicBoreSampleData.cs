/*
 * Edits sample records that are stored as point features in a map layer, which is chosen from the
 * coal seam code given to the constructor. A read-only grid lists the layer's features, and a
 * property grid edits the one that is selected. grdFeatureBasicParameter_Click is the central
 * routine: it records the selected row index and feature, loads the feature's values and
 * coordinates into the property grid, and sets which toolbar and context-menu actions are enabled.
 * Delete, save, cancel and sort all finish by calling it again. New rebuilds the property grid
 * with its defaults and sets m_IsNewRecord, so the next save inserts a feature instead of updating
 * one. Coordinates are either typed into X/Y or picked on the map by a point tool.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using IXVOTEC.MSRP.ZipName;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.CommonUI.SimpleReport;
using IXVOTEC.MSRP.CommonUI;
using ESRI.ArcGIS.SystemUI;
using AxXtremePropertyGrid;
using XtremePropertyGrid;
using IXVOTEC.MSRP.GGMS.GAPToolsBox.Calculate;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public partial class frmGeologicBoreSampleData : System.Windows.Forms.Form
    {
        IFeatureLayer m_pFeatureLayer = null;
        IMap m_pMap = null;
        /// <summary>
        /// Kept so the point-picking tool can be attached to the map control and later cleared from
        /// it when a grid row is clicked.
        /// </summary>
        AxMapControl m_pAxMapControl = null;
        LayerFilterFiledInfoManager m_pLayerFilterFiledInfoManager = null;
        /// <summary>
        /// Grid index of the row whose feature is loaded; delete, save and cancel use it to reach
        /// that row. It is refreshed on every row click and after sorting, because sorting changes
        /// row positions.
        /// </summary>
        int m_SelectRowIdx = 0;
        /// <summary>
        /// The feature shown in the property grid. Locate, update and delete act on it, and it is
        /// null until a row is clicked.
        /// </summary>
        IFeature m_pCurEditedFeature = null;
        /// <summary>
        /// Chooses the insert branch of save. It is set only by New and is cleared on a row click
        /// or after a save.
        /// </summary>
        bool m_IsNewRecord = false;
        string m_UserLoginID = string.Empty;
        #region 构造实现
        public frmGeologicBoreSampleData(AxMapControl pAxMapControl, string CoalSeamCode, string UserLoginID)
        {
            InitializeComponent();
            try
            {
                m_pAxMapControl = pAxMapControl;
                m_pMap = pAxMapControl.Map;
                m_UserLoginID = UserLoginID;
                string strFeatureClassName = string.Empty;
                // The feature class name is built from the coal seam code, point geometry and
                // dataset type, and the matching layer is looked up in the map. Every later query
                // and edit goes through this layer.
                strFeatureClassName = ZipClassName.GetLayerFullName(EnumLayerName.GeologicBoreSampleData, CoalSeamCode, EnumGeometryType.Point, EnumLayerDataSetType.GAP);
                m_pFeatureLayer = SdeGDBManager.FindFeatureLayerByNameFromMap(m_pMap, strFeatureClassName);
                m_lstNeedLoadFiledNames = new List<string>();
                m_lstNeedLoadFiledNames.Add("NAME");//孔名
                m_lstNeedLoadFiledNames.Add("ELEVATION");//地面标高
                m_lstNeedLoadFiledNames.Add("APPEARCOALDEPTH");//见煤深度
                m_lstNeedLoadFiledNames.Add("BOREDEPTH");//钻孔深度
                m_lstNeedLoadFiledNames.Add("COALTHICK");//煤层厚度
                m_lstNeedLoadFiledNames.Add("CH4PRESSURE");//煤层瓦斯压力
                m_lstNeedLoadFiledNames.Add("GASCONTENT");//煤层瓦斯含量

                m_lstNeedLoadFiledNames.Add("MAD");//水分
                m_lstNeedLoadFiledNames.Add("AAD");//灰分
                m_lstNeedLoadFiledNames.Add("VADF");//挥发分
                m_lstNeedLoadFiledNames.Add("TAD");//全硫
                m_lstNeedLoadFiledNames.Add("ARD");//真密度
                m_lstNeedLoadFiledNames.Add("F0");//孔隙率

                m_lstNeedLoadFiledNames.Add("CH4A");//兰氏体积
                m_lstNeedLoadFiledNames.Add("CH4B");//兰氏压力
                m_lstNeedLoadFiledNames.Add("T");//煤样原始温度
                m_lstNeedLoadFiledNames.Add("TS");//实验室温度

                m_lstNeedLoadFiledNames.Add("DELTAP");//突出危险性预测
                m_lstNeedLoadFiledNames.Add("LOOSEFIRM");//围岩松软性预测

                m_lstNeedLoadFiledNames.Add("TSTPERSON");//记录人
                m_lstNeedLoadFiledNames.Add("TSTDATE");//记录日期
                m_lstNeedLoadFiledNames.Add("DATATYPE");//数据类型
                m_lstNeedLoadFiledNames.Add("USERID");//数据提供人
                m_lstNeedLoadFiledNames.Add("RELIABILITY");//为可靠性(1可重复,2可靠)
                m_lstExcludedLoadToPropertyGrid = new List<string>();
                m_lstExcludedLoadToPropertyGrid.Add("USERID");//去掉提供人员
                // The manager reads these field names from the layer. Its field list then sets the
                // grid's visible columns, and the same manager fills and saves the property grid.
                m_pLayerFilterFiledInfoManager = new LayerFilterFiledInfoManager(m_lstNeedLoadFiledNames);
                m_pLayerFilterFiledInfoManager.InitManagerBase(m_pFeatureLayer);
                DataTable dt = new DataTable();
                // One text column per managed field, titled by its display name, so the grid
                // headers match the property-grid captions.
                foreach (LayerFieldInfo v in m_pLayerFilterFiledInfoManager.CureLayerFieldList.Values)
                {
                    if (v != null)
                    {
                        dt.Columns.Add(v.FieldChName);
                    }
                }
                // A hidden column typed as Object holds each row's IFeature. It is added last, so
                // the row-click handler can read it at index ColumnCount - 1, and delete and save
                // find it by this name.
                dt.Columns.Add("图元", typeof(Object));
                // The filter text is "DataType=" followed by the integer value of the enum member,
                // and it is passed with the table so that rows are loaded only for this data type.
                m_pLayerFilterFiledInfoManager.LoadFeatueFieldValueToDataGridView(dt, "DataType=" + Convert.ToInt32(EnumGAPSourceDataType.GeologicBoreSampleData));
                grdFeatureBasicParameter.DataSource = dt;
                grdFeatureBasicParameter.Columns["图元"].Visible = false;
                grdFeatureBasicParameter.DataBindingComplete += delegate { grdFeatureBasicParameter.Columns["图元"].Visible = false; };//重新绑定时(如窗体显示时)各列重建, 图元列须再隐藏
                propFeatureBasicParameter.VisualTheme = XTPPropertyGridVisualTheme.xtpGridThemeOffice2003;
                m_lstGeologicBoreFieldInfo = new List<string>();
                m_lstGeologicBoreFieldInfo.Add("NAME");//孔名
                m_lstGeologicBoreFieldInfo.Add("ELEVATION");//地面标高
                m_lstGeologicBoreFieldInfo.Add("APPEARCOALDEPTH");//见煤深度
                m_lstGeologicBoreFieldInfo.Add("BOREDEPTH");//钻孔深度
                m_lstGeologicBoreFieldInfo.Add("COALTHICK");//煤层厚度
                m_lstGeologicBoreFieldInfo.Add("CH4PRESSURE");//煤层瓦斯压力
                m_lstGeologicBoreFieldInfo.Add("GASCONTENT");//煤层瓦斯含量

                m_lstIndustrialFiledInfo = new List<string>();
                m_lstIndustrialFiledInfo.Add("MAD");//水分
                m_lstIndustrialFiledInfo.Add("AAD");//灰分
                m_lstIndustrialFiledInfo.Add("VADF");//挥发分
                m_lstIndustrialFiledInfo.Add("TAD");//全硫
                m_lstIndustrialFiledInfo.Add("ARD");//真密度
                m_lstIndustrialFiledInfo.Add("F0");//孔隙率

                m_lstAdsorbConstantFieldInfo = new List<string>();//吸附常数
                m_lstAdsorbConstantFieldInfo.Add("CH4A");//兰氏体积
                m_lstAdsorbConstantFieldInfo.Add("CH4B");//兰氏压力
                m_lstAdsorbConstantFieldInfo.Add("T");//煤样原始温度
                m_lstAdsorbConstantFieldInfo.Add("TS");//实验室温度
                m_lstAreaDangerForecastFieldInfo = new List<string>();//区域预测指标
                m_lstAreaDangerForecastFieldInfo.Add("DELTAP");//突出危险性预测
                m_lstAreaDangerForecastFieldInfo.Add("LOOSEFIRM");//围岩松软性预测
                m_lstCommonFieldInfo = new List<string>();//常规指标
                m_lstCommonFieldInfo.Add("TSTPERSON");//记录人
                m_lstCommonFieldInfo.Add("TSTDATE");//记录日期
                m_lstCommonFieldInfo.Add("DATATYPE");//数据类型
                m_lstCommonFieldInfo.Add("USERID");//数据提供人
                m_lstCommonFieldInfo.Add("RELIABILITY");//为可靠性(1可重复,2可靠）
                // Until a row is clicked there is no current feature, so save, delete, cancel and
                // locate start disabled. The property grid is also read-only until New or a row
                // click enables it.
                InitPropertyGrid();
                tspSave.Enabled = false;
                rgtSave.Enabled = false;
                tspDelete.Enabled = false;
                rgtDelete.Enabled = false;
                tspCancel.Enabled = false;
                rgtCancel.Enabled = false;
                tspLocateInDrawing.Enabled = false;
                rgtLocateInDrawing.Enabled = false;
                propFeatureBasicParameter.Enabled = false;
            }
            catch (Exception) {
            
            }
        }
        #endregion

        #region 辅助方法
        private bool NotifyAppMapUpdate(System.Windows.Forms.Form ParentForm)
        {
            return false;
        }
        #endregion

        private void pSelectPointInMap_OnGetPoint(IPoint pNewPoint)
        {
            // Callback from the point-picking tool. It writes the clicked map point into the X/Y
            // items created in InitPropertyGrid, where save reads them.
            propFeatureBasicParameter.FindItem("X").Value = pNewPoint.X;
            propFeatureBasicParameter.FindItem("Y").Value = pNewPoint.Y;
        }

        /// <summary>
        /// Builds the property grid in five categories from the field lists and then sets fixed
        /// items. The data type and user name are read-only, and the two temperature items default
        /// to 25 and 30. A coordinate category is added last with X, Y and a button item that
        /// starts map picking. Callers clear Categories first, because calling this again without
        /// clearing would add every category a second time. The FindItem calls expect those
        /// captions to exist among the loaded fields.
        /// </summary>
        private void InitPropertyGrid()
        {
            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter, "地堪钻孔基本信息", m_lstGeologicBoreFieldInfo, false);
            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter, "地堪钻孔常规信息", m_lstCommonFieldInfo, false);
            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter, "工业分析指标", m_lstIndustrialFiledInfo, false);
            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter, "吸附常数", m_lstAdsorbConstantFieldInfo, false);
            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter, "区域预测指标", m_lstAreaDangerForecastFieldInfo, false);
            PropertyGridItem prnItem = propFeatureBasicParameter.FindItem("数据类型");
            prnItem.ReadOnly = true;
            prnItem.Value = "地堪钻孔采样数据";
            prnItem = propFeatureBasicParameter.FindItem("用户名");
            prnItem.ReadOnly = true;
            prnItem.Value = m_UserLoginID;

            prnItem = propFeatureBasicParameter.FindItem("煤样原始温度");
            prnItem.Value = 25;

            prnItem = propFeatureBasicParameter.FindItem("实验室温度");
            prnItem.Value = 30;
            prnItem = propFeatureBasicParameter.AddCategory("坐标位置");
            prnItem.Expanded = true;
            prnItem.AddChildItem(PropertyItemType.PropertyItemDouble, "X", null);
            prnItem.AddChildItem(PropertyItemType.PropertyItemDouble, "Y", null);
            // The expand button on this item raises InplaceButtonDown, which the handler below
            // recognises by this exact caption.
            PropertyGridItem prnImg2 = prnItem.AddChildItem(PropertyItemType.PropertyItemString, "图选...", null);
            prnImg2.Flags = PropertyItemFlags.ItemHasExpandButton;
        }

        private void tspPreview_Click(object sender, EventArgs e)
        {
            // Previews the grid as it stands, so any filtering or column choices made with the
            // buttons below carry over into the report.
            SimpleReport.PreviewReport(this.grdFeatureBasicParameter, "图层要素");
        }

        private void tspExport_Click(object sender, EventArgs e)
        {
            SimpleReport.ExportReport(this.grdFeatureBasicParameter, "图层要素");
        }

        private void tspFiler_Click(object sender, EventArgs e)
        {

            // Filters the rows of the grid itself, so the delete fallback to row 0 works on
            // whatever rows remain visible.
            frmFilterRow.FilterRow(this, this.grdFeatureBasicParameter);


        }

        private void tspField_Click(object sender, EventArgs e)
        {
            // Lets the user choose which grid columns are shown. The hidden feature column is
            // still read by index and by name whether or not it is displayed.
            frmGrdColSelect.GridColSelect(grdFeatureBasicParameter, this);
        }

        private void tspExit_Click(object sender, EventArgs e)
        {
            // Closes the form. The property grid's pending edits are not saved.
            this.Close();
        }
        /// <summary>
        /// 定位到图元选中要素
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rgtLocateInDrawing_Click(object sender, EventArgs e)
        {
            // Does nothing when no feature is loaded. The point's envelope has no size, so Expand
            // with asRatio false adds 500 map units on each side: a point at (1000, 2000) gives an
            // extent from 500 to 1500 in X and from 1500 to 2500 in Y.
            if (m_pCurEditedFeature != null)
            {
                IEnvelope pEnvelope = m_pCurEditedFeature.Shape.Envelope;
                pEnvelope.Expand(500, 500, false);
                IActiveView pActiveView = m_pMap as IActiveView;
                pActiveView.Extent = pEnvelope;
                // Geo-selection is redrawn once before the old selection is cleared and once after
                // the feature is selected, so both the old and the new highlight are repainted.
                pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
                m_pMap.ClearSelection();
                m_pMap.SelectFeature(m_pFeatureLayer, m_pCurEditedFeature);
                pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
                pActiveView.Refresh();
            }
        }

        private void propFeatureBasicParameter_InplaceButtonDown(object sender, _DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            try
            {
                // Only the picking item created in InitPropertyGrid starts a tool. The tool's
                // snapping control and OnGetPoint callback are wired before OnCreate, and it then
                // becomes the map's current tool until a row click resets it to null.
                if (e.item.Caption == "图选...")
                {
                    SelectPointInMap pSelectPointInMap = new SelectPointInMap();
                    pSelectPointInMap.SnappingUIControl = new IXVOTEC.MSRP.EditorFramework.EditorSnappingUIControl(m_pAxMapControl);
                    pSelectPointInMap.OnGetPoint += new GetOnePointFromMapDelegate(pSelectPointInMap_OnGetPoint);
                    pSelectPointInMap.OnCreate(m_pAxMapControl);
                    m_pAxMapControl.CurrentTool = pSelectPointInMap;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Besides user clicks, this is also called directly after delete, save, cancel and sort.
        /// In every case it reloads from the selected row. A row with an empty first cell is
        /// skipped, and the property grid keeps its previous content.
        /// </summary>
        private void grdFeatureBasicParameter_Click(object sender, EventArgs e)
        {
            try
            {
                if (grdFeatureBasicParameter.SelectedRows.Count >= 1
                    && grdFeatureBasicParameter.SelectedRows[0].Cells[0].Value != null)
                {
                    IActiveView pActiveView = m_pMap as IActiveView;
                    pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
                    m_pMap.ClearSelection();
                    pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
                    m_SelectRowIdx = this.grdFeatureBasicParameter.SelectedRows[0].Index;
                    // Reads the feature from the last column, which the constructor filled with
                    // the hidden feature objects, and makes it the current feature.
                    IFeature pCurFeature = (IFeature)this.grdFeatureBasicParameter.SelectedRows[0].Cells[this.grdFeatureBasicParameter.ColumnCount - 1].Value;
                    m_pCurEditedFeature = pCurFeature;
                    // USERID is in the exclusion list, so it is not copied from the feature into
                    // the property grid.
                    m_pLayerFilterFiledInfoManager.LoadManageFieldValue(pCurFeature, propFeatureBasicParameter, m_lstExcludedLoadToPropertyGrid);

                    // The layer was resolved with point geometry, so the shape is read as an
                    // IPoint to fill X and Y.
                    IPoint pPoint = pCurFeature.ShapeCopy as IPoint;
                    PropertyGridItem pStrItemPointX = propFeatureBasicParameter.FindItem("X");
                    pStrItemPointX.Value = pPoint.X;
                    pStrItemPointX = propFeatureBasicParameter.FindItem("Y");
                    pStrItemPointX.Value = pPoint.Y;

                    tspSave.Enabled = true;
                    rgtSave.Enabled = true;
                    tspDelete.Enabled = true;
                    rgtDelete.Enabled = true;
                    // Cancel is turned off because the grid now matches the stored feature, so
                    // there is nothing to revert. The map tool is also reset, which ends any point
                    // picking still in progress.
                    tspCancel.Enabled = false;
                    rgtCancel.Enabled = false;
                    tspLocateInDrawing.Enabled = true;
                    rgtLocateInDrawing.Enabled = true;
                    propFeatureBasicParameter.Enabled = true;
                    m_IsNewRecord = false;
                    m_pAxMapControl.CurrentTool = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The feature is deleted inside a single edit operation on the SDE workspace. The grid row
        /// at m_SelectRowIdx is then removed, so that index must still point at the row of
        /// m_pCurEditedFeature. An exception at any step is shown in a message box.
        /// </summary>
        private void tspDelete_Click(object sender, EventArgs e)
        {
            try
            {
                #region 数据库操作
                IWorkspaceEdit pWorkspaceEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
                pWorkspaceEdit.StartEditOperation();
                m_pCurEditedFeature.Delete();
                pWorkspaceEdit.StopEditOperation();
                #endregion
                NotifyAppMapUpdate(this.Parent as System.Windows.Forms.Form);
                //左侧列表
                (grdFeatureBasicParameter.Rows[m_SelectRowIdx].DataBoundItem as DataRowView).Delete();
                // When no rows remain, the current feature is dropped and the property grid is
                // rebuilt with its defaults, leaving only New usable.
                if (grdFeatureBasicParameter.Rows.Count == 0)
                {
                    tspDelete.Enabled = false;
                    rgtDelete.Enabled = false;
                    tspSave.Enabled = false;
                    rgtSave.Enabled = false;
                    rgtLocateInDrawing.Enabled = false;
                    tspLocateInDrawing.Enabled = false;
                    m_pCurEditedFeature = null;
                    propFeatureBasicParameter.Categories.Clear();
                    InitPropertyGrid();
                }
                else
                {
                    // Otherwise the selection the grid moved to is used; if there is none, the
                    // first row is selected. The row-click handler then reloads the property grid
                    // and the button states from that row.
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
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Switches the form to entry mode. Delete and locate are disabled because no stored
        /// feature is being edited, and cancel is enabled so the user can return to the last
        /// selected row.
        /// </summary>
        private void tspNew_Click(object sender, EventArgs e)
        {
            m_IsNewRecord = true;
            tspSave.Enabled = true;
            rgtSave.Enabled = true;
            tspDelete.Enabled = false;
            rgtDelete.Enabled = false;
            tspCancel.Enabled = true;
            rgtCancel.Enabled = true;
            tspLocateInDrawing.Enabled = false;
            rgtLocateInDrawing.Enabled = false;
            propFeatureBasicParameter.Enabled = true;
            try
            {
                // Clears and rebuilds the property grid so the new record starts with the defaults
                // from InitPropertyGrid and empty coordinates.
                propFeatureBasicParameter.Categories.Clear();
                InitPropertyGrid();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the property grid either as a new feature or over the current one, using one point
        /// built from X/Y for both. It then updates the matching grid row and reloads it through
        /// the row-click handler.
        /// </summary>
        private void tspSave_Click(object sender, EventArgs e)
        {
            try
            {
                #region 检验程序输入
                double dbX = (Double)propFeatureBasicParameter.FindItem("X").Value;
                double dbY = (Double)propFeatureBasicParameter.FindItem("Y").Value;
                // A coordinate of exactly 0 on either axis counts as not entered, so a point at X
                // = 0 is refused along with a blank one.
                if (dbX == 0 || dbY == 0)
                {
                    System.Windows.Forms.MessageBox.Show("请先输入点坐标或者图选点坐标!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion
                IPoint pSavePoint = new PointClass();
                pSavePoint.X = dbX;
                pSavePoint.Y = dbY;
                // The point is made Z-aware with Z set to 0 before it is handed to the insert or
                // update call.
                IZAware pZAware = pSavePoint as IZAware;
                pZAware.ZAware = true;
                pSavePoint.Z = 0;
                #region 数据库操作
                if (m_IsNewRecord)
                {

                    // A null result means the insert failed, and the form stays in new-record mode
                    // so the user can correct the point and save again.
                    IFeature pNewCreatedFeature = m_pLayerFilterFiledInfoManager.InsertNewFeatureFieldValue(SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit, propFeatureBasicParameter, m_pFeatureLayer, pSavePoint);
                    if (pNewCreatedFeature == null)
                    {
                        MessageBox.Show( "保存操作失败,请检查选择的点位置是否准确?是否越界?", "系统提示", MessageBoxButtons.OK);
                        return;
                    }
                    NotifyAppMapUpdate(this.Parent as System.Windows.Forms.Form);
                    //更新主窗体
                    m_pLayerFilterFiledInfoManager.InsertNewFeatureValueToDataTable(this.grdFeatureBasicParameter.DataSource as DataTable, pNewCreatedFeature);
                    this.grdFeatureBasicParameter.DataSource = this.grdFeatureBasicParameter.DataSource;
                    m_pCurEditedFeature = pNewCreatedFeature;
                    // The new row is found by its feature, since a sorted grid may not place it
                    // last.
                    m_SelectRowIdx = this.grdFeatureBasicParameter.Rows.Count - 1;
                    foreach (DataGridViewRow pRow in grdFeatureBasicParameter.Rows)
                    {
                        // Matching is by reference to the feature object that was stored in the
                        // hidden column.
                        if (pRow.Cells["图元"].Value == (object)pNewCreatedFeature) m_SelectRowIdx = pRow.Index;
                    }
                    grdFeatureBasicParameter.Rows[m_SelectRowIdx].Selected = true;
                    m_IsNewRecord = false;
                }
                else
                {
                    //更新
                    if (m_pCurEditedFeature == null)
                    {
                        MessageBox.Show("当前选择图元为空!", "系统提示", MessageBoxButtons.OK);
                        return;
                    }
                    // A false result means the update failed; the grid row is then left unchanged.
                    if (!m_pLayerFilterFiledInfoManager.UpdateManageFieldValue(SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit, m_pCurEditedFeature, propFeatureBasicParameter, pSavePoint))
                    {
                        MessageBox.Show("保存操作失败,请检查选择的点位置是否正确?是否越界?", "系统提示", MessageBoxButtons.OK);
                        return;
                    }
                    NotifyAppMapUpdate(this.Parent as System.Windows.Forms.Form);
                    // Copies the feature's saved values into the bound row at m_SelectRowIdx,
                    // which is still the row that was clicked.
                    m_pLayerFilterFiledInfoManager.UpdateFeatureValueToDataTable(this.grdFeatureBasicParameter.Rows[m_SelectRowIdx].DataBoundItem as System.Data.DataRowView, m_pCurEditedFeature);
                    this.grdFeatureBasicParameter.DataSource = this.grdFeatureBasicParameter.DataSource;
                }
                #endregion
                // Reloads the selected row so the property grid shows the stored values and the
                // buttons return to the edit state. This applies to both the inserted row and the
                // updated one.
                grdFeatureBasicParameter_Click(this, new EventArgs());
                m_IsNewRecord = false;
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void tspCancel_Click(object sender, EventArgs e)
        {
            // With an empty grid, or an index past the end, cancel returns and leaves the form as
            // it is. For example, with 0 rows, index 0 is not less than the count.
            if (m_SelectRowIdx < 0 || m_SelectRowIdx >= grdFeatureBasicParameter.Rows.Count)
            {
                return;
            }
            // Selecting the last loaded row again and reloading it discards the unsaved
            // property-grid edits and ends new-record mode.
            grdFeatureBasicParameter.Rows[m_SelectRowIdx].Selected = true;
            grdFeatureBasicParameter_Click(this, new EventArgs());
        }

        private void tsmCalculateN_Click(object sender, EventArgs e)
        {
            // Opens the porosity and density calculation tool from the drop-down menu, passing
            // this form.
            frmCalculateN.CalculateResult(this);
        }
        #region 地堪钻孔需要使用的
        // 记录需要从数据库加载到表格的字段名称
        List<string> m_lstNeedLoadFiledNames = null;
        // 记录需要加载到地堪钻孔基本信息属性框的字段名称
        List<string> m_lstGeologicBoreFieldInfo = null;
        // 记录需要加载到工业分析指标属性框的字段名称
        List<string> m_lstIndustrialFiledInfo = null;
        // 记录需要加载到吸附常数属性框的字段名称
        List<string> m_lstAdsorbConstantFieldInfo = null;
        // 记录需要加载到区域预测指标属性框的字段名称
        List<string> m_lstAreaDangerForecastFieldInfo = null;
        // 记录需要加载到常规指标属性框的字段名称
        List<string> m_lstCommonFieldInfo = null;
        // 记录需要排除不能显示到属性框的字段名称
        List<string> m_lstExcludedLoadToPropertyGrid = null;
        #endregion

        /// <summary>
        /// Sorting moves rows, so the selected row is reloaded to bring m_SelectRowIdx back in line
        /// with the current feature's new position.
        /// </summary>
        private void grdFeatureBasicParameter_Sorted(object sender, EventArgs e)
        {
            grdFeatureBasicParameter_Click(this, new EventArgs());
        }
    }
}
