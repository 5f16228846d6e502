/*
 * Collects the parameters of one dug working face in a dialog, computes its relative gas emission
 * and saves it through a DugFaceGasRParaInfo object. The first constructor starts a new record for
 * a coal seam, and the second loads an existing record by workface code and copies its values into
 * the text boxes. The calculate and save buttons both run ReadParaToInfo first, which checks the
 * boxes in a fixed order and writes each valid value into the shared parameter object. The map
 * button reaches the map form's editor bus by reflection and installs a point-picking tool whose
 * callback fills the X and Y boxes.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;

using IXVOTEC.MSRP.EditorFramework;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 功能名: frmDugFaceRPara.cs
    /// 功能: 掘进工作面录入瓦斯涌出量参数
    /// </summary>
    public partial class frmDugFaceRPara : Form
    {
        #region 成员变量

        /// <summary>
        /// 掘进工作面参数: 计算相对涌出量与保存都由它完成
        /// </summary>
        private DugFaceGasRParaInfo m_pDugFaceGasRParaInfo = null;
        /// <summary>
        /// Coal seam code supplied by the caller; before a point is picked, the map is switched to
        /// this seam.
        /// </summary>
        private string m_strCoalSeamCode = "";
        /// <summary>
        /// Map form whose EditorBus property is read by reflection; it is also used as owner when
        /// this dialog is shown again.
        /// </summary>
        private Form m_pfrmGGMSMapMain = null;
        /// <summary>
        /// Mining zones in the same order as the combo box items, so a combo index is also an index
        /// into this list.
        /// </summary>
        private List<MiningZoneInfo> m_lstMiningZoneInfo = null;
        #endregion

        #region 构造函数

        /// <summary>
        /// 新建掘进工作面
        /// </summary>
        /// <param name="pfrmGGMSMapMain">地图操作界面</param>
        /// <param name="strCoalSeamCode">煤层编码</param>
        public frmDugFaceRPara(Form pfrmGGMSMapMain, string strCoalSeamCode)
        {
            m_pfrmGGMSMapMain = pfrmGGMSMapMain;
            m_strCoalSeamCode = strCoalSeamCode;
            // Here the parameter object is created before InitializeComponent, the reverse of the
            // edit constructor; LoadMiningZoneToCbo(true) does not read it.
            m_pDugFaceGasRParaInfo = new DugFaceGasRParaInfo(strCoalSeamCode);
            InitializeComponent();
            // With bIsNew true no stored zone is compared, so the first mining zone, if there is
            // one, is preselected.
            LoadMiningZoneToCbo(true);
        }

        /// <summary>
        /// 修改掘进工作面: 按代码读出参数并显示在界面上
        /// </summary>
        /// <param name="nWorkFaceCode">掘进工作面代码</param>
        /// <param name="pfrmGGMSMapMain">地图操作界面</param>
        /// <param name="strCoalSeamCode">煤层编码</param>
        public frmDugFaceRPara(int nWorkFaceCode, Form pfrmGGMSMapMain, string strCoalSeamCode)
        {
            m_pfrmGGMSMapMain = pfrmGGMSMapMain;
            m_strCoalSeamCode = strCoalSeamCode;
            InitializeComponent();
            // Loading by workface code fills the object whose values the lines below copy into the
            // form.
            m_pDugFaceGasRParaInfo = new DugFaceGasRParaInfo(nWorkFaceCode);
            // 模型读出后才能按所属采区代码选中采区
            LoadMiningZoneToCbo(false);

            this.txtWKName.Text = m_pDugFaceGasRParaInfo.WorkFaceName;
            this.txtCoalThick.Text = m_pDugFaceGasRParaInfo.CoalThick.ToString();
            this.txtDepth.Text = m_pDugFaceGasRParaInfo.Depth.ToString();
            this.txtA.Text = m_pDugFaceGasRParaInfo.A.ToString();
            this.txtDugV.Text = m_pDugFaceGasRParaInfo.DugV.ToString();
            this.txtTunnLength.Text = m_pDugFaceGasRParaInfo.TunnLength.ToString();
            this.txtTunnWidth.Text = m_pDugFaceGasRParaInfo.TunnWidth.ToString();
            this.txtTunnHeight.Text = m_pDugFaceGasRParaInfo.TunnHeight.ToString();
            this.txtTunnArea.Text = m_pDugFaceGasRParaInfo.TunnArea.ToString();
            this.txtVadf.Text = m_pDugFaceGasRParaInfo.Vadf.ToString();
            this.txtSrcGasC.Text = m_pDugFaceGasRParaInfo.SrcGasC.ToString();
            this.txtLeftGasC.Text = m_pDugFaceGasRParaInfo.LeftGasC.ToString();
            this.txtARD.Text = m_pDugFaceGasRParaInfo.ARD.ToString();
            this.txtX.Text = m_pDugFaceGasRParaInfo.PosX.ToString();
            this.txtY.Text = m_pDugFaceGasRParaInfo.PosY.ToString();
            // Only the computed result is rounded to two decimals; the input values are shown with
            // default formatting.
            this.txtQRelatively.Text = m_pDugFaceGasRParaInfo.QRelatively.ToString("0.00");
        }

        /// <summary>
        /// 加载所有采区到下拉列表框中; 下拉框的序号就是m_lstMiningZoneInfo的序号
        /// </summary>
        private void LoadMiningZoneToCbo(bool bIsNew)
        {
            int nIndex = 0;
            // The list is fetched on each call and items are only appended, so the combo must
            // start empty; each constructor calls this once.
            m_lstMiningZoneInfo = MiningZoneInfo.GetAllMiningZoneInfoList();
            for (int i = 0; i < m_lstMiningZoneInfo.Count; i++)
            {
                MiningZoneInfo pMiningZoneInfo = m_lstMiningZoneInfo[i];
                cboToMiningZone.Items.Add(pMiningZoneInfo.Name);

                // In edit mode the item whose Code equals the stored ToMiningZone is selected; if
                // none matches, nIndex stays 0 and the first zone is selected.
                if (!bIsNew)
                {
                    if (pMiningZoneInfo.Code == m_pDugFaceGasRParaInfo.ToMiningZone)
                        nIndex = i;
                }
            }
            // With no mining zones nothing is selected, and ReadParaToInfo then refuses to
            // continue.
            if (cboToMiningZone.Items.Count > 0)
            {
                cboToMiningZone.SelectedIndex = nIndex;
            }
        }
        #endregion

        #region 参数读取
        /// <summary>
        /// 读取一个数值文本框; 不合法时提示并把焦点移到该文本框
        /// </summary>
        private bool GetDoubleValue(TextBox txtValue, string strCaption, out double dblValue)
        {
            // Blank text, or any text that double.TryParse rejects under the current culture,
            // yields 0, shows a warning naming strCaption and puts the focus on that box.
            if (txtValue.Text.Trim() == "" || !(double.TryParse(txtValue.Text.Trim(), out dblValue)))
            {
                dblValue = 0;
                MessageBox.Show("请合法输入" + strCaption, "系统提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtValue.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验证界面上的参数并写入掘进工作面参数对象, 全部合法时返回true
        /// </summary>
        private bool ReadParaToInfo()
        {
            double dblTmp = 0;
            //工作面名称
            if (txtWKName.Text.Trim() == "")
            {
                MessageBox.Show("请输入工作面名称", "系统提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtWKName.Focus();
                return false;
            }
            m_pDugFaceGasRParaInfo.WorkFaceName = txtWKName.Text.Trim();
            //所属采区
            if (cboToMiningZone.SelectedIndex < 0)
            {
                MessageBox.Show("请选择所属采区", "系统提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The combo index maps straight into the list built by LoadMiningZoneToCbo; for
            // example, index 2 stores m_lstMiningZoneInfo[2].Code.
            m_pDugFaceGasRParaInfo.ToMiningZone = m_lstMiningZoneInfo[cboToMiningZone.SelectedIndex].Code;

            // Fields are checked from top to bottom. When a later field fails, the earlier valid
            // values have already been written into the object, so a rejected attempt can leave it
            // partly updated.
            if (!GetDoubleValue(txtCoalThick, "煤层厚度", out dblTmp)) return false;
            m_pDugFaceGasRParaInfo.CoalThick = dblTmp;
            if (!GetDoubleValue(txtDepth, "平均埋深", out dblTmp)) return false;
            m_pDugFaceGasRParaInfo.Depth = dblTmp;
            // 日产量是计算公式的分母, 必须大于0
            if (!GetDoubleValue(txtA, "平均日产量", out dblTmp)) return false;
            if (dblTmp <= 0)
            {
                MessageBox.Show("平均日产量必须大于0", "系统提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtA.Focus();
                return false;
            }
            m_pDugFaceGasRParaInfo.A = dblTmp;
            // 掘进速度是计算公式的分母, 必须大于0
            if (!GetDoubleValue(txtDugV, "掘进速度", out dblTmp)) return false;
            if (dblTmp <= 0)
            {
                MessageBox.Show("掘进速度必须大于0", "系统提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDugV.Focus();
                return false;
            }
            m_pDugFaceGasRParaInfo.DugV = dblTmp;
            if (!GetDoubleValue(txtTunnLength, "巷道长度", out dblTmp)) return false;
            m_pDugFaceGasRParaInfo.TunnLength = dblTmp;
            if (!GetDoubleValue(txtTunnWidth, "巷道宽度", out dblTmp)) return false;
            m_pDugFaceGasRParaInfo.TunnWidth = dblTmp;
            if (!GetDoubleValue(txtTunnHeight, "巷道高度", out dblTmp)) return false;
            m_pDugFaceGasRParaInfo.TunnHeight = dblTmp;
            if (!GetDoubleValue(txtTunnArea, "巷道断面积", out dblTmp)) return false;
            m_pDugFaceGasRParaInfo.TunnArea = dblTmp;
            if (!GetDoubleValue(txtVadf, "煤的挥发分", out dblTmp)) return false;
            m_pDugFaceGasRParaInfo.Vadf = dblTmp;
            if (!GetDoubleValue(txtSrcGasC, "原始瓦斯含量", out dblTmp)) return false;
            m_pDugFaceGasRParaInfo.SrcGasC = dblTmp;
            if (!GetDoubleValue(txtLeftGasC, "残存瓦斯含量", out dblTmp)) return false;
            m_pDugFaceGasRParaInfo.LeftGasC = dblTmp;
            if (!GetDoubleValue(txtARD, "煤的密度", out dblTmp)) return false;
            m_pDugFaceGasRParaInfo.ARD = dblTmp;
            if (!GetDoubleValue(txtX, "X坐标", out dblTmp)) return false;
            m_pDugFaceGasRParaInfo.PosX = dblTmp;
            if (!GetDoubleValue(txtY, "Y坐标", out dblTmp)) return false;
            m_pDugFaceGasRParaInfo.PosY = dblTmp;
            return true;
        }
        #endregion

        #region event
        /// <summary>
        /// 计算相对瓦斯涌出量
        /// </summary>
        private void btnCal_Click(object sender, EventArgs e)
        {
            // Nothing is computed unless every field has passed validation.
            if (!ReadParaToInfo()) return;
            txtQRelatively.Text = m_pDugFaceGasRParaInfo.CalQRelatively().ToString("0.00");
        }

        /// <summary>
        /// 保存: 先按当前参数重新计算相对涌出量, 保存成功后以OK关闭
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!ReadParaToInfo()) return;
            // The value is recomputed from the parameters just read, so the box shows the result
            // for exactly the values being saved.
            txtQRelatively.Text = m_pDugFaceGasRParaInfo.CalQRelatively().ToString("0.00");
            // On failure the dialog stays open with the inputs intact, so the user can try again.
            if (m_pDugFaceGasRParaInfo.SaveToDB())
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("保存失败", "系统提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The caller sees Cancel and no data is written.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 在地图上选择工作面位置
        /// </summary>
        private void btnSelectInMap_Click(object sender, EventArgs e)
        {
            // If the user agrees, the map form is shown further below; answering No leaves
            // everything unchanged.
            if (!m_pfrmGGMSMapMain.Visible)
            {
                if (MessageBox.Show("当前操作需要打开地图操作界面，是否打开?", "系统提示",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }

            // The property is looked up by name, so any form that exposes an EditorBus property
            // returning an IEditorBus works here.
            Type frmGGMSMapMainType = (m_pfrmGGMSMapMain as Form).GetType();
            PropertyInfo proInfo = frmGGMSMapMainType.GetProperty("EditorBus");
            IEditorBus pEditorBus = proInfo.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;
            // The switch prompt appears only when the map already has a different coal seam open;
            // when the map's current code is empty, no prompt is shown.
            if (m_strCoalSeamCode != pEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode && pEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode.ToString() != "")
            {
                if (MessageBox.Show("当前操作需要在地图操作界面切换煤层,是否切换?", "系统提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }

            m_pfrmGGMSMapMain.Show();
            // After the prompts, the map opens this dialog's coal seam so that the point is picked
            // on the right layers.
            pEditorBus.CurEditorControllerUI.OpenCoalSeamMapLayers(m_strCoalSeamCode, "");
            // A new pick tool is created on every click and becomes the map's current tool,
            // replacing whichever tool was active.
            SelectPointInMap pSelectPointInMap = new SelectPointInMap();
            pSelectPointInMap.SnappingUIControl = pEditorBus.CurSnappingUIControl;
            pSelectPointInMap.OnGetPoint += new GetOnePointFromMapDelegate(pSelectPointInMap_OnGetPoint);
            pSelectPointInMap.OnCreate(pEditorBus.CurEditMapCtrl);
            pEditorBus.CurEditMapCtrl.CurrentTool = pSelectPointInMap;
            // 第一次图选时以地图窗口为所有者重新显示, 使本窗口停在地图之上
            if (this.Owner == null)
            {
                this.Visible = false;
                this.Show(m_pfrmGGMSMapMain);
            }
        }

        /// <summary>
        /// 接收地图上选中的点
        /// </summary>
        void pSelectPointInMap_OnGetPoint(IPoint pNewPoint)
        {
            // Coordinates are written with two decimals; ReadParaToInfo parses them back into PosX
            // and PosY on calculate or save.
            this.txtX.Text = pNewPoint.X.ToString("0.00");
            this.txtY.Text = pNewPoint.Y.ToString("0.00");
        }
        #endregion
    }
}
