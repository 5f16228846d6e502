/*
 * Lists gas emission prediction records for one coal seam and lets the user filter, add, edit,
 * delete, export and print them. LoadWorkFaceQInfoToGrid queries driving-face and coal-face
 * records, joins each to its mining zone, and binds the result through m_BindDS to both the grid
 * and the navigator. btnQry_Click filters that bound table in memory without re-querying. Every
 * entry or edit form opened here reports back through frmRPara_FormClosed, which reloads the table
 * and then reapplies the current filter; delete follows the same reload-then-filter order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using System.Drawing.Imaging;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public partial class frmGasRParaAndResult : Form
    {
        #region 构造函数及全局变量
        /// <summary>
        /// The parent form is passed on to every entry or edit form, and the seam code becomes the
        /// query parameter that limits the grid to one seam.
        /// </summary>
        public frmGasRParaAndResult(Form pfrmGGMSMapMain, string strCoalSeamCode)
        {
            //设置父窗口
            m_pfrmGGMSMapMain = pfrmGGMSMapMain;
            m_strCoalSeamCode = strCoalSeamCode;
            // Must run before the two loads, because they use the grid, navigator and combo box
            // that it creates.
            InitializeComponent();
            //加载工作面信息
            LoadWorkFaceQInfoToGrid();
            LoadMiningZoneToCbo();
        }
        #endregion

        #region 加载所有采区到下拉列表框中
        /// <summary>
        /// 加载所有采区到下拉列表框中
        /// </summary>
        private void LoadMiningZoneToCbo()
        {
            // Only zone names are added, because the filter in btnQry_Click compares the displayed
            // 所属采区 text with the combo text.
            List<MiningZoneInfo> listMiningZoneInfo = MiningZoneInfo.GetAllMiningZoneInfoList();
            for (int i = 0; i < listMiningZoneInfo.Count; i++)
            {
                MiningZoneInfo aMiningZoneInfo = listMiningZoneInfo[i];
                cboMiningZone.Items.Add(aMiningZoneInfo.Name);
            }
            if (cboMiningZone.Items.Count > 0)
            {
                // With no zones, no item is selected, so a zone filter compares against an empty
                // string and matches no joined row.
                cboMiningZone.SelectedIndex = 0;
            }
        }
        #endregion

        #region 定义掘进工作面瓦斯涌出量参数
        /// <summary>
        /// 定义掘进工作面瓦斯涌出量参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void slbInputJWkRPara_Click(object sender, EventArgs e)
        {
            //如果没有采区,则马上跳转到采区录入页面
            if (MiningZoneInfo.GetAllMiningZoneInfoList().Count == 0)
            {
                MessageBox.Show("请先定义采区!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // A result of 0 from the zone form cancels the command; any other result goes on
                // to open the entry form.
                if (frmMiningZoneInfo.ShowMe() == 0)
                {
                    return;
                }
            }
            // The two entry forms take the parent form and seam code in opposite orders, so check
            // each constructor before changing these calls.
            frmDugFaceRPara aFrm=new frmDugFaceRPara(m_pfrmGGMSMapMain, m_strCoalSeamCode);
            aFrm.FormClosed += new FormClosedEventHandler(frmRPara_FormClosed);
            aFrm.Show();
        }

        /// <summary>
        /// 处理录入瓦斯涌出量窗口关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmRPara_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Shared by every entry and edit form opened here, so it must work for both form
            // types.
            Form pForm = sender as Form;
            if (pForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Only an OK result reloads the table, and the filter is then reapplied to the new
                // rows; this form is restored and shown whatever the result.
                LoadWorkFaceQInfoToGrid();
                btnQry_Click(this, new EventArgs());
            }
            this.WindowState = FormWindowState.Normal;
            this.Show();
        }
        #endregion

        #region 定义采煤工作面瓦斯涌出量参数
        /// <summary>
        /// 定义采煤工作面瓦斯涌出量参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            //如果没有采区,则马上跳转到采区录入页面
            if (MiningZoneInfo.GetAllMiningZoneInfoList().Count == 0)
            {
                MessageBox.Show("请先定义采区!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (frmMiningZoneInfo.ShowMe() == 0)
                {
                    return;
                }
            }
            frmCoalFaceRPara aFrm = new frmCoalFaceRPara(m_strCoalSeamCode, m_pfrmGGMSMapMain);
            aFrm.FormClosed += new FormClosedEventHandler(frmRPara_FormClosed);
            aFrm.Show();
        }
        #endregion        
        
        #region 加载工作面名称等信息到DataGrid中
        /// <summary>
        /// 加载工作面名称等信息到DataGrid中
        /// </summary>
        private void LoadWorkFaceQInfoToGrid()
        {            
            try
            {
                String sLayerDugInfo = ZipClassName.GetLayerFullName(EnumLayerName.EnumLayerName_DugWkRPara);
                String sLayerCoalInfo = ZipClassName.GetLayerFullName(EnumLayerName.EnumLayerName_CoalWkRpara);
                String sLayerMiningZonePara = ZipClassName.GetLayerFullName(EnumLayerName.EnumLayerName_MiningZonePara);
                // Column aliases become the grid's column names, and btnQry_Click, btnMod_Click
                // and tsbDelete_Click look columns up by these exact strings. The literal 工作面类型
                // value records which table each row came from. Each branch is an inner join on
                // ToMiningZone, so a face whose zone code has no match is not listed, and UNION
                // drops identical rows.
                String strFullSql = "Select DugFaceCode as WorkFaceCode, WorkFaceName as 工作面名称,'掘进工作面' as 工作面类型,"
                    + "A as '平均日产量(t/d)',QRelatively as '相对涌出量(m³/t)',Name as 所属采区" 
                    + " From " + sLayerDugInfo + " As A"
                    + "," + sLayerMiningZonePara + " As B"
                    + " Where CoalSeamCode=@CoalSeamCode"
                    + " And A.ToMiningZone=B.Code"
                    + " Union "
                    + "Select CoalFaceCode as WorkFaceCode, WorkFaceName as 工作面名称,'采煤工作面' as 工作面类型," 
                    + "AvgDayOutPut as '平均日产量(t/d)',QRelatively as '相对涌出量(m³/t)',Name as 所属采区"
                    + " From " + sLayerCoalInfo + " As A"
                    + "," + sLayerMiningZonePara + " As B"
                    + " Where CoalSeamCode=@CoalSeamCode"
                    + " And A.ToMiningZone=B.Code";
                using (SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
                {
                    pConn.Open();
                    //利用Sqladapter添加数据
                    SqlDataAdapter pAdapter = new SqlDataAdapter(strFullSql, pConn);
                    // A null seam code is sent as an empty string, so no null parameter value is
                    // passed to the query.
                    pAdapter.SelectCommand.Parameters.AddWithValue("@CoalSeamCode", m_strCoalSeamCode ?? "");
                    DataSet pSet = new DataSet();
                    pAdapter.Fill(pSet);
                    //绑定datagridview
                    m_BindDS.DataSource = pSet.Tables[0];
                    dgvGasRParaAndResult.DataSource = m_BindDS;
                    bdNavigator.BindingSource = m_BindDS;
                    int iCount = pSet.Tables[0].Rows.Count;
                    // Edit needs a selected row, so it is disabled when the seam has no records;
                    // Delete is not toggled and checks the selection itself.
                    if (iCount == 0)
                        btnMod.Enabled = false;
                    else
                        btnMod.Enabled = true;
                }
                //隐藏工作面代码字段
                dgvGasRParaAndResult.Columns["WorkFaceCode"].Visible = false;
                dgvGasRParaAndResult.Columns["平均日产量(t/d)"].Width = 120;
                dgvGasRParaAndResult.Columns["相对涌出量(m³/t)"].Width = 125;
            }
            catch (Exception err)
            {
                IXVOTEC.MSRP.MSRPCommonSupportLib.EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(err);
            }
        }
        #endregion
        
        #region 按查询条件过滤工作面工作面
        /// <summary>
        /// 按查询条件过滤工作面工作面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQry_Click(object sender, EventArgs e)
        {
            m_BindDS.RemoveFilter();
            // The base clause excludes rows with an empty name and gives each optional clause an
            // expression to join onto. With the name box holding "12" and the type set to 掘进工作面,
            // the filter becomes 工作面名称<>'' And 工作面名称 like '%12%' And 工作面类型 ='掘进工作面'.
            string strFilter = "工作面名称<>''";
            if (chkWorkFaceName.Checked)
            {
                // Single quotes are doubled because the text is placed inside a quoted literal in
                // the DataView filter expression.
                strFilter += " And 工作面名称 like '%"+ txtWorkFaceName.Text.Trim().Replace("'", "''") +"%'";
            }
            if (chkWorkFaceType.Checked)
            {
                // The type text is not escaped; the drop-down list offers only the two fixed
                // values that the query also produces.
                strFilter += " And 工作面类型 ='" + cboWKType.Text.Trim() + "'";
            }
            if (chkToMiningZone.Checked)
            {
                strFilter += " And 所属采区 ='" + cboMiningZone.Text.Trim().Replace("'", "''") + "'";
            }
            m_BindDS.Filter = strFilter;
        }
        #endregion
        
        #region 修改涌出量预测结果
        /// <summary>
        /// 修改涌出量预测结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMod_Click(object sender, EventArgs e)
        {
            if (dgvGasRParaAndResult.SelectedRows.Count > 0)
            {
                // The hidden code and the type literal together choose both the form to open and
                // the table it refers to.
                int iWorkFaceCode = Convert.ToInt32(dgvGasRParaAndResult.SelectedRows[0].Cells["WorkFaceCode"].Value);
                if (dgvGasRParaAndResult.SelectedRows[0].Cells["工作面类型"].Value.ToString() == "掘进工作面")
                {
                    // Passing the existing code as the first argument opens the edit form for that
                    // record, unlike the new-record constructors.
                    frmDugFaceRPara aFrm = new frmDugFaceRPara(iWorkFaceCode, m_pfrmGGMSMapMain, m_strCoalSeamCode);
                    aFrm.FormClosed += new FormClosedEventHandler(frmRPara_FormClosed);
                    aFrm.Show();
                }
                else
                {
                    frmCoalFaceRPara aFrm = new frmCoalFaceRPara(iWorkFaceCode, m_pfrmGGMSMapMain, m_strCoalSeamCode);
                    aFrm.FormClosed += new FormClosedEventHandler(frmRPara_FormClosed);
                    aFrm.Show();
                }
            }
        }
        #endregion
        
        #region 进入采区维护界面
        /// <summary>
        /// 调用采区维护界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMiningZoneEdit_Click(object sender, EventArgs e)
        {
            frmMiningZoneInfo.ShowMe();
        }
        #endregion
        
        #region 退出窗口
        /// <summary>
        /// 退出窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExt_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
        
        #region 删除涌出量预测
        /// <summary>
        /// 删除涌出量预测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDelete_Click(object sender, EventArgs e)
        {
            // Confirmation comes before the selection check, so confirming with no row selected
            // deletes nothing.
            if (MessageBox.Show("确实删除此项记录吗?", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                if (dgvGasRParaAndResult.SelectedRows.Count > 0)
                {
                    int iWorkFaceCode = Convert.ToInt32(dgvGasRParaAndResult.SelectedRows[0].Cells["WorkFaceCode"].Value);
                    if (dgvGasRParaAndResult.SelectedRows[0].Cells["工作面类型"].Value.ToString() == "掘进工作面")
                    {
                        using (SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
                        {
                            pConn.Open();
                            // The code is an int, so the concatenated SQL holds only a numeric
                            // literal; the type column decides which table and key column are
                            // used.
                            String sFullSql = "Delete From " + ZipClassName.GetLayerFullName(EnumLayerName.EnumLayerName_DugWkRPara) + " Where DugFaceCode=" + iWorkFaceCode;
                            SqlCommand pSqlComm = new SqlCommand(sFullSql, pConn);
                            pSqlComm.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        using (SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
                        {
                            pConn.Open();
                            String sFullSql = "Delete From " + ZipClassName.GetLayerFullName(EnumLayerName.EnumLayerName_CoalWkRpara) + " Where CoalFaceCode=" + iWorkFaceCode;
                            SqlCommand pSqlComm = new SqlCommand(sFullSql, pConn);
                            pSqlComm.ExecuteNonQuery();
                        }
                    }
                    // Reloading replaces the bound table, and calling btnQry_Click afterwards
                    // applies the user's current filter to the new rows.
                    LoadWorkFaceQInfoToGrid();
                    btnQry_Click(this, new EventArgs());
                }
            }
        }
        #endregion
        
        #region 导出数据
        /// <summary>
        /// 导出数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The grid control and a report title are passed straight to the shared report helper.
            IXVOTEC.MSRP.CommonUI.SimpleReport.SimpleReport.ExportReport(this.dgvGasRParaAndResult, "涌出量预测结果");
        }
        #endregion
        
        #region 预览并打印
        /// <summary>
        /// 预览并打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspPreview_Click(object sender, EventArgs e)
        {
            IXVOTEC.MSRP.CommonUI.SimpleReport.SimpleReport.PreviewReport(this.dgvGasRParaAndResult, "涌出量预测结果");
        }
        #endregion
        
        #region 矿井瓦斯涌出量预测
        /// <summary>
        /// 矿井瓦斯涌出量预测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMineRPara_Click(object sender, EventArgs e)
        {
            // Unlike the face entry forms, the forecast forms are opened without a close handler,
            // so this grid is not reloaded when they close.
            frmMineGasRForecast.ShowMe();
        }

        private void btnWKNRPara_Click(object sender, EventArgs e)
        {
            // Bound to the 采区 item of the prediction drop-down, and opens the mining-zone forecast
            // form.
            frmMiningZoneGasRForecast.ShowMe();
        }
        #endregion

    }
}
