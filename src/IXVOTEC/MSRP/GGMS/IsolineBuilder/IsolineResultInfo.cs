using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.GGMS.IsolineBuilder
{
    /// <summary>
    /// 一条等值线的构建结果: 线及其等值
    /// </summary>
    public class IsolineResultInfo
    {
        private IPolyline m_pResultLine = null;
        private double m_dblIsoValue = 0;

        /// <summary>
        /// 构造等值线结果
        /// </summary>
        /// <param name="pResultLine">等值线</param>
        /// <param name="dblIsoValue">等值</param>
        /// <param name="IsValidLine">是否为有效的等值线(不保存, 无人读取)</param>
        /// <param name="IsNeedSave">是否需要保存到等值线图层(不保存, 无人读取)</param>
        public IsolineResultInfo(IPolyline pResultLine, double dblIsoValue, bool IsValidLine, bool IsNeedSave)
        {
            m_pResultLine = pResultLine;
            m_dblIsoValue = dblIsoValue;
        }

        /// <summary>
        /// 等值线
        /// </summary>
        public IPolyline ResultLine
        {
            get { return m_pResultLine; }
        }

        /// <summary>
        /// 等值
        /// </summary>
        public double IsoValue
        {
            get { return m_dblIsoValue; }
        }
    }
}
