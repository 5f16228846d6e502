// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): MultipointClass, an ordered set of points with Z.
// Intersect and Difference with a multipoint keep the points themselves (and so their Z values).
using System;
using System.Collections.Generic;
using System.Reflection;
using NetTopologySuite.Geometries;
using NetTopologySuite.Geometries.Prepared;

namespace ESRI.ArcGIS.Geometry
{
    public class MultipointClass : GeometryBase, IPointCollection, IZCollection
    {
        internal readonly List<PointClass> m_lstPoints = new List<PointClass>();

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryMultipoint; } }

        public override esriGeometryDimension Dimension { get { return esriGeometryDimension.esriGeometry0Dimension; } }

        public override bool IsEmpty { get { return m_lstPoints.Count == 0; } }

        internal override void SetEmpty()
        {
            m_lstPoints.Clear();
        }

        internal override void ForEachVertex(Action<PointClass> pAction)
        {
            foreach (PointClass p in m_lstPoints) pAction(p);
        }

        internal override NetTopologySuite.Geometries.Geometry ToNtsGeometry()
        {
            List<NetTopologySuite.Geometries.Point> lstPoints = new List<NetTopologySuite.Geometries.Point>();
            foreach (PointClass p in m_lstPoints)
                if (!p.IsEmpty) lstPoints.Add(NtsBridge.Factory.CreatePoint(p.ToCoordinate()));
            return NtsBridge.Factory.CreateMultiPoint(lstPoints.ToArray());
        }

        internal override void SetFromNts(NetTopologySuite.Geometries.Geometry pGeometry)
        {
            m_lstPoints.Clear();
            if (pGeometry == null) return;
            for (int i = 0; i < pGeometry.NumGeometries; i++)
            {
                NetTopologySuite.Geometries.Geometry pPart = pGeometry.GetGeometryN(i);
                if (pPart is NetTopologySuite.Geometries.Point && !pPart.IsEmpty)
                {
                    Coordinate c = pPart.Coordinate;
                    m_lstPoints.Add(new PointClass(c.X, c.Y, c.Z));
                }
            }
        }

        private static int? ArgumentIndex(object value)
        {
            if (value == null || value == Type.Missing || value is Missing) return null;
            return Convert.ToInt32(value);
        }

        #region IPointCollection

        public int PointCount { get { return m_lstPoints.Count; } }

        public IPoint get_Point(int i)
        {
            PointClass pPoint = m_lstPoints[i].Copy();
            CopyPropertiesTo(pPoint);
            return pPoint;
        }

        public void AddPoint(IPoint inPoint, ref object before, ref object after)
        {
            PointClass pNew = new PointClass();
            pNew.SetCoordsFrom(inPoint);
            int? nBefore = ArgumentIndex(before);
            int? nAfter = ArgumentIndex(after);
            if (nBefore.HasValue) m_lstPoints.Insert(nBefore.Value, pNew);
            else if (nAfter.HasValue) m_lstPoints.Insert(nAfter.Value + 1, pNew);
            else m_lstPoints.Add(pNew);
        }

        public void AddPointCollection(IPointCollection newPoints)
        {
            object pMissing = Type.Missing;
            int nCount = newPoints.PointCount;
            for (int i = 0; i < nCount; i++)
                AddPoint(newPoints.get_Point(i), ref pMissing, ref pMissing);
        }

        public void UpdatePoint(int i, IPoint p)
        {
            m_lstPoints[i].SetCoordsFrom(p);
        }

        public void RemovePoints(int Index, int Count)
        {
            m_lstPoints.RemoveRange(Index, Count);
        }

        #endregion

        #region IZCollection

        public void OffsetZs(double zOffset)
        {
            foreach (PointClass p in m_lstPoints) p.Z = p.Z + zOffset;
        }

        #endregion

        /// <summary>Removes points that repeat an earlier point's X and Y.</summary>
        public override void Simplify()
        {
            // Repeats are found here only by exact X and Y equality, while the engine treats
            // points within the XY tolerance of the spatial reference as the same point.
            List<PointClass> lstUnique = new List<PointClass>();
            HashSet<Coordinate> setSeen = new HashSet<Coordinate>();
            foreach (PointClass p in m_lstPoints)
            {
                if (p.IsEmpty) continue;
                if (setSeen.Add(new Coordinate(p.X, p.Y))) lstUnique.Add(p);
            }
            m_lstPoints.Clear();
            m_lstPoints.AddRange(lstUnique);
            base.Simplify();
        }

        /// <summary>With 0 dimension asked for: the points (with their Z) that lie in the other geometry.</summary>
        public override IGeometry Intersect(IGeometry other, esriGeometryDimension resultDimension)
        {
            if (resultDimension != esriGeometryDimension.esriGeometry0Dimension)
                return base.Intersect(other, resultDimension);
            return FilterPoints(other, true);
        }

        /// <summary>The points (with their Z) that do not lie in the other geometry.</summary>
        public override IGeometry Difference(IGeometry other)
        {
            return FilterPoints(other, false);
        }

        private MultipointClass FilterPoints(IGeometry other, bool bInside)
        {
            MultipointClass pResult = new MultipointClass();
            CopyPropertiesTo(pResult);
            NetTopologySuite.Geometries.Geometry pOther = other == null ? null : NtsBridge.ToNtsForOverlay(other);
            IPreparedGeometry pPrepared = (pOther == null || pOther.IsEmpty) ? null : PreparedGeometryFactory.Prepare(pOther);
            HashSet<Coordinate> setSeen = new HashSet<Coordinate>();
            foreach (PointClass p in m_lstPoints)
            {
                if (p.IsEmpty || !setSeen.Add(new Coordinate(p.X, p.Y))) continue;
                bool bHit = pPrepared != null && pPrepared.Intersects(NtsBridge.Factory.CreatePoint(new Coordinate(p.X, p.Y)));
                if (bHit == bInside) pResult.m_lstPoints.Add(p.Copy());
            }
            return pResult;
        }
    }
}
