/*
 * Predicts a coal thickness or soft layer thickness value at a point whose X/Y coordinates are
 * typed in or picked on the map. A PointGasValueForecastOperater is built for the seam code at
 * construction. Each calculation or data reload is sent to it with the type chosen by the radio
 * buttons, always with the original state and no forecast method. Map picking installs a
 * point-selection tool on the shared map control, and closing the form clears that tool.
 */
using System;
using System.Windows.Forms;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public partial class frmOtherPointGasValue : Form
    {
        private string m_strCoalSeamCode = "";
        private AxMapControl m_pMapControl = null;
        private Form m_pfrmGGMSMapMain = null;
        /// <summary>
        /// Created once per form for the seam code and reused by both the calculate and reload
        /// buttons.
        /// </summary>
        private PointGasValueForecastOperater m_pPointGasValueForecastOperater = null;

        private IXVOTEC.MSRP.EditorFramework.ISnappingUIControl m_pSnappingUIControl = null;

        public frmOtherPointGasValue(AxMapControl pMapControl, string strCoalSeamCode, Form pfrmGGMSMapMain, IXVOTEC.MSRP.EditorFramework.ISnappingUIControl pSnappingUIControl)
        {
            InitializeComponent();
            m_pPointGasValueForecastOperater = new PointGasValueForecastOperater(strCoalSeamCode);
            m_pMapControl = pMapControl;
            m_strCoalSeamCode = strCoalSeamCode;
            m_pfrmGGMSMapMain = pfrmGGMSMapMain;
            m_pSnappingUIControl = pSnappingUIControl;

            InitUIControl();

        }
        /// <summary>
        /// 设置X坐标
        /// </summary>
        public double XPos
        {
            // NumericUpDown throws on values outside its range, which is 0 to 100000000 here, so
            // negative or larger coordinates cannot be set.
            set { numericXValue.Value = Convert.ToDecimal(value); }
        }

        /// <summary>
        /// 设置Y坐标
        /// </summary>
        public double YPos
        {
            set { numericYValue.Value = Convert.ToDecimal(value); }
        }
        /// <summary>
        /// 得到煤层编码
        /// </summary>
        public string CoalSeamCode
        {
            get { return m_strCoalSeamCode; }
        }
        /// <summary>
        ///初始化UIControl
        /// </summary>
        private void InitUIControl()
        {
            rbCoalThick.Checked = true;
        }

        /// <summary>
        /// 图选坐标
        /// </summary>
        private void btnInputCoorFromMap_Click(object sender, EventArgs e)
        {
            //选择图形命令
            SelectPointInMap pSelectPointInMap = new SelectPointInMap();
            // OnCreate binds the tool to the map before it becomes the current tool. The snapping
            // control is passed so that picked points can snap.
            pSelectPointInMap.OnCreate(m_pMapControl);
            //捕捉对象
            pSelectPointInMap.SnappingUIControl = m_pSnappingUIControl;
            m_pMapControl.CurrentTool = pSelectPointInMap;
            // Each click creates a new tool and handler. The handler fills both coordinate boxes
            // from the picked point.
            pSelectPointInMap.OnGetPoint += new IXVOTEC.MSRP.GGMS.GAPClient.GetOnePointFromMapDelegate(pSelectPointInMap_OnGetPoint);
        }
        /// <summary>
        /// 图选坐标
        /// </summary>
        /// <param name="pNewPoint">点坐标</param>
        private void pSelectPointInMap_OnGetPoint(IPoint pNewPoint)
        {
            //设置X
            numericXValue.Value = Convert.ToDecimal(pNewPoint.X);
            //设置Y
            numericYValue.Value = Convert.ToDecimal(pNewPoint.Y);
        }
        /// <summary>
        /// 窗口关闭
        /// </summary>
        private void frmAnyPointPressure_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the tool so the map stops sending clicks to the picking tool that writes into
            // this form.
            m_pMapControl.CurrentTool = null;
        }
        /// <summary>
        /// 关闭
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bntExcuteAnyPressure_Click(object sender, EventArgs e)
        {
            double dblX = Convert.ToDouble(numericXValue.Value);
            double dblY = Convert.ToDouble(numericYValue.Value);

            IPoint pPoint = new PointClass();

            pPoint.X = dblX;
            pPoint.Y = dblY;

            EnumGasValueType eEnumGasValueType;

            if (rbCoalThick.Checked)
            {
                eEnumGasValueType = EnumGasValueType.CoalThick;
            }
            else
                eEnumGasValueType = EnumGasValueType.SoftLayerThick;

            // The button is disabled for the whole synchronous call and re-enabled once the result
            // is shown.
            bntExcuteAnyPressure.Enabled = false;

            double dblValue = m_pPointGasValueForecastOperater.GetGasValue(pPoint, eEnumGasValueType, EnumGAPGasValueForecastState.OriginalState, EnumGasValueForecastMethod.None);
            // Shown with two decimals, in the metre unit given by the label.
            txtAnyPressure.Text = dblValue.ToString("0.00");

            bntExcuteAnyPressure.Enabled = true;
        }

        private void btnReLoadTin_Click(object sender, EventArgs e)
        {
            EnumGasValueType eEnumGasValueType;

            if (rbCoalThick.Checked)
            {
                eEnumGasValueType = EnumGasValueType.CoalThick;
            }
            else
                eEnumGasValueType = EnumGasValueType.SoftLayerThick;


            btnReLoadTin.Enabled = false;

            // Reloads the operator's data for the selected type, using the same state and method
            // as the calculation.
            m_pPointGasValueForecastOperater.ReLoadTin(eEnumGasValueType, EnumGAPGasValueForecastState.OriginalState, EnumGasValueForecastMethod.None);

            btnReLoadTin.Enabled = true;
        }
    }
}
