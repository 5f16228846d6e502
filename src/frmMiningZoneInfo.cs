using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.MSRPCommonSupportLib;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 功能名: frmMiningZoneInfo.cs
    /// 功能: 采区维护(采区代码、名称、日产量A0、采空区瓦斯涌出系数K)
    /// </summary>
    public partial class frmMiningZoneInfo : Form
    {
        /// <summary>
        /// 表格中的采区, 表格的行号就是列表的序号
        /// </summary>
        private List<MiningZoneInfo> m_lstMiningZoneInfo = null;

        private frmMiningZoneInfo()
        {
            InitializeComponent();
            LoadMiningZoneToGrid();
        }

        /// <summary>
        /// 打开采区维护界面, 关闭后返回采区个数(没有采区时为0)
        /// </summary>
        public static int ShowMe()
        {
            using (frmMiningZoneInfo pFrm = new frmMiningZoneInfo())
            {
                pFrm.ShowDialog();
            }
            return MiningZoneInfo.GetAllMiningZoneInfoList().Count;
        }

        #region 加载采区
        /// <summary>
        /// 加载所有采区到表格中
        /// </summary>
        private void LoadMiningZoneToGrid()
        {
            dgvMiningZone.Rows.Clear();
            m_lstMiningZoneInfo = MiningZoneInfo.GetAllMiningZoneInfoList();
            for (int i = 0; i < m_lstMiningZoneInfo.Count; i++)
            {
                MiningZoneInfo pMiningZoneInfo = m_lstMiningZoneInfo[i];
                dgvMiningZone.Rows.Add(pMiningZoneInfo.Code, pMiningZoneInfo.Name, pMiningZoneInfo.A0, pMiningZoneInfo.K);
            }
        }

        /// <summary>
        /// 选中行的采区, 没有选中时为null
        /// </summary>
        private MiningZoneInfo GetSelectedMiningZone()
        {
            if (dgvMiningZone.SelectedRows.Count == 0) return null;
            return m_lstMiningZoneInfo[dgvMiningZone.SelectedRows[0].Index];
        }

        /// <summary>
        /// 选中采区后把它的值显示到文本框中
        /// </summary>
        private void dgvMiningZone_SelectionChanged(object sender, EventArgs e)
        {
            MiningZoneInfo pMiningZoneInfo = GetSelectedMiningZone();
            if (pMiningZoneInfo == null) return;
            txtCode.Text = pMiningZoneInfo.Code.ToString();
            txtName.Text = pMiningZoneInfo.Name;
            txtA0.Text = pMiningZoneInfo.A0.ToString();
            txtK.Text = pMiningZoneInfo.K.ToString();
        }
        #endregion

        #region 新增、修改、删除
        /// <summary>
        /// 验证文本框中的采区参数
        /// </summary>
        private bool ReadInput(out int nCode, out string strName, out double dblA0, out double dblK)
        {
            strName = txtName.Text.Trim();
            dblA0 = 0;
            dblK = 0;
            if (!int.TryParse(txtCode.Text.Trim(), out nCode))
            {
                MessageBox.Show("请合法输入采区代码", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCode.Focus();
                return false;
            }
            if (strName == "")
            {
                MessageBox.Show("请输入采区名称", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return false;
            }
            if (!double.TryParse(txtA0.Text.Trim(), out dblA0))
            {
                MessageBox.Show("请合法输入采区日产量A0", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtA0.Focus();
                return false;
            }
            if (!double.TryParse(txtK.Text.Trim(), out dblK))
            {
                MessageBox.Show("请合法输入采空区瓦斯涌出系数K", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtK.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 执行新增或修改采区的SQL(参数@Code,@Name,@A0,@K)
        /// </summary>
        private bool SaveMiningZone(string strSql, int nCode, string strName, double dblA0, double dblK)
        {
            try
            {
                using (SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
                {
                    pConn.Open();
                    SqlCommand pSqlComm = new SqlCommand(strSql, pConn);
                    pSqlComm.Parameters.AddWithValue("@Code", nCode);
                    pSqlComm.Parameters.AddWithValue("@Name", strName);
                    pSqlComm.Parameters.AddWithValue("@A0", dblA0);
                    pSqlComm.Parameters.AddWithValue("@K", dblK);
                    pSqlComm.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception err)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(err);
                MessageBox.Show("保存失败", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// 选中代码为nCode的采区所在的行
        /// </summary>
        private void SelectMiningZoneRow(int nCode)
        {
            for (int i = 0; i < m_lstMiningZoneInfo.Count; i++)
            {
                if (m_lstMiningZoneInfo[i].Code == nCode)
                {
                    dgvMiningZone.ClearSelection();
                    dgvMiningZone.Rows[i].Selected = true;
                    return;
                }
            }
        }

        /// <summary>
        /// 新增采区
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            int nCode;
            string strName;
            double dblA0, dblK;
            if (!ReadInput(out nCode, out strName, out dblA0, out dblK)) return;
            for (int i = 0; i < m_lstMiningZoneInfo.Count; i++)
            {
                if (m_lstMiningZoneInfo[i].Code == nCode)
                {
                    MessageBox.Show("采区代码已存在", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCode.Focus();
                    return;
                }
            }
            string strSql = "Insert Into " + ZipClassName.GetLayerFullName(EnumLayerName.MININGZONE_ASPECTRATIOFACTOR)
                + "(Code,Name,A0,K) Values(@Code,@Name,@A0,@K)";
            if (SaveMiningZone(strSql, nCode, strName, dblA0, dblK))
            {
                LoadMiningZoneToGrid();
                SelectMiningZoneRow(nCode);
            }
        }

        /// <summary>
        /// 修改选中的采区; 工作面按代码引用采区, 所以代码不能修改
        /// </summary>
        private void btnMod_Click(object sender, EventArgs e)
        {
            MiningZoneInfo pMiningZoneInfo = GetSelectedMiningZone();
            if (pMiningZoneInfo == null)
            {
                MessageBox.Show("请选择要修改的采区", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int nCode;
            string strName;
            double dblA0, dblK;
            if (!ReadInput(out nCode, out strName, out dblA0, out dblK)) return;
            if (nCode != pMiningZoneInfo.Code)
            {
                MessageBox.Show("采区代码不能修改", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCode.Text = pMiningZoneInfo.Code.ToString();
                return;
            }
            string strSql = "Update " + ZipClassName.GetLayerFullName(EnumLayerName.MININGZONE_ASPECTRATIOFACTOR)
                + " Set Name=@Name,A0=@A0,K=@K Where Code=@Code";
            if (SaveMiningZone(strSql, nCode, strName, dblA0, dblK))
            {
                LoadMiningZoneToGrid();
                SelectMiningZoneRow(nCode);
            }
        }

        /// <summary>
        /// 删除选中的采区
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            MiningZoneInfo pMiningZoneInfo = GetSelectedMiningZone();
            if (pMiningZoneInfo == null) return;
            if (MessageBox.Show("确实删除采区\"" + pMiningZoneInfo.Name + "\"吗?", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                using (SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
                {
                    pConn.Open();
                    string strSql = "Delete From " + ZipClassName.GetLayerFullName(EnumLayerName.MININGZONE_ASPECTRATIOFACTOR) + " Where Code=@Code";
                    SqlCommand pSqlComm = new SqlCommand(strSql, pConn);
                    pSqlComm.Parameters.AddWithValue("@Code", pMiningZoneInfo.Code);
                    pSqlComm.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(err);
                MessageBox.Show("删除失败", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            LoadMiningZoneToGrid();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
