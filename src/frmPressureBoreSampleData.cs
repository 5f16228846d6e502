/*
 * Maintains the pressure-bore point features of one coal seam through a grid and a property grid.
 * The constructor builds a DataTable with one column per managed field plus a hidden column that
 * holds each row's IFeature. Clicking a row loads that feature into the property grid and sets
 * m_pCurEditedFeature and m_SelectRowIdx. New clears the property grid and sets m_IsNewRecord, so
 * that Save inserts a feature instead of updating the current one. Save, Delete, Cancel and Sorted
 * all end by calling the grid click handler to bring the buttons and the property grid back in
 * step with the selected row. The main map form is reached only through reflection on its
 * "EditorBus" property, both to refresh the map and to pick or locate points.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.DataSourcesGDB;

using IXVOTEC.MSRP.EditorFramework;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using IXVOTEC.MSRP.CommonUI.SimpleReport;
using IXVOTEC.MSRP.GGMS.GAPToolsBox.Calculate;
using IXVOTEC.MSRP.GGMS.GGMSSupport;
using IXVOTEC.MSRP.CommonUI;
using AxXtremePropertyGrid;
using XtremePropertyGrid;




namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public partial class frmPressureBoreSampleData : System.Windows.Forms.Form
    {

        #region 类级变量
        /// <summary>
        /// Looked up in MapLayersRefrence.DicPressureBoreFeatureLayer by the coal seam code. If the
        /// code is not a key, the constructor's catch only shows the message, and the form is still
        /// created without its grid data.
        /// </summary>
        private IFeatureLayer m_pFeatureLayer;
        /// <summary>
        /// Keys every layer dictionary used here: pressure bore, coal sample and symbol layers. It
        /// is also compared with the seam the map editor currently has open.
        /// </summary>
        private string m_strCoalSeamCode = "";
        /// <summary>
        /// Index of the grid row last loaded by the click handler. Save in update mode, Delete and
        /// Cancel all address the grid through it, so it must match the selected row.
        /// </summary>
        private int m_SelectRowIdx = 0;
        /// <summary>
        /// Feature whose values are shown in the property grid. It stays null until a row is
        /// clicked and is reset to null when the last row is deleted; Locate returns early on null
        /// and an update-mode Save refuses it.
        /// </summary>
        private IFeature m_pCurEditedFeature = null;
        /// <summary>
        /// True from New until a Save succeeds, and cleared by the grid click handler. It chooses
        /// between inserting a new feature and updating m_pCurEditedFeature.
        /// </summary>
        bool m_IsNewRecord = false;

        /// <summary>
        /// Field names handed to LayerFilterFiledInfoManager; its CureLayerFieldList supplies the
        /// grid columns.
        /// </summary>
        List<string> m_lstNeedLoadFiledNames = null;

        /// <summary>
        /// This list and the five below split the managed fields into the property-grid categories
        /// built by InitPropertyGrid, one list per category.
        /// </summary>
        List<string> m_lstGeologicBoreFieldInfo = null;
        List<string> m_lstIndustrialFiledInfo = null;
        List<string> m_lstAdsorbConstantFieldInfo = null;
        List<string> m_lstAreaDangerForecastFieldInfo = null;
        List<string> m_lstCommonFieldInfo = null;
        List<string> m_lstRelateToCoalSample = null;

        /// <summary>
        /// Fields skipped when a feature's values are loaded into the property grid. USERID still
        /// gets an item through m_lstCommonFieldInfo, but that item is not filled from the feature.
        /// </summary>
        List<string> m_lstExcludedLoadToPropertyGrid = null;

        /// <summary>
        /// Held as a plain Form. Its EditorBus property is read by reflection, so a form without
        /// that property makes GetProperty return null and the following GetValue call throw.
        /// </summary>
        Form m_pfrmGGMSMapMain = null;

        //定位到地图
        IMap m_pMap = null;
        /// <summary>
        /// Set the first time the user locates or picks a point. The grid click handler clears its
        /// CurrentTool only after this has been set.
        /// </summary>
        AxMapControl m_pAxMapControl = null;

        /// <summary>
        /// Created in the constructor and used by every load, insert and update of field values.
        /// </summary>
        LayerFilterFiledInfoManager m_pLayerFilterFiledInfoManager = null;
        #endregion


        #region 构造函数
        public frmPressureBoreSampleData(string CoalSeamCode, Form pfrmGGMSMapMain)
        {
            // Runs before the try so that all controls exist even if the setup below fails.
            InitializeComponent();
            try
            {

                m_strCoalSeamCode = CoalSeamCode;
                m_pfrmGGMSMapMain = pfrmGGMSMapMain;

                //初始化中需要显示的字段定义, 注意：一定需要将图元对应的键值加入进去；
                m_pFeatureLayer = MapLayersRefrence.DicPressureBoreFeatureLayer[CoalSeamCode];
                m_lstNeedLoadFiledNames = new List<string>();
                m_lstNeedLoadFiledNames.Add("NAME");
                m_lstNeedLoadFiledNames.Add("LOCATION");
                m_lstNeedLoadFiledNames.Add("BOREOBLIQUITY");
                m_lstNeedLoadFiledNames.Add("BOREAZIMUTH");
                m_lstNeedLoadFiledNames.Add("BOREDEPTH");
                m_lstNeedLoadFiledNames.Add("APPEARCOALDEPTH");
                m_lstNeedLoadFiledNames.Add("THROUGHCOALLENGTH");
                m_lstNeedLoadFiledNames.Add("CH4PRESSURE");
                m_lstNeedLoadFiledNames.Add("STOPDRILL");
                m_lstNeedLoadFiledNames.Add("BLOCKPIPE");
                m_lstNeedLoadFiledNames.Add("GASGUSH");
                m_lstNeedLoadFiledNames.Add("ELEVATION");                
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
                m_lstNeedLoadFiledNames.Add("RELATECOALSAMPLE");

                //需要排除加载的字段
                m_lstExcludedLoadToPropertyGrid = new List<string>();                
                // USERID is kept out of the property grid load, although it stays in the grid
                // columns.
                m_lstExcludedLoadToPropertyGrid.Add("USERID");


                // InitManagerBase is called with the layer before CureLayerFieldList is read
                // below.
                m_pLayerFilterFiledInfoManager = new LayerFilterFiledInfoManager(m_lstNeedLoadFiledNames);
                this.m_pLayerFilterFiledInfoManager.InitManagerBase(m_pFeatureLayer);
                //初始化GridView                
                DataTable dtData = new DataTable();
                // Each non-null field adds one untyped column titled with its Chinese name.
                foreach (LayerFieldInfo ptmpLayerField in this.m_pLayerFilterFiledInfoManager.CureLayerFieldList.Values)
                {
                    if (ptmpLayerField == null) continue;
                    dtData.Columns.Add(ptmpLayerField.FieldChName);
                }
                //添加一列属性,用来存储图元，但不显示
                dtData.Columns.Add("图元", typeof(object));
                // The feature column was added last. grdFeatureBasicParameter_Click relies on this
                // when it reads Cells[ColumnCount - 1].
                m_pLayerFilterFiledInfoManager.LoadFeatueFieldValueToDataGridView(dtData, "");
                this.grdFeatureBasicParameter.DataSource = dtData;
                this.grdFeatureBasicParameter.Columns["图元"].Visible = false;
                grdFeatureBasicParameter.DataBindingComplete += delegate { grdFeatureBasicParameter.Columns["图元"].Visible = false; };//重新绑定时(如窗体显示时)各列重建, 图元列须再隐藏

                //初始化属性表控件
                propFeatureBasicParameter.VisualTheme = XTPPropertyGridVisualTheme.xtpGridThemeOffice2003;

                ///加载要素属性表中的值.只加载显示字段
                m_lstGeologicBoreFieldInfo = new List<string>();
                // Field order inside each list is passed unchanged to
                // LoadFieldInfoToFeaturePropGrid for its category.
                m_lstGeologicBoreFieldInfo.Add("NAME");
                m_lstGeologicBoreFieldInfo.Add("LOCATION");
                m_lstGeologicBoreFieldInfo.Add("BOREOBLIQUITY");
                m_lstGeologicBoreFieldInfo.Add("BOREAZIMUTH");
                m_lstGeologicBoreFieldInfo.Add("BOREDEPTH");
                m_lstGeologicBoreFieldInfo.Add("APPEARCOALDEPTH");
                m_lstGeologicBoreFieldInfo.Add("THROUGHCOALLENGTH");
                m_lstGeologicBoreFieldInfo.Add("CH4PRESSURE");
                m_lstGeologicBoreFieldInfo.Add("STOPDRILL");
                m_lstGeologicBoreFieldInfo.Add("BLOCKPIPE");
                m_lstGeologicBoreFieldInfo.Add("GASGUSH");
                m_lstGeologicBoreFieldInfo.Add("ELEVATION");
               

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

                m_lstRelateToCoalSample = new List<string>();
                m_lstRelateToCoalSample.Add("RELATECOALSAMPLE");

                // Must follow the filling of all six category lists, because InitPropertyGrid
                // reads every one of them.
                InitPropertyGrid();

                // No row is loaded yet, so only New and the non-editing tools are usable.
                this.tspSave.Enabled = false;
                this.rgtSave.Enabled = false;
                this.tspDelete.Enabled = false;
                this.rgtDelete.Enabled = false;
                this.tspCancel.Enabled = false;
                this.rgtCancel.Enabled = false;
                this.tspLocateInDrawing.Enabled = false;
                this.rgtLocateInDrawing.Enabled = false;
                this.propFeatureBasicParameter.Enabled = false;


            }
            catch (System.Exception e)
            {
                // Any setup failure is only reported. The form is still returned to the caller.
                MessageBox.Show(e.Message);
            }

        }
        #endregion

        #region 类方法
        /// <summary>
        /// Asks the main map form's current editor controller to refresh the map. Any exception,
        /// including a missing EditorBus, turns into a false return, and the callers here ignore
        /// it.
        /// </summary>
        bool NotifyAppMapUpdate()
        {
            try
            {
                Type ptype = m_pfrmGGMSMapMain.GetType();
                PropertyInfo pRes = ptype.GetProperty("EditorBus");
                IEditorBus pBus = pRes.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;

                pBus.CurEditorControllerUI.DoEitorControl(EnumEditorControlOperation.RefreshMap);
                return true;
            }
            catch (System.Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Called by the SelectPointInMap tool started in the pick branch of
        /// propFeatureBasicParameter_InplaceButtonDown. It only fills X and Y; nothing is written
        /// until Save.
        /// </summary>
        private void pSelectPointInMap_OnGetPoint(IPoint pNewPoint)
        {
            this.propFeatureBasicParameter.FindItem("X").Value = pNewPoint.X;
            this.propFeatureBasicParameter.FindItem("Y").Value = pNewPoint.Y;
        }

        /// <summary>
        /// Rebuilds every category from the field lists, then the coordinate category. New, and
        /// Delete after the last row is gone, call it right after Categories.Clear().
        /// </summary>
        private void InitPropertyGrid()
        {
            //加载要素属性表中的值.只加载显示字段
            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter
                 , "测压钻孔基本信息", m_lstGeologicBoreFieldInfo, false);

            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter
                 , "测压钻孔常规信息", m_lstCommonFieldInfo, false);

            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter
                 , "工业分析指标", m_lstIndustrialFiledInfo, false);

            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter
                 , "吸附常数", m_lstAdsorbConstantFieldInfo, false);

            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter
                , "区域预测指标", m_lstAreaDangerForecastFieldInfo, false);

            m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter
                , "关联煤样", m_lstRelateToCoalSample, false);
            // The expand button on this item is what sends a click to the related-coal-sample
            // branch of propFeatureBasicParameter_InplaceButtonDown.
            propFeatureBasicParameter.FindItem("测压钻孔关联的煤样").Flags = PropertyItemFlags.ItemHasExpandButton;
            PropertyGridItem ptmpPropItem = null;
            ptmpPropItem = this.propFeatureBasicParameter.FindItem("煤样原始温度");
            // Defaults for a fresh record: 25 for the original sample temperature and 30 for the
            // lab temperature. Loading a row goes through LoadManageFieldValue instead.
            ptmpPropItem.Value = 25;
            ptmpPropItem = this.propFeatureBasicParameter.FindItem("实验室温度");
            ptmpPropItem.Value = 30;


            // This category is not backed by a layer field. Save reads X and Y from it to build
            // the point geometry.
            ptmpPropItem = propFeatureBasicParameter.AddCategory("坐标位置");
            ptmpPropItem.Expanded = true;
            ptmpPropItem.AddChildItem(PropertyItemType.PropertyItemDouble, "X", null);
            ptmpPropItem.AddChildItem(PropertyItemType.PropertyItemDouble, "Y", null);
            // The expand button on the "图选..." item starts interactive point picking on the map.
            ptmpPropItem = ptmpPropItem.AddChildItem(PropertyItemType.PropertyItemString, "图选...", null);
            ptmpPropItem.Flags = PropertyItemFlags.ItemHasExpandButton;
        }
        #endregion


        #region 右键工具栏事件
        //打印预览
        private void tspPreview_Click(object sender, EventArgs e)
        {
            // The grid itself is passed, so the report follows its current rows and columns.
            SimpleReport.PreviewReport(this.grdFeatureBasicParameter, "瓦斯压力测点");
        }

        //导出报表
        private void tspExport_Click(object sender, EventArgs e)
        {
            SimpleReport.ExportReport(this.grdFeatureBasicParameter, "瓦斯压力测点");
        }

        //查询功能
        private void tspFiler_Click(object sender, EventArgs e)
        {
            // Filters the rows shown in this grid.
            frmFilterRow.FilterRow(this, this.grdFeatureBasicParameter);
        }

        //显示字段设置
        private void tspField_Click(object sender, EventArgs e)
        {
            // Lets the user choose which grid columns are shown.
            frmGrdColSelect.GridColSelect(this.grdFeatureBasicParameter, this);
        }

        //退出
        private void tspExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //定位到图元
        private void rgtLocateInDrawing_Click(object sender, EventArgs e)
        {
            // Locating needs a feature loaded by a row click or a Save.
            if (m_pCurEditedFeature == null)
            {
                return;
            }
            // When the map form is hidden, the user must agree before it is shown.
            if (!m_pfrmGGMSMapMain.Visible)
            {
                if (DialogResult.No == MessageBox.Show("当前操作需要打开地图操作界面，是否打开?", "系统提示", System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question)) return;
            }

            //切换主窗口
            Type ptype = m_pfrmGGMSMapMain.GetType();
            PropertyInfo pRes = ptype.GetProperty("EditorBus");
            IEditorBus pBus = pRes.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;
            //如果当前编辑不是该煤层，则提示切换，并且打开地图对应的煤层
            if (m_strCoalSeamCode != pBus.CurEditorControllerUI.CurEditedCoalSeamCode && pBus.CurEditorControllerUI.CurEditedCoalSeamCode.ToString() != "")
            {
                if (DialogResult.No == MessageBox.Show("当前操作需要在地图操作界面切换煤层,是否切换?", "系统提示", System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question)) return;

            }
            // Shows the map form and opens this seam's layers, whatever the current seam was.
            m_pfrmGGMSMapMain.Show();
            pBus.CurEditorControllerUI.OpenCoalSeamMapLayers(m_strCoalSeamCode, "");

            //主线程切换窗口
            m_pAxMapControl = pBus.CurEditMapCtrl;
            m_pMap = m_pAxMapControl.Map;

            // Hides this form, then shows it again with the map form as its owner; this only
            // happens when it has no owner yet.
            if (this.Owner == null)
            {
                this.Visible = false;
                this.Show(m_pfrmGGMSMapMain);
            }


            //下面开始定位到图元
            //帮助信息的提示
            HelpTipsShowMangaer.ShowHelpTips("003");

            //放大到图元范围的一定距离处
            IEnvelope pEnvelope = m_pCurEditedFeature.Shape.Envelope;
            // Expand with asRatio false adds absolute map units to each side. A point's zero-size
            // envelope therefore becomes a 200 by 200 extent centred on the bore.
            pEnvelope.Expand(100.0, 100.0, false);
            IActiveView pActiveView = m_pMap as IActiveView;
            pActiveView.Extent = pEnvelope;
            pActiveView.Refresh();

            //闪烁图元

            System.Windows.Forms.Application.DoEvents();
            // DoEvents lets the extent refresh paint before the flash; the flash uses a copy of
            // the shape and the symbol and timing from GGMSBaseSetting.
            m_pAxMapControl.FlashShape(m_pCurEditedFeature.ShapeCopy, GGMSBaseSetting.FlashTimes, GGMSBaseSetting.FlashInterval,
                GGMSBaseSetting.PointFlashSymbol);
        }
        #endregion

        //点击单元格弹出窗口，启动地图选点工具进行选取，选取完后关闭弹出窗口
        private void propFeatureBasicParameter_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            // Handles two expand buttons: the related-coal-sample item and the "图选..." point
            // picker. Any other caption returns.
            try
            {
                if (e.item.Caption != "图选...")
                {
                    if (e.item.Caption != "测压钻孔关联的煤样")
                        return;
                    List<int> lstItem = new List<int>();
                    // The value is a comma-separated list of integer ids, and empty pieces are
                    // skipped: "3,,7" gives [3, 7]. A non-numeric piece throws and is reported by
                    // the catch.
                    string[] lstItems = e.item.Value.ToString().Split(',');
                    for (int i = 0; i < lstItems.Length; i++)
                    {
                        if (lstItems[i] != "")
                            lstItem.Add(Convert.ToInt32(lstItems[i]));
                    }
                    IEditorBus pRelatedBus = m_pfrmGGMSMapMain.GetType().GetProperty("EditorBus").GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;
                    // The dialog gets the coal sample layer for this seam and the current ids, and
                    // returns the new id list.
                    lstItem = frmRelatedCoalSampleManageData.ShowForm(pRelatedBus.CurEditMapCtrl, MapLayersRefrence.DicCoalSampleFeatureLayer[m_strCoalSeamCode], lstItem, this.Parent as Form);
                    // Joins the ids back with commas, for example [3, 7] gives "3,7" and an empty
                    // list gives "". The value is only stored in the property grid until Save.
                    string strIdx = "";
                    for (int i = 0; i < lstItem.Count; i++)
                    {
                        if (strIdx == "")
                            strIdx = lstItem[i].ToString();
                        else
                            strIdx = strIdx + "," + lstItem[i].ToString();
                    }
                    e.item.Value = strIdx;
                    return;
                }
                // The same open-map and seam-switch checks as in Locate come before picking.
                if (false == m_pfrmGGMSMapMain.Visible)
                {
                    if (DialogResult.No == MessageBox.Show("当前操作需要打开地图操作界面，是否打开?", "系统提示", System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question)) return;
                }

                //切换主窗口
                Type ptype = m_pfrmGGMSMapMain.GetType();
                PropertyInfo pRes = ptype.GetProperty("EditorBus");
                IEditorBus pBus = pRes.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;
                //如果当前编辑不是该煤层，则提示切换，并且打开地图对应的煤层
                if (m_strCoalSeamCode != pBus.CurEditorControllerUI.CurEditedCoalSeamCode && pBus.CurEditorControllerUI.CurEditedCoalSeamCode.ToString() != "")
                {
                    if (DialogResult.No == MessageBox.Show("当前操作需要在地图操作界面切换煤层,是否切换?", "系统提示", System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question)) return;

                }
                m_pfrmGGMSMapMain.Show();
                pBus.CurEditorControllerUI.OpenCoalSeamMapLayers(m_strCoalSeamCode, "");

                //主线程切换窗口
                m_pAxMapControl = pBus.CurEditMapCtrl;
                m_pMap = m_pAxMapControl.Map;

                //然后启动选点事件
                SelectPointInMap pSelectPointInMap = new SelectPointInMap();
                pSelectPointInMap.SnappingUIControl = pBus.CurSnappingUIControl;
                pSelectPointInMap.OnGetPoint += new GetOnePointFromMapDelegate(pSelectPointInMap_OnGetPoint);
                pSelectPointInMap.OnCreate(m_pAxMapControl);
                m_pAxMapControl.CurrentTool = pSelectPointInMap as ESRI.ArcGIS.SystemUI.ITool;

                if (this.Owner == null)
                {
                    this.Visible = false;
                    this.Show(m_pfrmGGMSMapMain);
                }
                HelpTipsShowMangaer.ShowHelpTips("002");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Central resync step, also called by Save, Delete, Cancel and Sorted. It loads the
        /// selected row's feature into the property grid and sets the buttons for editing an
        /// existing record.
        /// </summary>
        private void grdFeatureBasicParameter_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens without a selected row or when its first cell is empty.
                if ((this.grdFeatureBasicParameter.SelectedRows.Count < 1) || (this.grdFeatureBasicParameter.SelectedRows[0].Cells[0].Value == null))
                {
                    return;
                }

                m_SelectRowIdx = this.grdFeatureBasicParameter.SelectedRows[0].Index;
                //获取所选择行中的图元,然后加载属性表
                IFeature pCurSelectedFeature = grdFeatureBasicParameter.SelectedRows[0].Cells[grdFeatureBasicParameter.ColumnCount - 1].Value as IFeature;
                m_pCurEditedFeature = pCurSelectedFeature;
                m_pLayerFilterFiledInfoManager.LoadManageFieldValue(pCurSelectedFeature, this.propFeatureBasicParameter, m_lstExcludedLoadToPropertyGrid);

                //加载坐标值
                IPoint pPoint = pCurSelectedFeature.ShapeCopy as IPoint;
                PropertyGridItem ptmpPropItem = this.propFeatureBasicParameter.FindItem("X");
                ptmpPropItem.Value = pPoint.X;
                ptmpPropItem = this.propFeatureBasicParameter.FindItem("Y");
                ptmpPropItem.Value = pPoint.Y;

                // An existing record is loaded: Save, Delete and Locate are enabled, Cancel is
                // disabled, and any New mode ends.
                this.tspSave.Enabled = true;
                this.rgtSave.Enabled = true;
                this.tspDelete.Enabled = true;
                this.rgtDelete.Enabled = true;
                this.tspCancel.Enabled = false;
                this.rgtCancel.Enabled = false;
                this.tspLocateInDrawing.Enabled = true;
                this.rgtLocateInDrawing.Enabled = true;
                this.propFeatureBasicParameter.Enabled = true;
                this.m_IsNewRecord = false;
                // Ends a pending map pick so that a later map click no longer overwrites X and Y.
                if (m_pAxMapControl != null) m_pAxMapControl.CurrentTool = null;

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Deletes m_pCurEditedFeature and its symbol inside one workspace edit operation, then
        /// removes the matching grid row and loads another row if one is left.
        /// </summary>
        private void tspDelete_Click(object sender, EventArgs e)
        {
            IWorkspaceEdit pWorkspaceEdit = null;
            try
            {
                if (DialogResult.No == MessageBox.Show("此删除操作是不可逆的！确认删除吗？", "系统提示", System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Exclamation)) return;

                pWorkspaceEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
                pWorkspaceEdit.StartEditOperation();

                // The symbol is removed from the seam's symbol layer before the feature itself is
                // deleted.
                GGMSSymbolManage.DeleteParaPointSymbol(MapLayersRefrence.DicGGMSSymbolFeatureLayer[m_strCoalSeamCode], m_pCurEditedFeature);
                m_pCurEditedFeature.Delete();
                pWorkspaceEdit.StopEditOperation();

                //处理删除测压钻孔的影响
                (grdFeatureBasicParameter.Rows[m_SelectRowIdx].DataBoundItem as DataRowView).Delete();
                // When the grid is empty, the property grid is rebuilt with defaults and the
                // editing buttons are disabled.
                if (grdFeatureBasicParameter.Rows.Count == 0)
                {
                    this.tspDelete.Enabled = false;
                    this.rgtDelete.Enabled = false;
                    this.tspSave.Enabled = false;
                    this.rgtSave.Enabled = false;
                    this.rgtLocateInDrawing.Enabled = false;
                    this.tspLocateInDrawing.Enabled = false;
                    m_pCurEditedFeature = null;
                    propFeatureBasicParameter.Categories.Clear();
                    InitPropertyGrid();
                }
                else
                {
                    //如果现在选择了行,则需要向更新图元，如果没有选择行,则选择第一行
                    if (grdFeatureBasicParameter.SelectedRows.Count > 0)
                    {
                        m_SelectRowIdx = grdFeatureBasicParameter.SelectedRows[0].Index;
                        m_pCurEditedFeature = grdFeatureBasicParameter.Rows[m_SelectRowIdx].Cells["图元"].Value as IFeature;
                    }
                    else
                    {
                        m_SelectRowIdx = 0;
                        grdFeatureBasicParameter.Rows[m_SelectRowIdx].Selected = true;
                        m_pCurEditedFeature = grdFeatureBasicParameter.Rows[m_SelectRowIdx].Cells["图元"].Value as IFeature;
                    }
                    grdFeatureBasicParameter_Click(this, new EventArgs());
                }
                NotifyAppMapUpdate();
                MessageBox.Show("删除成功！", "系统提示", System.Windows.Forms.MessageBoxButtons.OK,
                         System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            catch (System.Exception ex)
            {
                // Any failure aborts the edit operation on the current SDE workspace and shows the
                // message.
                pWorkspaceEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
                pWorkspaceEdit.AbortEditOperation();
                MessageBox.Show("删除失败！" + ex.Message);
            }

        }

        /// <summary>
        /// Enters new-record mode: Save and Cancel are enabled, Delete and Locate are disabled, and
        /// the property grid is rebuilt with defaults.
        /// </summary>
        private void tspNew_Click(object sender, EventArgs e)
        {
            m_IsNewRecord = true;
            this.tspSave.Enabled = true;
            this.rgtSave.Enabled = true;
            this.tspDelete.Enabled = false;
            this.rgtDelete.Enabled = false;
            this.tspCancel.Enabled = true;
            this.rgtCancel.Enabled = true;
            this.tspLocateInDrawing.Enabled = false;
            this.rgtLocateInDrawing.Enabled = false;
            this.propFeatureBasicParameter.Enabled = true;
            //清除propertygrid 
            try
            {
                // Exceptions from the rebuild are swallowed, so the buttons stay in new-record
                // mode.
                propFeatureBasicParameter.Categories.Clear();
                InitPropertyGrid();
            }
            catch (System.Exception ex)
            {
                
            }
        }

        private void tspSave_Click(object sender, EventArgs e)
        {
            try
            {
                //做必要的检验
                double X = (double)propFeatureBasicParameter.FindItem("X").Value;
                double Y = (double)propFeatureBasicParameter.FindItem("Y").Value;

                // A zero in either coordinate counts as "not entered". For example X = 0, Y = 4200
                // is rejected with a warning.
                if (X == 0.0 || Y == 0.0)
                {
                    MessageBox.Show("请先输入点坐标或者图选点坐标!", "系统提示", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                //生成新的坐标点
                IPoint pNewPoint = new PointClass();
                pNewPoint.X = X;
                pNewPoint.Y = Y;
                IZAware pZAware = pNewPoint as IZAware;
                pZAware.ZAware = true;
                pNewPoint.Z = 0;

                // In insert mode, a null result from the manager means the insert failed, and the
                // method stops without touching the grid.
                if (m_IsNewRecord)
                {
                    IFeature pNewFeature = m_pLayerFilterFiledInfoManager.InsertNewFeatureFieldValue(
                        SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit, this.propFeatureBasicParameter, m_pFeatureLayer, pNewPoint as IGeometry);

                    if (pNewFeature == null)
                    {
                        MessageBox.Show("保存操作失败,请检查选择的点位置是否正确?是否越界?", "系统提示", System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }

                    //在显示表格出加入新的值
                    m_pLayerFilterFiledInfoManager.InsertNewFeatureValueToDataTable(
                        grdFeatureBasicParameter.DataSource as DataTable, pNewFeature);
                    grdFeatureBasicParameter.DataSource = grdFeatureBasicParameter.DataSource;

                    m_pCurEditedFeature = pNewFeature;
                    // The new row is found by its feature, since a sorted grid may not place it
                    // last.
                    m_SelectRowIdx = grdFeatureBasicParameter.Rows.Count - 1;
                    // Compares feature references in the hidden column. If no row matches, the
                    // last row index stays as the fallback.
                    foreach (DataGridViewRow pRow in grdFeatureBasicParameter.Rows)
                    {
                        if (pRow.Cells["图元"].Value == (object)pNewFeature) m_SelectRowIdx = pRow.Index;
                    }
                    grdFeatureBasicParameter.Rows[m_SelectRowIdx].Selected = true;
                    m_IsNewRecord = false;


                }
                else
                {
                    // Update mode needs a feature loaded by a row click.
                    if (m_pCurEditedFeature == null)
                    {
                        MessageBox.Show("当前选择图元为空!", "系统提示", System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }
                    if (!m_pLayerFilterFiledInfoManager.UpdateManageFieldValue(
                      SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit, m_pCurEditedFeature, this.propFeatureBasicParameter, pNewPoint as IGeometry))
                    {
                        MessageBox.Show("保存操作失败,请检查选择的点位置是否正确?是否越界?", "系统提示", System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }

                    // The grid row at m_SelectRowIdx receives the updated values of the feature.
                    m_pLayerFilterFiledInfoManager.UpdateFeatureValueToDataTable(
                      grdFeatureBasicParameter.Rows[m_SelectRowIdx].DataBoundItem as DataRowView, m_pCurEditedFeature);
                    grdFeatureBasicParameter.DataSource = grdFeatureBasicParameter.DataSource;
                }
                // Both branches redraw the bore's symbol on the seam's symbol layer.
                GGMSSymbolManage.DrawPressBoreSysmbol(MapLayersRefrence.DicGGMSSymbolFeatureLayer[m_strCoalSeamCode], m_pCurEditedFeature);

                NotifyAppMapUpdate();
                // Reloads from the selected row, which after an insert is the newly selected row,
                // so the buttons and the property grid match the saved feature.
                grdFeatureBasicParameter_Click(this, new EventArgs());
                m_IsNewRecord = false;

                MessageBox.Show("保存成功！", "系统提示", System.Windows.Forms.MessageBoxButtons.OK,
                          System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("保存失败" + ex.Message);
            }
        }

        //取消
        private void tspCancel_Click(object sender, EventArgs e)
        {
            // Throws away unsaved property-grid edits by reselecting the last loaded row and
            // reloading it. It does nothing if that index is past the end of the grid.
            if (m_SelectRowIdx >= grdFeatureBasicParameter.Rows.Count) return;
            grdFeatureBasicParameter.Rows[m_SelectRowIdx].Selected = true;
            grdFeatureBasicParameter_Click(this, new EventArgs());
        }

        private void tsmCalculateN_Click(object sender, EventArgs e)
        {
            // Opens the calculation tool for porosity, apparent density and true density.
            frmCalculateN.CalculateResult(this);
        }

        /// <summary>
        /// Sorting moves rows, so reloading from the selected row brings m_SelectRowIdx up to date
        /// with its new position.
        /// </summary>
        private void grdFeatureBasicParameter_Sorted(object sender, EventArgs e)
        {
            this.grdFeatureBasicParameter_Click(this, new EventArgs());
        }

       
    }
}
