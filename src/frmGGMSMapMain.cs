/*
 * Hosts the main map window: a fill-docked map control under a menu strip, with menus to open a
 * coal seam, open data dialogs, run gas forecasts and edit line or polygon features. The open coal
 * seam code in m_strCoalSeamCode is shared state, and OpenCoalSeamMapLayers is the only code here
 * that sets it. While it is empty, IsCoalSeamOpen blocks the data dialogs and forecasts. Menu
 * handlers read that code and the editor bus when they are clicked, not when the menus are built,
 * so the editor bus created last in the constructor is ready in time. Forecast handlers record
 * each completed run through SaveForecastLog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using IXVOTEC.MSRP.GGMS.GGMSSupport;
using IXVOTEC.MSRP.EditorFramework;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 瓦斯地质主地图窗口
    /// </summary>
    public class frmGGMSMapMain : Form
    {
        /// <summary>
        /// 地图控件
        /// </summary>
        private AxMapControl m_pAxMapControl;
        /// <summary>
        /// 主菜单
        /// </summary>
        private MenuStrip m_pMainMenu;
        /// <summary>
        /// 当前打开的煤层编码
        /// </summary>
        private string m_strCoalSeamCode = "";
        /// <summary>
        /// Created from the map control and this form at the end of the constructor; the dialogs
        /// reach it through the EditorBus property.
        /// </summary>
        private IEditorBus m_pEditorBus;
        /// <summary>
        /// 预测菜单, 各预测共用
        /// </summary>
        private ToolStripMenuItem m_mnuForecast;

        /// <summary>
        /// Menus are built in a fixed order. m_mnuForecast must exist before the four forecast Init
        /// calls that add to it, and m_mnuCoalSeam must exist before any call to
        /// OpenCoalSeamMapLayers, which marks its items.
        /// </summary>
        public frmGGMSMapMain()
        {
            this.Text = "瓦斯地质";
            this.Width = 1024;
            this.Height = 768;
            m_pAxMapControl = new AxMapControl();
            m_pAxMapControl.Dock = DockStyle.Fill;
            m_pMainMenu = new MenuStrip();
            this.Controls.Add(m_pAxMapControl);
            // Adding the menu after the fill-docked map puts it last in the Controls collection,
            // so WinForms docks it first at the top and the map fills the remaining space below
            // it.
            this.Controls.Add(m_pMainMenu);
            this.MainMenuStrip = m_pMainMenu;
            InitCoalSeamMenu();
            InitDataMenu();
            m_mnuForecast = new ToolStripMenuItem("预测");
            m_pMainMenu.Items.Add(m_mnuForecast);
            InitPointGasPMenu();
            InitGasIsoLineMenu();
            InitAreaDangerMenu();
            InitIsoLineFillMenu();
            InitEditMenu();
            // No handler reads the editor bus until a menu is used, so creating it after the menus
            // is enough.
            m_pEditorBus = new EditorBus(m_pAxMapControl, this);
        }

        /// <summary>
        /// 编辑总线, 各对话框通过反射读取
        /// </summary>
        public IEditorBus EditorBus
        {
            get { return m_pEditorBus; }
        }

        #region 煤层
        /// <summary>
        /// 煤层菜单: 数据库中的每个煤层一项, 选中即在地图中打开该煤层
        /// </summary>
        private ToolStripMenuItem m_mnuCoalSeam;

        /// <summary>
        /// 建立煤层菜单
        /// </summary>
        private void InitCoalSeamMenu()
        {
            m_mnuCoalSeam = new ToolStripMenuItem("煤层");
            // One item is added per coal seam, captioned "name (code)", with the bare code in Tag
            // for the click handler and for the check marks.
            foreach (CoalSeamInfo pCoalSeamInfo in CoalSeamInfo.AllCoalSeamInfo)
            {
                ToolStripMenuItem mnuItem = new ToolStripMenuItem(pCoalSeamInfo.CoalSeamName + " (" + pCoalSeamInfo.CoalSeamCode + ")");
                mnuItem.Tag = pCoalSeamInfo.CoalSeamCode;
                mnuItem.Click += new EventHandler(mnuCoalSeamItem_Click);
                m_mnuCoalSeam.DropDownItems.Add(mnuItem);
            }
            // When the database returns no seams, a disabled placeholder keeps the menu from being
            // empty; it has no Tag and cannot be clicked.
            if (m_mnuCoalSeam.DropDownItems.Count == 0)
            {
                ToolStripMenuItem mnuNone = new ToolStripMenuItem("(数据库中没有煤层)");
                mnuNone.Enabled = false;
                m_mnuCoalSeam.DropDownItems.Add(mnuNone);
            }
            m_pMainMenu.Items.Add(m_mnuCoalSeam);
        }

        /// <summary>
        /// 选择煤层: 经编辑控制器打开, 控制器同时记下当前编辑的煤层
        /// </summary>
        private void mnuCoalSeamItem_Click(object sender, EventArgs e)
        {
            // The Tag holds the code that InitCoalSeamMenu set on the item.
            string strCoalSeamCode = (sender as ToolStripMenuItem).Tag as string;
            try
            {
                // The controller's own OpenCoalSeamMapLayers is preferred, and this form's version
                // is the fallback when no controller is available.
                if (m_pEditorBus != null && m_pEditorBus.CurEditorControllerUI != null)
                {
                    m_pEditorBus.CurEditorControllerUI.OpenCoalSeamMapLayers(strCoalSeamCode, "");
                }
                else
                {
                    OpenCoalSeamMapLayers(strCoalSeamCode);
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while opening the layers is reported in a message box
                // instead of escaping the click handler.
                MessageBox.Show("打开煤层图层失败! " + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 在地图中打开煤层的图层(已打开时不再重新加载), 图层同时存入 MapLayersRefrence.
        /// 全部煤层的图层都存入 MapLayersRefrence (保护层计算要用到相邻煤层), 地图中只显示所选煤层.
        /// </summary>
        /// <param name="strCoalSeamCode">煤层编码</param>
        public void OpenCoalSeamMapLayers(string strCoalSeamCode)
        {
            // A null or empty code is ignored, so the map and m_strCoalSeamCode stay as they are.
            if (string.IsNullOrEmpty(strCoalSeamCode)) return;
            IMap pMap = m_pAxMapControl.Map;
            // Choosing the seam that is already open returns early while the map still has layers;
            // if the map has been emptied, the same seam is loaded again.
            if (strCoalSeamCode == m_strCoalSeamCode && pMap.LayerCount > 0) return;

            foreach (CoalSeamInfo pCoalSeamInfo in CoalSeamInfo.AllCoalSeamInfo)
            {
                MapLayersRefrence.OpenCoalSeamLayers(pCoalSeamInfo.CoalSeamCode);
            }
            // Only the selected seam's layer list is placed in the map.
            List<ILayer> lstLayers = MapLayersRefrence.OpenCoalSeamLayers(strCoalSeamCode);

            //自下而上加入, 后加入的图层在上
            pMap.ClearLayers();
            // Layers are added in list order; for example, with a list of A, B, C, C ends up drawn
            // on top.
            foreach (ILayer pLayer in lstLayers)
            {
                pMap.AddLayer(pLayer);
            }
            // Set only after the layers are in the map; every dialog and forecast reads this value
            // when it runs.
            m_strCoalSeamCode = strCoalSeamCode;

            // Exactly the item whose Tag equals the opened code is checked; the placeholder has no
            // Tag and never matches.
            foreach (ToolStripItem mnuItem in m_mnuCoalSeam.DropDownItems)
            {
                ToolStripMenuItem mnuCoalSeamItem = mnuItem as ToolStripMenuItem;
                if (mnuCoalSeamItem != null) mnuCoalSeamItem.Checked = (mnuCoalSeamItem.Tag as string) == strCoalSeamCode;
            }

            // Zooms to the full extent of the new layers and redraws.
            IActiveView pActiveView = pMap as IActiveView;
            pActiveView.Extent = pActiveView.FullExtent;
            pActiveView.Refresh();
        }
        #endregion

        #region 数据
        /// <summary>
        /// 数据菜单: 各数据对话框, 为当前煤层打开
        /// </summary>
        private void InitDataMenu()
        {
            ToolStripMenuItem mnuData = new ToolStripMenuItem("数据");
            // Each item passes a factory to ShowForCoalSeam, so the dialog is constructed only
            // after a seam is open and receives the code current at click time.
            mnuData.DropDownItems.Add("煤样数据...", null, delegate { ShowForCoalSeam(delegate { return new frmCoalSampleManageData(m_strCoalSeamCode, this); }); });
            mnuData.DropDownItems.Add("瓦斯压力钻孔数据...", null, delegate { ShowForCoalSeam(delegate { return new frmPressureBoreSampleData(m_strCoalSeamCode, this); }); });
            mnuData.DropDownItems.Add("突出点数据...", null, delegate { ShowForCoalSeam(delegate { return new frmObrtAcidData(m_strCoalSeamCode, this); }); });
            // This dialog takes the map control and the Windows user name instead of this form.
            mnuData.DropDownItems.Add("地质钻孔数据...", null, delegate { ShowForCoalSeam(delegate { return new frmGeologicBoreSampleData(m_pAxMapControl, m_strCoalSeamCode, Environment.UserName); }); });
            mnuData.DropDownItems.Add("抽放区域及抽放日志...", null, delegate { ShowForCoalSeam(delegate { return new frmPumpLogInfo(m_strCoalSeamCode, this); }); });
            mnuData.DropDownItems.Add("工作面瓦斯涌出量参数...", null, delegate { ShowForCoalSeam(delegate { return new frmGasRParaAndResult(this, m_strCoalSeamCode); }); });
            mnuData.DropDownItems.Add(new ToolStripSeparator());
            // This dialog also receives the editor bus's snapping control, read when the item is
            // clicked.
            mnuData.DropDownItems.Add("点煤层厚度...", null, delegate { ShowForCoalSeam(delegate { return new frmOtherPointGasValue(m_pAxMapControl, m_strCoalSeamCode, this, m_pEditorBus.CurSnappingUIControl); }); });
            mnuData.DropDownItems.Add("煤层厚度等值线...", null, delegate { ShowForCoalSeam(delegate { return new frmCreateOtherParaIsoLine(m_pAxMapControl, m_strCoalSeamCode, this); }); });
            m_pMainMenu.Items.Add(mnuData);
        }

        /// <summary>
        /// 为当前煤层建立并显示对话框; 未选煤层时提示
        /// </summary>
        private void ShowForCoalSeam(Func<Form> pCreateForm)
        {
            if (!IsCoalSeamOpen()) return;
            // The dialog is created only after the seam check passes, so its constructor never
            // sees an empty code from this path.
            Form pForm = pCreateForm();
            // Shown modeless and owned by the map window, so several data dialogs can stay open
            // beside the map.
            pForm.Show(this);
        }

        /// <summary>
        /// 是否已打开煤层; 未打开时提示先选择煤层
        /// </summary>
        private bool IsCoalSeamOpen()
        {
            // An empty code, the initial value, means no seam has been opened yet.
            if (m_strCoalSeamCode != "") return true;
            MessageBox.Show("请先在“煤层”菜单中选择煤层!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        /// <summary>
        /// 记录当前煤层的一次预测, 操作员为当前用户
        /// </summary>
        private void SaveForecastLog(EnumGAPForecastTaskType eTaskType, EnumGasValueType eType, EnumGasValueForecastMethod eMethod, EnumGAPGasValueForecastState eState)
        {
            // The log entry is tied to the seam open at the moment of logging, with the Windows
            // user name as operator.
            GAPForecastLogInfo pGAPForecastLogInfo = new GAPForecastLogInfo(m_strCoalSeamCode, eTaskType, eType, eMethod, eState);
            pGAPForecastLogInfo.OperatorID = Environment.UserName;
            pGAPForecastLogInfo.SaveToDB();
        }
        #endregion

        #region 点瓦斯压力预测
        /// <summary>
        /// 预测菜单: 点瓦斯压力, 在地图上为当前煤层选点, 按点所在地质单元计算瓦斯压力
        /// </summary>
        private void InitPointGasPMenu()
        {
            m_mnuForecast.DropDownItems.Add("点瓦斯压力...", null, delegate
            {
                if (!IsCoalSeamOpen()) return;
                // Each click of the menu item creates a new pick tool and makes it the map's
                // current tool.
                SelectPointInMap pSelectPointInMap = new SelectPointInMap();
                pSelectPointInMap.SnappingUIControl = m_pEditorBus.CurSnappingUIControl;
                pSelectPointInMap.OnGetPoint += delegate (ESRI.ArcGIS.Geometry.IPoint pPoint)
                {
                    // The forecast is built each time a point arrives, using the current map and
                    // the seam code as it is at that moment.
                    double dblGasP = new PointGasPForecast(m_pAxMapControl.Map, m_strCoalSeamCode).ExcuteGasPForecast(pPoint);
                    // Logged as a direct pressure forecast in the original state, the same fixed
                    // pair this handler always uses.
                    SaveForecastLog(EnumGAPForecastTaskType.PoingGasValueForecast, EnumGasValueType.GasPressure, EnumGasValueForecastMethod.GasPDirectForecast, EnumGAPGasValueForecastState.OriginalState);
                    // The result is shown in MPa with both coordinates to two decimals.
                    MessageBox.Show("点(" + pPoint.X.ToString("0.00") + ", " + pPoint.Y.ToString("0.00") + ")的瓦斯压力: " + dblGasP.ToString("0.00") + " MPa", "点瓦斯压力");
                };
                pSelectPointInMap.OnCreate(m_pAxMapControl);
                m_pAxMapControl.CurrentTool = pSelectPointInMap;
            });
        }
        #endregion

        #region 瓦斯等值线
        /// <summary>
        /// 等值线生成器接受的瓦斯值类型, 各类型的预测方法与预测状态(涌出量在保护层卸压区没有值, 不取保护层开采的两种状态)
        /// </summary>
        private static readonly EnumGasValueType[] m_arrGasIsoLineTypes = { EnumGasValueType.GasPressure, EnumGasValueType.GasContent, EnumGasValueType.GasRush };
        /// <summary>
        /// These arrays run parallel to m_arrGasIsoLineTypes: row i of the method and method-name
        /// arrays belongs to type i, and for each state, index j in the state and state-name arrays
        /// refers to the same state.
        /// </summary>
        private static readonly string[] m_arrGasIsoLineTypeNames = { "瓦斯压力", "瓦斯含量", "瓦斯涌出量" };
        private static readonly EnumGasValueForecastMethod[][] m_arrGasIsoLineMethods = {
            new[] { EnumGasValueForecastMethod.GasPDirectForecast, EnumGasValueForecastMethod.GasPFromCByAdsorbConstant },
            new[] { EnumGasValueForecastMethod.GasCDirectForecast, EnumGasValueForecastMethod.GasCFromPByAdsorbConstant, EnumGasValueForecastMethod.GasCFromPByCoalSampleParameter },
            new[] { EnumGasValueForecastMethod.GasRFromMineStat, EnumGasValueForecastMethod.GasRFromSeparateSource } };
        private static readonly string[][] m_arrGasIsoLineMethodNames = {
            new[] { "由测压钻孔直接预测", "由含量测定钻孔按吸附常数计算" },
            new[] { "由含量测定钻孔直接预测", "由测压钻孔按吸附常数计算", "由测压钻孔按煤样参数计算" },
            new[] { "矿井统计法", "分源预测法" } };
        /// <summary>
        /// The order matters. The two states allowed for GasRush come first, so a state combo index
        /// can index this array for every value type.
        /// </summary>
        private static readonly EnumGAPGasValueForecastState[] m_arrGasIsoLineStates = { EnumGAPGasValueForecastState.OriginalState, EnumGAPGasValueForecastState.GasPumpEffectState,
            EnumGAPGasValueForecastState.ProtectedCoalSeamMiningState, EnumGAPGasValueForecastState.CorporateState };
        private static readonly string[] m_arrGasIsoLineStateNames = { "原始态", "钻孔卸压态", "被保护煤层回采态", "开采态" };

        /// <summary>
        /// 预测菜单中加入"瓦斯等值线..."
        /// </summary>
        private void InitGasIsoLineMenu()
        {
            m_mnuForecast.DropDownItems.Add("瓦斯等值线...", null, delegate { ShowForCoalSeam(CreateGasIsoLineForm); });
        }

        /// <summary>
        /// 瓦斯等值线对话框: 值类型, 预测方法, 预测状态, 间隔; "生成"按当前数据重新计算后生成当前煤层的等值线
        /// </summary>
        private Form CreateGasIsoLineForm()
        {
            Form pForm = new Form();
            pForm.Text = "瓦斯等值线";
            pForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            pForm.ClientSize = new System.Drawing.Size(300, 160);
            // The controls are local to this dialog and are captured by its event handlers, so
            // each call builds an independent form.
            ComboBox cboType = new ComboBox(), cboMethod = new ComboBox(), cboState = new ComboBox();
            TextBox txtInterval = new TextBox();
            txtInterval.Text = "0.5";
            Control[] arrControls = { cboType, cboMethod, cboState, txtInterval };
            string[] arrLabels = { "值类型", "预测方法", "预测状态", "间隔" };
            for (int i = 0; i < arrControls.Length; i++)
            {
                Label lblName = new Label();
                lblName.Text = arrLabels[i];
                // Row i puts its label at y = 13 + 28i and its control at y = 10 + 28i, so the
                // rows sit at 10, 38, 66 and 94, above the button at 125.
                lblName.SetBounds(10, 13 + 28 * i, 70, 20);
                arrControls[i].SetBounds(80, 10 + 28 * i, 210, 20);
                if (arrControls[i] is ComboBox) (arrControls[i] as ComboBox).DropDownStyle = ComboBoxStyle.DropDownList;
                pForm.Controls.Add(lblName);
                pForm.Controls.Add(arrControls[i]);
            }
            // The handler is attached before the type items are filled, so setting SelectedIndex
            // to 0 below also fills the method and state combos.
            cboType.SelectedIndexChanged += delegate
            {
                cboMethod.Items.Clear();
                // The method names come from the row matching the chosen type; the first method is
                // then selected.
                cboMethod.Items.AddRange(m_arrGasIsoLineMethodNames[cboType.SelectedIndex]);
                cboMethod.SelectedIndex = 0;
                cboState.Items.Clear();
                for (int i = 0; i < m_arrGasIsoLineStates.Length; i++)
                {
                    // For gas emission only i = 0 and 1 are listed; for example, with type index 2
                    // the state combo shows two items, and their indices 0 and 1 still point to
                    // the right entries of m_arrGasIsoLineStates.
                    if (m_arrGasIsoLineTypes[cboType.SelectedIndex] != EnumGasValueType.GasRush || i < 2) cboState.Items.Add(m_arrGasIsoLineStateNames[i]);
                }
                cboState.SelectedIndex = 0;
            };
            cboType.Items.AddRange(m_arrGasIsoLineTypeNames);
            cboType.SelectedIndex = 0;
            Button btnOK = new Button();
            btnOK.Text = "生成";
            btnOK.SetBounds(210, 125, 80, 25);
            btnOK.Click += delegate
            {
                double dblInterval;
                // The interval must parse and be greater than 0; "0", "-1" and "abc" are refused
                // and the dialog stays open.
                if (!double.TryParse(txtInterval.Text, out dblInterval) || dblInterval <= 0)
                {
                    MessageBox.Show("间隔应为大于0的数!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                EnumGasValueType eType = m_arrGasIsoLineTypes[cboType.SelectedIndex];
                // The method comes from the chosen type's row, indexed by the method combo.
                EnumGasValueForecastMethod eMethod = m_arrGasIsoLineMethods[cboType.SelectedIndex][cboMethod.SelectedIndex];
                EnumGAPGasValueForecastState eState = m_arrGasIsoLineStates[cboState.SelectedIndex];
                Cursor.Current = Cursors.WaitCursor;
                GasValuesDirectIsolineBuilder pBuilder = new GasValuesDirectIsolineBuilder(m_strCoalSeamCode, this);
                // The TIN is reloaded for the chosen type, state and method before the isolines
                // are created from it.
                pBuilder.ReLoadTin(eType, eState, eMethod);
                pBuilder.CreateIsoLine(dblInterval, eType, eMethod, eState);
                SaveForecastLog(EnumGAPForecastTaskType.CreateGasValueIsoline, eType, eMethod, eState);
                Cursor.Current = Cursors.Default;
                // The dialog closes only after the isolines are built and the run is logged.
                pForm.Close();
            };
            pForm.Controls.Add(btnOK);
            // Pressing Enter runs the same click handler.
            pForm.AcceptButton = btnOK;
            return pForm;
        }
        #endregion

        #region 区域突出危险性预测
        /// <summary>
        /// 预测菜单中加入"区域突出危险性预测": 每种预测方法(瓦斯压力的来源)下每种预测状态一项, 为当前煤层分区并写入区域危险性结果图层
        /// </summary>
        private void InitAreaDangerMenu()
        {
            //瓦斯压力的两种预测方法, 同瓦斯压力等值线
            EnumGasValueForecastMethod[] arrMethods = m_arrGasIsoLineMethods[0];
            // The menu holds two method submenus with four states each, eight items in total.
            ToolStripMenuItem mnuAreaDanger = new ToolStripMenuItem("区域突出危险性预测");
            for (int i = 0; i < arrMethods.Length; i++)
            {
                ToolStripMenuItem mnuMethod = new ToolStripMenuItem(m_arrGasIsoLineMethodNames[0][i]);
                for (int j = 0; j < m_arrGasIsoLineStates.Length; j++)
                {
                    // The pair is copied into locals inside the loop so that each item's delegate
                    // captures its own values. A delegate that read arrMethods[i] when clicked
                    // would see the shared loop variable i after the loop had finished.
                    EnumGasValueForecastMethod eMethod = arrMethods[i];
                    EnumGAPGasValueForecastState eState = m_arrGasIsoLineStates[j];
                    mnuMethod.DropDownItems.Add(m_arrGasIsoLineStateNames[j], null, delegate
                    {
                        if (!IsCoalSeamOpen()) return;
                        // The seam check runs at click time, so the items can exist before any
                        // seam is open.
                        new StaticAreaDangerForecast(m_pAxMapControl.Map, m_strCoalSeamCode, this).ExecuteStaictAreaDangerForecast(eMethod, eState);
                        // The log records GasPressure for every area forecast, alongside the
                        // method and state that were chosen.
                        SaveForecastLog(EnumGAPForecastTaskType.AreaDangerForecast, EnumGasValueType.GasPressure, eMethod, eState);
                    });
                }
                mnuAreaDanger.DropDownItems.Add(mnuMethod);
            }
            m_mnuForecast.DropDownItems.Add(mnuAreaDanger);
        }
        #endregion

        #region 瓦斯压力等值线填充
        /// <summary>
        /// 预测菜单中加入"瓦斯压力等值线填充...": 当前煤层的地质单元按瓦斯压力等值线切分(由测压钻孔直接预测, 原始态),
        /// 范围内外的块存入瓦斯压力填充图层(替换当前用户以前的结果)
        /// </summary>
        private void InitIsoLineFillMenu()
        {
            m_mnuForecast.DropDownItems.Add("瓦斯压力等值线填充...", null, delegate { ShowForCoalSeam(CreateIsoLineFillForm); });
        }

        /// <summary>
        /// 填充对话框: 范围(小于等于起值, 大于等于止值, 介于两值之间), 起值, 止值
        /// </summary>
        private Form CreateIsoLineFillForm()
        {
            Form pForm = new Form();
            pForm.Text = "瓦斯压力等值线填充";
            pForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            pForm.ClientSize = new System.Drawing.Size(300, 130);
            ComboBox cboRangeType = new ComboBox();
            cboRangeType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboRangeType.Items.AddRange(new object[] { "小于等于起值", "大于等于止值", "介于起值与止值之间" });
            // The third option, between the start and end values, is preselected.
            cboRangeType.SelectedIndex = 2;
            TextBox txtFrom = new TextBox(), txtTo = new TextBox();
            Control[] arrControls = { cboRangeType, txtFrom, txtTo };
            string[] arrNames = { "cboRangeType", "txtFrom", "txtTo" };
            string[] arrLabels = { "范围", "起值(MPa)", "止值(MPa)" };
            for (int i = 0; i < arrControls.Length; i++)
            {
                Label lblName = new Label();
                lblName.Text = arrLabels[i];
                lblName.SetBounds(10, 13 + 28 * i, 70, 20);
                // Each control gets a fixed name in addition to the local variable that refers to
                // it.
                arrControls[i].Name = arrNames[i];
                arrControls[i].SetBounds(80, 10 + 28 * i, 210, 20);
                pForm.Controls.Add(lblName);
                pForm.Controls.Add(arrControls[i]);
            }
            Button btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = "填充";
            btnOK.SetBounds(210, 97, 80, 25);
            btnOK.Click += delegate
            {
                double dblFrom, dblTo;
                // Both values must parse as numbers before any work starts.
                if (!double.TryParse(txtFrom.Text, out dblFrom) || !double.TryParse(txtTo.Text, out dblTo))
                {
                    MessageBox.Show("起值和止值应为数!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The range type is the combo index plus 1; for example, index 0 gives
                // (EnumFillRangeType)1 and the default index 2 gives (EnumFillRangeType)3.
                IsoLineFillInitInfo pIsoLineFillInitInfo = new IsoLineFillInitInfo(dblFrom, dblTo, (EnumFillRangeType)(cboRangeType.SelectedIndex + 1), EnumFillValueType.GasPFill,
                    EnumGasValueForecastMethod.GasPDirectForecast, EnumGAPGasValueForecastState.OriginalState, m_strCoalSeamCode, false);
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // The fill is logged only if this call returns without throwing.
                    new IsoLineFillExecutor(pIsoLineFillInitInfo, "", m_pAxMapControl.Map, Environment.UserName).ExectuIsoLineFill(true);
                    SaveForecastLog(EnumGAPForecastTaskType.FillGasIsolineArea, EnumGasValueType.GasPressure, EnumGasValueForecastMethod.GasPDirectForecast, EnumGAPGasValueForecastState.OriginalState);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("填充失败! " + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The cursor is reset, the map redrawn and the dialog closed whether the fill
                // succeeded or failed.
                Cursor.Current = Cursors.Default;
                (m_pAxMapControl.Map as IActiveView).Refresh();
                pForm.Close();
            };
            pForm.Controls.Add(btnOK);
            pForm.AcceptButton = btnOK;
            return pForm;
        }
        #endregion

        #region 编辑
        /// <summary>
        /// 编辑菜单: "编辑图层"列出地图中(当前煤层)的线、面要素图层, 选中的即编辑控制器的当前编辑图层;
        /// 画线、画面在该图层中新建要素, 编辑要素选取并修改、复制、粘贴、删除该图层的要素
        /// </summary>
        private void InitEditMenu()
        {
            ToolStripMenuItem mnuEdit = new ToolStripMenuItem("编辑");
            ToolStripMenuItem mnuEditLayer = new ToolStripMenuItem("编辑图层");
            mnuEdit.DropDownItems.Add(mnuEditLayer);
            mnuEdit.DropDownItems.Add("画线", null, delegate { StartEditTool(new DrawPolylineFeature()); });
            mnuEdit.DropDownItems.Add("画面", null, delegate { StartEditTool(new DrawPolygonFeature()); });
            mnuEdit.DropDownItems.Add("编辑要素", null, delegate { StartEditTool(new EditFeatureTool()); });
            // The layer list is rebuilt every time the menu opens, so it reflects the layers
            // currently in the map.
            mnuEdit.DropDownOpening += delegate
            {
                mnuEditLayer.DropDownItems.Clear();
                bool bEditedLayerListed = false;
                IMap pMap = m_pAxMapControl.Map;
                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    IFeatureLayer pFeatureLayer = pMap.get_Layer(i) as IFeatureLayer;
                    // Skips layers that are not feature layers, have no feature class or are not
                    // simple features, such as annotation.
                    if (pFeatureLayer == null || pFeatureLayer.FeatureClass == null || pFeatureLayer.FeatureClass.FeatureType != ESRI.ArcGIS.Geodatabase.esriFeatureType.esriFTSimple) continue;
                    if (pFeatureLayer.FeatureClass.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline
                        && pFeatureLayer.FeatureClass.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon) continue;
                    ToolStripMenuItem mnuLayer = new ToolStripMenuItem(pFeatureLayer.FeatureClass.AliasName);
                    // The layer that is currently being edited is shown with a check mark.
                    mnuLayer.Checked = pFeatureLayer == m_pEditorBus.CurEditorControllerUI.CurEditedFeatLayer;
                    bEditedLayerListed |= mnuLayer.Checked;
                    //已开启的编辑工具仍编辑原图层, 换图层时停下
                    mnuLayer.Click += delegate { m_pEditorBus.CurEditorControllerUI.CurEditedFeatLayer = pFeatureLayer; m_pAxMapControl.CurrentTool = null; };
                    mnuEditLayer.DropDownItems.Add(mnuLayer);
                }
                //换了煤层时原编辑图层已不在地图中
                if (!bEditedLayerListed) m_pEditorBus.CurEditorControllerUI.CurEditedFeatLayer = null;
                // With no eligible layers the submenu is disabled.
                mnuEditLayer.Enabled = mnuEditLayer.DropDownItems.Count > 0;
            };
            m_pMainMenu.Items.Add(mnuEdit);
        }

        /// <summary>
        /// 在当前编辑图层上创建工具并设为地图的当前工具; 未选编辑图层时提示
        /// </summary>
        private void StartEditTool(EditorCmdToolBase pTool)
        {
            // Without an edited layer no tool is created, so the current map tool stays unchanged.
            if (m_pEditorBus.CurEditorControllerUI.CurEditedFeatLayer == null)
            {
                MessageBox.Show("请先在“编辑”菜单的“编辑图层”中选择图层!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The tool is initialized on the map control before it becomes the current tool.
            pTool.OnCreate(m_pAxMapControl);
            m_pAxMapControl.CurrentTool = pTool;
        }
        #endregion
    }
}
