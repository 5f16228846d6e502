// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): GeometryBagClass, an ordered collection of
// geometries of any kind that can also be walked as an IEnumGeometry (e.g. for ConstructUnion).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ESRI.ArcGIS.Geometry
{
    public class GeometryBagClass : GeometryBase, IGeometryBag, IGeometryCollection, IEnumGeometry
    {
        private readonly List<IGeometry> m_lstGeometries = new List<IGeometry>();
        private int m_nEnumIndex;

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryBag; } }

        /// <summary>The highest dimension of the members.</summary>
        public override esriGeometryDimension Dimension
        {
            get
            {
                esriGeometryDimension eDimension = esriGeometryDimension.esriGeometryNoDimension;
                foreach (IGeometry pGeometry in m_lstGeometries)
                {
                    GeometryBase pBase = pGeometry as GeometryBase;
                    if (pBase != null && pBase.Dimension > eDimension) eDimension = pBase.Dimension;
                }
                return eDimension;
            }
        }

        public override bool IsEmpty { get { return m_lstGeometries.Count == 0; } }

        internal override void SetEmpty()
        {
            m_lstGeometries.Clear();
        }

        internal override void ForEachVertex(Action<PointClass> pAction)
        {
            foreach (IGeometry pGeometry in m_lstGeometries)
            {
                GeometryBase pBase = pGeometry as GeometryBase;
                if (pBase != null) pBase.ForEachVertex(pAction);
            }
        }

        internal override NetTopologySuite.Geometries.Geometry ToNtsGeometry()
        {
            List<NetTopologySuite.Geometries.Geometry> lstParts = new List<NetTopologySuite.Geometries.Geometry>();
            foreach (IGeometry pGeometry in m_lstGeometries)
                lstParts.Add(NtsBridge.ToNts(pGeometry));
            return NtsBridge.Factory.CreateGeometryCollection(lstParts.ToArray());
        }

        internal override void SetFromNts(NetTopologySuite.Geometries.Geometry pGeometry)
        {
            m_lstGeometries.Clear();
            if (pGeometry == null) return;
            for (int i = 0; i < pGeometry.NumGeometries; i++)
            {
                IGeometry pMember = NtsBridge.FromNts(pGeometry.GetGeometryN(i));
                ((GeometryBase)pMember).m_pSpatialReference = m_pSpatialReference;
                m_lstGeometries.Add(pMember);
            }
        }

        #region IGeometryCollection

        public int GeometryCount { get { return m_lstGeometries.Count; } }

        public IGeometry get_Geometry(int Index)
        {
            return m_lstGeometries[Index];
        }

        /// <summary>Adds the geometry itself (a reference, as the engine does) at the end or at the index given.</summary>
        public void AddGeometry(IGeometry inGeometry, ref object before, ref object after)
        {
            bool bBefore = before != null && before != Type.Missing && !(before is Missing);
            bool bAfter = after != null && after != Type.Missing && !(after is Missing);
            if (bBefore) m_lstGeometries.Insert(Convert.ToInt32(before), inGeometry);
            else if (bAfter) m_lstGeometries.Insert(Convert.ToInt32(after) + 1, inGeometry);
            else m_lstGeometries.Add(inGeometry);
        }

        /// <summary>Adds each geometry of the collection at the end.</summary>
        public void AddGeometryCollection(IGeometryCollection newGeometries)
        {
            for (int i = 0; i < newGeometries.GeometryCount; i++) m_lstGeometries.Add(newGeometries.get_Geometry(i));
        }

        #endregion

        #region IEnumGeometry

        public IGeometry Next()
        {
            if (m_nEnumIndex >= m_lstGeometries.Count) return null;
            return m_lstGeometries[m_nEnumIndex++];
        }

        public void Reset()
        {
            m_nEnumIndex = 0;
        }

        #endregion
    }
}
