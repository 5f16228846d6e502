namespace IXVOTEC.MSRP.GGMS.IsolineBuilder
{
    /// <summary>
    /// 格网结点在格网索引表中的位置(列号, 行号)
    /// </summary>
    public class GridPointLocationInfo
    {
        private int m_nArrayXIdx = 0;
        private int m_nArrayYIdx = 0;

        /// <summary>
        /// 构造格网结点位置
        /// </summary>
        /// <param name="nArrayXIdx">X 方向(列)索引</param>
        /// <param name="nArrayYIdx">Y 方向(行)索引</param>
        public GridPointLocationInfo(int nArrayXIdx, int nArrayYIdx)
        {
            m_nArrayXIdx = nArrayXIdx;
            m_nArrayYIdx = nArrayYIdx;
        }

        /// <summary>
        /// X 方向(列)索引
        /// </summary>
        public int ArrayXIdx
        {
            get { return m_nArrayXIdx; }
        }

        /// <summary>
        /// Y 方向(行)索引
        /// </summary>
        public int ArrayYIdx
        {
            get { return m_nArrayYIdx; }
        }
    }
}
