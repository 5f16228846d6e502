/*
 * Shows one layer's coal sample management features in a read-only grid, shows the clicked one's
 * values in a grouped property grid, and lets the user mark rows as related. Related state lives
 * in two places that are kept in step: the yellow background of a row's cells and the OID list
 * handed in by the caller, which this form changes in place. The grid click handler loads the
 * selected row's feature, fills the property grid and X/Y, and enables either relate or
 * cancel-relate; delete, save, cancel and sort reuse it to reload the current row. Binding,
 * filtering and sorting rebuild rows, so the load handler is rerun each time to recolor related
 * rows. ShowForm opens the dialog modally and, once it closes, returns the OIDs of the yellow
 * rows. Further handlers insert, update or delete features in the SDE workspace through the field
 * manager and then refresh the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.SystemUI;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using IXVOTEC.MSRP.GGMS.GAPToolsBox.Calculate;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using IXVOTEC.MSRP.GGMS.GAPClient;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 关联煤样管理
    /// </summary>
    public partial class frmRelatedCoalSampleManageData : Form
    {
        #region 1.成员
        /// <summary>
        /// 当前选择的行号(为了编辑完成之后也能返回到这一行)
        /// </summary>
        int m_SelectRowIdx = 0;

        /// <summary>
        /// 当前待编辑的几何特征
        /// </summary>
        IFeature m_pCurEditedFeature = null;

        /// <summary>
        /// 是否为新建记录:是-true,否-false
        /// </summary>
        Boolean m_IsNewRecord = false;

        /// <summary>
        /// Layer whose features fill the grid and are selected on the map by the locate handler.
        /// </summary>
        private IFeatureLayer m_pFeatureLayer;
        /// <summary>
        /// Taken from the map control in the constructor; used for clearing and setting the map
        /// selection and for changing the view extent.
        /// </summary>
        private IMap m_pMap;
        /// <summary>
        /// Hosts the point-pick tool; the row click handler sets its CurrentTool back to null.
        /// </summary>
        private AxMapControl m_pAxMapControl;
        /// <summary>
        /// Built from m_lstNeedLoadFiledNames; it supplies the grid columns and moves field values
        /// between features, the DataTable and the property grid.
        /// </summary>
        private LayerFilterFiledInfoManager m_pLayerFilterFiledInfoManager;

        private List<string> m_lstNeedLoadFiledNames = null;

        /// <summary>
        /// 钻孔基本信息
        /// </summary>
        List<string> m_lstGeologicBoreFieldInfo = null;

        /// <summary>
        /// 工业分析指标
        /// </summary>
        List<string> m_lstIndustrialFiledInfo = null;

        /// <summary>
        /// 吸附常数
        /// </summary>
        List<string> m_lstAdsorbConstantFieldInfo = null;

        /// <summary>
        /// 区域预测指标
        /// </summary>
        List<string> m_lstAreaDangerForecastFieldInfo = null;

        /// <summary>
        /// 通用字段信息
        /// </summary>
        List<string> m_lstCommonFieldInfo = null;

        /// <summary>
        /// 不装载到属性表中的字段列表
        /// </summary>
        List<string> m_lstExcludedLoadToPropertyGrid = null;

        /// <summary>
        /// 己被关联过的特征对象OID集合
        /// </summary>
        List<Int32> m_lstRelatededOID = null;
        #endregion

        public frmRelatedCoalSampleManageData(AxMapControl pAxMapControl, IFeatureLayer pFeatureLayer,List<Int32> lstRelatedOID)
        {
            InitializeComponent();
            try
            {
                m_pAxMapControl = pAxMapControl;
                m_pMap = pAxMapControl.Map;
                // The caller's list is kept by reference, so relate and cancel-relate change the
                // caller's own list directly.
                m_lstRelatededOID = lstRelatedOID;
                m_pFeatureLayer = pFeatureLayer;
                // These names decide which layer fields the manager loads. The five category lists
                // below regroup the same names for the property grid, so a new field has to be
                // added both here and to one of those lists to show in both the table and the
                // property grid.
                m_lstNeedLoadFiledNames = new List<string>();
                m_lstNeedLoadFiledNames.Add("NAME");
                m_lstNeedLoadFiledNames.Add("BOREOBLIQUITY");
                m_lstNeedLoadFiledNames.Add("COALTHICK");

                m_lstNeedLoadFiledNames.Add("MAD");
                m_lstNeedLoadFiledNames.Add("AAD");
                m_lstNeedLoadFiledNames.Add("VADF");
                m_lstNeedLoadFiledNames.Add("TAD");
                m_lstNeedLoadFiledNames.Add("ARD");
                m_lstNeedLoadFiledNames.Add("F0");

                m_lstNeedLoadFiledNames.Add("CH4A");
                m_lstNeedLoadFiledNames.Add("CH4B");
                m_lstNeedLoadFiledNames.Add("T");
                m_lstNeedLoadFiledNames.Add("TS");

                m_lstNeedLoadFiledNames.Add("DELTAP");
                m_lstNeedLoadFiledNames.Add("LOOSEFIRM");

                m_lstNeedLoadFiledNames.Add("TSTPERSON");
                m_lstNeedLoadFiledNames.Add("TSTDATE");
                m_lstNeedLoadFiledNames.Add("DATATYPE");
                m_lstNeedLoadFiledNames.Add("USERID");
                m_lstNeedLoadFiledNames.Add("RELIABILITY");
                // USERID is loaded into the table but skipped when a clicked feature's values are
                // copied into the property grid.
                m_lstExcludedLoadToPropertyGrid = new List<string>();
                m_lstExcludedLoadToPropertyGrid.Add("USERID");
                m_pLayerFilterFiledInfoManager = new LayerFilterFiledInfoManager(m_lstNeedLoadFiledNames);
                m_pLayerFilterFiledInfoManager.InitManagerBase(m_pFeatureLayer);
                DataTable pDataTable = new DataTable();

                // Columns take the fields' Chinese display names in the manager's order; null
                // entries produce no column.
                foreach (LayerFieldInfo pFieldInfo in m_pLayerFilterFiledInfoManager.CureLayerFieldList.Values)
                {
                    if (pFieldInfo != null)
                    {
                        pDataTable.Columns.Add(pFieldInfo.FieldChName);
                    }
                }
                // The feature object itself is stored in this final column. Several handlers read
                // it as Cells[ColumnCount - 1], so it has to stay the last column of the table.
                pDataTable.Columns.Add("图元", typeof(object));

                // Only features whose DataType equals the coal sample management value of
                // EnumGAPSourceDataType are loaded into the table.
                m_pLayerFilterFiledInfoManager.LoadFeatueFieldValueToDataGridView(pDataTable, "DataType=" + Convert.ToInt32(EnumGAPSourceDataType.CoalSampleManageData));
                this.grdFeatureBasicParameter.DataSource = pDataTable;
                grdFeatureBasicParameter.Columns["图元"].Visible = false;
                grdFeatureBasicParameter.DataBindingComplete += delegate { grdFeatureBasicParameter.Columns["图元"].Visible = false; frmRelatedCoalSampleManageData_Load(this, EventArgs.Empty); };//重新绑定时(如窗体显示时)各行各列重建, 图元列须再隐藏, 关联行再标色

                propFeatureBasicParameter.VisualTheme = XtremePropertyGrid.XTPPropertyGridVisualTheme.xtpGridThemeOffice2003;
                //按属性分类字段
                m_lstGeologicBoreFieldInfo = new List<string>();
                m_lstGeologicBoreFieldInfo.Add("NAME");
                m_lstGeologicBoreFieldInfo.Add("BOREOBLIQUITY");
                m_lstGeologicBoreFieldInfo.Add("COALTHICK");

                m_lstIndustrialFiledInfo = new List<string>();
                m_lstIndustrialFiledInfo.Add("MAD");
                m_lstIndustrialFiledInfo.Add("AAD");
                m_lstIndustrialFiledInfo.Add("VADF");
                m_lstIndustrialFiledInfo.Add("TAD");
                m_lstIndustrialFiledInfo.Add("ARD");
                m_lstIndustrialFiledInfo.Add("F0");

                m_lstAdsorbConstantFieldInfo = new List<string>();
                m_lstAdsorbConstantFieldInfo.Add("CH4A");
                m_lstAdsorbConstantFieldInfo.Add("CH4B");
                m_lstAdsorbConstantFieldInfo.Add("T");
                m_lstAdsorbConstantFieldInfo.Add("TS");

                m_lstAreaDangerForecastFieldInfo = new List<string>();
                m_lstAreaDangerForecastFieldInfo.Add("DELTAP");
                m_lstAreaDangerForecastFieldInfo.Add("LOOSEFIRM");

                m_lstCommonFieldInfo = new List<string>();
                m_lstCommonFieldInfo.Add("TSTPERSON");
                m_lstCommonFieldInfo.Add("TSTDATE");
                m_lstCommonFieldInfo.Add("DATATYPE");
                m_lstCommonFieldInfo.Add("USERID");
                m_lstCommonFieldInfo.Add("RELIABILITY");

                // Called after the category lists are filled, because InitPropertyGrid reads them.
                InitPropertyGrid();
                // Relate and cancel-relate start disabled, and the property grid stays inert until
                // a row is clicked, because both act on the feature that click chooses.
                tsmRelateTo.Enabled = false;
                tsbRelateTo.Enabled = false;
                tsmCancelRelateTo.Enabled = false;
                tsbCancelRelateTo.Enabled = false;
                //使得属性表控件变成禁止状态
                propFeatureBasicParameter.Enabled = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 关联煤样管理窗口显示
        /// </summary>
        /// <param name="pAxMapControl">主Map控件</param>
        /// <param name="pFeatureLayer">图层</param>
        /// <param name="lstRelatedOID">己被关联的记录OID集合</param>
        /// <param name="ParentForm">上级窗口</param>
        /// <returns>本次被关联了的记录OID集合</returns>
        public static List<Int32> ShowForm(AxMapControl pAxMapControl, IFeatureLayer pFeatureLayer,
            List<Int32> lstRelatedOID, Form ParentForm)
        {
            // ShowDialog blocks until the form closes. A form shown this way is hidden rather than
            // disposed, so its grid can still be read afterwards.
            frmRelatedCoalSampleManageData pfrmRelatedCoalSampleManageData = new frmRelatedCoalSampleManageData(pAxMapControl, pFeatureLayer, lstRelatedOID);
            pfrmRelatedCoalSampleManageData.ShowDialog(ParentForm);

            // The result is rebuilt from row colors, not from the OID list: a row counts as
            // related only if its first cell is yellow. Example: rows with OIDs 5, 7 and 9, and
            // lstRelatedOID {7}. Row 7 is colored on load; the user cancels 7 and relates 9, so
            // only row 9 is yellow and {9} is returned. The caller's list, changed in place, also
            // ends as {9}.
            List<Int32> lstRelated = new List<int>();
            for (int i = 0; i < pfrmRelatedCoalSampleManageData.grdFeatureBasicParameter.Rows.Count; i++)
            {
                if (pfrmRelatedCoalSampleManageData.grdFeatureBasicParameter.Rows[i].Cells[0].Style.BackColor == Color.Yellow)
                {
                    // The last column holds the feature, and its OID is what gets returned.
                    IFeature pFeatureTemp = pfrmRelatedCoalSampleManageData.grdFeatureBasicParameter.Rows[i].Cells[pfrmRelatedCoalSampleManageData.grdFeatureBasicParameter.ColumnCount - 1].Value as IFeature;
                    lstRelated.Add(pFeatureTemp.OID);
                }
            }
            return lstRelated;
        }

        #region 2.用户操作
        /// <summary>
        /// 通知主窗口，图层内容己被更新
        /// </summary>
        /// <param name="ParentForm"></param>
        /// <returns></returns>
        private Boolean NotifyAppMapUpdate(Form ParentForm)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// 图选点返回后更新属性表中的坐标
        /// </summary>
        /// <param name="pNewPoint"></param>
        private void pSelectPointInMap_OnGetPoint(IPoint pNewPoint)
        {
            // Fills the X and Y items of the 坐标位置 category that InitPropertyGrid adds by hand. The
            // point comes from the map tool started in
            // propFeatureBasicParameter_InplaceButtonDown.
            propFeatureBasicParameter.FindItem("X").Value = pNewPoint.X;
            propFeatureBasicParameter.FindItem("Y").Value = pNewPoint.Y;
        }
        #endregion

        #region 3.窗口代码
        /// <summary>
        /// 初始化属性表
        /// </summary>
        private void InitPropertyGrid()
        {
            //添加地质钻孔基本信息
            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(this.propFeatureBasicParameter,
                "煤样管理数据基本信息", m_lstGeologicBoreFieldInfo, false);

            //添加地质钻孔通用信息
            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(this.propFeatureBasicParameter,
                "煤样管理数据常规信息", m_lstCommonFieldInfo, false);

            //添加工业分析指标
            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(this.propFeatureBasicParameter,
                "工业分析指标", m_lstIndustrialFiledInfo, false);

            //添加吸附常数
            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(this.propFeatureBasicParameter,
                "吸附常数", m_lstAdsorbConstantFieldInfo, false);

            //添加区域预测指标
            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(this.propFeatureBasicParameter,
                "区域预测指标", m_lstAreaDangerForecastFieldInfo, false);

            // Items are found by their displayed captions, so these lookups depend on the Chinese
            // names the manager gave the fields loaded above. The data type is fixed to this
            // form's kind and locked.
            XtremePropertyGrid.PropertyGridItem pItem = propFeatureBasicParameter.FindItem("数据类型");
            pItem.ReadOnly = true;
            pItem.Value = "煤样管理数据";

            pItem = propFeatureBasicParameter.FindItem("用户名");
            pItem.ReadOnly = true;
            pItem.Value = "";            

            // These defaults are written on every rebuild, so a record started through
            // tspNew_Click begins with 25 and 30.
            pItem = propFeatureBasicParameter.FindItem("煤样原始温度");
            pItem.Value = 25;

            pItem = propFeatureBasicParameter.FindItem("实验室温度");
            pItem.Value = 30;

            //添加坐标位置
            pItem = propFeatureBasicParameter.AddCategory("坐标位置");
            pItem.Expanded = true;
            // X and Y are not layer fields. They are filled from the feature's point on a row
            // click or by the map pick, and tspSave_Click reads them back to build the geometry.
            pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDouble, "X", null);
            pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDouble, "Y", null);
        }

        /// <summary>
        /// 设置DataGridView行颜色
        /// </summary>
        /// <param name="pDataGridViewRow"></param>
        /// <param name="pColor"></param>
        private void SetDataGridViewRowColor(DataGridViewRow pDataGridViewRow, Color pColor)
        {
            // Every cell is colored, not just the first. ShowForm and the click handler test only
            // Cells[0], and coloring the whole row keeps what the user sees in step with that
            // test.
            for (int i = 0; i < pDataGridViewRow.Cells.Count; i++)
            {
                pDataGridViewRow.Cells[i].Style.BackColor = pColor;
            }
        }

        /// <summary>
        /// 报表预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspPreview_Click(object sender, EventArgs e)
        {
            IXVOTEC.MSRP.CommonUI.SimpleReport.SimpleReport.PreviewReport(this.grdFeatureBasicParameter, "图层要素");
        }
        /// <summary>
        /// 报表输出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspExport_Click(object sender, EventArgs e)
        {
            IXVOTEC.MSRP.CommonUI.SimpleReport.SimpleReport.ExportReport(this.grdFeatureBasicParameter, "图层要素");
        }
        /// <summary>
        /// 数据过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspFiler_Click(object sender, EventArgs e)
        {
            IXVOTEC.MSRP.CommonUI.frmFilterRow.FilterRow(this, this.grdFeatureBasicParameter);
            frmRelatedCoalSampleManageData_Load(this, e);//查询后各行重建, 关联行再标色
        }
        /// <summary>
        /// 字段设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspField_Click(object sender, EventArgs e)
        {
            IXVOTEC.MSRP.CommonUI.frmGrdColSelect.GridColSelect(this.grdFeatureBasicParameter, this);
        }
        /// <summary>
        /// 退出当前窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspExit_Click(object sender, EventArgs e)
        {
            // Closing returns control to ShowForm, which then reads the row colors.
            this.Close();
        }

        /// <summary>
        /// 图层定位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rgtLocateInDrawing_Click(object sender, EventArgs e)
        {
            // Zooms to the current feature and selects it on the map. Expand with asRatio false
            // grows the envelope by 500 map units on each side. For example, a point at (1000,
            // 2000) gives an extent from 500 to 1500 in X and from 1500 to 2500 in Y.
            if (m_pCurEditedFeature != null)
            {
                IEnvelope pEnvelope = m_pCurEditedFeature.Shape.Envelope;
                pEnvelope.Expand(500, 500, false);
                IActiveView pActiveView = m_pMap as IActiveView;
                pActiveView.Extent = pEnvelope;
                // The first partial refresh erases the old selection drawing before it is cleared;
                // the second, after SelectFeature, draws the new one.
                pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
                m_pMap.ClearSelection();
                m_pMap.SelectFeature(m_pFeatureLayer, m_pCurEditedFeature);
                pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);

                // A full refresh is still needed because the extent changed.
                pActiveView.Refresh();
            }
        }

        /// <summary>
        /// 属性表单元格下压按钮点击时，只针对图选类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void propFeatureBasicParameter_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            try
            {
                // Only the item captioned 图选... starts map picking; other in-place buttons do
                // nothing here.
                if (e.item.Caption == "图选...")
                {
                    SelectPointInMap pSelectPointInMap = new SelectPointInMap();
                    pSelectPointInMap.SnappingUIControl = new IXVOTEC.MSRP.EditorFramework.EditorSnappingUIControl(m_pAxMapControl);
                    pSelectPointInMap.OnGetPoint += new GetOnePointFromMapDelegate(pSelectPointInMap_OnGetPoint);//绑定委托事件后，所绑定的事件将可以在当前窗口接收到其它窗口的消息
                    pSelectPointInMap.OnCreate(m_pAxMapControl);
                    // Making the tool current sends map mouse input to it until the next row click
                    // sets CurrentTool back to null.
                    m_pAxMapControl.CurrentTool = pSelectPointInMap;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 切换图元记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdFeatureBasicParameter_Click(object sender, EventArgs e)
        {
            try
            {
                // Delete, save, cancel and sort also call this handler directly to reload
                // whichever row is selected, so it reads the selection rather than the click
                // position. With no selected row, or an empty first cell, it does nothing.
                if (this.grdFeatureBasicParameter.SelectedRows.Count < 1 || this.grdFeatureBasicParameter.SelectedRows[0].Cells[0].Value == null)
                {
                    return;
                }
                // Any map selection left from an earlier locate is cleared, with a partial refresh
                // before and after to erase its drawing.
                IActiveView pActiveView = m_pMap as IActiveView;
                pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
                m_pMap.ClearSelection();
                pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);

                // Relate, save, cancel and delete act on the row at this stored index. Sorting
                // changes which row the index points at, which is why the sort handler reruns this
                // one.
                m_SelectRowIdx = this.grdFeatureBasicParameter.SelectedRows[0].Index;

                IFeature pFeature = (IFeature)(grdFeatureBasicParameter.SelectedRows[0].Cells[grdFeatureBasicParameter.ColumnCount - 1].Value);
                m_pCurEditedFeature = pFeature;
                // Copies the feature's field values into the property grid, skipping USERID.
                m_pLayerFilterFiledInfoManager.LoadManageFieldValue(pFeature, propFeatureBasicParameter, m_lstExcludedLoadToPropertyGrid);

                // The shape is expected to be a point. Any other shape leaves pPoint null, the
                // next access throws, and the message box shows the error.
                IPoint pPoint = pFeature.ShapeCopy as IPoint;

                XtremePropertyGrid.PropertyGridItem pItem = propFeatureBasicParameter.FindItem("X");
                pItem.Value = pPoint.X;

                pItem = propFeatureBasicParameter.FindItem("Y");
                pItem.Value = pPoint.Y;

                //如果己被关联点击后设为不可能被关联，否则点击后设置为可以被关联
                if (grdFeatureBasicParameter.SelectedRows[0].Cells[0].Style.BackColor == Color.Yellow)
                {
                    tsmRelateTo.Enabled = false;
                    tsbRelateTo.Enabled = false;

                    tsmCancelRelateTo.Enabled = true;
                    tsbCancelRelateTo.Enabled = true;
                }
                else
                {
                    tsmRelateTo.Enabled = true;
                    tsbRelateTo.Enabled = true;

                    tsmCancelRelateTo.Enabled = false;
                    tsbCancelRelateTo.Enabled = false;
                }

                //使得属性表控件变成就绪状态
                propFeatureBasicParameter.Enabled = true;
                //恢复为非新建记录状态
                m_IsNewRecord = false;
                //图选状态恢复为null
                m_pAxMapControl.CurrentTool = null;//此句非常重要!把之前关联于MapControl的事件清除掉!否则变成鼠标是十字线模式,无法在图上进行选择工具
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 删除当前图元记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletes the current feature in one edit operation on the SDE workspace, then
                // removes the grid row at the stored index. This assumes that row still shows
                // m_pCurEditedFeature.
                IWorkspaceEdit pWorkspaceEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
                pWorkspaceEdit.StartEditOperation();
                m_pCurEditedFeature.Delete();
                pWorkspaceEdit.StopEditOperation();
                NotifyAppMapUpdate(this.Parent as Form);//当在图上删除了图元记录之后，通知主窗体对应图层需要重绘
                this.grdFeatureBasicParameter.Rows.RemoveAt(m_SelectRowIdx);//刚刚删除的那一行,将此行删除
                // With no rows left, no feature is current, and the property grid is cleared and
                // rebuilt with its defaults.
                if (this.grdFeatureBasicParameter.Rows.Count == 0)
                {
                    m_pCurEditedFeature = null;
                    this.propFeatureBasicParameter.Categories.Clear();
                    InitPropertyGrid();
                }
                else
                {
                    if (this.grdFeatureBasicParameter.SelectedRows.Count > 0)           //删除一个要素之后又重新定位
                    {
                        m_SelectRowIdx = this.grdFeatureBasicParameter.SelectedRows[0].Index;
                        m_pCurEditedFeature = (IFeature)(this.grdFeatureBasicParameter.Rows[m_SelectRowIdx].Cells["图元"].Value);
                    }
                    else
                    {
                        // Without a selection, the first row is picked; the click handler rerun
                        // below then loads it and sets the buttons.
                        m_SelectRowIdx = 0;
                        this.grdFeatureBasicParameter.Rows[m_SelectRowIdx].Selected = true;
                        m_pCurEditedFeature = (IFeature)(this.grdFeatureBasicParameter.Rows[m_SelectRowIdx].Cells["图元"].Value);
                    }
                    grdFeatureBasicParameter_Click(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 新建记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspNew_Click(object sender, EventArgs e)
        {
            // Starts a blank record. The flag tells tspSave_Click to insert rather than update.
            // Clearing and then rebuilding the property grid resets every category to its defaults
            // and leaves X and Y empty.
            tsmRelateTo.Enabled = false;
            //使得属性表控件变成就绪状态
            propFeatureBasicParameter.Enabled = true;
            m_IsNewRecord = true;
            try
            {
                //清空属性表中的所有内容
                propFeatureBasicParameter.Categories.Clear();
                //添加默认
                InitPropertyGrid();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 保存新建的记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspSave_Click(object sender, EventArgs e)
        {
            try
            {
                #region 提取XY
                // X and Y come from the coordinate items added by hand in InitPropertyGrid. A
                // value of exactly 0 in either is taken to mean no coordinate was entered.
                Double pX = (Double)(propFeatureBasicParameter.FindItem("X").Value);
                Double pY = (Double)this.propFeatureBasicParameter.FindItem("Y").Value;
                if (pX == 0 || pY == 0)
                {
                    MessageBox.Show("请先输入点坐标或者图选点坐标!", "系统提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The point is made Z-aware with Z set to 0 before it is written as the feature's
                // shape.
                IPoint pPoint = new PointClass();
                pPoint.X = pX;
                pPoint.Y = pY;
                IZAware pIZAware = pPoint as IZAware;
                pIZAware.ZAware = true;
                pPoint.Z = 0.0;
                #endregion
                if (m_IsNewRecord == true)
                {
                    // Inserts a new feature built from the property grid values and the point,
                    // then appends a matching row to the bound DataTable.
                    IFeature pFeature = m_pLayerFilterFiledInfoManager.InsertNewFeatureFieldValue(
                        SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit, propFeatureBasicParameter, m_pFeatureLayer, pPoint);
                    NotifyAppMapUpdate(this.Parent as Form);//当在图上新建了图元记录之后，通知主窗体对应图层需要重绘
                    m_pLayerFilterFiledInfoManager.InsertNewFeatureValueToDataTable(
                        this.grdFeatureBasicParameter.DataSource as DataTable, pFeature);
                    this.grdFeatureBasicParameter.DataSource = this.grdFeatureBasicParameter.DataSource;
                    m_pCurEditedFeature = pFeature;//新插入的记录成为当前记录
                    // The new row is found by its feature, since a sorted grid may not place it
                    // last.
                    m_SelectRowIdx = this.grdFeatureBasicParameter.Rows.Count - 1;
                    foreach (DataGridViewRow pRow in this.grdFeatureBasicParameter.Rows)
                    {
                        // This is a reference comparison on the stored object: only the row
                        // holding this exact feature instance matches.
                        if (pRow.Cells["图元"].Value == (object)pFeature) m_SelectRowIdx = pRow.Index;
                    }
                    // Selecting the row lets the click handler called at the end load it.
                    this.grdFeatureBasicParameter.Rows[m_SelectRowIdx].Selected = true;
                    m_IsNewRecord = false;
                }
                else
                {
                    // An update needs a feature chosen earlier by a row click.
                    if (m_pCurEditedFeature == null)
                    {
                        MessageBox.Show("当前选择图元为空!", "系统提示", MessageBoxButtons.OK);
                        return;
                    }
                    m_pLayerFilterFiledInfoManager.UpdateManageFieldValue(SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit,
                        m_pCurEditedFeature, this.propFeatureBasicParameter, pPoint);
                    NotifyAppMapUpdate(this.Parent as Form);//当在图上修改了图元记录之后，通知主窗体对应图层需要重绘
                    // The table row is reached through the grid row at the stored index, so that
                    // index must still match m_pCurEditedFeature.
                    m_pLayerFilterFiledInfoManager.UpdateFeatureValueToDataTable(
                        this.grdFeatureBasicParameter.Rows[m_SelectRowIdx].DataBoundItem as DataRowView, m_pCurEditedFeature);
                    this.grdFeatureBasicParameter.DataSource = this.grdFeatureBasicParameter.DataSource;
                }
                // Reloads the selected row from the saved feature, which refreshes the property
                // grid, X and Y, and the relate buttons.
                grdFeatureBasicParameter_Click(this, new EventArgs());

                m_IsNewRecord = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 取消编辑，返回到浏览状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspCancel_Click(object sender, EventArgs e)
        {
            // Discards property grid edits by reloading the stored row's feature. It needs
            // m_SelectRowIdx to be a valid row index.
            this.grdFeatureBasicParameter.Rows[m_SelectRowIdx].Selected = true;
            grdFeatureBasicParameter_Click(this, new EventArgs());
        }
        #endregion

        #region 孔隙率,视密度计算
        private void tsmCalculateN_Click(object sender, EventArgs e)
        {
            // Opens the porosity, apparent density and true density calculator, passing this form
            // in.
            frmCalculateN.CalculateResult(this);
        }
        #endregion

        /// <summary>
        /// Marks the current row as related: its cells turn yellow, which ShowForm later reads, and
        /// its OID is added to the caller's list. The buttons then flip, so only cancel-relate is
        /// offered for that row.
        /// </summary>
        private void tsmRelateTo_Click(object sender, EventArgs e)
        {
            if (m_pCurEditedFeature != null)
            {
                SetDataGridViewRowColor(grdFeatureBasicParameter.Rows[m_SelectRowIdx], Color.Yellow);
                m_lstRelatededOID.Add(m_pCurEditedFeature.OID);
                tsmCancelRelateTo.Enabled = true;
                tsbCancelRelateTo.Enabled = true;
                tsmRelateTo.Enabled = false;
                tsbRelateTo.Enabled = false;
            }
        }

        /// <summary>
        /// Reverses relate. The row is painted white rather than reset to its default color, and
        /// List.Remove drops only the first matching OID.
        /// </summary>
        private void tsmCancelRelateTo_Click(object sender, EventArgs e)
        {
            if (m_pCurEditedFeature != null)
            {
                SetDataGridViewRowColor(grdFeatureBasicParameter.Rows[m_SelectRowIdx], Color.White);
                m_lstRelatededOID.Remove(m_pCurEditedFeature.OID);
                tsmCancelRelateTo.Enabled = false;
                tsbCancelRelateTo.Enabled = false;
                tsmRelateTo.Enabled = true;
                tsbRelateTo.Enabled = true;
            }
        }

        /// <summary>
        /// Paints yellow each row whose feature OID is in the related list. Rows not in the list
        /// are left as they are, so unmarking relies on cancel-relate painting them white. This
        /// runs on Load, after each binding, after a filter and after a sort, since rebuilt rows
        /// lose their cell styles.
        /// </summary>
        private void frmRelatedCoalSampleManageData_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < grdFeatureBasicParameter.Rows.Count; i++)
            {
                // Reads the feature from the last column; a row without one leaves pFeature null,
                // and the OID access then throws.
                IFeature pFeature = grdFeatureBasicParameter.Rows[i].Cells[grdFeatureBasicParameter.ColumnCount - 1].Value as IFeature;
                if (m_lstRelatededOID.Contains(pFeature.OID))
                {
                    SetDataGridViewRowColor(grdFeatureBasicParameter.Rows[i], Color.Yellow);
                }
            }

        }

        private void grdFeatureBasicParameter_Sorted(object sender, EventArgs e)
        {
            // Sorting reorders the rows under the stored index. Rerunning the click handler
            // re-reads the selected row and its feature so they match again. The rebuilt rows
            // lose their colors, so the related rows are marked again first.
            frmRelatedCoalSampleManageData_Load(this, e);
            grdFeatureBasicParameter_Click(this, new EventArgs());
        }
    }
}
