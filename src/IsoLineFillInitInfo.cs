/*
 * Carries the settings for filling between two isoline values for one coal seam: the value range,
 * the fill range and value types, the gas forecast method and state, and whether the fill is
 * classified. The class is marked Serializable, so instances can pass through .NET serialization.
 * The constructor sets every field. Afterwards the range, fill and forecast settings can be
 * changed through setters, while CoalSeamCode and IsClassification stay read-only.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    [Serializable]
    public class IsoLineFillInitInfo
    {
        /// <summary>
        /// No check is made that IsoValueFrom is below IsoValueTo; both values are stored exactly
        /// as given.
        /// </summary>
        public IsoLineFillInitInfo(double IsoValueFrom, double IsoValueTo, EnumFillRangeType pEnumFillRangeType, EnumFillValueType pEnumFillValueType
            , EnumGasValueForecastMethod pEnumGasValueForecastMethod, EnumGAPGasValueForecastState pEnumGAPGasValueForecastState
            , string CoalSeamCode, bool IsClassification)
        {
            m_strCoalSeamCode = CoalSeamCode;
            m_IsoValueFrom = IsoValueFrom;
            m_IsoValueTo = IsoValueTo;
            m_pEnumFillRangeType = pEnumFillRangeType;
            m_pEnumFillValueType = pEnumFillValueType;
            m_pEnumGasValueForecastMethod = pEnumGasValueForecastMethod;
            m_pEnumGAPGasValueForecastState = pEnumGAPGasValueForecastState;
            m_IsClassification = IsClassification;
        }
        private EnumFillRangeType m_pEnumFillRangeType;
        private EnumFillValueType m_pEnumFillValueType;
        private EnumGasValueForecastMethod m_pEnumGasValueForecastMethod;
        private EnumGAPGasValueForecastState m_pEnumGAPGasValueForecastState;
        /// <summary>
        /// These defaults are always overwritten, because the only constructor assigns every field.
        /// </summary>
        private string m_strCoalSeamCode = "";
        private Double m_IsoValueFrom = 0;
        private Double m_IsoValueTo = 0;
        private bool m_IsClassification = false;
        public double IsoValueFrom
        {
            get { return m_IsoValueFrom; }
            set { m_IsoValueFrom = value; }
        }
        public double IsoValueTo
        {
            get { return m_IsoValueTo; }
            set { m_IsoValueTo = value; }
        }
        public EnumFillRangeType FillRangeType
        {
            get { return m_pEnumFillRangeType; }
            set { m_pEnumFillRangeType = value; }
        }
        public EnumFillValueType FillValueType
        {
            get { return m_pEnumFillValueType; }
            set { m_pEnumFillValueType = value; }
        }
        public EnumGasValueForecastMethod EnumGasValueForecastMethod
        {
            get { return m_pEnumGasValueForecastMethod; }
            set { m_pEnumGasValueForecastMethod = value; }
        }
        public EnumGAPGasValueForecastState EnumGAPGasValueForecastState
        {
            get { return m_pEnumGAPGasValueForecastState; }
            set { m_pEnumGAPGasValueForecastState=value; }
        }
        public string CoalSeamCode
        {
            get { return m_strCoalSeamCode; }
        }
        public bool IsClassification
        {
            get { return m_IsClassification; }
        }
        /// <summary>
        /// All six out values are zeroed before the try block, so callers read 0 for each of them
        /// on every return path. A null map or cell feature returns false before any layer lookup,
        /// and any exception is also turned into false.
        /// </summary>
        public bool GetGasCForecastParam(IMap pMap, IFeature pSGeoCellFeat, string strCoalSeamName
           , out float sglParamA, out float sglParamB, out float sglParamAad, out float sglParamF, out float sglParamARD, out float sglParamMad)
        {
            sglParamA = 0;
            sglParamB = 0;
            sglParamAad = 0;
            sglParamF = 0;
            sglParamARD = 0;
            sglParamMad = 0;
            try
            {
                if (pSGeoCellFeat == null) return false;
                if (pMap == null) return false;

                string strLayerFullName = ZipClassName.GetLayerFullName(EnumLayerName.RECOVERABLERESERVE_ABSTRACT);
                return false;
            }
            catch
            {
                return false;
            }
        }

    
    }
}
