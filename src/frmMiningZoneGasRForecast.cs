using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 功能名: frmMiningZoneGasRForecast.cs
    /// 功能: 采区相对瓦斯涌出量预测
    /// </summary>
    public partial class frmMiningZoneGasRForecast : Form
    {
        /// <summary>
        /// 下拉框中的采区, 下拉框的序号就是列表的序号
        /// </summary>
        private List<MiningZoneInfo> m_lstMiningZoneInfo = null;

        private frmMiningZoneGasRForecast()
        {
            InitializeComponent();
            LoadMiningZoneToCbo();
        }

        /// <summary>
        /// 打开采区瓦斯涌出量预测界面
        /// </summary>
        public static void ShowMe()
        {
            using (frmMiningZoneGasRForecast pFrm = new frmMiningZoneGasRForecast())
            {
                pFrm.ShowDialog();
            }
        }

        /// <summary>
        /// 加载所有采区到下拉列表框中
        /// </summary>
        private void LoadMiningZoneToCbo()
        {
            m_lstMiningZoneInfo = MiningZoneInfo.GetAllMiningZoneInfoList();
            for (int i = 0; i < m_lstMiningZoneInfo.Count; i++)
            {
                cboMiningZone.Items.Add(m_lstMiningZoneInfo[i].Name);
            }
            if (cboMiningZone.Items.Count > 0)
            {
                cboMiningZone.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 预测所选采区的相对瓦斯涌出量
        /// </summary>
        private void btnCal_Click(object sender, EventArgs e)
        {
            if (cboMiningZone.SelectedIndex < 0)
            {
                MessageBox.Show("请先定义采区!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MiningZoneInfo pMiningZoneInfo = m_lstMiningZoneInfo[cboMiningZone.SelectedIndex];
            txtQRelatively.Text = MiningZoneInfo.CalMiningZoneQRelatively(pMiningZoneInfo).ToString("0.00");
        }

        /// <summary>
        /// 换了采区后清除上一个采区的预测结果
        /// </summary>
        private void cboMiningZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtQRelatively.Text = "";
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
