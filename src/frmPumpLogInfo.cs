/*
 * Maintains drainage areas, stored as features in a per-coal-seam layer, together with the log
 * records tied to each area in a SQL Server table. The constructor fills the left grid with area
 * attributes plus a hidden column that holds each row's IFeature. Clicking an area reloads its
 * logs through LoadPumpLogInfoToGridView and rebuilds the property grid; clicking a log copies its
 * cells into that property grid for editing. The handlers share state that earlier clicks must
 * set: the selected area row index, the current feature, the current log RID and the new-log flag.
 * Creating, editing and locating areas go through the main map form, whose EditorBus is read by
 * reflection; this form hides while an area property window is open and shows again when that
 * window closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using XtremePropertyGrid;
using IXVOTEC.MSRP.CommonUI;
using IXVOTEC.MSRP.CommonUI.SimpleReport;
using IXVOTEC.MSRP.EditorFramework;
using IXVOTEC.MSRP.GGMS.GGMSSupport;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public partial class frmPumpLogInfo : Form
    {
        /// <summary>
        /// 当前操作的地图控件 
        /// </summary>
        AxMapControl m_pAxMapControl = null;

        /// <summary>
        /// 保存主界面中的map
        /// </summary>
        private IMap m_pMap = null;

        /// <summary>
        /// Seam code given to the constructor. It picks the area layer, filters every log query and
        /// writes, and is compared with the map's currently edited seam before any map operation.
        /// </summary>
        private string m_strCoalSeamCode = "";

        /// <summary>
        /// 当前在抽放区域表中选定的行索引数 
        /// </summary>
        private int m_SelectRowIdx = 0;

        /// <summary>
        /// 当前在抽放日志表中选定的行索引数 
        /// </summary>
        private int m_PumpLogSelectRowIdx = 0;

        /// <summary>
        /// 当前正在编辑（查看）的抽放日志的RID
        /// </summary>
        private int m_CurEditedRID = 0;

        /// <summary>
        /// 当前操作是不是添加抽放日志操作
        /// </summary>
        private bool m_IsNewPumpLog = false;

        /// <summary>
        /// 当前正在编辑（查看）的抽放区域
        /// </summary>
        private IFeature m_pCurEditedFeature = null;

        /// <summary>
        /// 操作抽放区域图层
        /// </summary>
        private IFeatureLayer m_pPumpAreaFeatureLayer = null;

        /// <summary>
        /// The three field names listed in the constructor, which the manager must load from the
        /// area layer.
        /// </summary>
        private List<string> m_lstNeedLoadFiledNames;
        /// <summary>
        /// Built from those field names and then initialised with the area layer. Its field list
        /// defines the area grid's columns, and the same instance is handed to both area property
        /// windows.
        /// </summary>
        private LayerFilterFiledInfoManager m_pLayerFilterFiledInfoManager;

        /// <summary>
        /// 新添抽放区域的属性窗口
        /// </summary>
        private frmPumpAreaProperty m_pNewfrmPumpAreaProperty = null;

        /// <summary>
        /// 编辑抽放区域的属性窗口
        /// </summary>
        private frmPumpAreaProperty m_pEditfrmPumpAreaProperty = null;

        /// <summary>
        /// 当前主界面窗口
        /// </summary>
        private Form m_pfrmGGMSMapMain = null;

        /// <summary>
        /// The area layer is looked up by CoalSeamCode in a shared dictionary before anything else
        /// uses it, so that lookup must already hold this seam.
        /// </summary>
        public frmPumpLogInfo(string CoalSeamCode, Form pfrmGGMSMapMain )
        {
            InitializeComponent();

            m_strCoalSeamCode = CoalSeamCode;
            m_pfrmGGMSMapMain = pfrmGGMSMapMain;

            // Later edits replace this reference with the layer found in the live map (see
            // tsbEditPumpArea_Click).
            m_pPumpAreaFeatureLayer = GGMSSupport.MapLayersRefrence.DicPumpAreaFeatureLayer[CoalSeamCode];
            
            //初始化需要加载的必须属性列表，可根据需求添加
            m_lstNeedLoadFiledNames = new List<string>();

            m_lstNeedLoadFiledNames.Add("NAME");
            m_lstNeedLoadFiledNames.Add("COALSEAMTHICKNESS");
            m_lstNeedLoadFiledNames.Add("COALDENSITY");

            // InitManagerBase has to run before CureLayerFieldList is read below, because the
            // columns are built from that list.
            m_pLayerFilterFiledInfoManager = new LayerFilterFiledInfoManager(m_lstNeedLoadFiledNames);

            m_pLayerFilterFiledInfoManager.InitManagerBase(m_pPumpAreaFeatureLayer);

            DataTable CQ = new DataTable();

            // Adds one text column per field entry, headed by the field's display name; entries
            // whose info value is null get no column.
            foreach (var pFieldInfo in m_pLayerFilterFiledInfoManager.CureLayerFieldList)
            {
                LayerFieldInfo re = pFieldInfo.Value;
                if (re != null)
                {
                    CQ.Columns.Add(pFieldInfo.Value.FieldChName);
                }
            }
            // This must stay the last column. dgvPumpAreaInfo_Click reads the feature from index
            // ColumnCount - 1, and the delete handler reads it by this header.
            CQ.Columns.Add("图元", typeof(object));

            // The table is filled before it is bound, so the grid builds its columns from the
            // finished schema.
            m_pLayerFilterFiledInfoManager.LoadFeatueFieldValueToDataGridView(CQ, "");

            this.dgvPumpAreaInfo.DataSource = CQ;

            // Hides the feature column for the first binding; the handler on the next line hides
            // it again after each rebinding.
            this.dgvPumpAreaInfo.Columns["图元"].Visible = false;
            this.dgvPumpAreaInfo.DataBindingComplete += delegate { this.dgvPumpAreaInfo.Columns["图元"].Visible = false; };//重新绑定时(如窗体显示时)各列重建, 图元列须再隐藏

            //操作按钮刚开始设置为不可用
            this.tsbDeletePumpArea.Enabled = false;
            // Area edit and delete need m_pCurEditedFeature, which stays null until an area row is
            // clicked.
            this.tsbEditPumpArea.Enabled = false;

            // The log buttons stay off as well. Save and create read the current feature and the
            // selected area row, and the property grid has no category yet.
            this.tsbDeletePumpLog.Enabled = false;
            this.tsbSavePumpLogInfo.Enabled = false;
            this.tsbCreatePumpLog.Enabled = false;
            this.tsbPumpLogCancel.Enabled = false;

            // Locating also needs a current feature.
            this.tspLocateInDrawing.Enabled = false;
            
        }

        #region 事件响应函数

        /// <summary>
        /// 添加抽放区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlbCreatePumpArea_Click(object sender, EventArgs e)
        {
            // A hidden main map form triggers a prompt. No aborts the action; Yes falls through,
            // and the form is shown further down.
            if (m_pfrmGGMSMapMain.Visible == false)
            {
                DialogResult pDiaResult = MessageBox.Show("当前操作需要打开地图操作界面，是否打开?", "系统提示",
                      System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                if (DialogResult.No == pDiaResult)
                {
                    return;
                }
            }

            // The main form is typed only as Form, so EditorBus is read by reflection. Its runtime
            // type must expose a public EditorBus property returning an IEditorBus.
            Type typ = m_pfrmGGMSMapMain.GetType();

            PropertyInfo pi2 = typ.GetProperty("EditorBus");
            IEditorBus pEditorBus = pi2.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;

            // Prompts only when the map is editing a different seam. An empty current seam code
            // counts as no seam open, so no prompt appears.
            if ((m_strCoalSeamCode != pEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode)&&(pEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode.ToString() != ""))
            {
                DialogResult pDiaResult = MessageBox.Show("当前操作需要在地图操作界面切换煤层,是否切换?", "系统提示",
                      System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                if (DialogResult.No == pDiaResult)
                {
                    return;
                }
            }

            // Runs after either prompt is answered Yes, or when no prompt was needed.
            m_pfrmGGMSMapMain.Show();

            // Opens this seam's layers in the map every time. The map control and map are then
            // cached for the later selection clearing and tool resets.
            pEditorBus.CurEditorControllerUI.OpenCoalSeamMapLayers(m_strCoalSeamCode, "");

            m_pAxMapControl = pEditorBus.CurEditMapCtrl;
            m_pMap = m_pAxMapControl.Map;
            
            IFeature pModifiedFeature = null;

            // true selects creation mode and the feature is null because none exists yet. The
            // closing handler assumes the new area's row ends up last in dgvPumpAreaInfo.
            m_pNewfrmPumpAreaProperty = new frmPumpAreaProperty(true, m_pLayerFilterFiledInfoManager, pModifiedFeature
                , m_pAxMapControl, m_pPumpAreaFeatureLayer, dgvPumpAreaInfo,pEditorBus.CurSnappingUIControl );

            m_pNewfrmPumpAreaProperty.FormClosing += new FormClosingEventHandler(pfrmPumpAreaProperty_FormClosing);

            // The property window is shown modelessly and owned by the main map form. This form
            // stays hidden until that window's FormClosing handler shows it again.
            this.Hide();
            m_pNewfrmPumpAreaProperty.Show(m_pfrmGGMSMapMain);
        }

        /// <summary>
        /// 添加抽放区域窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pfrmPumpAreaProperty_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears whatever map tool the property window left active.
            if (this.m_pAxMapControl != null)
            {
                this.m_pAxMapControl.CurrentTool = null;
            }

            // Only an OK result refreshes the main map, selects the last area row as the new area,
            // and replays the area click to load that area's logs and enable the buttons.
            if (m_pNewfrmPumpAreaProperty.DialogResult == DialogResult.OK)
            {
                NotifyAppMapUpdate();

                this.dgvPumpAreaInfo.Rows[this.dgvPumpAreaInfo.Rows.Count - 1].Selected = true;

                dgvPumpAreaInfo_Click(this, new EventArgs());
            }
            // Runs on every close, cancel included, and re-attaches the main map form as owner.
            this.Show(m_pfrmGGMSMapMain);
        }

        /// <summary>
        /// 维护抽放区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbEditPumpArea_Click(object sender, EventArgs e)
        {
            // Does nothing until an area row has been clicked and has set the current feature.
            if (m_pCurEditedFeature != null)
            {
                if (m_pfrmGGMSMapMain.Visible == false)
                {
                    DialogResult pDiaResult = MessageBox.Show("当前操作需要打开地图操作界面，是否打开?", "系统提示",
                          System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                    if (DialogResult.No == pDiaResult)
                    {
                        return;
                    }
                }

                Type typ = m_pfrmGGMSMapMain.GetType();

                PropertyInfo pi2 = typ.GetProperty("EditorBus");
                IEditorBus pEditorBus = pi2.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;

                if ((m_strCoalSeamCode != pEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode) && (pEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode.ToString() != ""))
                {
                    DialogResult pDiaResult = MessageBox.Show("当前操作需要在地图操作界面切换煤层,是否切换?", "系统提示",
                          System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                    if (DialogResult.No == pDiaResult)
                    {
                        return;
                    }
                }

                m_pfrmGGMSMapMain.Show();

                pEditorBus.CurEditorControllerUI.OpenCoalSeamMapLayers(m_strCoalSeamCode, "");

                m_pAxMapControl = pEditorBus.CurEditMapCtrl;
                m_pMap = m_pAxMapControl.Map;

                // Re-resolves the area layer from the map by its full name, built from the seam
                // code. It replaces the reference taken in the constructor, and later creations
                // reuse the replaced layer.
                m_pPumpAreaFeatureLayer = SdeGDBManager.FindFeatureLayerByNameFromMap(m_pAxMapControl.Map, ZipClassName.GetLayerFullName(EnumLayerName.EL_CB02PumpArea, m_strCoalSeamCode, EnumGeometryType.EGT_polyline, EnumLayerDataSetType.SldstRawData));

                // false selects edit mode on the feature from the last area click.
                m_pEditfrmPumpAreaProperty = new frmPumpAreaProperty(false, m_pLayerFilterFiledInfoManager, m_pCurEditedFeature, m_pAxMapControl, m_pPumpAreaFeatureLayer, dgvPumpAreaInfo, pEditorBus.CurSnappingUIControl );

                m_pEditfrmPumpAreaProperty.FormClosing += new FormClosingEventHandler(m_pEditfrmPumpAreaProperty_FormClosing);

                this.Hide();
                m_pEditfrmPumpAreaProperty.Show(m_pfrmGGMSMapMain);
            }
        }

        /// <summary>
        /// 维护抽放区域窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_pEditfrmPumpAreaProperty_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The graphics phase is invalidated before and after DeleteAllElements so the region
            // they covered repaints. Every graphic element in the view is removed, not only those
            // drawn by the property window.
            m_pAxMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
            m_pAxMapControl.ActiveView.GraphicsContainer.DeleteAllElements();
            m_pAxMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);

            if (m_pEditfrmPumpAreaProperty.DialogResult == DialogResult.OK)
            {
                // On OK, the area name is pushed to the area's log records, which are keyed by
                // GlobalID and seam code. The name is cell 0 of row m_SelectRowIdx, so that index
                // must still point at the edited area.
                GAPPumpLogInfo pGAPPumpLogInfo = new GAPPumpLogInfo(false);

                string tmpName = dgvPumpAreaInfo.Rows[m_SelectRowIdx].Cells[0].Value.ToString();
                pGAPPumpLogInfo.PumpAreaName = tmpName;
                pGAPPumpLogInfo.CoalSeamCode = m_strCoalSeamCode;

                string tmpUID = m_pCurEditedFeature.get_Value(m_pCurEditedFeature.Fields.FindField("GlobalID")).ToString();
                pGAPPumpLogInfo.PumpAreaUID = tmpUID;
                pGAPPumpLogInfo.UpDatePumpAreaName();

                // The area click is replayed after the map refresh, so the log grid and property
                // grid show the updated name.
                NotifyAppMapUpdate();

                dgvPumpAreaInfo_Click(this, new EventArgs());
            }

            // Clears the map selection in the same invalidate–change–invalidate pattern and drops
            // the active tool, whether or not the edit was confirmed.
            m_pAxMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
            m_pMap.ClearSelection();
            m_pAxMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
            this.m_pAxMapControl.CurrentTool = null;

            this.Show(m_pfrmGGMSMapMain);
        }

        /// <summary>
        /// 选定抽放区域操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvPumpAreaInfo_Click(object sender, EventArgs e)
        {
            // Returns without changing any state when no row is selected or its first cell is null
            // or empty. This also covers replays from Sorted and from the save and delete
            // handlers.
            if ((this.dgvPumpAreaInfo.SelectedRows.Count < 1) ||(this.dgvPumpAreaInfo.SelectedRows[0].Cells[0].Value == null)|| (this.dgvPumpAreaInfo.SelectedRows[0].Cells[0].Value.ToString() == ""))
            {
                return;
            }

            // The map selection is cleared only after a map operation has cached the control;
            // before that the form works without touching the map.
            if (m_pAxMapControl != null)
            {
                IActiveView pActiveView = m_pAxMapControl.Map as IActiveView;

                pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
                this.m_pMap.ClearSelection();
                pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
            }

            // Set before the grids are rebuilt, because InitPumpLogInfoPropertyGrid reads the area
            // name from this row index.
            m_SelectRowIdx = this.dgvPumpAreaInfo.SelectedRows[0].Index;

            // The hidden last column holds the row's IFeature, which becomes the current feature
            // for edit, delete, locate and log saving.
            IFeature pFeature = (IFeature)this.dgvPumpAreaInfo.SelectedRows[0].Cells[this.dgvPumpAreaInfo.ColumnCount - 1].Value;
            
            m_pCurEditedFeature = pFeature;
            
            // Order matters. The logs are reloaded first, then the property grid is reset, then
            // dgvPumpLog_Click fills it from the grid's selected log row, if any.
            LoadPumpLogInfoToGridView(pFeature);

            InitPumpLogInfoPropertyGrid();

            dgvPumpLog_Click(this, new EventArgs());
            // dgvPumpLog_Click may have enabled the grid and the log buttons. They are switched
            // back here, so after an area click the grid stays read-only until a log row is
            // clicked or a new log is started.
            prgPumpLogInfo.Enabled = false;

            this.tsbDeletePumpArea.Enabled = true;
            this.tsbEditPumpArea.Enabled = true;

            this.tsbCreatePumpLog.Enabled = true;

            this.tsbDeletePumpLog.Enabled = false;
            this.tsbSavePumpLogInfo.Enabled = false;
            this.tsbPumpLogCancel.Enabled = false;

            this.tspLocateInDrawing.Enabled = true;
        }

        /// <summary>
        /// 选定抽放日志操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvPumpLog_Click(object sender, EventArgs e)
        {
            // Acts only when a selected row has a non-empty RID. Otherwise the property grid, the
            // flag and the buttons keep their previous state.
            if ((this.dgvPumpLog.SelectedRows.Count >= 1) && (this.dgvPumpLog.SelectedRows[0].Cells[0].Value != null) && (this.dgvPumpLog.SelectedRows[0].Cells[0].Value.ToString() != ""))
            {
                this.m_PumpLogSelectRowIdx = this.dgvPumpLog.SelectedRows[0].Index;
                // Column 0 is the hidden RID column from LoadPumpLogInfoToGridView.
                m_CurEditedRID = Convert.ToInt32(this.dgvPumpLog.SelectedRows[0].Cells[0].Value);

                // Finds the category by the caption given in InitPumpLogInfoPropertyGrid, so that
                // method must have run since the last Categories.Clear.
                PropertyGridItem pPropertyGridItem = prgPumpLogInfo.FindItem("当前抽放日志信息");
                // Children 1 to 9 of the category are matched by position to grid cells 1 to 9
                // (name through record time, with RID at cell 0 skipped). Childs counts from 1 (child 1
                // is the area name item), so child i takes cell i only while both lists keep this order;
                // reordering either InitPumpLogInfoPropertyGrid or the SELECT list silently shifts
                // every value.
                for (int i = 1; i <= 9; i++)
                {
                    pPropertyGridItem.Childs[i].Value = this.dgvPumpLog.SelectedRows[0].Cells[i].Value;
                }
                
                // Loading an existing row switches saving to the existing-record path, which uses
                // m_CurEditedRID.
                m_IsNewPumpLog = false;

                prgPumpLogInfo.Enabled = true;

                this.tsbSavePumpLogInfo.Enabled = true;
                this.tsbDeletePumpLog.Enabled = true;
                this.tsbPumpLogCancel.Enabled = false;
            }
        }

        /// <summary>
        /// 添加抽放日志操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlbCreatePumpLog_Click(object sender, EventArgs e)
        {
            // Resets every item to its default and takes the name from the current area row.
            // m_CurEditedRID keeps its old value, but saving ignores it while the new flag is set.
            InitPumpLogInfoPropertyGrid();
            m_IsNewPumpLog = true;
            prgPumpLogInfo.Enabled = true; 

            this.tsbSavePumpLogInfo.Enabled = true;
            this.tsbPumpLogCancel.Enabled = true;

            this.tsbDeletePumpLog.Enabled = false;

            // Shows the help tip registered under this code.
            GGMSSupport.HelpTipsShowMangaer.ShowHelpTips("005");
        }

        /// <summary>
        /// 取消编辑抽放日志操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbPumpLogCancel_Click(object sender, EventArgs e)
        {
            // With rows present, the selected log's stored values are reloaded, which also clears
            // the new flag. With no rows, only save and cancel are switched off.
            if (this.dgvPumpLog.Rows.Count > 0)

                dgvPumpLog_Click(this, new EventArgs());
            else
            {
                this.tsbSavePumpLogInfo.Enabled = false;
                this.tsbPumpLogCancel.Enabled = false;
            }
        }

        /// <summary>
        /// 保存抽放日志操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSavePumpLogInfo_Click(object sender, EventArgs e)
        {
            try
            {
                GAPPumpLogInfo pGAPPumpLogInfo;

                // The constructor argument follows m_IsNewPumpLog. Only the existing-record path
                // sets RID, taken from the last clicked log row.
                if (m_IsNewPumpLog == true)
                {
                    pGAPPumpLogInfo = new GAPPumpLogInfo(true);
                }
                else
                {
                    pGAPPumpLogInfo = new GAPPumpLogInfo(false);
                    pGAPPumpLogInfo.RID = m_CurEditedRID;
                }
                // The log is linked to its area by the feature's GlobalID value.
                string tmpUID = m_pCurEditedFeature.get_Value(m_pCurEditedFeature.Fields.FindField("GlobalID")).ToString();
                pGAPPumpLogInfo.PumpAreaUID = tmpUID;

                PropertyGridItem tmpPropertyItem = prgPumpLogInfo.FindItem("抽放区域名称");
                // The name comes from the read-only item filled from the area grid, not from the
                // feature.
                pGAPPumpLogInfo.PumpAreaName = tmpPropertyItem.Value.ToString();
                pGAPPumpLogInfo.CoalSeamCode = m_strCoalSeamCode;

                tmpPropertyItem = prgPumpLogInfo.FindItem("抽放开始时间");
                // Each value is cast straight from the item, so an item of an unexpected type or
                // without a value throws. The catch below reports that as a failed save.
                pGAPPumpLogInfo.PumpBeginTime = (DateTime)tmpPropertyItem.Value;

                tmpPropertyItem = prgPumpLogInfo.FindItem("抽放结束时间");
                pGAPPumpLogInfo.PumpEndTime = (DateTime)tmpPropertyItem.Value;

                tmpPropertyItem = prgPumpLogInfo.FindItem("抽放混合量");
                pGAPPumpLogInfo.Qc = (double)tmpPropertyItem.Value;

                tmpPropertyItem = prgPumpLogInfo.FindItem("抽放瓦斯浓度");
                pGAPPumpLogInfo.x = (double)tmpPropertyItem.Value;

                tmpPropertyItem = prgPumpLogInfo.FindItem("管路中的抽放负压");
                pGAPPumpLogInfo.P1 = (double)tmpPropertyItem.Value;

                tmpPropertyItem = prgPumpLogInfo.FindItem("标准状况下的温度");
                pGAPPumpLogInfo.T0 = (double)tmpPropertyItem.Value;

                tmpPropertyItem = prgPumpLogInfo.FindItem("管路中的温度");
                pGAPPumpLogInfo.T1 = (double)tmpPropertyItem.Value;

                // When SaveToDB returns true, the log grid is reloaded and a row is reselected
                // before the log click replays. A new log takes the last row; an edited log takes
                // its previous index.
                if (pGAPPumpLogInfo.SaveToDB() == true)
                {
                    // The query has no ORDER BY, so the row order after reloading is whatever the
                    // database returns.
                    LoadPumpLogInfoToGridView(m_pCurEditedFeature);

                    if (m_IsNewPumpLog == true)
                    {
                        this.dgvPumpLog.Rows[this.dgvPumpLog.Rows.Count - 1].Selected = true;
                    }
                    else
                    {
                        this.dgvPumpLog.Rows[this.m_PumpLogSelectRowIdx].Selected = true;
                    }
                    dgvPumpLog_Click(this, new EventArgs());
                }

                MessageBox.Show("保存成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            catch (System.Exception ex)
            {
                MessageBox.Show("保存失败" + ex.Message);
            }
        }

        /// <summary>
        /// 定位到图元操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspLocateInDrawing_Click(object sender, EventArgs e)
        {
            // Requires a current feature from an area click.
            if (this.m_pCurEditedFeature != null)
            {
                if (m_pfrmGGMSMapMain.Visible == false)
                {
                    DialogResult pDiaResult = MessageBox.Show("当前操作需要打开地图操作界面，是否打开?", "系统提示",
                          System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                    if (DialogResult.No == pDiaResult)
                    {
                        return;
                    }
                }

                Type typ = m_pfrmGGMSMapMain.GetType();

                PropertyInfo pi2 = typ.GetProperty("EditorBus");
                IEditorBus pEditorBus = pi2.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;

                if ((m_strCoalSeamCode != pEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode) && (pEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode.ToString() != ""))
                {
                    DialogResult pDiaResult = MessageBox.Show("当前操作需要在地图操作界面切换煤层,是否切换?", "系统提示",
                          System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                    if (DialogResult.No == pDiaResult)
                    {
                        return;
                    }
                }

                m_pfrmGGMSMapMain.Show();

                pEditorBus.CurEditorControllerUI.OpenCoalSeamMapLayers(m_strCoalSeamCode, "");

                // The map control and map are cached here too, so later clicks and closing can
                // clear the map selection.
                m_pAxMapControl = pEditorBus.CurEditMapCtrl;
                m_pMap = m_pAxMapControl.Map;

                // With no owner, this form is hidden and shown again with the main map form as
                // owner, which keeps it above that form from then on.
                if (this.Owner == null)
                {
                    this.Visible = false;
                    this.Show(m_pfrmGGMSMapMain);
                }

                // Shows the help tip registered under this code.
                GGMSSupport.HelpTipsShowMangaer.ShowHelpTips("004");

                
                if (this.m_pAxMapControl != null)
                {
                    IEnvelope pEnvelope = this.m_pCurEditedFeature.Shape.Envelope;
                    // false makes the expansion additive in map units rather than a ratio of the
                    // envelope size.
                    pEnvelope.Expand(100, 100, false);

                    IActiveView pActiveView = m_pAxMapControl.Map as IActiveView;

                    // Zooms the view to the widened area envelope.
                    pActiveView.Extent = pEnvelope;
                    pActiveView.Refresh();

                    // Refresh only invalidates the view. DoEvents processes the pending paint so
                    // the flash draws over the new extent.
                    Application.DoEvents();

                    // Flash count, interval and symbol come from the shared base settings.
                    this.m_pAxMapControl.FlashShape(this.m_pCurEditedFeature.ShapeCopy, GGMSBaseSetting.FlashTimes, GGMSBaseSetting.FlashInterval, GGMSBaseSetting.objPolygonFlashSymbol);

                }
            }
        }

        /// <summary>
        /// 删除抽放区域操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDeletePumpArea_Click(object sender, EventArgs e)
        {
            IWorkspaceEdit pWorkspaceEdit;
            try
            {
                // No returns before any edit operation is started, so nothing needs aborting.
                if (System.Windows.Forms.MessageBox.Show("删除此抽放区域后，此区域的抽放日志也将被删除！确认删除吗？", "系统提示", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No) return;

                // The feature delete is wrapped in an edit operation on the current SDE workspace,
                // and the catch aborts that operation on any exception.
                pWorkspaceEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;

                pWorkspaceEdit.StartEditOperation();

                // The area's GlobalID, which keys its logs, is read before the feature is deleted.
                string tmpUID = m_pCurEditedFeature.get_Value(m_pCurEditedFeature.Fields.FindField("GlobalID")).ToString();

                this.m_pCurEditedFeature.Delete();

                // Once the edit operation stops, the code removes the area's row from the bound
                // table (the next line), then deletes the area's logs.
                pWorkspaceEdit.StopEditOperation();

                (this.dgvPumpAreaInfo.Rows[m_SelectRowIdx].DataBoundItem as DataRowView).Delete();

                // Logs are deleted by the GlobalID read before the feature was removed, scoped to
                // this seam.
                GAPPumpLogInfo pGAPPumpLogInfo = new GAPPumpLogInfo(false);

                pGAPPumpLogInfo.PumpAreaUID = tmpUID;

                pGAPPumpLogInfo.CoalSeamCode = m_strCoalSeamCode;

                pGAPPumpLogInfo.DeleteRecordFromDB();

                // Removing from the last index down keeps every remaining index valid while the
                // log grid is emptied.
                for (int i = dgvPumpLog.Rows.Count - 1; i >= 0; i--)
                {
                    this.dgvPumpLog.Rows.RemoveAt(i);
                }

                // With no areas left, the form returns to its constructor state, and the property
                // grid loses its category as well.
                if (this.dgvPumpAreaInfo.Rows.Count == 0)
                {
                    this.tsbDeletePumpArea.Enabled = false;
                    this.tsbEditPumpArea.Enabled = false;

                    this.tsbDeletePumpLog.Enabled = false;
                    this.tsbSavePumpLogInfo.Enabled = false;
                    this.tsbCreatePumpLog.Enabled = false;
                    this.tsbPumpLogCancel.Enabled = false;

                    this.tspLocateInDrawing.Enabled = false;

                    this.m_pCurEditedFeature = null;

                    prgPumpLogInfo.Categories.Clear();
                }
                else
                {
                    // Otherwise the grid's current selection is kept, or row 0 is selected. The
                    // area click then reloads that area's logs and buttons.
                    if (this.dgvPumpAreaInfo.SelectedRows.Count > 0)
                    {
                        m_SelectRowIdx = this.dgvPumpAreaInfo.SelectedRows[0].Index;
                        // Reads the same hidden feature column by its header, where the click
                        // handler reads it by position.
                        this.m_pCurEditedFeature = (IFeature)this.dgvPumpAreaInfo.Rows[this.m_SelectRowIdx].Cells["图元"].Value;
                    }
                    else
                    {
                        m_SelectRowIdx = 0;
                        this.dgvPumpAreaInfo.Rows[m_SelectRowIdx].Selected = true;
                        this.m_pCurEditedFeature = (IFeature)this.dgvPumpAreaInfo.Rows[this.m_SelectRowIdx].Cells["图元"].Value;
                    }
                    dgvPumpAreaInfo_Click(this, new EventArgs());
                }
                

                // Refreshes the main map in both branches.
                this.NotifyAppMapUpdate();

                MessageBox.Show("删除成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                
            }
            catch (Exception ex)
            {
                // Any failure, including one after the edit operation already stopped, ends with
                // AbortEditOperation on the workspace.
                pWorkspaceEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;

                pWorkspaceEdit.AbortEditOperation();

                MessageBox.Show("删除失败！" + ex.Message);
            }
        }

        /// <summary>
        /// 删除抽放日志操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDeletePumpLog_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletes the log whose RID was recorded by the last log click, then rebinds the
                // log grid.
                GAPPumpLogInfo pGAPPumpLogInfo = new GAPPumpLogInfo(false);
                pGAPPumpLogInfo.RID = m_CurEditedRID;
                pGAPPumpLogInfo.Delete1RecordFromDBByRID();
                LoadPumpLogInfoToGridView(m_pCurEditedFeature);

                // With no logs left, save and delete are switched off, because the replayed click
                // below does nothing when no row is selected.
                if (this.dgvPumpLog.Rows.Count == 0)
                {
                    this.tsbSavePumpLogInfo.Enabled = false;
                    this.tsbDeletePumpLog.Enabled = false;
                }

                // Loads whichever row the rebound grid has selected, if any, into the property
                // grid.
                dgvPumpLog_Click(this, new EventArgs());

                MessageBox.Show("删除成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show("删除失败！" + ex.Message);
            }
        }

        /// <summary>
        /// 退出操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspExit_Click(object sender, EventArgs e)
        {
            // Only this form closes; the main map form is left as it is.
            this.Close();
        }

        /// <summary>
        /// 抽放日志维护窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmPumpLogInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the map selection and active tool, but only when a map operation cached the
            // control during this form's life.
            if (this.m_pAxMapControl != null)
            {
                IActiveView pActiveView = m_pAxMapControl.Map as IActiveView;

                pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
                this.m_pMap.ClearSelection();
                pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
                this.m_pAxMapControl.CurrentTool = null;

            }
        }

        /// <summary>
        /// 排序抽放区域表操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvPumpAreaInfo_Sorted(object sender, EventArgs e)
        {
            // Sorting reorders rows under the stored index, so the click is replayed to re-read
            // the selected row's index and feature.
            this.dgvPumpAreaInfo_Click(this, new EventArgs());
        }

        /// <summary>
        /// 抽放区域打印预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmPreviewPumpArea_Click(object sender, EventArgs e)
        {
            // Preview, filter, export and column-header items hand the grid itself to shared
            // helpers. Both grids get the same report title.
            SimpleReport.PreviewReport(this.dgvPumpAreaInfo, "图层要素");
        }

        /// <summary>
        /// 抽放日志打印预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmPreviewPumpLog_Click(object sender, EventArgs e)
        {
            // Previews the log grid with the same title string as the area grid.
            SimpleReport.PreviewReport(this.dgvPumpLog, "图层要素");
        }

        /// <summary>
        /// 抽放区域查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmFilterPumpArea_Click(object sender, EventArgs e)
        {
            // Opens the shared row filter on the area grid, with this form as parent.
            frmFilterRow.FilterRow(this, this.dgvPumpAreaInfo);
        }

        /// <summary>
        /// 抽放日志查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmFilterPumpLog_Click(object sender, EventArgs e)
        {
            // Same filter helper, applied to the log grid.
            frmFilterRow.FilterRow(this, this.dgvPumpLog);
        }

        /// <summary>
        /// 导出抽放区域表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmExportPumpArea_Click(object sender, EventArgs e)
        {
            // Exports the area grid through the same report helper used for preview.
            SimpleReport.ExportReport(this.dgvPumpAreaInfo, "图层要素");
        }

        /// <summary>
        /// 导出抽放日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmExportPumpLog_Click(object sender, EventArgs e)
        {
            // Exports the log grid with the same title string.
            SimpleReport.ExportReport(this.dgvPumpLog, "图层要素");
        }

        /// <summary>
        /// 抽放日志表头设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmFieldPumpLog_Click(object sender, EventArgs e)
        {
            // Opens the shared column chooser for the log grid; the argument order here is grid
            // first, then this form.
            frmGrdColSelect.GridColSelect(this.dgvPumpLog, this);
        }

        /// <summary>
        /// 抽放区域表头设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmFieldPumpArea_Click(object sender, EventArgs e)
        {
            // Same column chooser for the area grid.
            frmGrdColSelect.GridColSelect(this.dgvPumpAreaInfo, this);
        }


        #endregion


        /// <summary>
        /// Rebinds the log grid to a new DataTable holding the logs of the given area feature.
        /// Rebinding replaces the rows, so any earlier selection is lost and callers reselect
        /// afterwards.
        /// </summary>
        private void LoadPumpLogInfoToGridView(IFeature pFeature)
        {
            // The feature's GlobalID, together with the seam code, selects the logs. Both go in as
            // SQL parameters, while the table name is built from the layer-name helper and
            // concatenated.
            string tmpUID = pFeature.get_Value(pFeature.Fields.FindField("GlobalID")).ToString();

            using (SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
            {
                pConn.Open();
                // RID stays first and the nine aliased columns follow in the order the property
                // grid children are built. The aliases become the grid's column headers.
                string sql = "Select RID, PumpAreaName as 抽放区域名称,PumpBeginTime as 抽放开始时间,PumpEndTime as 抽放结束时间," +
                        "Qc as 抽放混合量,x as 抽放瓦斯浓度,P1 as 管路中的抽放负压,T0 as 标准状况下的温度,T1 as 管路中的温度,RcdTime as 记录时间 From " + ZipClassName.GetLayerFullName(EnumLayerName.EL_CB02PumpLogDB) +
                        " Where CoalSeamCode=@CoalSeamCode And PumpAreaUID=@PumpAreaUID";
                SqlDataAdapter sqldata = new SqlDataAdapter(sql, pConn);
                sqldata.SelectCommand.Parameters.AddWithValue("@CoalSeamCode", m_strCoalSeamCode);
                sqldata.SelectCommand.Parameters.AddWithValue("@PumpAreaUID", tmpUID);
                DataTable dt = new DataTable();
                sqldata.Fill(dt);
                dgvPumpLog.DataSource = dt;
                // RID is hidden but stays at index 0, where dgvPumpLog_Click reads it.
                dgvPumpLog.Columns[0].Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds a single category whose ten children follow the fixed order that
        /// dgvPumpLog_Click copies into by position. Row m_SelectRowIdx of the area grid must
        /// exist.
        /// </summary>
        private void InitPumpLogInfoPropertyGrid()
        {
            prgPumpLogInfo.Categories.Clear();
            PropertyGridItem CategoryTest = prgPumpLogInfo.AddCategory("当前抽放日志信息");
            CategoryTest.Expanded = true;
            PropertyGridItem PItem;

            PItem = CategoryTest.AddChildItem( XtremePropertyGrid.PropertyItemType.PropertyItemString , "抽放区域名称",null);
            PItem.ReadOnly  = true;
            // The name is read-only and comes from cell 0 of the selected area row.
            PItem.Value = this.dgvPumpAreaInfo.Rows[m_SelectRowIdx].Cells[0].Value.ToString();
            PItem = CategoryTest.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDate, "抽放开始时间", null);
            // Both pump times start at the current time until a stored log is loaded over them.
            PItem.Value = DateTime.Now;
            PItem = CategoryTest.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDate, "抽放结束时间", null);
            PItem.Value = DateTime.Now;
            PItem = CategoryTest.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDouble, "抽放混合量", null);
            PItem = CategoryTest.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDouble, "抽放瓦斯浓度", null);
            PItem = CategoryTest.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDouble, "管路中的抽放负压", null);
            PItem = CategoryTest.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDouble, "标准状况下的温度", null);
            // Only this double item gets a default, 30; the other doubles start without a value.
            PItem.Value = 30;
            PItem = CategoryTest.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDouble, "管路中的温度", null);
            // The record time is read-only and shows the current time until a stored log is
            // loaded. The save handler never reads it.
            PItem = CategoryTest.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDate, "记录时间", null);
            PItem.ReadOnly = true;
            PItem.Value = DateTime.Now;
        }

        #region 辅助函数

        /// <summary>
        /// 通知主界面地图刷新
        /// </summary>
        /// <returns></returns>
        private bool NotifyAppMapUpdate()
        {
            // Reaches the same EditorBus by reflection as the map actions. Any exception is
            // swallowed and reported only as false, and no caller checks the result.
            try
            {
                Type typ = m_pfrmGGMSMapMain.GetType();

                PropertyInfo pi2 = typ.GetProperty("EditorBus");

                IEditorBus pEditorBus = pi2.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;

                // Asks the editor controller to redraw the main map after an area or log change.
                pEditorBus.CurEditorControllerUI.DoEitorControl(EnumEditorControlOperation.Enorcop_RefreshMainMap);

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        #endregion


    }
}
