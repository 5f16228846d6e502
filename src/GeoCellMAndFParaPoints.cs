/*
 * Builds a depth-to-value curve for one geological cell from measured points and uses it to
 * estimate gas pressure or gas content at other depths. The constructors filter the point features
 * by the fields the forecast method needs and pair each point's depth with its pressure or
 * content. They then call SortDepthAndCalM, which orders the pairs by depth and fills the slope
 * array that CalGasPByDepth reads with them. Key points live in a dictionary given to the second
 * constructor and are selected by the index list set through KeyPointsIndx, which must be assigned
 * before any key-point method; those methods rebuild the arrays, refit the curve and write
 * estimates back into the dictionary entries.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 计算地质单元M系数与阀值点P的类
    /// </summary>
    public class GeoCellMAndFParaPoints
    {
        private IFeature m_pGeoCellFeature;
        private IArray m_pArrayFPPoint;
        /// <summary>
        /// Value per point, gas pressure or gas content depending on the method, aligned index by
        /// index with m_FPPointDepth.
        /// </summary>
        private double[] m_FPPointP;
        private double[] m_FPPointDepth;
        /// <summary>
        /// Slopes: entry 0 runs from the GasRegolith reference to the shallowest point, entry i
        /// between points i-1 and i, and the extra last entry repeats the deepest slope.
        /// </summary>
        private double[] m_FPPointM;
        /// <summary>
        /// Keys into m_DicGAPKeyPointInfo, not positions in the point array.
        /// </summary>
        private List<int> m_KeyPoints;
        private IRasterLayer m_pRasterLayerGround;
        private IRasterLayer m_pRasterLayerCoalSeam;
        private IRasterLayer m_pRasterLayerDepth;
        private GAPForecastRuleSettingInfo m_GAPForecastRuleSettingInfo;
        /// <summary>
        /// Null after the first constructor, so key-point methods need an instance built by the
        /// second.
        /// </summary>
        private Dictionary<int,GAPKeyPointInfo> m_DicGAPKeyPointInfo;
        private EnumGasValueForecastMethod m_pEnumGasValueForecastMethod;
        /// <summary>
        /// Reads depth from a depth raster surface at each point. Points missing the fields the
        /// method needs are skipped and left out of the depth and value arrays.
        /// </summary>
        public GeoCellMAndFParaPoints(IFeature pFeatureGeoCell, IArray pArrayFPPoints, GAPForecastRuleSettingInfo pGAPForecastRuleSettingInfo, EnumGasValueForecastMethod pEnumGasValueForecastMethod, IRasterLayer pRasterLayerGround, IRasterLayer pRasterLayerCoalSeam, IRasterLayer pRasterLayerDepth)
        {
            m_pGeoCellFeature = null;
            m_pArrayFPPoint = null;
            m_KeyPoints = null;
            m_pRasterLayerGround = null;
            m_pRasterLayerCoalSeam = null;
            m_pRasterLayerDepth = null;
            m_GAPForecastRuleSettingInfo = null;
            m_DicGAPKeyPointInfo=null;
            m_pGeoCellFeature = pFeatureGeoCell;
            m_pRasterLayerCoalSeam = pRasterLayerCoalSeam;
            m_pRasterLayerGround = pRasterLayerGround;
            m_pRasterLayerDepth = pRasterLayerDepth;
            m_pEnumGasValueForecastMethod = pEnumGasValueForecastMethod;
            m_GAPForecastRuleSettingInfo = pGAPForecastRuleSettingInfo;
            m_pArrayFPPoint = pArrayFPPoints;
            // Band 0 of the depth raster becomes a surface whose elevation at a point is read as
            // that point's depth.
            IRasterSurface pRasterSurface = new RasterSurfaceClass();
            pRasterSurface.PutRaster(m_pRasterLayerDepth.Raster, 0);
            ISurface pSurface = pRasterSurface as ISurface;
            int i;
            int n = 0;
            IFeature pFeature;
            // With no input points the arrays stay null, so CalGasPByDepth cannot be used on this
            // instance.
            if (pArrayFPPoints.Count > 0)
            {
                m_FPPointDepth = new double[pArrayFPPoints.Count];
                // One slot longer than the points, to hold the slope used past the deepest point.
                m_FPPointM = new double[pArrayFPPoints.Count + 1];
                m_FPPointP = new double[pArrayFPPoints.Count];
                for (i = 0; i < m_pArrayFPPoint.Count; i++)
                {
                    pFeature = m_pArrayFPPoint.get_Element(i) as IFeature;
                    switch (pEnumGasValueForecastMethod)
                    {
                        case EnumGasValueForecastMethod.GasPDirectForecast:
                        case EnumGasValueForecastMethod.GasCFromPByCoalSampleParameter:
                        case EnumGasValueForecastMethod.GasCFromPByAdsorbConstant:
                            // Unlike IsValueMissing, this also requires the depth-related field to
                            // be filled, although the depth itself comes from the raster.
                            if ((pFeature.get_Value(pFeature.Fields.FindField("Elevation")).ToString() == "") || (pFeature.get_Value(pFeature.Fields.FindField("CH4PRESSURE")).ToString() == ""))
                                continue;
                            break;
                        case EnumGasValueForecastMethod.GasPFromCByAdsorbConstant:
                        case EnumGasValueForecastMethod.GasCDirectForecast:
                            if ((pFeature.get_Value(pFeature.Fields.FindField("appearCoaldepth")).ToString() == "") || (pFeature.get_Value(pFeature.Fields.FindField("AMENDGASCONTENT")).ToString() == ""))
                                continue;
                            break;
                    }
                    double depth=pSurface.GetElevation(pFeature.ShapeCopy as IPoint);
                    // n counts only kept points, so depth and value stay packed at the front of
                    // the arrays.
                    m_FPPointDepth[n] = depth;
                    double P = 0;
                    switch (pEnumGasValueForecastMethod)
                    {
                        case EnumGasValueForecastMethod.GasPDirectForecast:
                        case EnumGasValueForecastMethod.GasCFromPByCoalSampleParameter:
                        case EnumGasValueForecastMethod.GasCFromPByAdsorbConstant:
                            // The cast unboxes, so the field must hold a boxed double; any other
                            // stored type throws.
                            P = (double)pFeature.get_Value(pFeature.Fields.FindField("CH4PRESSURE"));
                            break;
                        case EnumGasValueForecastMethod.GasPFromCByAdsorbConstant:
                        case EnumGasValueForecastMethod.GasCDirectForecast:
                            P = (double)pFeature.get_Value(pFeature.Fields.FindField("AMENDGASCONTENT"));
                            break;
                    }
                    m_FPPointP[n] = P;
                    n++;
                }
                // Trims to the kept points; the slope array keeps its original length, and only
                // its first n + 1 entries get filled.
                Array.Resize(ref m_FPPointDepth, n);
                Array.Resize(ref m_FPPointP, n);
                // If every point was skipped, the arrays are empty and no curve is fitted.
                if (n > 0)
                    SortDepthAndCalM();
            }
        }

        /// <summary>
        /// Depth here comes from the ground and coal-seam rasters instead of a depth raster, and
        /// points with no value are skipped.
        /// </summary>
        public GeoCellMAndFParaPoints(IFeature pFeatureGeoCell, IArray pArrayFPPoints, Dictionary<int, GAPKeyPointInfo> DicGAPKeyPointInfo, GAPForecastRuleSettingInfo pGAPForecastRuleSettingInfo, EnumGasValueForecastMethod pEnumGasValueForecastMethod, IRasterLayer pRasterLayerGround, IRasterLayer pRasterLayerCoalSeam)
        {
            m_pGeoCellFeature = null;
            m_pArrayFPPoint = null;
            m_KeyPoints = null;
            m_pRasterLayerGround = null;
            m_pRasterLayerCoalSeam = null;
            m_pRasterLayerDepth = null;
            m_GAPForecastRuleSettingInfo = null;
            m_DicGAPKeyPointInfo = null;
            m_pGeoCellFeature = pFeatureGeoCell;
            m_pRasterLayerCoalSeam = pRasterLayerCoalSeam;
            m_pRasterLayerGround = pRasterLayerGround;
            m_GAPForecastRuleSettingInfo = pGAPForecastRuleSettingInfo;
            m_pEnumGasValueForecastMethod = pEnumGasValueForecastMethod;
            m_pArrayFPPoint = pArrayFPPoints;
            m_DicGAPKeyPointInfo = DicGAPKeyPointInfo;
            int i;
            int n = 0;
            IFeature pFeature;
            if (pArrayFPPoints.Count > 0)
            {
                m_FPPointDepth = new double[pArrayFPPoints.Count];
                m_FPPointM = new double[pArrayFPPoints.Count + 1];
                m_FPPointP = new double[pArrayFPPoints.Count];
                for (i = 0; i < m_pArrayFPPoint.Count; i++)
                {
                    pFeature = m_pArrayFPPoint.get_Element(i) as IFeature;
                    // Only the value field is checked here, so a point with an empty depth field
                    // is still used.
                    if (IsValueMissing(pFeature))
                        continue;
                    double depth = SpatialOpUtil.GetPointDepth(pFeature.ShapeCopy as IPoint, m_pRasterLayerGround, m_pRasterLayerCoalSeam);
                    m_FPPointDepth[n] = depth;
                    double P = 0;
                    switch (pEnumGasValueForecastMethod)
                    {
                        case EnumGasValueForecastMethod.GasPDirectForecast:
                        case EnumGasValueForecastMethod.GasCFromPByCoalSampleParameter:
                        case EnumGasValueForecastMethod.GasCFromPByAdsorbConstant:
                            P = (double)pFeature.get_Value(pFeature.Fields.FindField("CH4PRESSURE"));
                            break;
                        case EnumGasValueForecastMethod.GasPFromCByAdsorbConstant:
                        case EnumGasValueForecastMethod.GasCDirectForecast:
                            P = (double)pFeature.get_Value(pFeature.Fields.FindField("AMENDGASCONTENT"));
                            break;
                    }
                    m_FPPointP[n] = P;
                    n++;
                }
                Array.Resize(ref m_FPPointDepth, n);
                Array.Resize(ref m_FPPointP, n);
                if (n > 0)
                    SortDepthAndCalM();
            }
        }

        /// <summary>
        /// Evaluates the current curve at each selected key point's depth. A point estimated before
        /// is averaged with the new value (1.0 and 1.4 give 1.2); otherwise it takes the new value
        /// and is marked calculated. Each index must be a dictionary key.
        /// </summary>
        public void CalKeyPointsGasP()
        {
            for (int i = 0; i < m_KeyPoints.Count; i++)
            {
                GAPKeyPointInfo pGAPKeyPointInfo = m_DicGAPKeyPointInfo[m_KeyPoints[i]];
                double v = CalGasPByDepth(pGAPKeyPointInfo.Depth);
                if (pGAPKeyPointInfo.IsCaled == true)
                {
                    pGAPKeyPointInfo.GasP = (v+pGAPKeyPointInfo.GasP) / 2;
                }
                else
                {
                    pGAPKeyPointInfo.GasP = v;
                    pGAPKeyPointInfo.IsCaled = true;
                }
            }
        }

        /// <summary>
        /// Refits the curve from the other calculated key points only, leaving out the target and
        /// every measured point, then estimates the target from that curve, averaging with its
        /// previous value if it was already calculated. If no other key point is calculated,
        /// nothing changes.
        /// </summary>
        public void AddKeyPointsSortDepthAndCalM(int KeyPointIndex)
        {
            int iCaled=0;
            for (int i = 0; i < m_KeyPoints.Count; i++)
            {
                if (m_KeyPoints[i] == KeyPointIndex)
                    continue;
                if (m_DicGAPKeyPointInfo[m_KeyPoints[i]].IsCaled == true)
                {
                    iCaled++;
                }
            }
            if (iCaled > 0)
            {
                // M is resized with the points, holding iCaled + 1 entries.
                m_FPPointDepth = new double[iCaled];
                m_FPPointP = new double[iCaled];
                m_FPPointM = new double[iCaled + 1];
                // Reset so the second pass reuses the counter as the write position.
                iCaled = 0;
                for (int i = 0; i < m_KeyPoints.Count; i++)
                {
                    if (m_KeyPoints[i] == KeyPointIndex)
                        continue;
                    if (m_DicGAPKeyPointInfo[m_KeyPoints[i]].IsCaled == true)
                    {
                        m_FPPointDepth[iCaled] = m_DicGAPKeyPointInfo[m_KeyPoints[i]].Depth;
                        m_FPPointP[iCaled] = m_DicGAPKeyPointInfo[m_KeyPoints[i]].GasP;
                        iCaled++;
                    }
                }
                SortDepthAndCalM();
                double v=CalGasPByDepth(m_DicGAPKeyPointInfo[KeyPointIndex].Depth);
                if (m_DicGAPKeyPointInfo[KeyPointIndex].IsCaled == true)
                {
                    m_DicGAPKeyPointInfo[KeyPointIndex].GasP = (m_DicGAPKeyPointInfo[KeyPointIndex].GasP + v) / 2;
                }
                else
                {
                    m_DicGAPKeyPointInfo[KeyPointIndex].GasP=v;
                }
            }
        }

        /// <summary>
        /// Combines the measured points that have a value with every selected key point, calculated
        /// or not, and refits the curve over all of them; at least one point is needed in total,
        /// because fitting reads the first entry.
        /// </summary>
        public void AddAllFParaPointsAndKeyPointsSortDepthAndCalM()
        {
            m_FPPointDepth = new double[m_pArrayFPPoint.Count + m_KeyPoints.Count];
            m_FPPointP = new double[m_pArrayFPPoint.Count + m_KeyPoints.Count];
            m_FPPointM = new double[m_pArrayFPPoint.Count + m_KeyPoints.Count + 1];
            int i;
            IFeature pFeature;
            int n = 0;
            for (i = 0; i < m_pArrayFPPoint.Count; i++)
            {
                pFeature = m_pArrayFPPoint.get_Element(i) as IFeature;
                if (IsValueMissing(pFeature))
                    continue;
                double depth = SpatialOpUtil.GetPointDepth(pFeature.ShapeCopy as IPoint, m_pRasterLayerGround, m_pRasterLayerCoalSeam);
                m_FPPointDepth[n] = depth;
                double P = 0;
                switch (m_pEnumGasValueForecastMethod)
                {
                    case EnumGasValueForecastMethod.GasPDirectForecast:
                    case EnumGasValueForecastMethod.GasCFromPByCoalSampleParameter:
                    case EnumGasValueForecastMethod.GasCFromPByAdsorbConstant:
                        P = (double)pFeature.get_Value(pFeature.Fields.FindField("CH4PRESSURE"));
                        break;
                    case EnumGasValueForecastMethod.GasPFromCByAdsorbConstant:
                    case EnumGasValueForecastMethod.GasCDirectForecast:
                        P = (double)pFeature.get_Value(pFeature.Fields.FindField("AMENDGASCONTENT"));
                        break;
                }
                m_FPPointP[n] = P;
                n++;
            }
            for (int j = 0; j < m_KeyPoints.Count; j++)
            {
                // n carries on from the first loop, so key points are placed after the measured
                // points.
                m_FPPointDepth[n] = m_DicGAPKeyPointInfo[m_KeyPoints[j]].Depth;
                m_FPPointP[n] = m_DicGAPKeyPointInfo[m_KeyPoints[j]].GasP;
                n++;
            }
            // Trims the slots left empty by skipped measured points.
            Array.Resize(ref m_FPPointDepth, n);
            Array.Resize(ref m_FPPointP, n);
            SortDepthAndCalM();
        }

        /// <summary>
        /// True when the value field the method uses is empty.
        /// </summary>
        private bool IsValueMissing(IFeature pFeature)
        {
            switch (m_pEnumGasValueForecastMethod)
            {
                case EnumGasValueForecastMethod.GasPDirectForecast:
                case EnumGasValueForecastMethod.GasCFromPByCoalSampleParameter:
                case EnumGasValueForecastMethod.GasCFromPByAdsorbConstant:
                    // Convert.ToString turns both null and DBNull into an empty string, so either
                    // reads as missing.
                    return Convert.ToString(pFeature.get_Value(pFeature.Fields.FindField("CH4PRESSURE"))) == "";
                case EnumGasValueForecastMethod.GasPFromCByAdsorbConstant:
                case EnumGasValueForecastMethod.GasCDirectForecast:
                    return Convert.ToString(pFeature.get_Value(pFeature.Fields.FindField("AMENDGASCONTENT"))) == "";
            }
            // Methods outside these five count as present.
            return false;
        }

        /// <summary>
        /// Sorts the pairs by depth, then derives the slopes; depth and value are swapped together
        /// so each value stays with its depth. Requires at least one pair.
        /// </summary>
        private void SortDepthAndCalM()
        {
            for (int k = 0; k < m_FPPointDepth.Length; k++)
            {
                for (int j = k; j < m_FPPointDepth.Length; j++)
                {
                    if (m_FPPointDepth[k] > m_FPPointDepth[j])
                    {
                        double v = m_FPPointDepth[k];
                        m_FPPointDepth[k] = m_FPPointDepth[j];
                        m_FPPointDepth[j] = v;
                        double v1 = m_FPPointP[k];
                        m_FPPointP[k] = m_FPPointP[j];
                        m_FPPointP[j] = v1;
                    }
                }
            }
            // For example, a GasRegolith depth of 50 with pressure 0.2 and a shallowest point at
            // depth 250 with pressure 1.0 give 0.8 / 200 = 0.004.
            switch (m_pEnumGasValueForecastMethod)
            {
                case EnumGasValueForecastMethod.GasPDirectForecast:
                case EnumGasValueForecastMethod.GasCFromPByCoalSampleParameter:
                case EnumGasValueForecastMethod.GasCFromPByAdsorbConstant:
                    m_FPPointM[0] = (m_FPPointP[0] - m_GAPForecastRuleSettingInfo.GasRegolithPressure) / (m_FPPointDepth[0] - m_GAPForecastRuleSettingInfo.GasRegolithDepth);
                    break;
                case EnumGasValueForecastMethod.GasPFromCByAdsorbConstant:
                case EnumGasValueForecastMethod.GasCDirectForecast:
                    m_FPPointM[0] = (m_FPPointP[0] - m_GAPForecastRuleSettingInfo.GasRegolithContent) / (m_FPPointDepth[0] - m_GAPForecastRuleSettingInfo.GasRegolithDepth);
                    break;
            }
            // Two points at the same depth divide by zero here and give an infinite or NaN slope.
            for (int i = 1; i < m_FPPointDepth.Length; i++)
            {
                m_FPPointM[i] = (m_FPPointP[i] - m_FPPointP[i - 1]) / (m_FPPointDepth[i] - m_FPPointDepth[i - 1]);
            }
            // With one point this copies the reference slope, so the curve is a single line
            // through that point.
            m_FPPointM[m_FPPointDepth.Length] = m_FPPointM[m_FPPointDepth.Length - 1];
        }

        /// <summary>
        /// Outside the measured depths the curve is extended linearly: above the shallowest point
        /// with M[0], below the deepest with the repeated last slope. Between points i and i+1 it
        /// adds a squared term whose factor is the change in slope over the gap, so the curve meets
        /// point i+1 exactly.
        /// </summary>
        public double CalGasPByDepth(double Depth)
        {
            if (Depth <= m_FPPointDepth[0])
            {
                return (Depth - m_FPPointDepth[0]) * (m_FPPointM[0]) + m_FPPointP[0];
            }
            else if (Depth >= m_FPPointDepth[m_FPPointDepth.Length - 1])
            {
                return m_FPPointM[m_FPPointDepth.Length] * (Depth - m_FPPointDepth[m_FPPointDepth.Length - 1]) + m_FPPointP[m_FPPointDepth.Length - 1];
            }
            for (int i = 0; i < m_FPPointDepth.Length-1; i++)
            {
                if (Depth >= m_FPPointDepth[i] && Depth <= m_FPPointDepth[i + 1])
                {
                    // For example, depths 100 and 200 with values 1.0 and 1.5 and M[0] = 0.004
                    // give M[1] = 0.005 and m = 0.00001; depth 150 yields 1.0 + 50 * 0.004 + 2500
                    // * 0.00001 = 1.225, and depth 200 yields 1.5.
                    double m = (m_FPPointM[i + 1] - m_FPPointM[i]) / (m_FPPointDepth[i + 1] - m_FPPointDepth[i]);
                    return m_FPPointP[i] + (Depth - m_FPPointDepth[i]) * m_FPPointM[i] + (Depth - m_FPPointDepth[i]) * (Depth - m_FPPointDepth[i]) * m;
                }
            }
            // Reached when Depth is NaN, since every comparison above is then false.
            return 0;
        }

        /// <summary>
        /// Counts every input feature, including those skipped for missing values.
        /// </summary>
        public int FParaPointsCount
        {
            get
            {
                return m_pArrayFPPoint.Count;
            }
        }

        /// <summary>
        /// Must be set before the key-point methods, which index it without a null check.
        /// </summary>
        public List<int> KeyPointsIndx
        {
            get
            {
                return m_KeyPoints;
            }
            set
            {
                m_KeyPoints = value;
            }
        }
    }
}
