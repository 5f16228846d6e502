/*
 * Carries three values as one serializable record: a coal seam code, a gas value forecast method
 * and a forecast state. The constructor sets all three together, and each can be replaced later
 * through its property.
 */
using System;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
	[Serializable]
	public class AreaDangerForecastInitInfo
	{
        private string m_strCoalSeamCode = "";
        private EnumGasValueForecastMethod m_pEnumGasValueForecastMethod;
        private EnumGAPGasValueForecastState m_pEnumGAPGasValueForecastState;
        /// <summary>
        /// Takes the values in field order and checks none of them, so a null seam code is stored
        /// as null and replaces the empty-string default.
        /// </summary>
        public AreaDangerForecastInitInfo(string CoalSeamCode, EnumGasValueForecastMethod pEnumGasValueForecastMethod,  EnumGAPGasValueForecastState pEnumGAPGasValueForecastState)
        {
            m_strCoalSeamCode = CoalSeamCode;
            m_pEnumGasValueForecastMethod=pEnumGasValueForecastMethod;
            m_pEnumGAPGasValueForecastState = pEnumGAPGasValueForecastState;
        }

        public string CoalSeamCode
        {
            get
            {
                return m_strCoalSeamCode;
            }
            set
            {
                m_strCoalSeamCode = value;
            }
        }

        public EnumGasValueForecastMethod EnumGasValueForecastMethod
        {
            get
            {
                return m_pEnumGasValueForecastMethod;
            }
            set
            {
                m_pEnumGasValueForecastMethod = value;
            }
        }

        public EnumGAPGasValueForecastState EnumGAPGasValueForecastState
        {
            get
            {
                return m_pEnumGAPGasValueForecastState;
            }
            set
            {
                m_pEnumGAPGasValueForecastState = value;
            }
        }
	}
}
