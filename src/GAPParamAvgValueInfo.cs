/*
 * Averages ten coal-sample attributes over the reliable samples, optionally limited to a polygon,
 * and exposes the results as read-only properties. The private constructor forces creation through
 * the static factory. The factory runs the averaging helper once for the region and, only if some
 * field had no values there, once more for the whole layer. Between these steps, NaN marks a
 * missing average, and it is replaced by the layer value or 0 before storing. The order of the
 * field-name array fixes the indexes 0 to 9 that the factory maps onto the fields.
 */
using System;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 煤层瓦斯参数平均值: 区域内可靠煤样点(RELIABILITY=1)的吸附常数、工业分析指标与区域预测指标的平均值
    /// </summary>
    public class GAPParamAvgValueInfo
    {
        /// <summary>
        /// 可靠煤样点的条件(与各预测取测点的条件相同)
        /// </summary>
        private const string CReliableWhereClause = "RELIABILITY=1";

        /// <summary>
        /// 参加平均的煤样字段, 依次为 a, b, Aad, Mad, f0, ARD, Vdaf, T, ΔP, f
        /// </summary>
        private static readonly string[] CAvgFieldNames = new string[] { "CH4A", "CH4B", "AAD", "MAD", "F0", "ARD", "VADF", "T", "DELTAP", "LOOSEFIRM" };

        /// <summary>
        /// These fields default to 0 and stay 0 when the layer or its feature class is missing.
        /// </summary>
        private double m_dblA = 0;
        private double m_dblB = 0;
        private double m_dblAad = 0;
        private double m_dblMad = 0;
        private double m_dblF0 = 0;
        private double m_dblARD = 0;
        private double m_dblVdaf = 0;
        private double m_dblT = 0;
        private double m_dblDeltaP = 0;
        private double m_dblLooseFirm = 0;

        private GAPParamAvgValueInfo()
        {
        }

        /// <summary>
        /// 求煤样点图层中可靠煤样的参数平均值. 给出多边形时只取多边形内的煤样(多边形边界上的不计);
        /// 多边形内没有某项参数值时, 该项取全图层可靠煤样的平均值; 全图层也没有时为0.
        /// 多边形为null时取全图层
        /// </summary>
        /// <param name="pCoalSampleFeatureLayer">煤样点图层</param>
        /// <param name="pPolygon">区域多边形, 可为null</param>
        /// <returns>参数平均值</returns>
        public static GAPParamAvgValueInfo GetGAPParamAvgValueInfo(IFeatureLayer pCoalSampleFeatureLayer, IPolygon pPolygon)
        {
            GAPParamAvgValueInfo pGAPParamAvgValueInfo = new GAPParamAvgValueInfo();
            // A missing layer or feature class returns an object with every value 0, not null.
            if (pCoalSampleFeatureLayer == null || pCoalSampleFeatureLayer.FeatureClass == null)
                return pGAPParamAvgValueInfo;

            IFeatureClass pFeatureClass = pCoalSampleFeatureLayer.FeatureClass;
            double[] arrAvgValues = CalFieldAvgValues(pFeatureClass, pPolygon);
            double[] arrLayerAvgValues = null;
            // The fallback is decided per field, so one parameter can come from the region and
            // another from the whole layer.
            for (int i = 0; i < arrAvgValues.Length; i++)
            {
                if (double.IsNaN(arrAvgValues[i]))
                {
                    //区域内无该项参数值时取全图层的平均值
                    if (arrLayerAvgValues == null)
                        arrLayerAvgValues = (pPolygon == null) ? arrAvgValues : CalFieldAvgValues(pFeatureClass, null);
                    // A field with no value anywhere in the layer becomes 0.
                    arrAvgValues[i] = double.IsNaN(arrLayerAvgValues[i]) ? 0 : arrLayerAvgValues[i];
                }
            }

            // These indexes follow the order of CAvgFieldNames, so reordering one requires
            // reordering the other.
            pGAPParamAvgValueInfo.m_dblA = arrAvgValues[0];
            pGAPParamAvgValueInfo.m_dblB = arrAvgValues[1];
            pGAPParamAvgValueInfo.m_dblAad = arrAvgValues[2];
            pGAPParamAvgValueInfo.m_dblMad = arrAvgValues[3];
            pGAPParamAvgValueInfo.m_dblF0 = arrAvgValues[4];
            pGAPParamAvgValueInfo.m_dblARD = arrAvgValues[5];
            pGAPParamAvgValueInfo.m_dblVdaf = arrAvgValues[6];
            pGAPParamAvgValueInfo.m_dblT = arrAvgValues[7];
            pGAPParamAvgValueInfo.m_dblDeltaP = arrAvgValues[8];
            pGAPParamAvgValueInfo.m_dblLooseFirm = arrAvgValues[9];
            return pGAPParamAvgValueInfo;
        }

        /// <summary>
        /// 各参数字段在可靠煤样上的平均值(空值不计); 没有值的字段为NaN
        /// </summary>
        private static double[] CalFieldAvgValues(IFeatureClass pFeatureClass, IPolygon pPolygon)
        {
            int nFieldCount = CAvgFieldNames.Length;
            int[] arrFieldIndexes = new int[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                // FindField returns -1 for a field the class lacks. That field is skipped in the
                // loop, averages to NaN, and ends up as the layer value or 0.
                arrFieldIndexes[i] = pFeatureClass.Fields.FindField(CAvgFieldNames[i]);
            }
            double[] arrTotals = new double[nFieldCount];
            int[] arrCounts = new int[nFieldCount];

            IQueryFilter pQueryFilter = null;
            if (pPolygon != null)
            {
                ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                pSpatialFilter.Geometry = pPolygon;
                // Contains excludes samples that lie exactly on the polygon boundary.
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelContains;
                pQueryFilter = pSpatialFilter;
            }
            else
            {
                pQueryFilter = new QueryFilterClass();
            }
            // The reliability clause is set after the filter type is chosen, so it applies to both
            // the spatial and the plain query.
            pQueryFilter.WhereClause = CReliableWhereClause;

            IFeatureCursor pFeatureCursor = pFeatureClass.Search(pQueryFilter, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                for (int i = 0; i < nFieldCount; i++)
                {
                    if (arrFieldIndexes[i] < 0)
                        continue;
                    object pValue = pFeature.get_Value(arrFieldIndexes[i]);
                    // Null values are skipped for each field separately, so each field can average
                    // over a different number of samples.
                    if (pValue == null || pValue is DBNull)
                        continue;
                    arrTotals[i] += Convert.ToDouble(pValue);
                    arrCounts[i]++;
                }
                pFeature = pFeatureCursor.NextFeature();
            }

            double[] arrAvgValues = new double[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                // Example: two samples with values 3.0 and 5.0 give 4.0. A field with no counted
                // values gives NaN instead of dividing by zero.
                arrAvgValues[i] = (arrCounts[i] > 0) ? arrTotals[i] / arrCounts[i] : double.NaN;
            }
            return arrAvgValues;
        }

        /// <summary>
        /// 兰氏体积(吸附常数a, cm³/g)
        /// </summary>
        public double a
        {
            get { return m_dblA; }
        }

        /// <summary>
        /// 兰氏压力倒数(吸附常数b, MPa⁻¹)
        /// </summary>
        public double b
        {
            get { return m_dblB; }
        }

        /// <summary>
        /// 灰分(%)
        /// </summary>
        public double Aad
        {
            get { return m_dblAad; }
        }

        /// <summary>
        /// 水分(%)
        /// </summary>
        public double Mad
        {
            get { return m_dblMad; }
        }

        /// <summary>
        /// 孔隙率
        /// </summary>
        public double f0
        {
            get { return m_dblF0; }
        }

        /// <summary>
        /// 真密度
        /// </summary>
        public double ARD
        {
            get { return m_dblARD; }
        }

        /// <summary>
        /// 挥发分(%)
        /// </summary>
        public double Vdaf
        {
            get { return m_dblVdaf; }
        }

        /// <summary>
        /// 煤样原始温度(℃)
        /// </summary>
        public double T
        {
            get { return m_dblT; }
        }

        /// <summary>
        /// 瓦斯放散初速度ΔP
        /// </summary>
        public double DeltaP
        {
            get { return m_dblDeltaP; }
        }

        /// <summary>
        /// 坚固性系数f
        /// </summary>
        public double LooseFirm
        {
            get { return m_dblLooseFirm; }
        }
    }
}
