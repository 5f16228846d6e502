/*
 * Holds the state of one key point: an index, a depth, an ESRI IPoint location, a GasP value, an
 * IsCaled flag and a list of related integer indexes. The constructor sets index, depth and point
 * and starts an empty list, while IsCaled stays false and GasP stays 0.0 until a caller sets them.
 * The properties read and write their fields with no checks.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 气井阀点信息
    /// </summary>
    public class  GAPKeyPointInfo
    {
        /// <summary>
        /// 构造函数 
        /// </summary>
        /// <param name="indx"></param>
        /// <param name="Depth"></param>
        /// <param name="pPoint"></param>
        public GAPKeyPointInfo(int indx, double Depth, IPoint pPoint)
        {
            m_Depth = Depth;
            m_Index = indx;
            // Only the reference is kept, so later changes to that IPoint object show through
            // Point.
            m_pPoint = pPoint;
            // Created here so callers can add indexes at once without a null check.
            m_lstRelateGeoCells = new List<int>();
        }

        /// <summary>
        /// 索引
        /// </summary>
        private int m_Index = 0;

        public int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        /// <summary>
        /// 气井的深度
        /// </summary>
        private double m_Depth = 0.0;

        public double Depth
        {
            get { return m_Depth; }
            set { m_Depth = value; }
        }

        /// <summary>
        /// 气井的位置
        /// </summary>
        private IPoint m_pPoint = null;

        public IPoint Point
        {
            get { return m_pPoint; }
            set { m_pPoint = value; }
        }

        /// <summary>
        /// 是否已经计算
        /// </summary>
        private bool m_IsCaled = false;

        public bool IsCaled
        {
            get { return m_IsCaled; }
            set { m_IsCaled = value; }
        }
        /// <summary>
        /// 整正气井关联的地质单检索列表
        /// </summary>
        private List<int> m_lstRelateGeoCells = null;

        /// <summary>
        /// The setter accepts null, after which the getter returns null.
        /// </summary>
        public List<int> lstRelateGeoCells
        {
            get { return m_lstRelateGeoCells; }
            set { m_lstRelateGeoCells = value; }
        }


        /// <summary>
        /// 压力值
        /// </summary>
        private double m_GasP = 0.0;
        public double GasP
        {
            get { return m_GasP; }
            set { m_GasP = value; }
        }

    }
}
