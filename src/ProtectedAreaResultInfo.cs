/*
 * Holds one protected-area result, a polygon paired with the gas pressure inside it. Both values
 * are set only in the constructor and exposed through read-only properties. The polygon is kept as
 * the passed reference, so later changes to that object show through ProtectedArea.
 */
using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 保护层开采保护(卸压)区计算结果: 保护区范围及区内的瓦斯压力
    /// </summary>
    public class ProtectedAreaResultInfo
    {
        private IPolygon m_pProtectedArea = null;
        private double m_dblGasPressure = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pProtectedArea">保护区多边形</param>
        /// <param name="dblGasPressure">保护区内的瓦斯压力</param>
        public ProtectedAreaResultInfo(IPolygon pProtectedArea, double dblGasPressure)
        {
            m_pProtectedArea = pProtectedArea;
            m_dblGasPressure = dblGasPressure;
        }

        /// <summary>
        /// 保护区多边形
        /// </summary>
        public IPolygon ProtectedArea
        {
            get { return m_pProtectedArea; }
        }

        /// <summary>
        /// 保护区内的瓦斯压力
        /// </summary>
        public double GasPressure
        {
            get { return m_dblGasPressure; }
        }
    }
}
