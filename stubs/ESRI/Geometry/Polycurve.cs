// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): the part-and-vertex store shared by PolylineClass,
// PolygonClass, PathClass and RingClass, with point, segment and geometry (part) collections, Z values,
// densify, smooth, split and hit test. Curved segments (circular arcs) are kept as densified vertices.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>Base of the multipart curve coclasses (not an ArcGIS type): a list of parts, each a list of vertices.</summary>
    public abstract class PolycurveBase : GeometryBase, IPointCollection, ISegmentCollection, IGeometryCollection, IZ, IZCollection, IHitTest
    {
        internal readonly List<List<PointClass>> m_lstParts = new List<List<PointClass>>();

        /// <summary>True for polygons and rings (parts are closed rings).</summary>
        internal abstract bool IsAreal { get; }

        /// <summary>A new empty part geometry (PathClass or RingClass) for get_Geometry.</summary>
        internal abstract PolycurveBase NewPartGeometry();

        public override esriGeometryDimension Dimension
        {
            get { return IsAreal ? esriGeometryDimension.esriGeometry2Dimension : esriGeometryDimension.esriGeometry1Dimension; }
        }

        public override bool IsEmpty
        {
            get
            {
                foreach (List<PointClass> lstPart in m_lstParts)
                    if (lstPart.Count > 0) return false;
                return true;
            }
        }

        internal override void SetEmpty()
        {
            m_lstParts.Clear();
        }

        internal override void ForEachVertex(Action<PointClass> pAction)
        {
            foreach (List<PointClass> lstPart in m_lstParts)
                foreach (PointClass p in lstPart)
                    pAction(p);
        }

        internal override long ContentHash()
        {
            long nHash = base.ContentHash();
            foreach (List<PointClass> lstPart in m_lstParts) nHash = nHash * 31 + lstPart.Count;
            return nHash;
        }

        internal override NetTopologySuite.Geometries.Geometry ToNtsGeometry()
        {
            return IsAreal ? NtsBridge.PartsToPolygonal(m_lstParts) : NtsBridge.PartsToLineal(m_lstParts);
        }

        internal override void SetFromNts(NetTopologySuite.Geometries.Geometry pGeometry)
        {
            m_lstParts.Clear();
            if (pGeometry == null) return;
            if (IsAreal)
                NtsBridge.PolygonalToParts(pGeometry, m_lstParts);
            else
                NtsBridge.LinealToParts(pGeometry, m_lstParts);
        }

        /// <summary>Adds a copy of the part's vertices as a new last part.</summary>
        internal void AddPartCopy(List<PointClass> lstPart)
        {
            List<PointClass> lstNew = new List<PointClass>();
            foreach (PointClass p in lstPart) lstNew.Add(p.Copy());
            m_lstParts.Add(lstNew);
        }

        /// <summary>Finds the part and the index in the part of a vertex given by its index in the whole geometry.</summary>
        private void LocateVertex(int i, out int nPart, out int nIndex)
        {
            int nRest = i;
            for (nPart = 0; nPart < m_lstParts.Count; nPart++)
            {
                if (nRest < m_lstParts[nPart].Count)
                {
                    nIndex = nRest;
                    return;
                }
                nRest -= m_lstParts[nPart].Count;
            }
            throw new ArgumentOutOfRangeException("i", "The point index is out of range.");
        }

        private static int? ArgumentIndex(object value)
        {
            if (value == null || value == Type.Missing || value is Missing) return null;
            return Convert.ToInt32(value);
        }

        #region IPointCollection

        public int PointCount
        {
            get
            {
                int nCount = 0;
                foreach (List<PointClass> lstPart in m_lstParts) nCount += lstPart.Count;
                return nCount;
            }
        }

        /// <summary>A copy of the i-th vertex.</summary>
        public IPoint get_Point(int i)
        {
            int nPart, nIndex;
            LocateVertex(i, out nPart, out nIndex);
            PointClass pPoint = m_lstParts[nPart][nIndex].Copy();
            CopyPropertiesTo(pPoint);
            return pPoint;
        }

        /// <summary>Adds a vertex at the end of the last part, or before/after the vertex whose index is given.</summary>
        public void AddPoint(IPoint inPoint, ref object before, ref object after)
        {
            PointClass pNew = new PointClass();
            pNew.SetCoordsFrom(inPoint);
            int? nBefore = ArgumentIndex(before);
            int? nAfter = ArgumentIndex(after);
            int nPart, nIndex;
            if (nBefore.HasValue)
            {
                LocateVertex(nBefore.Value, out nPart, out nIndex);
                m_lstParts[nPart].Insert(nIndex, pNew);
            }
            else if (nAfter.HasValue)
            {
                LocateVertex(nAfter.Value, out nPart, out nIndex);
                m_lstParts[nPart].Insert(nIndex + 1, pNew);
            }
            else
            {
                if (m_lstParts.Count == 0) m_lstParts.Add(new List<PointClass>());
                m_lstParts[m_lstParts.Count - 1].Add(pNew);
            }
        }

        /// <summary>Adds copies of all points of another collection at the end of the last part.</summary>
        public void AddPointCollection(IPointCollection newPoints)
        {
            object pMissing = Type.Missing;
            int nCount = newPoints.PointCount;
            for (int i = 0; i < nCount; i++)
                AddPoint(newPoints.get_Point(i), ref pMissing, ref pMissing);
        }

        /// <summary>Moves the i-th vertex. In a closed ring the first and the closing vertex move together.</summary>
        public void UpdatePoint(int i, IPoint p)
        {
            int nPart, nIndex;
            LocateVertex(i, out nPart, out nIndex);
            List<PointClass> lstPart = m_lstParts[nPart];
            bool bClosedRing = IsClosedRing(lstPart);
            lstPart[nIndex].SetCoordsFrom(p);
            if (bClosedRing && nIndex == 0) lstPart[lstPart.Count - 1].SetCoordsFrom(p);
            else if (bClosedRing && nIndex == lstPart.Count - 1) lstPart[0].SetCoordsFrom(p);
        }

        /// <summary>
        /// Removes Count vertices starting at Index (counted over the whole geometry). Removing the start
        /// (or closing) vertex of a closed ring removes both and closes the ring at the next vertex.
        /// </summary>
        public void RemovePoints(int Index, int Count)
        {
            for (int k = 0; k < Count; k++)
            {
                int nPart, nIndex;
                LocateVertex(Index, out nPart, out nIndex);
                List<PointClass> lstPart = m_lstParts[nPart];
                if (IsClosedRing(lstPart) && (nIndex == 0 || nIndex == lstPart.Count - 1))
                {
                    lstPart.RemoveAt(lstPart.Count - 1);
                    lstPart.RemoveAt(0);
                    lstPart.Add(lstPart[0].Copy());
                }
                else
                {
                    lstPart.RemoveAt(nIndex);
                }
            }
        }

        /// <summary>A polygon ring whose last vertex repeats its first.</summary>
        private bool IsClosedRing(List<PointClass> lstPart)
        {
            return IsAreal && lstPart.Count >= 4 && NtsBridge.SameXY(lstPart[0], lstPart[lstPart.Count - 1]);
        }

        #endregion

        #region ISegmentCollection

        /// <summary>
        /// Adds a segment (a circular arc is densified to vertices). It continues the last part when it
        /// starts where that part ends; otherwise it begins a new part.
        /// </summary>
        public void AddSegment(ISegment inSegment, ref object before, ref object after)
        {
            // The before and after arguments are never read, so the segment always joins or
            // follows the last part; ArcGIS uses them to insert the segment before or after the
            // segment with that index.
            List<PointClass> lstVertices = SegmentVertices(inSegment);
            if (lstVertices.Count == 0) return;
            List<PointClass> lstLast = m_lstParts.Count > 0 ? m_lstParts[m_lstParts.Count - 1] : null;
            if (lstLast != null && lstLast.Count > 0 && NtsBridge.SameXY(lstLast[lstLast.Count - 1], lstVertices[0]))
            {
                for (int i = 1; i < lstVertices.Count; i++) lstLast.Add(lstVertices[i]);
            }
            else if (lstLast != null && lstLast.Count == 0)
            {
                lstLast.AddRange(lstVertices);
            }
            else
            {
                m_lstParts.Add(lstVertices);
            }
        }

        private static List<PointClass> SegmentVertices(ISegment pSegment)
        {
            CircularArcClass pArc = pSegment as CircularArcClass;
            // Any segment other than a circular arc throws in this stub, and an arc is kept only
            // as densified vertices; ArcGIS also accepts lines, elliptic arcs and Bézier curves,
            // and keeps curved segments as true curves.
            if (pArc == null) throw new ArgumentException("Only circular arcs are supported as segments.");
            return pArc.Densified();
        }

        #endregion

        #region IGeometryCollection

        public int GeometryCount { get { return m_lstParts.Count; } }

        /// <summary>A copy of the Index-th part as a path (polyline) or ring (polygon).</summary>
        public IGeometry get_Geometry(int Index)
        {
            PolycurveBase pPart = NewPartGeometry();
            CopyPropertiesTo(pPart);
            pPart.AddPartCopy(m_lstParts[Index]);
            return pPart;
        }

        /// <summary>Adds (copies of) the parts of a path, ring, polyline or polygon.</summary>
        public void AddGeometry(IGeometry inGeometry, ref object before, ref object after)
        {
            List<List<PointClass>> lstNewParts = new List<List<PointClass>>();
            PolycurveBase pCurve = inGeometry as PolycurveBase;
            if (pCurve != null)
            {
                foreach (List<PointClass> lstPart in pCurve.m_lstParts)
                {
                    List<PointClass> lstCopy = new List<PointClass>();
                    foreach (PointClass p in lstPart) lstCopy.Add(p.Copy());
                    lstNewParts.Add(lstCopy);
                }
            }
            else
            {
                throw new ArgumentException("The geometry cannot be a part of a " + GeometryType + ".");
            }
            int? nBefore = ArgumentIndex(before);
            int? nAfter = ArgumentIndex(after);
            int nAt = nBefore.HasValue ? nBefore.Value : (nAfter.HasValue ? nAfter.Value + 1 : m_lstParts.Count);
            m_lstParts.InsertRange(nAt, lstNewParts);
        }

        /// <summary>Adds (copies of) the parts of each geometry of the collection, at the end.</summary>
        public void AddGeometryCollection(IGeometryCollection newGeometries)
        {
            object o = Type.Missing;
            for (int i = 0; i < newGeometries.GeometryCount; i++) AddGeometry(newGeometries.get_Geometry(i), ref o, ref o);
        }

        #endregion

        #region ICurve / IPolycurve

        public double Length
        {
            get
            {
                double dblLength = 0;
                foreach (List<PointClass> lstPart in m_lstParts)
                {
                    for (int i = 1; i < lstPart.Count; i++) dblLength += NtsBridge.Distance2D(lstPart[i - 1], lstPart[i]);
                    if (IsAreal && lstPart.Count > 2 && !NtsBridge.SameXY(lstPart[0], lstPart[lstPart.Count - 1]))
                        dblLength += NtsBridge.Distance2D(lstPart[lstPart.Count - 1], lstPart[0]);
                }
                return dblLength;
            }
        }

        public IPoint FromPoint
        {
            get
            {
                PointClass pPoint = new PointClass();
                CopyPropertiesTo(pPoint);
                if (!IsEmpty) pPoint.SetCoordsFrom(FirstPart()[0]);
                return pPoint;
            }
            set
            {
                if (IsEmpty) StartWithPoint(value);
                List<PointClass> lstPart = FirstPart();
                lstPart[0].SetCoordsFrom(value);
            }
        }

        public IPoint ToPoint
        {
            get
            {
                PointClass pPoint = new PointClass();
                CopyPropertiesTo(pPoint);
                if (!IsEmpty)
                {
                    List<PointClass> lstPart = LastPart();
                    pPoint.SetCoordsFrom(lstPart[lstPart.Count - 1]);
                }
                return pPoint;
            }
            set
            {
                if (IsEmpty) StartWithPoint(value);
                List<PointClass> lstPart = LastPart();
                lstPart[lstPart.Count - 1].SetCoordsFrom(value);
            }
        }

        /// <summary>An empty curve given a from or to point becomes one segment of zero length at that point.</summary>
        private void StartWithPoint(IPoint pPoint)
        {
            m_lstParts.Clear();
            List<PointClass> lstPart = new List<PointClass>();
            for (int i = 0; i < 2; i++)
            {
                PointClass pVertex = new PointClass();
                pVertex.SetCoordsFrom(pPoint);
                lstPart.Add(pVertex);
            }
            m_lstParts.Add(lstPart);
        }

        private List<PointClass> FirstPart()
        {
            foreach (List<PointClass> lstPart in m_lstParts)
                if (lstPart.Count > 0) return lstPart;
            throw new InvalidOperationException("The geometry is empty.");
        }

        private List<PointClass> LastPart()
        {
            for (int i = m_lstParts.Count - 1; i >= 0; i--)
                if (m_lstParts[i].Count > 0) return m_lstParts[i];
            throw new InvalidOperationException("The geometry is empty.");
        }

        /// <summary>True when every part ends where it begins (always for polygons).</summary>
        public bool IsClosed
        {
            get
            {
                if (IsAreal) return !IsEmpty;
                bool bAny = false;
                foreach (List<PointClass> lstPart in m_lstParts)
                {
                    if (lstPart.Count == 0) continue;
                    if (lstPart.Count < 3 || !NtsBridge.SameXY(lstPart[0], lstPart[lstPart.Count - 1])) return false;
                    bAny = true;
                }
                return bAny;
            }
        }

        /// <summary>The point at a distance (or ratio of the length) along the curve, parts taken in order.</summary>
        public void QueryPoint(esriSegmentExtension extension, double DistanceAlongCurve, bool asRatio, IPoint outPoint)
        {
            // The extension argument is ignored. A negative distance gives the first vertex, and a
            // distance past the end gives the last vertex. With an extending esriSegmentExtension
            // value, ArcGIS instead returns a point on the curve extended beyond that end.
            double dblTarget = asRatio ? DistanceAlongCurve * Length : DistanceAlongCurve;
            PointClass pLastVertex = null;
            double dblWalked = 0;
            foreach (List<PointClass> lstPart in m_lstParts)
            {
                List<PointClass> lstVertices = new List<PointClass>(lstPart);
                if (IsAreal && lstVertices.Count > 2 && !NtsBridge.SameXY(lstVertices[0], lstVertices[lstVertices.Count - 1]))
                    lstVertices.Add(lstVertices[0]);
                for (int i = 1; i < lstVertices.Count; i++)
                {
                    double dblSegment = NtsBridge.Distance2D(lstVertices[i - 1], lstVertices[i]);
                    if (dblWalked + dblSegment >= dblTarget && dblSegment > 0)
                    {
                        double t = Math.Max(0, (dblTarget - dblWalked) / dblSegment);
                        NtsBridge.Interpolate(lstVertices[i - 1], lstVertices[i], t, outPoint);
                        return;
                    }
                    dblWalked += dblSegment;
                }
                if (lstVertices.Count > 0) pLastVertex = lstVertices[lstVertices.Count - 1];
            }
            if (pLastVertex != null)
            {
                outPoint.X = pLastVertex.X;
                outPoint.Y = pLastVertex.Y;
                outPoint.Z = pLastVertex.Z;
            }
        }

        /// <summary>Adds vertices so that no segment is longer than maxSegmentLength (Z interpolated).</summary>
        public void Densify(double maxSegmentLength, double maxDeviation)
        {
            // maxDeviation is never read in this stub; in ArcGIS it limits how far the densified
            // vertices may stray from curved segments.
            if (maxSegmentLength <= 0) return;
            for (int k = 0; k < m_lstParts.Count; k++)
            {
                List<PointClass> lstPart = m_lstParts[k];
                List<PointClass> lstNew = new List<PointClass>();
                for (int i = 0; i < lstPart.Count; i++)
                {
                    if (i > 0)
                    {
                        double dblSegment = NtsBridge.Distance2D(lstPart[i - 1], lstPart[i]);
                        int nPieces = (int)Math.Ceiling(dblSegment / maxSegmentLength);
                        for (int j = 1; j < nPieces; j++)
                        {
                            PointClass pNew = new PointClass();
                            NtsBridge.Interpolate(lstPart[i - 1], lstPart[i], (double)j / nPieces, pNew);
                            lstNew.Add(pNew);
                        }
                    }
                    lstNew.Add(lstPart[i]);
                }
                m_lstParts[k] = lstNew;
            }
        }

        /// <summary>
        /// Turns each part into a smooth curve through its vertices (a Catmull-Rom spline, densified);
        /// with maxAllowableOffset &gt; 0 the vertices are first thinned within that offset.
        /// </summary>
        public void Smooth(double maxAllowableOffset)
        {
            for (int k = 0; k < m_lstParts.Count; k++)
                m_lstParts[k] = NtsBridge.SmoothPart(m_lstParts[k], maxAllowableOffset, IsAreal);
        }

        /// <summary>
        /// Adds a vertex at splitPoint (projected onto the nearest segment when projectOnto); with
        /// createPart the part is split there into two parts.
        /// </summary>
        public void SplitAtPoint(IPoint splitPoint, bool projectOnto, bool createPart, out bool SplitHappened, out int newPartIndex, out int newSegmentIndex)
        {
            SplitHappened = false;
            newPartIndex = -1;
            newSegmentIndex = -1;
            int nBestPart = -1, nBestSegment = -1;
            double dblBest = double.MaxValue, dblBestT = 0;
            for (int k = 0; k < m_lstParts.Count; k++)
            {
                List<PointClass> lstPart = m_lstParts[k];
                for (int i = 1; i < lstPart.Count; i++)
                {
                    double t;
                    double dblDistance = NtsBridge.DistanceToSegment(splitPoint, lstPart[i - 1], lstPart[i], out t);
                    if (dblDistance < dblBest)
                    {
                        dblBest = dblDistance;
                        nBestPart = k;
                        nBestSegment = i - 1;
                        dblBestT = t;
                    }
                }
            }
            if (nBestPart < 0) return;
            List<PointClass> lstBest = m_lstParts[nBestPart];
            PointClass pNew = new PointClass();
            if (projectOnto)
            {
                NtsBridge.Interpolate(lstBest[nBestSegment], lstBest[nBestSegment + 1], dblBestT, pNew);
            }
            else
            {
                pNew.SetCoordsFrom(splitPoint);
                if (double.IsNaN(pNew.Z))
                    pNew.Z = lstBest[nBestSegment].Z + dblBestT * (lstBest[nBestSegment + 1].Z - lstBest[nBestSegment].Z);
            }
            newPartIndex = nBestPart;
            if (NtsBridge.SameXY(pNew, lstBest[nBestSegment]))
            {
                newSegmentIndex = nBestSegment;
                return;
            }
            if (NtsBridge.SameXY(pNew, lstBest[nBestSegment + 1]))
            {
                newSegmentIndex = nBestSegment + 1;
                return;
            }
            lstBest.Insert(nBestSegment + 1, pNew);
            SplitHappened = true;
            newSegmentIndex = nBestSegment + 1;
            if (createPart && !IsAreal)
            {
                List<PointClass> lstTail = new List<PointClass>();
                lstTail.Add(pNew.Copy());
                lstTail.AddRange(lstBest.GetRange(nBestSegment + 2, lstBest.Count - nBestSegment - 2));
                lstBest.RemoveRange(nBestSegment + 2, lstBest.Count - nBestSegment - 2);
                m_lstParts.Insert(nBestPart + 1, lstTail);
                newPartIndex = nBestPart + 1;
                newSegmentIndex = 0;
            }
        }

        #endregion

        #region ITopologicalOperator.Simplify

        /// <summary>
        /// Polylines: repeated vertices and degenerate parts are removed. Polygons: made topologically
        /// correct (self-intersections resolved, exterior rings clockwise, holes counterclockwise).
        /// </summary>
        public override void Simplify()
        {
            if (IsAreal)
            {
                NetTopologySuite.Geometries.Geometry pFixed = NtsBridge.MakeValid(ToNtsGeometry());
                SetFromNts(NtsBridge.ExtractDimension(pFixed, esriGeometryDimension.esriGeometry2Dimension));
            }
            else
            {
                List<List<PointClass>> lstParts = new List<List<PointClass>>();
                foreach (List<PointClass> lstPart in m_lstParts)
                {
                    List<PointClass> lstClean = new List<PointClass>();
                    foreach (PointClass p in lstPart)
                    {
                        if (double.IsNaN(p.X) || double.IsNaN(p.Y)) continue;
                        if (lstClean.Count > 0 && NtsBridge.SameXY(lstClean[lstClean.Count - 1], p)) continue;
                        lstClean.Add(p);
                    }
                    if (lstClean.Count >= 2) lstParts.Add(lstClean);
                }
                m_lstParts.Clear();
                m_lstParts.AddRange(lstParts);
            }
            base.Simplify();
        }

        #endregion

        #region IZ / IZCollection

        public void SetConstantZ(double zLevel)
        {
            ForEachVertex(delegate(PointClass p) { p.Z = zLevel; });
        }

        public void OffsetZs(double zOffset)
        {
            ForEachVertex(delegate(PointClass p) { p.Z = p.Z + zOffset; });
        }

        #endregion

        #region IHitTest

        /// <summary>
        /// Finds the vertex (esriGeometryPartVertex) nearest to QueryPoint within searchRadius;
        /// hitSegmentIndex is the vertex index within the part.
        /// </summary>
        public bool HitTest(IPoint QueryPoint, double searchRadius, esriGeometryHitPartType geometryPart, IPoint hitPoint,
            ref double hitDistance, ref int hitPartIndex, ref int hitSegmentIndex, ref bool bRightSide)
        {
            double dblBest = double.MaxValue;
            int nBestPart = -1, nBestIndex = -1;
            PointClass pBest = new PointClass();
            for (int k = 0; k < m_lstParts.Count; k++)
            {
                List<PointClass> lstPart = m_lstParts[k];
                // Only esriGeometryPartVertex is searched, so any other hit part type (boundary,
                // midpoint, endpoint, centroid) finds nothing and returns false; ArcGIS tests
                // those parts as well.
                if (geometryPart == esriGeometryHitPartType.esriGeometryPartVertex)
                {
                    for (int i = 0; i < lstPart.Count; i++)
                    {
                        double dblDistance = NtsBridge.Distance2D(QueryPoint, lstPart[i]);
                        if (dblDistance < dblBest)
                        {
                            dblBest = dblDistance;
                            nBestPart = k;
                            nBestIndex = i;
                            pBest.SetCoordsFrom(lstPart[i]);
                        }
                    }
                }
            }
            // bRightSide is left unchanged in this stub; for boundary hits ArcGIS sets it to tell
            // which side of the hit segment the query point lies on.
            if (nBestPart < 0 || dblBest > searchRadius) return false;
            hitDistance = dblBest;
            hitPartIndex = nBestPart;
            hitSegmentIndex = nBestIndex;
            if (hitPoint != null)
            {
                hitPoint.X = pBest.X;
                hitPoint.Y = pBest.Y;
                hitPoint.Z = pBest.Z;
            }
            return true;
        }

        #endregion
    }

    public class PolylineClass : PolycurveBase, IPolyline
    {
        internal override bool IsAreal { get { return false; } }

        internal override PolycurveBase NewPartGeometry() { return new PathClass(); }

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPolyline; } }
    }

    public class PolygonClass : PolycurveBase, IPolygon4, IArea
    {
        internal override bool IsAreal { get { return true; } }

        internal override PolycurveBase NewPartGeometry() { return new RingClass(); }

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPolygon; } }

        public double Area { get { return NtsBridge.AreaOf(this); } }

        public IPoint LabelPoint { get { return NtsBridge.LabelPointOf(this); } }

        /// <summary>The exterior ring of each polygon that the rings make, as copies.</summary>
        public IGeometryBag ExteriorRingBag
        {
            get
            {
                GeometryBagClass pBag = new GeometryBagClass();
                object o = Type.Missing;
                foreach (PolygonClass pPiece in Pieces()) pBag.AddGeometry(pPiece.get_Geometry(0), ref o, ref o);
                return pBag;
            }
        }

        /// <summary>The holes of the polygon whose exterior ring is the given ring, as copies (none when no polygon has that ring).</summary>
        public IGeometryBag get_InteriorRingBag(IRing exteriorRing)
        {
            GeometryBagClass pBag = new GeometryBagClass();
            object o = Type.Missing;
            NetTopologySuite.Geometries.Geometry pExterior = NtsBridge.ToNts(exteriorRing);
            foreach (PolygonClass pPiece in Pieces())
            {
                if (!NtsBridge.ToNts(pPiece.get_Geometry(0)).EqualsTopologically(pExterior)) continue;
                for (int i = 1; i < pPiece.GeometryCount; i++) pBag.AddGeometry(pPiece.get_Geometry(i), ref o, ref o);
            }
            return pBag;
        }

        /// <summary>One polygon per polygon that the rings make: its exterior ring first, then its holes.</summary>
        private List<PolygonClass> Pieces()
        {
            List<PolygonClass> lstPieces = new List<PolygonClass>();
            NetTopologySuite.Geometries.Geometry pPolygonal = ToNtsGeometry();
            for (int i = 0; i < pPolygonal.NumGeometries; i++)
            {
                PolygonClass pPiece = new PolygonClass();
                CopyPropertiesTo(pPiece);
                pPiece.SetFromNts(pPolygonal.GetGeometryN(i));
                if (!pPiece.IsEmpty) lstPieces.Add(pPiece);
            }
            return lstPieces;
        }
    }

    /// <summary>One part of a polyline.</summary>
    internal sealed class PathClass : PolycurveBase
    {
        internal override bool IsAreal { get { return false; } }

        internal override PolycurveBase NewPartGeometry() { return new PathClass(); }

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPath; } }
    }

    /// <summary>One ring of a polygon.</summary>
    internal sealed class RingClass : PolycurveBase, IRing
    {
        internal override bool IsAreal { get { return true; } }

        /// <summary>A clockwise ring is exterior, as the engine orients them.</summary>
        public bool IsExterior
        {
            get
            {
                NetTopologySuite.Geometries.Polygon pPolygon = ToNtsGeometry() as NetTopologySuite.Geometries.Polygon;
                return pPolygon != null && !pPolygon.IsEmpty && !NetTopologySuite.Algorithm.Orientation.IsCCW(pPolygon.ExteriorRing.CoordinateSequence);
            }
        }

        internal override PolycurveBase NewPartGeometry() { return new RingClass(); }

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryRing; } }
    }
}
