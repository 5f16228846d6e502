/*
 * Immutable settings object for one isoline build: the value range and step, gas value type,
 * forecast method and state, coal seam code and a clip flag. The two constructors pick the scope.
 * The one taking a GeoCellOID marks the build as per cell, and the other marks it as whole seam
 * and leaves GeoCellOID at zero. Fields are set only in the constructors, and properties only read
 * them, so an instance cannot change after creation.
 */
using System;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// Every field is an enum, string, double, bool or int, so serializers that honor this
    /// attribute can copy the whole object.
    /// </summary>
    [Serializable]
    public class IsoLineBuildInitInfo
    {
        /// <summary>
        /// Per-cell constructor: it stores GeoCellOID and sets the whole-seam flag to false. The
        /// range and interval are stored as given, without checking that From is at most To or that
        /// the interval is positive.
        /// </summary>
        public IsoLineBuildInitInfo(int GeoCellOID,double IsoValueFrom, double IsoValueTo, double IsoValueInterval, EnumGasValueType pEnumGasValueType, EnumGasValueForecastMethod pEnumGasValueForecastMethod, EnumGAPGasValueForecastState pEnumGAPGasValueForecastState, string CoalSeamCode,bool IsNeedClip)
        {
            this.m_IsoValueFrom = IsoValueFrom;
            this.m_IsoValueTo = IsoValueTo;
            this.m_IsoVlaueInterVal = IsoValueInterval;
            this.m_pEnumGasValueType = pEnumGasValueType;
            this.m_pEnumGasValueForecastMethod = pEnumGasValueForecastMethod;
            this.m_pEnumGAPGasValueForecastState = pEnumGAPGasValueForecastState;
            this.m_strCoalSeamCode = CoalSeamCode;
            this.m_GeoCellOID = GeoCellOID;
            this.m_IsNeedClip = IsNeedClip;
            this.m_IsBuildWholeCoalSeamIsoLines = false;
        }

        /// <summary>
        /// Whole-seam constructor: GeoCellOID is not assigned and keeps its initializer value of
        /// zero, and the whole-seam flag becomes true.
        /// </summary>
        public IsoLineBuildInitInfo(double IsoValueFrom, double IsoValueTo, double IsoValueInterval, EnumGasValueType pEnumGasValueType, EnumGasValueForecastMethod pEnumGasValueForecastMethod, EnumGAPGasValueForecastState pEnumGAPGasValueForecastState, string CoalSeamCode, bool IsNeedClip)
        {
            this.m_IsoValueFrom = IsoValueFrom;
            this.m_IsoValueTo = IsoValueTo;
            this.m_IsoVlaueInterVal = IsoValueInterval;
            this.m_pEnumGasValueType = pEnumGasValueType;
            this.m_pEnumGasValueForecastMethod = pEnumGasValueForecastMethod;
            this.m_pEnumGAPGasValueForecastState = pEnumGAPGasValueForecastState;
            this.m_strCoalSeamCode = CoalSeamCode;
            this.m_IsNeedClip = IsNeedClip;
            this.m_IsBuildWholeCoalSeamIsoLines = true;
        }

        #region 成员变量
        EnumGasValueType m_pEnumGasValueType;
        EnumGasValueForecastMethod m_pEnumGasValueForecastMethod;
        EnumGAPGasValueForecastState m_pEnumGAPGasValueForecastState;

        string m_strCoalSeamCode = "";
        double m_IsoValueFrom = 0;
        double m_IsoValueTo = 0;
        double m_IsoVlaueInterVal = 0;
        bool m_IsNeedClip = false;
        int m_GeoCellOID = 0;

        /// <summary>
        /// Chosen only by which constructor ran, so consumers should test it before using
        /// GeoCellOID.
        /// </summary>
        bool m_IsBuildWholeCoalSeamIsoLines = false;
        #endregion

        #region 属性封装
        public double IsoValueFrom
        {
            get { return m_IsoValueFrom; }
        }

        public double IsoValueTo
        {
            get { return m_IsoValueTo; }
        }

        public double IsoValueInterval
        {
            get { return m_IsoVlaueInterVal; }
        }

        public EnumGasValueType EnumGasValueType
        {
            get { return m_pEnumGasValueType; }
        }

        public EnumGasValueForecastMethod EnumGasValueForecastMethod
        {
            get { return m_pEnumGasValueForecastMethod; }
        }

        public EnumGAPGasValueForecastState EnumGAPGasValueForecastState
        {
            get { return m_pEnumGAPGasValueForecastState; }
        }

        public string CoalSeamCode
        {
            get { return m_strCoalSeamCode; }
        }

        /// <summary>
        /// Reads zero for instances built with the whole-seam constructor.
        /// </summary>
        public int GeoCellOID
        {
            get { return m_GeoCellOID; }
        }

        public bool IsBuildWholeCoalSeamIsoLines
        {
            get { return m_IsBuildWholeCoalSeamIsoLines; }
        }

        public bool IsNeedClip
        {
            get { return m_IsNeedClip; }
        }
        #endregion
    }
}
