// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): the common part of every geometry coclass.
// Spatial reference, Z awareness, and the topological, relational and proximity operators, which are
// computed by NetTopologySuite on a copy of the geometry (see NtsBridge).
using System;
using System.Collections.Generic;
using NetTopologySuite.Geometries;
using NetTopologySuite.Geometries.Prepared;
using NetTopologySuite.Operation.Distance;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>
    /// Base of the geometry coclasses (not an ArcGIS type). Each coclass says how it is turned into a
    /// NetTopologySuite geometry and how it takes its content back from one.
    /// </summary>
    public abstract class GeometryBase : IGeometry, IZAware, ITopologicalOperator2, IRelationalOperator, IProximityOperator
    {
        internal ISpatialReference m_pSpatialReference;
        internal bool m_bZAware;
        internal bool m_bKnownSimple;

        #region 由各类实现

        public abstract esriGeometryType GeometryType { get; }

        public abstract esriGeometryDimension Dimension { get; }

        public abstract bool IsEmpty { get; }

        internal abstract void SetEmpty();

        /// <summary>This geometry as a NetTopologySuite geometry (Z kept in CoordinateZ).</summary>
        internal abstract NetTopologySuite.Geometries.Geometry ToNtsGeometry();

        /// <summary>Replaces the content of this geometry with the given one (of a fitting dimension).</summary>
        internal abstract void SetFromNts(NetTopologySuite.Geometries.Geometry pGeometry);

        /// <summary>Calls the action on every vertex (points of the geometry, in order).</summary>
        internal abstract void ForEachVertex(Action<PointClass> pAction);

        #endregion

        #region IGeometry

        public ISpatialReference SpatialReference
        {
            get { return m_pSpatialReference; }
            set { m_pSpatialReference = value; }
        }

        public IEnvelope Envelope
        {
            get
            {
                EnvelopeClass pEnvelope = new EnvelopeClass();
                QueryEnvelope(pEnvelope);
                return pEnvelope;
            }
        }

        internal void QueryEnvelope(EnvelopeClass pEnvelope)
        {
            double dblXMin = double.NaN, dblYMin = double.NaN, dblXMax = double.NaN, dblYMax = double.NaN;
            ForEachVertex(delegate(PointClass p)
            {
                if (double.IsNaN(p.X) || double.IsNaN(p.Y)) return;
                if (double.IsNaN(dblXMin) || p.X < dblXMin) dblXMin = p.X;
                if (double.IsNaN(dblXMax) || p.X > dblXMax) dblXMax = p.X;
                if (double.IsNaN(dblYMin) || p.Y < dblYMin) dblYMin = p.Y;
                if (double.IsNaN(dblYMax) || p.Y > dblYMax) dblYMax = p.Y;
            });
            pEnvelope.SetBounds(dblXMin, dblYMin, dblXMax, dblYMax);
            pEnvelope.m_pSpatialReference = m_pSpatialReference;
        }

        /// <summary>The spatial references here carry no resolution grid, so coordinates stay as they are.</summary>
        public void SnapToSpatialReference()
        {
        }

        #endregion

        #region IZAware

        public bool ZAware
        {
            get { return m_bZAware; }
            set { m_bZAware = value; }
        }

        #endregion

        #region ITopologicalOperator

        public bool IsKnownSimple
        {
            get { return m_bKnownSimple; }
            set { m_bKnownSimple = value; }
        }

        public virtual void Simplify()
        {
            m_bKnownSimple = true;
        }

        public IGeometry Boundary
        {
            get
            {
                NetTopologySuite.Geometries.Geometry pBoundary = NtsBridge.ToNts(this).Boundary;
                GeometryBase pResult = NtsBridge.NewOfDimension(NtsBridge.DimensionOf(pBoundary), this);
                pResult.SetFromNts(pBoundary);
                return pResult;
            }
        }

        public IGeometry Buffer(double distance)
        {
            NetTopologySuite.Geometries.Geometry pSource = NtsBridge.ToNtsForOverlay(this);
            NetTopologySuite.Geometries.Geometry pBuffer = pSource.Buffer(distance, NtsBridge.BufferQuadrantSegments);
            PolygonClass pResult = new PolygonClass();
            pResult.m_pSpatialReference = m_pSpatialReference;
            pResult.SetFromNts(pBuffer);
            return pResult;
        }

        /// <summary>This geometry becomes the union of the geometries of the enumeration.</summary>
        public void ConstructUnion(IEnumGeometry geometries)
        {
            List<NetTopologySuite.Geometries.Geometry> lstGeometries = new List<NetTopologySuite.Geometries.Geometry>();
            geometries.Reset();
            IGeometry pGeometry = geometries.Next();
            while (pGeometry != null)
            {
                if (!pGeometry.IsEmpty)
                    lstGeometries.Add(NtsBridge.ToNtsForOverlay(pGeometry));
                pGeometry = geometries.Next();
            }
            geometries.Reset();
            NetTopologySuite.Geometries.Geometry pUnion = NtsBridge.UnionAll(lstGeometries);
            SetFromNts(NtsBridge.ExtractDimension(pUnion, Dimension));
        }

        /// <summary>The intersection, keeping only the parts of the dimension asked for.</summary>
        public virtual IGeometry Intersect(IGeometry other, esriGeometryDimension resultDimension)
        {
            NetTopologySuite.Geometries.Geometry pIntersection = NtsBridge.Overlay(this, other, NetTopologySuite.Operation.Overlay.SpatialFunction.Intersection);
            GeometryBase pResult = NtsBridge.NewOfDimension(resultDimension, this);
            NetTopologySuite.Geometries.Geometry pPart = NtsBridge.ExtractDimension(pIntersection, resultDimension);
            if (resultDimension == esriGeometryDimension.esriGeometry1Dimension)
                pPart = NtsBridge.MergeLines(pPart);
            pResult.SetFromNts(pPart);
            return pResult;
        }

        public virtual IGeometry Difference(IGeometry other)
        {
            NetTopologySuite.Geometries.Geometry pDifference = NtsBridge.Overlay(this, other, NetTopologySuite.Operation.Overlay.SpatialFunction.Difference);
            GeometryBase pResult = NtsBridge.NewOfDimension(Dimension, this);
            NetTopologySuite.Geometries.Geometry pPart = NtsBridge.ExtractDimension(pDifference, Dimension);
            if (Dimension == esriGeometryDimension.esriGeometry1Dimension)
                pPart = NtsBridge.MergeLines(pPart);
            pResult.SetFromNts(pPart);
            return pResult;
        }

        /// <summary>
        /// Splits this polyline or polygon where the cutter crosses it. Pieces left of the cutter (by its
        /// direction) go to leftGeom, the others to rightGeom; if nothing is cut, leftGeom is empty and
        /// rightGeom is the whole geometry.
        /// </summary>
        public void Cut(IPolyline cutter, out IGeometry leftGeom, out IGeometry rightGeom)
        {
            NetTopologySuite.Geometries.Geometry pLeft, pRight;
            NtsBridge.Cut(NtsBridge.ToNtsForOverlay(this), NtsBridge.ToNts(cutter), out pLeft, out pRight);
            GeometryBase pLeftResult = NtsBridge.NewOfDimension(Dimension, this);
            GeometryBase pRightResult = NtsBridge.NewOfDimension(Dimension, this);
            pLeftResult.SetFromNts(pLeft);
            pRightResult.SetFromNts(pRight);
            leftGeom = pLeftResult;
            rightGeom = pRightResult;
        }

        #endregion

        #region IRelationalOperator

        public bool Contains(IGeometry other)
        {
            return Prepared().Contains(NtsBridge.ToNts(other));
        }

        public bool Within(IGeometry other)
        {
            GeometryBase pOther = other as GeometryBase;
            if (pOther == null) return false;
            return pOther.Prepared().Contains(NtsBridge.ToNts(this));
        }

        public bool Disjoint(IGeometry other)
        {
            return Prepared().Disjoint(NtsBridge.ToNts(other));
        }

        /// <summary>
        /// This geometry prepared for repeated relation tests (a geometry is often tested against many
        /// points). It is rebuilt whenever the vertices have changed since the last call.
        /// </summary>
        private IPreparedGeometry Prepared()
        {
            NetTopologySuite.Geometries.Geometry pNts = CachedNts();
            if (m_pPrepared == null || m_pPrepared.Geometry != pNts)
                m_pPrepared = PreparedGeometryFactory.Prepare(pNts);
            return m_pPrepared;
        }

        /// <summary>
        /// This geometry as a NetTopologySuite geometry kept for read-only use by the relation and
        /// distance tests; rebuilt whenever the vertices have changed since the last call.
        /// </summary>
        private NetTopologySuite.Geometries.Geometry CachedNts()
        {
            long nHash = ContentHash();
            if (m_pCachedNts == null || nHash != m_nCachedHash)
            {
                m_pCachedNts = NtsBridge.ToNts(this);
                m_nCachedHash = nHash;
            }
            return m_pCachedNts;
        }

        private IPreparedGeometry m_pPrepared;
        private NetTopologySuite.Geometries.Geometry m_pCachedNts;
        private long m_nCachedHash;

        /// <summary>A hash of the content (kind, vertices with Z and, for curves, the part sizes).</summary>
        internal virtual long ContentHash()
        {
            long nHash = (long)GeometryType * 1000003L;
            ForEachVertex(delegate(PointClass p)
            {
                nHash = nHash * 31 + BitConverter.DoubleToInt64Bits(p.X);
                nHash = nHash * 31 + BitConverter.DoubleToInt64Bits(p.Y);
                nHash = nHash * 31 + BitConverter.DoubleToInt64Bits(p.Z);
            });
            return nHash;
        }

        #endregion

        #region IProximityOperator

        public double ReturnDistance(IGeometry other)
        {
            return CachedNts().Distance(NtsBridge.ToNts(other));
        }

        public IPoint ReturnNearestPoint(IPoint p, esriSegmentExtension extension)
        {
            PointClass nearest = new PointClass();
            CopyPropertiesTo(nearest);
            NetTopologySuite.Geometries.Geometry pThis = CachedNts();
            NetTopologySuite.Geometries.Geometry pPoint = NtsBridge.ToNts(p);
            if (pThis.IsEmpty || pPoint.IsEmpty) return nearest;
            Coordinate[] arrNearest = DistanceOp.NearestPoints(pThis, pPoint);
            Coordinate c = arrNearest[0];
            nearest.X = c.X;
            nearest.Y = c.Y;
            nearest.Z = NtsBridge.InterpolateZ(pThis, c);
            return nearest;
        }

        #endregion

        /// <summary>Copies the spatial reference and Z awareness of this geometry to another.</summary>
        internal void CopyPropertiesTo(GeometryBase pTarget)
        {
            pTarget.m_pSpatialReference = m_pSpatialReference;
            pTarget.m_bZAware = m_bZAware;
        }
    }
}
