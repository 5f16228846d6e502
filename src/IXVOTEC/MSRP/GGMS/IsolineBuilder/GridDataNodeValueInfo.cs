using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.GGMS.IsolineBuilder
{
    /// <summary>
    /// 插值格网的一个结点: 点位, 埋深, 参数值, 以及是否落在有效范围(如井田边界)内
    /// </summary>
    public class GridDataNodeValueInfo
    {
        private IPoint m_pPoint = null;
        private double m_dblDepth = 0;
        private double m_dblValue = 0;
        private bool m_IsWithinValidArea = false;

        /// <summary>
        /// 构造格网结点
        /// </summary>
        /// <param name="pPoint">结点点位</param>
        /// <param name="dblDepth">结点处煤层埋深</param>
        /// <param name="dblValue">结点处参数值</param>
        /// <param name="IsWithinValidArea">结点是否在有效范围内</param>
        public GridDataNodeValueInfo(IPoint pPoint, double dblDepth, double dblValue, bool IsWithinValidArea)
        {
            m_pPoint = pPoint;
            m_dblDepth = dblDepth;
            m_dblValue = dblValue;
            m_IsWithinValidArea = IsWithinValidArea;
        }

        /// <summary>
        /// 结点点位
        /// </summary>
        public IPoint esriPoint
        {
            get { return m_pPoint; }
        }

        /// <summary>
        /// 结点处煤层埋深
        /// </summary>
        public double Depth
        {
            get { return m_dblDepth; }
        }

        /// <summary>
        /// 结点处参数值
        /// </summary>
        public double Value
        {
            get { return m_dblValue; }
        }

        /// <summary>
        /// 结点是否在有效范围内; 范围外的结点不参与判断
        /// </summary>
        public bool IsWithinValidArea
        {
            get { return m_IsWithinValidArea; }
        }
    }
}
