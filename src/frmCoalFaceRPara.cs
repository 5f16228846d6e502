/*
 * Runs a wizard that collects gas-emission input parameters for one coal face. The record is
 * either new, tied to a coal seam code, or an existing one loaded by work face code. Each time the
 * user presses Next, the page being left is validated and its values are written into one shared
 * CoalFaceGasRParaInfo object, which the result calculation and the save both read. Next and Back
 * skip the near-layer pages that the chosen near-layer count leaves unused. Entering the last page
 * (index 9) computes the relative emission and enables Finish. Finish reads the point coordinates,
 * which can be typed or picked on the map form through a point tool, then saves and closes.
 */
using System;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.SystemUI;

using IXVOTEC.MSRP.EditorFramework;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 功能名: frmCoalFaceRPara.cs
    /// 功能: 采煤工作面录入瓦斯涌出量参数
    /// </summary>
    public partial class frmCoalFaceRPara : Form
    {
        #region 成员变量

        /// <summary>
        /// Shared parameter object. Every wizard page writes its fields here on Next, the result
        /// page calls CalQRelatively on it, and Finish calls SaveToDB. It must exist before
        /// LoadMiningZoneToCbo or any change handler runs, because they read or write it.
        /// </summary>
        private CoalFaceGasRParaInfo m_pCoalFaceGasRParaInfo = null;
        /// <summary>
        /// Coal seam code passed in by the caller. The map picker compares it with the seam the map
        /// is editing and opens this seam's layers.
        /// </summary>
        private string m_strCoalSeamCode = "";
        /// <summary>
        /// Map form whose EditorBus property is read by reflection when picking a point. It also
        /// becomes the owner when this form re-shows itself above the map.
        /// </summary>
        private Form m_pfrmGGMSMapMain = null;
        /// <summary>
        /// Mining zones in the same order as the items of cboToMiningZone, so a combo index is also
        /// an index into this list. Next on page 0 relies on that to turn the selected name into a
        /// zone Code.
        /// </summary>
        private List<MiningZoneInfo> m_lstMiningZoneInfo = null;
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strCoalSeamCode">煤层编码</param>
        /// <param name="pfrmGGMSMapMain">地图操作界面</param>
        public frmCoalFaceRPara(string strCoalSeamCode, Form pfrmGGMSMapMain)
        {
            // Constructor for a new record. The parameter object is built from the seam code
            // before InitializeComponent, so it already exists when the default selections below
            // fire the designer-wired change handlers.
            m_pfrmGGMSMapMain = pfrmGGMSMapMain;
            m_strCoalSeamCode = strCoalSeamCode;
            m_pCoalFaceGasRParaInfo = new CoalFaceGasRParaInfo(strCoalSeamCode);
            InitializeComponent();
            // Finish stays disabled until the result page is entered, where
            // wcWKRPara_WizardPageEnter turns it on.
            this.wcWKRPara.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            // true means the zone combo is filled and left on its first item, without matching any
            // stored zone.
            LoadMiningZoneToCbo(true);
            // The parted-layer list still holds its two designer items at this point, because no
            // radio-button change has fired yet.
            cboMiningPartedLayer.SelectedIndex = 0;
            cboCoalType.SelectedIndex = 0;
            cboFallCoalType.SelectedIndex = 0;
            cboManageMethod.SelectedIndex = 0;
            // Setting index 0 fires cboMiningMethod_SelectedIndexChanged, which keeps the
            // upper-face checkbox hidden.
            cboMiningMethod.SelectedIndex = 0;
            // All six near-layer pages get defaults, even though the count may leave some unused,
            // so a later larger count finds every page with a valid selection.
            cboNearLayer1Location.SelectedIndex = 0;
            cboNearLayer2Location.SelectedIndex = 0;
            cboNearLayer3Location.SelectedIndex = 0;
            cboNearLayer4Location.SelectedIndex = 0;
            cboNearLayer5Location.SelectedIndex = 0;
            cboNearLayer6Location.SelectedIndex = 0;
            // Index 1 is the item "1", so a new record starts with one near layer. Next on page 2
            // then moves on to the first near-layer page instead of jumping to the result.
            cboNearLayerCount.SelectedIndex = 1;
            cboNearLayer1CoalType.SelectedIndex = 0;
            cboNearLayer2CoalType.SelectedIndex = 0;
            cboNearLayer3CoalType.SelectedIndex = 0;
            cboNearLayer4CoalType.SelectedIndex = 0;
            cboNearLayer5CoalType.SelectedIndex = 0;
            cboNearLayer6CoalType.SelectedIndex = 0;
        }

        /// <summary>
        /// Constructor for an existing record: the record is loaded from WorkFaceCode and its
        /// values are copied into the controls page by page. Here the parameter object is created
        /// after InitializeComponent, but still before any line that can fire a handler writing
        /// into it.
        /// </summary>
        public frmCoalFaceRPara(int WorkFaceCode, Form pfrmGGMSMapMain, string strCoalSeamCode)
        {
            m_pfrmGGMSMapMain = pfrmGGMSMapMain;
            m_strCoalSeamCode = strCoalSeamCode;
            InitializeComponent();
            this.wcWKRPara.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            // Must come before LoadMiningZoneToCbo(false), which reads ToMiningZone from this
            // object to choose the combo item.
            m_pCoalFaceGasRParaInfo = new CoalFaceGasRParaInfo(WorkFaceCode);

            // The assignments below fire the designer-wired change handlers. Checking chkIsLayered
            // shows the layer group and writes IsLayered back into this object, and choosing a
            // mining method shows or hides the upper-face checkbox.
            LoadMiningZoneToCbo(false);

            #region 基本参数
            // 1.工作面名称
            this.txtWKName.Text = m_pCoalFaceGasRParaInfo.WorkFaceName;
            // 2.是否分层开采
            chkIsLayered.Checked = m_pCoalFaceGasRParaInfo.IsLayered;

            // Checking a radio button fires rb2_CheckedChanged, which rebuilds
            // cboMiningPartedLayer with LayeredCount items and resets it to index 0. That is why
            // the stored parted layer is set only after this switch. It is mapped from 1-based to
            // 0-based, so 3 becomes index 2, and 0 or less becomes index 0. A count other than 3
            // or 4 falls back to two layers.
            switch (m_pCoalFaceGasRParaInfo.LayeredCount)
            {
                case 2:
                    rb2.Checked = true;
                    break;
                case 3:
                    rb3.Checked = true;
                    break;
                case 4:
                    rb4.Checked = true;
                    break;
                default:
                    rb2.Checked = true;
                    break;
            }
            // 4.当前开采的分层
            cboMiningPartedLayer.SelectedIndex = m_pCoalFaceGasRParaInfo.MiningPartedLayer > 0 ? m_pCoalFaceGasRParaInfo.MiningPartedLayer - 1 : 0;
            // 5.工作面煤层厚度
            this.txtCoalThick.Text = m_pCoalFaceGasRParaInfo.CoalThick.ToString("0.00");
            // 6.煤层平均埋深
            this.txtDepth.Text = m_pCoalFaceGasRParaInfo.Depth.ToString("0.00");
            // 7.工作面平均日产量
            this.txtAvgDayOutput.Text = m_pCoalFaceGasRParaInfo.AvgDayOutput.ToString("0.00");
            #endregion

            #region 开采层参数
            // 8.工作面回采方式
            this.cboMiningMethod.SelectedIndex = m_pCoalFaceGasRParaInfo.MiningMethod;
            // 9.上部相邻工作面是否已采
            this.chkIsUpperNearWkMininged.Checked = m_pCoalFaceGasRParaInfo.IsUpperNearWkMininged;
            // 10.工作面回采率
            this.txtExcavateCoalRate.Text = m_pCoalFaceGasRParaInfo.MiningRate.ToString("0.00");
            // 11.巷道宽度
            this.txtTunnWidth.Text = m_pCoalFaceGasRParaInfo.TunnWidth.ToString("0.00");
            // 12.煤质类型
            this.cboCoalType.SelectedIndex = m_pCoalFaceGasRParaInfo.CoalType;
            // 13.巷道煤壁暴漏时间
            this.txtCoalUncoverDays.Text = m_pCoalFaceGasRParaInfo.CoalUncoverDays.ToString();
            #endregion

            #region 开采层详细参数
            // 15.顶板管理方式
            cboManageMethod.SelectedIndex = m_pCoalFaceGasRParaInfo.ManageMethod;
            // 16.工作面煤层原始瓦斯含量
            this.txtSrcC.Text = m_pCoalFaceGasRParaInfo.SrcC.ToString("0.00");
            // 17.采空区残存瓦斯含量
            this.txtLeftGASC.Text = m_pCoalFaceGasRParaInfo.LeftGasC.ToString("0.00");
            // 18.工作面采高
            this.txtWkHeight.Text = m_pCoalFaceGasRParaInfo.WkHeight.ToString("0.00");
            // 19.工作面长度
            this.txtWkLength.Text = m_pCoalFaceGasRParaInfo.WkLength.ToString("0.00");
            // 20.落煤方式
            cboFallCoalType.SelectedIndex = m_pCoalFaceGasRParaInfo.FallCoalType;
            // 21.工作面煤层倾角
            this.txtCoalSeamObliquity.Text = m_pCoalFaceGasRParaInfo.CoalSeamObliquity.ToString("0.00");
            // 22.临近层个数
            cboNearLayerCount.SelectedIndex = m_pCoalFaceGasRParaInfo.NearLayerCount;
            #endregion

            #region 邻近层一参数
            // 23a邻近层一相对于采煤工作面来说的位置
            cboNearLayer1Location.SelectedIndex = m_pCoalFaceGasRParaInfo.NearLayer1Location;
            // 23.邻近层一与采煤工作面的垂直距离
            this.txtDisNearLayer1To.Text = m_pCoalFaceGasRParaInfo.DisNearLayer1To.ToString("0.00");
            // 24.邻近层一的煤层厚度
            this.txtNearLayer1CoalThick.Text = m_pCoalFaceGasRParaInfo.NearLayer1CoalThick.ToString("0.00");
            // 25.邻近层一原始瓦斯含量
            this.txtNearLayer1SrcC.Text = m_pCoalFaceGasRParaInfo.NearLayer1SrcC.ToString("0.00");
            // 26.邻近层一挥发份Vadf
            this.txtNearLayer1Vadf.Text = m_pCoalFaceGasRParaInfo.NearLayer1Vadf.ToString("0.00");
            // 27.邻近层一的煤质类型
            cboNearLayer1CoalType.SelectedIndex = m_pCoalFaceGasRParaInfo.NearLayer1CoalType;
            #endregion

            #region 邻近层二参数
            // 27a邻近层二相对于采煤工作面来说的位置
            cboNearLayer2Location.SelectedIndex = m_pCoalFaceGasRParaInfo.NearLayer2Location;
            // 27.邻近层二与采煤工作面的垂直距离
            this.txtDisNearLayer2To.Text = m_pCoalFaceGasRParaInfo.DisNearLayer2To.ToString("0.00");
            // 28.邻近层二的煤层厚度
            this.txtNearLayer2CoalThick.Text = m_pCoalFaceGasRParaInfo.NearLayer2CoalThick.ToString("0.00");
            // 29.邻近层二原始瓦斯含量
            this.txtNearLayer2SrcC.Text = m_pCoalFaceGasRParaInfo.NearLayer2SrcC.ToString("0.00");
            // 30.邻近层二挥发份Vadf
            this.txtNearLayer2Vadf.Text = m_pCoalFaceGasRParaInfo.NearLayer2Vadf.ToString("0.00");
            // 31.邻近层二的煤质类型
            cboNearLayer2CoalType.SelectedIndex = m_pCoalFaceGasRParaInfo.NearLayer2CoalType;
            #endregion

            #region 邻近层三参数
            // 31a邻近层三相对于采煤工作面来说的位置
            cboNearLayer3Location.SelectedIndex = m_pCoalFaceGasRParaInfo.NearLayer3Location;
            // 31.邻近层三与采煤工作面的垂直距离
            this.txtDisNearLayer3To.Text = m_pCoalFaceGasRParaInfo.DisNearLayer3To.ToString("0.00");
            // 32.邻近层三的煤层厚度
            this.txtNearLayer3CoalThick.Text = m_pCoalFaceGasRParaInfo.NearLayer3CoalThick.ToString("0.00");
            // 33.邻近层三原始瓦斯含量
            this.txtNearLayer3SrcC.Text = m_pCoalFaceGasRParaInfo.NearLayer3SrcC.ToString("0.00");
            // 34.邻近层三挥发份Vadf
            this.txtNearLayer3Vadf.Text = m_pCoalFaceGasRParaInfo.NearLayer3Vadf.ToString("0.00");
            // 35.邻近层三的煤质类型
            cboNearLayer3CoalType.SelectedIndex = m_pCoalFaceGasRParaInfo.NearLayer3CoalType;
            #endregion

            #region 邻近层四参数
            // 31a邻近层四相对于采煤工作面来说的位置
            cboNearLayer4Location.SelectedIndex = m_pCoalFaceGasRParaInfo.NearLayer4Location;
            // 31.邻近层四与采煤工作面的垂直距离
            this.txtDisNearLayer4To.Text = m_pCoalFaceGasRParaInfo.DisNearLayer4To.ToString("0.00");
            // 32.邻近层四的煤层厚度
            this.txtNearLayer4CoalThick.Text = m_pCoalFaceGasRParaInfo.NearLayer4CoalThick.ToString("0.00");
            // 33.邻近层四原始瓦斯含量
            this.txtNearLayer4SrcC.Text = m_pCoalFaceGasRParaInfo.NearLayer4SrcC.ToString("0.00");
            // 34.邻近层四挥发份Vadf
            this.txtNearLayer4Vadf.Text = m_pCoalFaceGasRParaInfo.NearLayer4Vadf.ToString("0.00");
            // 35.邻近层四的煤质类型
            cboNearLayer4CoalType.SelectedIndex = m_pCoalFaceGasRParaInfo.NearLayer4CoalType;
            #endregion

            #region 邻近层五参数
            // 31a邻近层五相对于采煤工作面来说的位置
            cboNearLayer5Location.SelectedIndex = m_pCoalFaceGasRParaInfo.NearLayer5Location;
            // 31.邻近层五与采煤工作面的垂直距离
            this.txtDisNearLayer5To.Text = m_pCoalFaceGasRParaInfo.DisNearLayer5To.ToString("0.00");
            // 32.邻近层五的煤层厚度
            this.txtNearLayer5CoalThick.Text = m_pCoalFaceGasRParaInfo.NearLayer5CoalThick.ToString("0.00");
            // 33.邻近层五原始瓦斯含量
            this.txtNearLayer5SrcC.Text = m_pCoalFaceGasRParaInfo.NearLayer5SrcC.ToString("0.00");
            // 34.邻近层五挥发份Vadf
            this.txtNearLayer5Vadf.Text = m_pCoalFaceGasRParaInfo.NearLayer5Vadf.ToString("0.00");
            // 35.邻近层五的煤质类型
            cboNearLayer5CoalType.SelectedIndex = m_pCoalFaceGasRParaInfo.NearLayer5CoalType;
            #endregion

            #region 邻近层六参数
            // 31a邻近层六相对于采煤工作面来说的位置
            cboNearLayer6Location.SelectedIndex = m_pCoalFaceGasRParaInfo.NearLayer6Location;
            // 31.邻近层六与采煤工作面的垂直距离
            this.txtDisNearLayer6To.Text = m_pCoalFaceGasRParaInfo.DisNearLayer6To.ToString("0.00");
            // 32.邻近层六的煤层厚度
            this.txtNearLayer6CoalThick.Text = m_pCoalFaceGasRParaInfo.NearLayer6CoalThick.ToString("0.00");
            // 33.邻近层六原始瓦斯含量
            this.txtNearLayer6SrcC.Text = m_pCoalFaceGasRParaInfo.NearLayer6SrcC.ToString("0.00");
            // 34.邻近层六挥发份Vadf
            this.txtNearLayer6Vadf.Text = m_pCoalFaceGasRParaInfo.NearLayer6Vadf.ToString("0.00");
            // 35.邻近层六的煤质类型
            cboNearLayer6CoalType.SelectedIndex = m_pCoalFaceGasRParaInfo.NearLayer6CoalType;
            #endregion

            #region 点位参数
            // Coordinates are shown with two decimals. Finish parses them back and only then
            // stores them in PosX and PosY.
            this.txtX.Text = m_pCoalFaceGasRParaInfo.PosX.ToString("0.00");
            this.txtY.Text = m_pCoalFaceGasRParaInfo.PosY.ToString("0.00");
            #endregion
        }

        /// <summary>
        /// Fills cboToMiningZone from MiningZoneInfo.GetAllMiningZoneInfoList and replaces
        /// m_lstMiningZoneInfo, keeping both in the same order. For an existing record (bIsNew
        /// false) it selects the item whose Code equals ToMiningZone. If no code matches, or the
        /// record is new, the first item is selected. Example: zone codes A, B, C with stored B
        /// give index 1.
        /// </summary>
        private void LoadMiningZoneToCbo(bool bIsNew)
        {
            int nIndex = 0;
            m_lstMiningZoneInfo = MiningZoneInfo.GetAllMiningZoneInfoList();
            for (int i = 0; i < m_lstMiningZoneInfo.Count; i++)
            {
                MiningZoneInfo pMiningZoneInfo = m_lstMiningZoneInfo[i];
                cboToMiningZone.Items.Add(pMiningZoneInfo.Name);

                if (!bIsNew)
                {
                    // The loop does not stop at a match, so if several zones share the code the
                    // last one is selected.
                    if (pMiningZoneInfo.Code == m_pCoalFaceGasRParaInfo.ToMiningZone)
                        nIndex = i;
                }
            }
            // With no zones the combo stays unselected at index -1, and Next on page 0 then leaves
            // ToMiningZone unchanged.
            if (cboToMiningZone.Items.Count > 0)
            {
                cboToMiningZone.SelectedIndex = nIndex;
            }
        }

        #endregion

        #region Wizard

        /// <summary>
        /// 向导的下一步事件，实现对各个页面参数的验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wcWorkFaceR_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Validates the page being left (wcWKRPara.SelectedIndex 0 to 8) and copies its values
            // into the parameter object. Each text field must be non-blank and parse as a double,
            // or as an int for the exposure days. On the first failure a warning is shown,
            // e.Cancel keeps the wizard on the page, focus moves to the field, and break leaves
            // the switch. Later fields on the page are not read, but values stored before the
            // failure stay stored. There is no branch for index 9.
            double dblTmp = 0;
            int nTmp = 0;
            switch (wcWKRPara.SelectedIndex)
            {
                #region case 基本参数
                // Page 0: a blank name cancels the move but does not break, so the zone and parted
                // layer are still stored.
                case 0:
                    //工作面名称
                    if (txtWKName.Text.Trim() == "")
                    {
                        MessageBox.Show("请输入工作面名称", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.WorkFaceName = txtWKName.Text.Trim();
                    }
                    // The combo index is used directly on the list, relying on LoadMiningZoneToCbo
                    // having added the items in list order.
                    if (m_lstMiningZoneInfo.Count > 0)
                        m_pCoalFaceGasRParaInfo.ToMiningZone = m_lstMiningZoneInfo[cboToMiningZone.SelectedIndex].Code;
                    // Stored 1-based, so the first item (index 0) is saved as 1. This matches the
                    // minus-one mapping in the edit constructor.
                    m_pCoalFaceGasRParaInfo.MiningPartedLayer = cboMiningPartedLayer.SelectedIndex + 1;
                    break;
                #endregion

                #region case 开采层参数
                // Page 1: fields are checked in screen order: thickness, depth, daily output,
                // recovery rate, roadway width, then exposure days. Example: if depth is "abc",
                // TryParse fails, so CoalThick is already saved while the output, the rate and
                // everything after stay as they were.
                case 1:
                    //煤层厚度
                    if (txtCoalThick.Text.Trim() == "" || !(double.TryParse(txtCoalThick.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入煤层厚度", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        // Focus puts the cursor on the rejected box, and the break skips every
                        // later field on this page.
                        txtCoalThick.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.CoalThick = dblTmp;
                    }
                    //平均埋深
                    if (txtDepth.Text.Trim() == "" || !(double.TryParse(txtDepth.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入平均埋深", "系统提示",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtDepth.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.Depth = dblTmp;
                    }
                    //平均日产量
                    if (txtAvgDayOutput.Text.Trim() == "" || !(double.TryParse(txtAvgDayOutput.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入平均日产量", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtAvgDayOutput.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.AvgDayOutput = dblTmp;
                    }

                    // Combo choices are stored as raw indices without checks. These drop-down
                    // lists only allow their listed items, and the constructors give each a
                    // selection.
                    m_pCoalFaceGasRParaInfo.MiningMethod = cboMiningMethod.SelectedIndex;
                    // The checkbox value is stored even while the box is hidden, that is, when the
                    // first mining method is chosen.
                    m_pCoalFaceGasRParaInfo.IsUpperNearWkMininged = chkIsUpperNearWkMininged.Checked;
                    //工作面回采率
                    if (txtExcavateCoalRate.Text.Trim() == "" || !(double.TryParse(txtExcavateCoalRate.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入工作面回采率", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtExcavateCoalRate.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.MiningRate = dblTmp;
                    }
                    //巷道宽度
                    if (txtTunnWidth.Text.Trim() == "" || !(double.TryParse(txtTunnWidth.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入巷道宽度", "系统提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtTunnWidth.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.TunnWidth = dblTmp;
                    }

                    // The exposure time checked next uses int.TryParse, so an input such as 2.5 is
                    // rejected, where the double fields above would accept it.
                    m_pCoalFaceGasRParaInfo.CoalType = cboCoalType.SelectedIndex;
                    //巷道煤壁暴漏时间
                    if (txtCoalUncoverDays.Text.Trim() == "" || !(int.TryParse(txtCoalUncoverDays.Text.Trim(), out nTmp)))
                    {
                        MessageBox.Show("请合法输入巷道煤壁暴露时间", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtCoalUncoverDays.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.CoalUncoverDays = nTmp;
                    }

                    break;
                #endregion

                #region case 开采层详细参数
                // Page 2: roof management method, original and residual gas content, face height,
                // length and dip, then fall-coal type and the near-layer count that decides the
                // path through the following pages.
                case 2:
                    // The roof management index is stored before any check, so it is kept even if
                    // a later field on this page is rejected.
                    m_pCoalFaceGasRParaInfo.ManageMethod = cboManageMethod.SelectedIndex;
                    //工作面煤层原始瓦斯含量
                    if (txtSrcC.Text.Trim() == "" || !(double.TryParse(txtSrcC.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入原始瓦斯含量", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtSrcC.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.SrcC = dblTmp;
                    }
                    //采空区残存瓦斯含量
                    if (txtLeftGASC.Text.Trim() == "" || !(double.TryParse(txtLeftGASC.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入残余瓦斯含量", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtLeftGASC.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.LeftGasC = dblTmp;
                    }
                    //采空区残存瓦斯含量
                    if (txtLeftGASC.Text.Trim() == "" || !(double.TryParse(txtLeftGASC.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入残余瓦斯含量", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtLeftGASC.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.LeftGasC = dblTmp;
                    }
                    //工作面采高
                    if (txtWkHeight.Text.Trim() == "" || !(double.TryParse(txtWkHeight.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入工作面采高", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtWkHeight.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.WkHeight = dblTmp;
                    }
                    //工作面长度
                    if (txtWkLength.Text.Trim() == "" || !(double.TryParse(txtWkLength.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入工作面长度", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtWkLength.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.WkLength = dblTmp;
                    }

                    //煤层倾角
                    if (txtCoalSeamObliquity.Text.Trim() == "" || !(double.TryParse(txtCoalSeamObliquity.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入煤层倾角", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtCoalSeamObliquity.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.CoalSeamObliquity = dblTmp;
                    }

                    m_pCoalFaceGasRParaInfo.FallCoalType = cboFallCoalType.SelectedIndex;
                    // The count is parsed from the item text "0" to "6", which equals the selected
                    // index. So the SelectedIndex tests here, in the near-layer pages and in
                    // BackClick all agree with the stored count.
                    m_pCoalFaceGasRParaInfo.NearLayerCount = Convert.ToInt32(this.cboNearLayerCount.Text);
                    // 如果没有临近层,那么直接跳到预测结果页
                    if (cboNearLayerCount.SelectedIndex == 0)
                    {
                        // Cancelling the normal one-step move and setting SelectedIndex jumps
                        // straight to index 9, the result page, passing over all six near-layer
                        // pages.
                        e.Cancel = true;
                        wcWKRPara.SelectedIndex = 9;
                    }
                    break;
                #endregion

                #region case 邻近层参数
                // Pages 3 to 8 repeat one pattern for near layers one to six. Location and coal
                // type are stored first, unchecked, then distance, thickness, gas content and
                // volatile matter are validated. After a valid page, if this was the last layer
                // the count asks for, the wizard jumps to index 9. Example: with count 2 the pages
                // run at index 2, 3, 4, and Next on index 4 sees count index 2 and jumps to 9.
                case 3:
                    m_pCoalFaceGasRParaInfo.NearLayer1Location = cboNearLayer1Location.SelectedIndex;
                    m_pCoalFaceGasRParaInfo.NearLayer1CoalType = cboNearLayer1CoalType.SelectedIndex;
                    //邻近层一与采煤工作面的垂直距离
                    if (txtDisNearLayer1To.Text.Trim() == "" || !(double.TryParse(txtDisNearLayer1To.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层一与开采层的垂直距离", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtDisNearLayer1To.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.DisNearLayer1To = dblTmp;
                    }
                    //邻近层一的煤层厚度
                    if (txtNearLayer1CoalThick.Text.Trim() == "" || !(double.TryParse(txtNearLayer1CoalThick.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层一的煤层厚度", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer1CoalThick.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer1CoalThick = dblTmp;
                    }
                    //邻近层一原始瓦斯含量
                    if (txtNearLayer1SrcC.Text.Trim() == "" || !(double.TryParse(txtNearLayer1SrcC.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层一的原始瓦斯含量", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer1SrcC.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer1SrcC = dblTmp;
                    }
                    //邻近层一挥发份Vadf
                    if (txtNearLayer1Vadf.Text.Trim() == "" || !(double.TryParse(txtNearLayer1Vadf.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层一的挥发份", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer1Vadf.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer1Vadf = dblTmp;
                    }
                    // 如果临近层只有1个,那么直接跳到预测结果页
                    if (cboNearLayerCount.SelectedIndex == 1)
                    {
                        // Count 1: layer one was the last one needed, so jump to the result page.
                        e.Cancel = true;
                        wcWKRPara.SelectedIndex = 9;
                    }
                    break;
                #endregion

                #region case 邻近层二参数
                case 4:
                    m_pCoalFaceGasRParaInfo.NearLayer2Location = cboNearLayer2Location.SelectedIndex;
                    m_pCoalFaceGasRParaInfo.NearLayer2CoalType = cboNearLayer2CoalType.SelectedIndex;
                    //邻近层二与采煤工作面的垂直距离
                    if (txtDisNearLayer2To.Text.Trim() == "" || !(double.TryParse(txtDisNearLayer2To.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层二与开采层的垂直距离", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtDisNearLayer2To.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.DisNearLayer2To = dblTmp;
                    }
                    //邻近层二的煤层厚度
                    if (txtNearLayer2CoalThick.Text.Trim() == "" || !(double.TryParse(txtNearLayer2CoalThick.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层二的煤层厚度", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer2CoalThick.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer2CoalThick = dblTmp;
                    }
                    //邻近层二原始瓦斯含量
                    if (txtNearLayer2SrcC.Text.Trim() == "" || !(double.TryParse(txtNearLayer2SrcC.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层二的原始瓦斯含量", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer2SrcC.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer2SrcC = dblTmp;
                    }
                    //邻近层二挥发份Vadf
                    if (txtNearLayer2Vadf.Text.Trim() == "" || !(double.TryParse(txtNearLayer2Vadf.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层二的挥发份", "系统提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer2Vadf.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer2Vadf = dblTmp;
                    }
                    // 如果临近层只有2个,那么直接跳到预测结果页
                    if (cboNearLayerCount.SelectedIndex == 2)
                    {
                        // Count 2 ends after layer two.
                        e.Cancel = true;
                        wcWKRPara.SelectedIndex = 9;
                    }
                    break;
                #endregion

                #region case 邻近层三参数
                case 5:
                    m_pCoalFaceGasRParaInfo.NearLayer3Location = cboNearLayer3Location.SelectedIndex;
                    m_pCoalFaceGasRParaInfo.NearLayer3CoalType = cboNearLayer3CoalType.SelectedIndex;
                    //邻近层三与采煤工作面的垂直距离
                    if (txtDisNearLayer3To.Text.Trim() == "" || !(double.TryParse(txtDisNearLayer3To.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层三与开采层的垂直距离", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtDisNearLayer3To.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.DisNearLayer3To = dblTmp;
                    }
                    //邻近层三的煤层厚度
                    if (txtNearLayer3CoalThick.Text.Trim() == "" || !(double.TryParse(txtNearLayer3CoalThick.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层三的煤层厚度", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer3CoalThick.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer3CoalThick = dblTmp;
                    }
                    //邻近层三原始瓦斯含量
                    if (txtNearLayer3SrcC.Text.Trim() == "" || !(double.TryParse(txtNearLayer3SrcC.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层三的原始瓦斯含量", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer3SrcC.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer3SrcC = dblTmp;
                    }
                    //邻近层三挥发份Vadf
                    if (txtNearLayer3Vadf.Text.Trim() == "" || !(double.TryParse(txtNearLayer3Vadf.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层三的挥发份", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer3Vadf.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer3Vadf = dblTmp;
                    }
                    // 如果临近层只有3个,那么直接跳到预测结果页
                    if (cboNearLayerCount.SelectedIndex == 3)
                    {
                        // Count 3 ends after layer three.
                        e.Cancel = true;
                        wcWKRPara.SelectedIndex = 9;
                    }
                    break;
                #endregion

                #region case 邻近层四参数
                case 6:
                    m_pCoalFaceGasRParaInfo.NearLayer4Location = cboNearLayer4Location.SelectedIndex;
                    m_pCoalFaceGasRParaInfo.NearLayer4CoalType = cboNearLayer4CoalType.SelectedIndex;
                    //邻近层四与采煤工作面的垂直距离
                    if (txtDisNearLayer4To.Text.Trim() == "" || !(double.TryParse(txtDisNearLayer4To.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层四与开采层的垂直距离", "系统提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtDisNearLayer4To.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.DisNearLayer4To = dblTmp;
                    }
                    //邻近层四的煤层厚度
                    if (txtNearLayer4CoalThick.Text.Trim() == "" || !(double.TryParse(txtNearLayer4CoalThick.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层四的煤层厚度", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer4CoalThick.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer4CoalThick = dblTmp;
                    }
                    //邻近层四原始瓦斯含量
                    if (txtNearLayer4SrcC.Text.Trim() == "" || !(double.TryParse(txtNearLayer4SrcC.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层四的原始瓦斯含量", "系统提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer4SrcC.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer4SrcC = dblTmp;
                    }
                    //邻近层四挥发份Vadf
                    if (txtNearLayer4Vadf.Text.Trim() == "" || !(double.TryParse(txtNearLayer4Vadf.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层四的挥发份", "系统提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer4Vadf.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer4Vadf = dblTmp;
                    }
                    // 如果临近层只有4个,那么直接跳到预测结果页
                    if (cboNearLayerCount.SelectedIndex == 4)
                    {
                        // Count 4 ends after layer four.
                        e.Cancel = true;
                        wcWKRPara.SelectedIndex = 9;
                    }
                    break;
                #endregion

                #region case 邻近层五参数
                case 7:
                    m_pCoalFaceGasRParaInfo.NearLayer5Location = cboNearLayer5Location.SelectedIndex;
                    m_pCoalFaceGasRParaInfo.NearLayer5CoalType = cboNearLayer5CoalType.SelectedIndex;
                    //邻近层五与采煤工作面的垂直距离
                    if (txtDisNearLayer5To.Text.Trim() == "" || !(double.TryParse(txtDisNearLayer5To.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层五与开采层的垂直距离", "系统提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtDisNearLayer5To.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.DisNearLayer5To = dblTmp;
                    }
                    //邻近层五的煤层厚度
                    if (txtNearLayer5CoalThick.Text.Trim() == "" || !(double.TryParse(txtNearLayer5CoalThick.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层五的煤层厚度", "系统提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer5CoalThick.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer5CoalThick = dblTmp;
                    }
                    //邻近层五原始瓦斯含量
                    if (txtNearLayer5SrcC.Text.Trim() == "" || !(double.TryParse(txtNearLayer5SrcC.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层五的原始瓦斯含量", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer5SrcC.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer5SrcC = dblTmp;
                    }
                    //邻近层五挥发份Vadf
                    if (txtNearLayer5Vadf.Text.Trim() == "" || !(double.TryParse(txtNearLayer5Vadf.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层五的挥发份", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer5Vadf.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer5Vadf = dblTmp;
                    }
                    // 如果临近层只有5个,那么直接跳到预测结果页
                    if (cboNearLayerCount.SelectedIndex == 5)
                    {
                        // Count 5 ends after layer five.
                        e.Cancel = true;
                        wcWKRPara.SelectedIndex = 9;
                    }
                    break;
                #endregion

                #region case 邻近层六参数
                // Page 8 has no jump test, because with six layers the wizard's own Next reaches
                // index 9, the page placed right after it.
                case 8:
                    m_pCoalFaceGasRParaInfo.NearLayer6Location = cboNearLayer6Location.SelectedIndex;
                    m_pCoalFaceGasRParaInfo.NearLayer6CoalType = cboNearLayer6CoalType.SelectedIndex;
                    //邻近层六与采煤工作面的垂直距离
                    if (txtDisNearLayer6To.Text.Trim() == "" || !(double.TryParse(txtDisNearLayer6To.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层六与开采层的垂直距离", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtDisNearLayer6To.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.DisNearLayer6To = dblTmp;
                    }
                    //邻近层六的煤层厚度
                    if (txtNearLayer6CoalThick.Text.Trim() == "" || !(double.TryParse(txtNearLayer6CoalThick.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层六的煤层厚度", "系统提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer6CoalThick.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer6CoalThick = dblTmp;
                    }
                    //邻近层六原始瓦斯含量
                    if (txtNearLayer6SrcC.Text.Trim() == "" || !(double.TryParse(txtNearLayer6SrcC.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层六的原始瓦斯含量", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer6SrcC.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer6SrcC = dblTmp;
                    }
                    //邻近层六挥发份Vadf
                    if (txtNearLayer6Vadf.Text.Trim() == "" || !(double.TryParse(txtNearLayer6Vadf.Text.Trim(), out dblTmp)))
                    {
                        MessageBox.Show("请合法输入邻近层六的挥发份", "系统提示", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        txtNearLayer6Vadf.Focus();
                        break;
                    }
                    else
                    {
                        m_pCoalFaceGasRParaInfo.NearLayer6Vadf = dblTmp;
                    }
                    break;
                #endregion
            }
        }

        /// <summary>
        /// 向导的过程中点击‘上一步’的事件，控制向导的正常流转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wcWKRPara_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Mirrors the skips made by Next. From index 2, when layered mining is set, the wizard
            // returns to index 0 and passes over index 1. From the result page it returns to the
            // last near-layer page the count uses: count 0 goes to index 2, and a count n from 1
            // to 5 goes to index n + 2. Count 6 is not listed, so that back move is not cancelled
            // and the control's own step applies.
            switch (wcWKRPara.SelectedIndex)
            {
                case 2:
                    // Reads the flag from the object, which chkIsLayered_CheckedChanged keeps in
                    // step with the checkbox.
                    if (m_pCoalFaceGasRParaInfo.IsLayered)
                    {
                        e.Cancel = true;
                        wcWKRPara.SelectedIndex = 0;
                    }
                    break;
                case 9:
                    switch (cboNearLayerCount.SelectedIndex)
                    {
                        case 0:
                            e.Cancel = true;
                            wcWKRPara.SelectedIndex = 2;
                            break;
                        case 1:
                            e.Cancel = true;
                            wcWKRPara.SelectedIndex = 3;
                            break;
                        case 2:
                            e.Cancel = true;
                            wcWKRPara.SelectedIndex = 4;
                            break;
                        case 3:
                            e.Cancel = true;
                            wcWKRPara.SelectedIndex = 5;
                            break;
                        case 4:
                            e.Cancel = true;
                            wcWKRPara.SelectedIndex = 6;
                            break;
                        case 5:
                            e.Cancel = true;
                            wcWKRPara.SelectedIndex = 7;
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        // 判断是否显示完成与预测按钮
        private void wcWKRPara_WizardPageEnter(Crownwood.Magic.Controls.WizardPage wp, Crownwood.Magic.Controls.WizardControl wc)
        {
            // Index 9 is wizardPage7, the result page, placed last in the page list. The relative
            // emission is recomputed from the object on every entry, so going back, changing a
            // value and returning updates the shown figure, formatted with two decimals.
            if (wc.SelectedIndex == 9)
            {
                wcWKRPara.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                txtQRelatively.Text = m_pCoalFaceGasRParaInfo.CalQRelatively().ToString("0.00");
            }
            else
            {
                // Every other page disables Finish, so the record can only be saved from the
                // result page.
                wcWKRPara.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            }
        }
        #endregion

        #region event
        /// <summary>
        /// Shows the layer-count group only while layered mining is checked and mirrors the state
        /// into IsLayered, which BackClick reads on page 2.
        /// </summary>
        private void chkIsLayered_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIsLayered.Checked)
            {
                gbLayeredCount.Visible = true;
                // 参数赋值
                m_pCoalFaceGasRParaInfo.IsLayered = true;
            }
            else
            {
                gbLayeredCount.Visible = false;
                // 参数赋值
                m_pCoalFaceGasRParaInfo.IsLayered = false;
            }
        }

        /// <summary>
        /// Shared CheckedChanged handler for rb2, rb3 and rb4. It runs for both the button losing
        /// and the one gaining the check, and each time it reads the current state, so the final
        /// result matches the checked button. The last branch covers every state where neither rb2
        /// nor rb3 is checked. The parted-layer list is rebuilt with as many items as the count;
        /// for example, rb3 gives three items.
        /// </summary>
        private void rb2_CheckedChanged(object sender, EventArgs e)
        {
            if (rb2.Checked)
            {
                m_pCoalFaceGasRParaInfo.LayeredCount = 2;
                cboMiningPartedLayer.Items.Clear();
                cboMiningPartedLayer.Items.Add("一分层");
                cboMiningPartedLayer.Items.Add("二分层");
            }
            else if (rb3.Checked)
            {
                m_pCoalFaceGasRParaInfo.LayeredCount = 3;
                cboMiningPartedLayer.Items.Clear();
                cboMiningPartedLayer.Items.Add("一分层");
                cboMiningPartedLayer.Items.Add("二分层");
                cboMiningPartedLayer.Items.Add("三分层");
            }
            else
            {
                m_pCoalFaceGasRParaInfo.LayeredCount = 4;
                cboMiningPartedLayer.Items.Clear();
                cboMiningPartedLayer.Items.Add("一分层");
                cboMiningPartedLayer.Items.Add("二分层");
                cboMiningPartedLayer.Items.Add("三分层");
                cboMiningPartedLayer.Items.Add("四分层");
            }
            // Resetting to the first item drops any earlier choice. The stored MiningPartedLayer
            // changes only when Next leaves page 0.
            cboMiningPartedLayer.SelectedIndex = 0;
        }

        /// <summary>
        /// The upper-neighbour checkbox is shown only for the second mining method (index 1), but
        /// Next still reads its value when it is hidden.
        /// </summary>
        private void cboMiningMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboMiningMethod.SelectedIndex == 1)
            {
                chkIsUpperNearWkMininged.Visible = true;
            }
            else
            {
                chkIsUpperNearWkMininged.Visible = false;
            }
        }

        /// <summary>
        /// Validates and stores X, then Y, then saves through SaveToDB. The blank test uses the raw
        /// text while TryParse gets the trimmed text, so input of spaces only is also rejected. An
        /// invalid Y returns after PosX is already stored. If SaveToDB returns false, this method
        /// shows no message and the form stays open, so the user can retry.
        /// </summary>
        private void wcWKRPara_FinishClick(object sender, EventArgs e)
        {
            double dblTmp = 0;
            if (txtX.Text == "" || !(double.TryParse(txtX.Text.Trim(), out dblTmp)))
            {
                MessageBox.Show("请合法输入X坐标", "系统提示", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                m_pCoalFaceGasRParaInfo.PosX = dblTmp;
            }
            if (txtY.Text == "" || !(double.TryParse(txtY.Text.Trim(), out dblTmp)))
            {
                MessageBox.Show("请合法输入Y坐标", "系统提示", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                m_pCoalFaceGasRParaInfo.PosY = dblTmp;
                if (m_pCoalFaceGasRParaInfo.SaveToDB())
                {
                    // OK tells a caller that showed this form as a dialog that the record was
                    // saved.
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Only a confirmed cancel closes the form, with DialogResult Cancel. Values already
        /// written into the parameter object are not saved.
        /// </summary>
        private void wcWKRPara_CancelClick(object sender, EventArgs e)
        {
            if (MessageBox.Show("确认退出?", "系统提示", 
                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Starts picking a point on the map form. It asks before showing a hidden map form and
        /// before switching the map to this record's seam, and returns if the user declines either.
        /// It then opens the seam's layers, installs a SelectPointInMap tool as the map control's
        /// current tool, and routes the tool's OnGetPoint event to pSelectPointInMap_OnGetPoint.
        /// </summary>
        private void btnSelectInMap_Click(object sender, EventArgs e)
        {
            if (!m_pfrmGGMSMapMain.Visible)
            {
                if (MessageBox.Show("当前操作需要打开地图操作界面，是否打开?", "系统提示",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }

            // EditorBus is read by reflection because the map form is held only as a plain Form.
            Type frmGGMSMapMainType = (m_pfrmGGMSMapMain as Form).GetType();
            PropertyInfo proInfo = frmGGMSMapMainType.GetProperty("EditorBus");
            IEditorBus pEditorBus = proInfo.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;
            // The switch prompt appears only when the map is editing some other, non-empty seam.
            // An empty current seam code opens this seam without asking.
            if (m_strCoalSeamCode != pEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode && pEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode.ToString() != "")
            {
                if (MessageBox.Show("当前操作需要在地图操作界面切换煤层,是否切换?", "系统提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }


            m_pfrmGGMSMapMain.Show();
            pEditorBus.CurEditorControllerUI.OpenCoalSeamMapLayers(m_strCoalSeamCode, "");
            SelectPointInMap pSelectPointInMap = new SelectPointInMap();
            // The tool gets the bus's snapping control and is created on the current edit map
            // control before it becomes the active tool.
            pSelectPointInMap.SnappingUIControl = pEditorBus.CurSnappingUIControl;
            pSelectPointInMap.OnGetPoint += new GetOnePointFromMapDelegate(pSelectPointInMap_OnGetPoint);
            pSelectPointInMap.OnCreate(pEditorBus.CurEditMapCtrl);
            pEditorBus.CurEditMapCtrl.CurrentTool = pSelectPointInMap;
            // When this form has no owner it is hidden and shown again as an owned window of the
            // map form, so it stays above the map while the user clicks. Hiding it first lets Show
            // take the owner.
            if (this.Owner == null)
            {
                this.Visible = false;
                this.Show(m_pfrmGGMSMapMain);
            }
        }
        /// <summary>
        /// Callback from the map tool: it writes the picked point with two decimals into the
        /// coordinate boxes. The values reach PosX and PosY only when Finish parses them.
        /// </summary>
        void pSelectPointInMap_OnGetPoint(IPoint pNewPoint)
        {
            this.txtX.Text = pNewPoint.X.ToString("0.00");
            this.txtY.Text = pNewPoint.Y.ToString("0.00");
        }
        #endregion

    }
}
