using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.GGMS.IsolineBuilder
{
    /// <summary>
    /// 等值线构建的采样点: 点位(其 Z 为构建 TIN 所用的高程, 即参数值)
    /// </summary>
    public class SamplingPointInfo
    {
        private IPoint m_pPoint = null;

        /// <summary>
        /// 构造采样点
        /// </summary>
        /// <param name="pPoint">采样点位, 其 Z 值作为 TIN 的结点高程</param>
        /// <param name="dblSamplingValue">采样点的参数值(不保存, 无人读取)</param>
        public SamplingPointInfo(IPoint pPoint, double dblSamplingValue)
        {
            m_pPoint = pPoint;
        }

        /// <summary>
        /// 采样点位
        /// </summary>
        public IPoint Point
        {
            get { return m_pPoint; }
        }
    }
}
