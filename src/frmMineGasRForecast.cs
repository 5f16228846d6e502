using System;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 功能名: frmMineGasRForecast.cs
    /// 功能: 矿井相对瓦斯涌出量预测
    /// </summary>
    public partial class frmMineGasRForecast : Form
    {
        private frmMineGasRForecast()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 打开矿井瓦斯涌出量预测界面
        /// </summary>
        public static void ShowMe()
        {
            using (frmMineGasRForecast pFrm = new frmMineGasRForecast())
            {
                pFrm.ShowDialog();
            }
        }

        /// <summary>
        /// 按用户给出的已采采区采空区瓦斯涌出系数预测矿井相对瓦斯涌出量
        /// </summary>
        private void btnCal_Click(object sender, EventArgs e)
        {
            double dblK = 0;
            if (!double.TryParse(txtK.Text.Trim(), out dblK) || dblK <= 0)
            {
                MessageBox.Show("请合法输入已采采区采空区瓦斯涌出系数", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtK.Focus();
                return;
            }
            txtQRelatively.Text = MiningZoneInfo.CalMineQRelatively(dblK).ToString("0.00");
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
