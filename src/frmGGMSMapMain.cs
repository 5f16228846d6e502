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
        private IEditorBus m_pEditorBus;

        public frmGGMSMapMain()
        {
            this.Text = "瓦斯地质";
            this.Width = 1024;
            this.Height = 768;
            m_pAxMapControl = new AxMapControl();
            m_pAxMapControl.Dock = DockStyle.Fill;
            m_pMainMenu = new MenuStrip();
            this.Controls.Add(m_pAxMapControl);
            this.Controls.Add(m_pMainMenu);
            this.MainMenuStrip = m_pMainMenu;
            InitCoalSeamMenu();
            InitDataMenu();
            InitPointGasPMenu();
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
            foreach (CoalSeamInfo pCoalSeamInfo in CoalSeamInfo.AllCoalSeamInfo)
            {
                ToolStripMenuItem mnuItem = new ToolStripMenuItem(pCoalSeamInfo.CoalSeamName + " (" + pCoalSeamInfo.CoalSeamCode + ")");
                mnuItem.Tag = pCoalSeamInfo.CoalSeamCode;
                mnuItem.Click += new EventHandler(mnuCoalSeamItem_Click);
                m_mnuCoalSeam.DropDownItems.Add(mnuItem);
            }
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
            string strCoalSeamCode = (sender as ToolStripMenuItem).Tag as string;
            try
            {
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
            if (string.IsNullOrEmpty(strCoalSeamCode)) return;
            IMap pMap = m_pAxMapControl.Map;
            if (strCoalSeamCode == m_strCoalSeamCode && pMap.LayerCount > 0) return;

            foreach (CoalSeamInfo pCoalSeamInfo in CoalSeamInfo.AllCoalSeamInfo)
            {
                MapLayersRefrence.OpenCoalSeamLayers(pCoalSeamInfo.CoalSeamCode);
            }
            List<ILayer> lstLayers = MapLayersRefrence.OpenCoalSeamLayers(strCoalSeamCode);

            //自下而上加入, 后加入的图层在上
            pMap.ClearLayers();
            foreach (ILayer pLayer in lstLayers)
            {
                pMap.AddLayer(pLayer);
            }
            m_strCoalSeamCode = strCoalSeamCode;

            foreach (ToolStripItem mnuItem in m_mnuCoalSeam.DropDownItems)
            {
                ToolStripMenuItem mnuCoalSeamItem = mnuItem as ToolStripMenuItem;
                if (mnuCoalSeamItem != null) mnuCoalSeamItem.Checked = (mnuCoalSeamItem.Tag as string) == strCoalSeamCode;
            }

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
            mnuData.DropDownItems.Add("煤样数据...", null, delegate { ShowForCoalSeam(delegate { return new frmCoalSampleManageData(m_strCoalSeamCode, this); }); });
            mnuData.DropDownItems.Add("瓦斯压力钻孔数据...", null, delegate { ShowForCoalSeam(delegate { return new frmPressureBoreSampleData(m_strCoalSeamCode, this); }); });
            mnuData.DropDownItems.Add("突出点数据...", null, delegate { ShowForCoalSeam(delegate { return new frmObrtAcidData(m_strCoalSeamCode, this); }); });
            mnuData.DropDownItems.Add("地质钻孔数据...", null, delegate { ShowForCoalSeam(delegate { return new frmGeologicBoreSampleData(m_pAxMapControl, m_strCoalSeamCode, Environment.UserName); }); });
            mnuData.DropDownItems.Add("抽放区域及抽放日志...", null, delegate { ShowForCoalSeam(delegate { return new frmPumpLogInfo(m_strCoalSeamCode, this); }); });
            mnuData.DropDownItems.Add("工作面瓦斯涌出量参数...", null, delegate { ShowForCoalSeam(delegate { return new frmGasRParaAndResult(this, m_strCoalSeamCode); }); });
            mnuData.DropDownItems.Add(new ToolStripSeparator());
            mnuData.DropDownItems.Add("点煤层厚度...", null, delegate { ShowForCoalSeam(delegate { return new frmOtherPointGasValue(m_pAxMapControl, m_strCoalSeamCode, this, m_pEditorBus.CurSnappingUIControl); }); });
            mnuData.DropDownItems.Add("煤层厚度等值线...", null, delegate { ShowForCoalSeam(delegate { return new frmCreateOtherParaIsoLine(m_pAxMapControl, m_strCoalSeamCode, this); }); });
            m_pMainMenu.Items.Add(mnuData);
        }

        /// <summary>
        /// 为当前煤层建立并显示对话框; 未选煤层时提示
        /// </summary>
        private void ShowForCoalSeam(Func<Form> pCreateForm)
        {
            if (m_strCoalSeamCode == "")
            {
                MessageBox.Show("请先在“煤层”菜单中选择煤层!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Form pForm = pCreateForm();
            pForm.Show(this);
        }
        #endregion

        #region 点瓦斯压力预测
        /// <summary>
        /// 预测菜单: 点瓦斯压力, 在地图上为当前煤层选点, 按点所在地质单元计算瓦斯压力
        /// </summary>
        private void InitPointGasPMenu()
        {
            ToolStripMenuItem mnuForecast = new ToolStripMenuItem("预测");
            mnuForecast.DropDownItems.Add("点瓦斯压力...", null, delegate
            {
                if (m_strCoalSeamCode == "")
                {
                    MessageBox.Show("请先在“煤层”菜单中选择煤层!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                SelectPointInMap pSelectPointInMap = new SelectPointInMap();
                pSelectPointInMap.SnappingUIControl = m_pEditorBus.CurSnappingUIControl;
                pSelectPointInMap.OnGetPoint += delegate (ESRI.ArcGIS.Geometry.IPoint pPoint)
                {
                    double dblGasP = new PointGasPForecast(m_pAxMapControl.Map, m_strCoalSeamCode).ExcuteGasPForecast(pPoint);
                    MessageBox.Show("点(" + pPoint.X.ToString("0.00") + ", " + pPoint.Y.ToString("0.00") + ")的瓦斯压力: " + dblGasP.ToString("0.00") + " MPa", "点瓦斯压力");
                };
                pSelectPointInMap.OnCreate(m_pAxMapControl);
                m_pAxMapControl.CurrentTool = pSelectPointInMap;
            });
            m_pMainMenu.Items.Add(mnuForecast);
        }
        #endregion
    }
}
