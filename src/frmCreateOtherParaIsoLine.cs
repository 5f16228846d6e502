/*
 * Dialog that builds contour lines of coal thickness, or soft-layer thickness, for one coal seam
 * code. Both buttons pass the chosen value type to a single GasValuesDirectIsolineBuilder made in
 * the constructor, with no forecast method and the original state. Generating contours also uses
 * the interval from nudInterval.
 */
using System;
using System.Windows.Forms;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using ESRI.ArcGIS.Geodatabase;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 生成甲烷以外的参数的等值线
    /// </summary>
    public partial class frmCreateOtherParaIsoLine : Form
    {
        /// <summary>
        /// Seam code passed in by the caller; the builder receives it at construction.
        /// </summary>
        private string m_strCoalSeamCode = "";
        private ESRI.ArcGIS.Controls.AxMapControl m_pMapControl = null;
        private Form m_pfrmGGMSMapMain = null;
        private GasValuesDirectIsolineBuilder m_pGasValuesDirectIsolineBuilder = null;

        #region 类成员方法


        /// <summary>
        /// 构造方法
        /// </summary>
        public frmCreateOtherParaIsoLine(ESRI.ArcGIS.Controls.AxMapControl pMapControl,
            string strCoalSeamCode,Form pfrmGGMSMapMain)
        {
            InitializeComponent();
            this.m_pMapControl = pMapControl;
            this.m_strCoalSeamCode = strCoalSeamCode;
            this.m_pfrmGGMSMapMain = pfrmGGMSMapMain;
            // One builder per dialog, reused by both buttons, so repeated clicks work on the same
            // seam code and main form.
            m_pGasValuesDirectIsolineBuilder = new GasValuesDirectIsolineBuilder(strCoalSeamCode, pfrmGGMSMapMain);
        }
        #endregion

        #region 事件方法

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        ///  生成等值线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreatAllCoalSeamGeoCell_Click(object sender, EventArgs e)
        {
            // The spin box allows zero, so a zero interval reaches this check and is rejected
            // before any contour work starts.
            double dIterval = Convert.ToDouble(nudInterval.Value);
            if (dIterval <= 0)
            {
                MessageBox.Show("间隔值不能为0,请正确输入！", "系统提示", MessageBoxButtons.OK);
                return;
            }
            EnumGasValueType enGaValueType;
            // rbsoftLayerThick starts disabled in the designer, so coal thickness is the value
            // type unless that option is enabled.
            if (rbCoalThick.Checked)
            {
                enGaValueType = EnumGasValueType.CoalThick;
            }
            else
            {
                enGaValueType = EnumGasValueType.SoftLayerThick;
            }
            // The button stays disabled while the contour build runs synchronously, so it cannot
            // be clicked again until the success message is closed.
            btnCreatAllCoalSeamGeoCell.Enabled = false;
            m_pGasValuesDirectIsolineBuilder.CreateIsoLine(dIterval, enGaValueType,
                EnumGasValueForecastMethod.None,EnumGAPGasValueForecastState.OriginalState);
            MessageBox.Show("操作成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            btnCreatAllCoalSeamGeoCell.Enabled = true;
        }

        /// <summary>
        /// 重载后台数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReLoadTin_Click(object sender, EventArgs e)
        {
            btnReLoadTin.Enabled = false;
            //先判断是哪种计算方式
            EnumGasValueType enGaValueType;
            if (rbCoalThick.Checked)
            {
                enGaValueType = EnumGasValueType.CoalThick;
            }
            else
            {
                enGaValueType = EnumGasValueType.SoftLayerThick;
            }
            // ReLoadTin takes the forecast state before the forecast method, the reverse of
            // CreateIsoLine's order.
            m_pGasValuesDirectIsolineBuilder.ReLoadTin(enGaValueType, EnumGAPGasValueForecastState.OriginalState,
                EnumGasValueForecastMethod.None);
            MessageBox.Show("操作成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            btnReLoadTin.Enabled = true;
        }
        #endregion

    }

}
