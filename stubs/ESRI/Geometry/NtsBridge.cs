// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): the bridge between the geometry coclasses and
// NetTopologySuite (conversions both ways, well-known text with Z, and the helpers the operators use).
using System;
using System.Collections.Generic;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Geometries;
using NetTopologySuite.Geometries.Implementation;
using NetTopologySuite.Geometries.Prepared;
using NetTopologySuite.Geometries.Utilities;
using NetTopologySuite.IO;
using NetTopologySuite.Operation.Linemerge;
using NetTopologySuite.Operation.Overlay;
using NetTopologySuite.Operation.OverlayNG;
using NetTopologySuite.Operation.Polygonize;
using NetTopologySuite.Simplify;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geometry
{
    internal static class NtsBridge
    {
        /// <summary>
        /// Floating precision, no SRID; sequences keep X, Y and Z in arrays, so an overlay can set the Z of the
        /// plain coordinates that NetTopologySuite computes at intersections.
        /// </summary>
        internal static readonly GeometryFactory Factory = new GeometryFactory(new PrecisionModel(), 0, new DotSpatialAffineCoordinateSequenceFactory(Ordinates.XYZ));

        /// <summary>Segments per quarter circle in buffers.</summary>
        internal const int BufferQuadrantSegments = 16;

        /// <summary>Two coordinates closer than this (in X and Y) are the same vertex.</summary>
        private const double XYTolerance = 1e-7;

        #region Contract: ToNts / FromNts / ToWkt / FromWkt

        /// <summary>The geometry as a NetTopologySuite geometry (null gives an empty collection).</summary>
        public static NtsGeometry ToNts(IGeometry pGeometry)
        {
            GeometryBase pBase = pGeometry as GeometryBase;
            if (pBase == null) return Factory.CreateGeometryCollection();
            return pBase.ToNtsGeometry();
        }

        /// <summary>
        /// A coclass for a NetTopologySuite geometry: points → PointClass, lines → PolylineClass,
        /// polygons → PolygonClass, multipoints → MultipointClass, other collections → GeometryBagClass.
        /// Z-aware when any coordinate has a Z value.
        /// </summary>
        public static IGeometry FromNts(NtsGeometry pGeometry)
        {
            GeometryBase pResult;
            if (pGeometry is NetTopologySuite.Geometries.Point) pResult = new PointClass();
            else if (pGeometry is LineString || pGeometry is MultiLineString) pResult = new PolylineClass();
            else if (pGeometry is NetTopologySuite.Geometries.Polygon || pGeometry is MultiPolygon) pResult = new PolygonClass();
            else if (pGeometry is MultiPoint) pResult = new MultipointClass();
            else pResult = new GeometryBagClass();
            if (pGeometry == null) return pResult;
            pResult.SetFromNts(pGeometry);
            pResult.m_bZAware = HasZ(pGeometry);
            return pResult;
        }

        /// <summary>Well-known text; with Z (a missing Z written as 0) when any vertex has a Z value.</summary>
        public static string ToWkt(IGeometry pGeometry)
        {
            NtsGeometry pNts = ToNts(pGeometry);
            if (!HasZ(pNts)) return new WKTWriter(2).Write(pNts);
            NtsGeometry pCopy = pNts.Copy();
            pCopy.Apply(new ZFillFilter());
            return new WKTWriter(3).Write(pCopy);
        }

        /// <summary>The coclass for a well-known text (null or blank text gives null).</summary>
        public static IGeometry FromWkt(string strWkt)
        {
            if (string.IsNullOrWhiteSpace(strWkt)) return null;
            WKTReader pReader = new WKTReader(Factory.GeometryServices);
            return FromNts(pReader.Read(strWkt));
        }

        private sealed class ZFillFilter : IEntireCoordinateSequenceFilter
        {
            public bool Done { get { return false; } }

            public bool GeometryChanged { get { return true; } }

            public void Filter(CoordinateSequence seq)
            {
                if (!seq.HasZ) return;
                for (int i = 0; i < seq.Count; i++)
                    if (double.IsNaN(seq.GetZ(i))) seq.SetZ(i, 0);
            }
        }

        internal static bool HasZ(NtsGeometry pGeometry)
        {
            if (pGeometry == null) return false;
            foreach (Coordinate c in pGeometry.Coordinates)
                if (!double.IsNaN(c.Z)) return true;
            return false;
        }

        #endregion

        #region Parts ⇄ NetTopologySuite

        private static List<Coordinate> CleanCoordinates(List<PointClass> lstPart)
        {
            List<Coordinate> lstCoords = new List<Coordinate>();
            foreach (PointClass p in lstPart)
            {
                if (double.IsNaN(p.X) || double.IsNaN(p.Y)) continue;
                if (lstCoords.Count > 0)
                {
                    Coordinate pLast = lstCoords[lstCoords.Count - 1];
                    if (Math.Abs(pLast.X - p.X) <= XYTolerance && Math.Abs(pLast.Y - p.Y) <= XYTolerance) continue;
                }
                lstCoords.Add(p.ToCoordinate());
            }
            return lstCoords;
        }

        /// <summary>Paths as a LineString or MultiLineString (parts with fewer than two distinct vertices are left out).</summary>
        internal static NtsGeometry PartsToLineal(List<List<PointClass>> lstParts)
        {
            List<LineString> lstLines = new List<LineString>();
            foreach (List<PointClass> lstPart in lstParts)
            {
                List<Coordinate> lstCoords = CleanCoordinates(lstPart);
                if (lstCoords.Count >= 2) lstLines.Add(Factory.CreateLineString(lstCoords.ToArray()));
            }
            if (lstLines.Count == 1) return lstLines[0];
            return Factory.CreateMultiLineString(lstLines.ToArray());
        }

        /// <summary>
        /// Rings as a Polygon or MultiPolygon. Rings are closed if they are not. When the rings differ in
        /// orientation, clockwise rings are exterior and counterclockwise rings are holes of the smallest
        /// exterior ring around them (as in the engine); when all turn the same way, all are exterior.
        /// </summary>
        internal static NtsGeometry PartsToPolygonal(List<List<PointClass>> lstParts)
        {
            List<LinearRing> lstRings = new List<LinearRing>();
            foreach (List<PointClass> lstPart in lstParts)
            {
                List<Coordinate> lstCoords = CleanCoordinates(lstPart);
                if (lstCoords.Count > 1 && lstCoords[0].Equals2D(lstCoords[lstCoords.Count - 1], XYTolerance))
                    lstCoords.RemoveAt(lstCoords.Count - 1);
                if (lstCoords.Count < 3) continue;
                lstCoords.Add(lstCoords[0].Copy());
                lstRings.Add(Factory.CreateLinearRing(lstCoords.ToArray()));
            }
            if (lstRings.Count == 0) return Factory.CreatePolygon();
            if (lstRings.Count == 1) return Factory.CreatePolygon(lstRings[0]);

            List<LinearRing> lstShells = new List<LinearRing>();
            List<LinearRing> lstHoles = new List<LinearRing>();
            int nCW = 0;
            foreach (LinearRing pRing in lstRings)
                if (!Orientation.IsCCW(pRing.CoordinateSequence)) nCW++;
            foreach (LinearRing pRing in lstRings)
            {
                bool bCW = !Orientation.IsCCW(pRing.CoordinateSequence);
                if (nCW == 0 || nCW == lstRings.Count || bCW) lstShells.Add(pRing);
                else lstHoles.Add(pRing);
            }
            List<List<LinearRing>> lstShellHoles = new List<List<LinearRing>>();
            List<NetTopologySuite.Geometries.Polygon> lstShellPolygons = new List<NetTopologySuite.Geometries.Polygon>();
            foreach (LinearRing pShell in lstShells)
            {
                lstShellHoles.Add(new List<LinearRing>());
                lstShellPolygons.Add(Factory.CreatePolygon(pShell));
            }
            foreach (LinearRing pHole in lstHoles)
            {
                int nOwner = -1;
                double dblOwnerArea = double.MaxValue;
                NtsGeometry pProbe = Factory.CreatePoint(pHole.GetCoordinateN(0));
                for (int i = 0; i < lstShellPolygons.Count; i++)
                {
                    NetTopologySuite.Geometries.Polygon pShellPolygon = lstShellPolygons[i];
                    if (pShellPolygon.Area < dblOwnerArea && pShellPolygon.Covers(pProbe))
                    {
                        nOwner = i;
                        dblOwnerArea = pShellPolygon.Area;
                    }
                }
                if (nOwner >= 0)
                {
                    lstShellHoles[nOwner].Add(pHole);
                }
                else
                {
                    lstShellHoles.Add(new List<LinearRing>());
                    lstShellPolygons.Add(Factory.CreatePolygon(pHole));
                    lstShells.Add(pHole);
                }
            }
            NetTopologySuite.Geometries.Polygon[] arrPolygons = new NetTopologySuite.Geometries.Polygon[lstShells.Count];
            for (int i = 0; i < lstShells.Count; i++)
                arrPolygons[i] = Factory.CreatePolygon(lstShells[i], lstShellHoles[i].ToArray());
            if (arrPolygons.Length == 1) return arrPolygons[0];
            return Factory.CreateMultiPolygon(arrPolygons);
        }

        private static List<PointClass> CoordinatesToPart(Coordinate[] arrCoords, bool bReverse)
        {
            List<PointClass> lstPart = new List<PointClass>();
            for (int i = 0; i < arrCoords.Length; i++)
            {
                Coordinate c = arrCoords[bReverse ? arrCoords.Length - 1 - i : i];
                lstPart.Add(new PointClass(c.X, c.Y, c.Z));
            }
            return lstPart;
        }

        /// <summary>The rings of every polygon in the geometry (exterior clockwise, holes counterclockwise, closed).</summary>
        internal static void PolygonalToParts(NtsGeometry pGeometry, List<List<PointClass>> lstParts)
        {
            if (pGeometry == null || pGeometry.IsEmpty) return;
            NetTopologySuite.Geometries.Polygon pPolygon = pGeometry as NetTopologySuite.Geometries.Polygon;
            if (pPolygon != null)
            {
                Coordinate[] arrShell = pPolygon.ExteriorRing.Coordinates;
                if (arrShell.Length >= 4) lstParts.Add(CoordinatesToPart(arrShell, Orientation.IsCCW(arrShell)));
                foreach (LineString pHole in pPolygon.InteriorRings)
                {
                    Coordinate[] arrHole = pHole.Coordinates;
                    if (arrHole.Length >= 4) lstParts.Add(CoordinatesToPart(arrHole, !Orientation.IsCCW(arrHole)));
                }
                return;
            }
            if (pGeometry is GeometryCollection)
                for (int i = 0; i < pGeometry.NumGeometries; i++)
                    PolygonalToParts(pGeometry.GetGeometryN(i), lstParts);
        }

        /// <summary>Every line of the geometry as a path.</summary>
        internal static void LinealToParts(NtsGeometry pGeometry, List<List<PointClass>> lstParts)
        {
            if (pGeometry == null || pGeometry.IsEmpty) return;
            LineString pLine = pGeometry as LineString;
            if (pLine != null)
            {
                lstParts.Add(CoordinatesToPart(pLine.Coordinates, false));
                return;
            }
            if (pGeometry is GeometryCollection)
                for (int i = 0; i < pGeometry.NumGeometries; i++)
                    LinealToParts(pGeometry.GetGeometryN(i), lstParts);
        }

        #endregion

        #region Helpers of the operators

        /// <summary>The geometry for an overlay: polygons that are not topologically valid are repaired first.</summary>
        internal static NtsGeometry ToNtsForOverlay(IGeometry pGeometry)
        {
            NtsGeometry pNts = ToNts(pGeometry);
            if (pNts.Dimension == NetTopologySuite.Geometries.Dimension.Surface && !pNts.IsValid) return MakeValid(pNts);
            if (pNts.OgcGeometryType == OgcGeometryType.GeometryCollection && pNts.NumGeometries > 0)
                return OverlayNGRobust.Union(pNts);
            return pNts;
        }

        internal static NtsGeometry MakeValid(NtsGeometry pGeometry)
        {
            if (pGeometry.IsEmpty || pGeometry.IsValid) return pGeometry;
            return GeometryFixer.Fix(pGeometry);
        }

        internal static NtsGeometry Overlay(IGeometry pThis, IGeometry pOther, SpatialFunction eFunction)
        {
            NtsGeometry a = ToNtsForOverlay(pThis);
            NtsGeometry b = ToNtsForOverlay(pOther);
            return OverlayNGRobust.Overlay(a, b, eFunction);
        }

        internal static NtsGeometry UnionAll(List<NtsGeometry> lstGeometries)
        {
            if (lstGeometries.Count == 0) return Factory.CreateGeometryCollection();
            return OverlayNGRobust.Union(lstGeometries, Factory);
        }

        internal static esriGeometryDimension DimensionOf(NtsGeometry pGeometry)
        {
            switch (pGeometry.Dimension)
            {
                case NetTopologySuite.Geometries.Dimension.Point: return esriGeometryDimension.esriGeometry0Dimension;
                case NetTopologySuite.Geometries.Dimension.Curve: return esriGeometryDimension.esriGeometry1Dimension;
                case NetTopologySuite.Geometries.Dimension.Surface: return esriGeometryDimension.esriGeometry2Dimension;
                default: return esriGeometryDimension.esriGeometryNoDimension;
            }
        }

        /// <summary>An empty coclass for results of that dimension, with the template's spatial reference and Z awareness.</summary>
        internal static GeometryBase NewOfDimension(esriGeometryDimension eDimension, GeometryBase pTemplate)
        {
            GeometryBase pResult;
            switch (eDimension)
            {
                case esriGeometryDimension.esriGeometry0Dimension:
                    pResult = pTemplate is PointClass ? (GeometryBase)new PointClass() : new MultipointClass();
                    break;
                case esriGeometryDimension.esriGeometry1Dimension:
                    pResult = new PolylineClass();
                    break;
                case esriGeometryDimension.esriGeometry2Dimension:
                    pResult = new PolygonClass();
                    break;
                default:
                    pResult = new GeometryBagClass();
                    break;
            }
            pTemplate.CopyPropertiesTo(pResult);
            return pResult;
        }

        /// <summary>The points, lines or polygons of a geometry (as a multi-geometry of that kind).</summary>
        internal static NtsGeometry ExtractDimension(NtsGeometry pGeometry, esriGeometryDimension eDimension)
        {
            List<NtsGeometry> lstParts = new List<NtsGeometry>();
            CollectAtoms(pGeometry, lstParts);
            switch (eDimension)
            {
                case esriGeometryDimension.esriGeometry0Dimension:
                    List<NetTopologySuite.Geometries.Point> lstPoints = new List<NetTopologySuite.Geometries.Point>();
                    foreach (NtsGeometry g in lstParts)
                        if (g is NetTopologySuite.Geometries.Point) lstPoints.Add((NetTopologySuite.Geometries.Point)g);
                    return Factory.CreateMultiPoint(lstPoints.ToArray());
                case esriGeometryDimension.esriGeometry1Dimension:
                    List<LineString> lstLines = new List<LineString>();
                    foreach (NtsGeometry g in lstParts)
                        if (g is LineString) lstLines.Add((LineString)g);
                    return Factory.CreateMultiLineString(lstLines.ToArray());
                case esriGeometryDimension.esriGeometry2Dimension:
                    List<NetTopologySuite.Geometries.Polygon> lstPolygons = new List<NetTopologySuite.Geometries.Polygon>();
                    foreach (NtsGeometry g in lstParts)
                        if (g is NetTopologySuite.Geometries.Polygon) lstPolygons.Add((NetTopologySuite.Geometries.Polygon)g);
                    return Factory.CreateMultiPolygon(lstPolygons.ToArray());
                default:
                    return pGeometry;
            }
        }

        private static void CollectAtoms(NtsGeometry pGeometry, List<NtsGeometry> lstParts)
        {
            if (pGeometry == null || pGeometry.IsEmpty) return;
            if (pGeometry is GeometryCollection)
            {
                for (int i = 0; i < pGeometry.NumGeometries; i++) CollectAtoms(pGeometry.GetGeometryN(i), lstParts);
                return;
            }
            lstParts.Add(pGeometry);
        }

        /// <summary>Joins lines that meet end to end (and only there) into the longest possible paths.</summary>
        internal static NtsGeometry MergeLines(NtsGeometry pLines)
        {
            if (pLines.IsEmpty) return pLines;
            LineMerger pMerger = new LineMerger();
            pMerger.Add(pLines);
            List<LineString> lstMerged = new List<LineString>();
            foreach (NtsGeometry g in pMerger.GetMergedLineStrings()) lstMerged.Add((LineString)g);
            return Factory.CreateMultiLineString(lstMerged.ToArray());
        }

        /// <summary>The Z at a location of the geometry, interpolated along the nearest segment.</summary>
        internal static double InterpolateZ(NtsGeometry pGeometry, Coordinate c)
        {
            double dblBest = double.MaxValue;
            double dblZ = double.NaN;
            List<NtsGeometry> lstParts = new List<NtsGeometry>();
            CollectAtoms(pGeometry, lstParts);
            foreach (NtsGeometry pPart in lstParts)
            {
                List<Coordinate[]> lstSequences = new List<Coordinate[]>();
                NetTopologySuite.Geometries.Polygon pPolygon = pPart as NetTopologySuite.Geometries.Polygon;
                if (pPolygon != null)
                {
                    lstSequences.Add(pPolygon.ExteriorRing.Coordinates);
                    foreach (LineString pHole in pPolygon.InteriorRings) lstSequences.Add(pHole.Coordinates);
                }
                else
                {
                    lstSequences.Add(pPart.Coordinates);
                }
                foreach (Coordinate[] arrCoords in lstSequences)
                {
                    if (arrCoords.Length == 1)
                    {
                        double d = arrCoords[0].Distance(c);
                        if (d < dblBest) { dblBest = d; dblZ = arrCoords[0].Z; }
                    }
                    for (int i = 1; i < arrCoords.Length; i++)
                    {
                        LineSegment pSegment = new LineSegment(arrCoords[i - 1], arrCoords[i]);
                        double d = pSegment.Distance(c);
                        if (d < dblBest)
                        {
                            dblBest = d;
                            double t = Math.Max(0, Math.Min(1, pSegment.ProjectionFactor(c)));
                            double z0 = arrCoords[i - 1].Z, z1 = arrCoords[i].Z;
                            if (double.IsNaN(z0)) dblZ = z1;
                            else if (double.IsNaN(z1)) dblZ = z0;
                            else dblZ = z0 + t * (z1 - z0);
                        }
                    }
                }
            }
            return dblZ;
        }

        /// <summary>
        /// The tolerance here is a fixed 1e-7 in X and in Y whatever the spatial reference, while
        /// the engine compares within the XY tolerance of the geometry's spatial reference.
        /// </summary>
        internal static bool SameXY(IPoint a, IPoint b)
        {
            return Math.Abs(a.X - b.X) <= XYTolerance && Math.Abs(a.Y - b.Y) <= XYTolerance;
        }

        internal static double Distance2D(IPoint a, IPoint b)
        {
            double dx = a.X - b.X, dy = a.Y - b.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>Distance from p to the segment a-b; t is the position (0..1) of the nearest point on it.</summary>
        internal static double DistanceToSegment(IPoint p, IPoint a, IPoint b, out double t)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double dblLen2 = dx * dx + dy * dy;
            t = dblLen2 > 0 ? ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / dblLen2 : 0;
            t = Math.Max(0, Math.Min(1, t));
            double x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            return Math.Sqrt(x * x + y * y);
        }

        /// <summary>Sets outPoint to the point at t (0..1) from a to b, Z interpolated.</summary>
        internal static void Interpolate(IPoint a, IPoint b, double t, IPoint outPoint)
        {
            outPoint.X = a.X + t * (b.X - a.X);
            outPoint.Y = a.Y + t * (b.Y - a.Y);
            if (double.IsNaN(a.Z)) outPoint.Z = b.Z;
            else if (double.IsNaN(b.Z)) outPoint.Z = a.Z;
            else outPoint.Z = a.Z + t * (b.Z - a.Z);
        }

        internal static double AreaOf(PolycurveBase pPolygon)
        {
            // The result is never negative here, because NetTopologySuite measures ring area
            // without sign; the engine's IArea.Area comes out negative for a polygon whose rings
            // run counterclockwise.
            return ToNtsForOverlay(pPolygon).Area;
        }

        /// <summary>A point certainly inside the polygon (NetTopologySuite's interior point).</summary>
        internal static IPoint LabelPointOf(PolycurveBase pPolygon)
        {
            PointClass pPoint = new PointClass();
            pPolygon.CopyPropertiesTo(pPoint);
            NtsGeometry pNts = ToNtsForOverlay(pPolygon);
            if (!pNts.IsEmpty)
            {
                Coordinate c = pNts.InteriorPoint.Coordinate;
                pPoint.X = c.X;
                pPoint.Y = c.Y;
            }
            return pPoint;
        }

        #endregion

        #region Smooth

        /// <summary>
        /// A smooth version of one part: thinned within dblMaxOffset (Douglas-Peucker) when it is &gt; 0,
        /// then a centripetal Catmull-Rom spline through the remaining vertices, densified (Z linear).
        /// </summary>
        internal static List<PointClass> SmoothPart(List<PointClass> lstPart, double dblMaxOffset, bool bRing)
        {
            // The smoothed part here is made only of straight segments through densified spline
            // points, whereas the engine's IPolycurve.Smooth turns the curve into Bezier curve
            // segments.
            List<Coordinate> lstCoords = CleanCoordinates(lstPart);
            bool bClosed = lstCoords.Count > 3 && lstCoords[0].Equals2D(lstCoords[lstCoords.Count - 1], XYTolerance);
            if (bRing && !bClosed && lstCoords.Count >= 3)
            {
                lstCoords.Add(lstCoords[0].Copy());
                bClosed = true;
            }
            if (lstCoords.Count < 3) return lstPart;
            if (dblMaxOffset > 0)
            {
                NtsGeometry pLine = Factory.CreateLineString(lstCoords.ToArray());
                NtsGeometry pThin = DouglasPeuckerSimplifier.Simplify(pLine, dblMaxOffset);
                if (pThin.NumPoints >= (bClosed ? 4 : 2)) lstCoords = new List<Coordinate>(pThin.Coordinates);
            }
            if (lstCoords.Count < 3) return CoordinatesToPart(lstCoords.ToArray(), false);

            List<Coordinate> lstControl = new List<Coordinate>(lstCoords);
            if (bClosed) lstControl.RemoveAt(lstControl.Count - 1);
            int n = lstControl.Count;
            double dblTotal = 0;
            for (int i = 1; i < lstCoords.Count; i++) dblTotal += lstCoords[i - 1].Distance(lstCoords[i]);
            double dblMean = dblTotal / (lstCoords.Count - 1);

            List<PointClass> lstResult = new List<PointClass>();
            int nSegments = bClosed ? n : n - 1;
            for (int i = 0; i < nSegments; i++)
            {
                Coordinate p1 = lstControl[i];
                Coordinate p2 = lstControl[(i + 1) % n];
                Coordinate p0 = bClosed ? lstControl[(i - 1 + n) % n] : (i > 0 ? lstControl[i - 1] : Extrapolate(p1, p2));
                Coordinate p3 = bClosed ? lstControl[(i + 2) % n] : (i + 2 < n ? lstControl[i + 2] : Extrapolate(p2, p1));
                double dblLength = p1.Distance(p2);
                int nSteps = dblMean > 0 ? (int)Math.Ceiling(dblLength / dblMean * 4) : 1;
                nSteps = Math.Max(2, Math.Min(16, nSteps));
                lstResult.Add(new PointClass(p1.X, p1.Y, p1.Z));
                for (int k = 1; k < nSteps; k++)
                {
                    double t = (double)k / nSteps;
                    double x, y;
                    CatmullRom(p0, p1, p2, p3, t, out x, out y);
                    double z = double.IsNaN(p1.Z) ? p2.Z : (double.IsNaN(p2.Z) ? p1.Z : p1.Z + t * (p2.Z - p1.Z));
                    lstResult.Add(new PointClass(x, y, z));
                }
            }
            Coordinate pEnd = bClosed ? lstControl[0] : lstControl[n - 1];
            lstResult.Add(new PointClass(pEnd.X, pEnd.Y, pEnd.Z));
            return lstResult;
        }

        private static Coordinate Extrapolate(Coordinate pFrom, Coordinate pAway)
        {
            return new Coordinate(2 * pFrom.X - pAway.X, 2 * pFrom.Y - pAway.Y);
        }

        /// <summary>Point at t (0..1) between p1 and p2 of a centripetal Catmull-Rom spline (Barry-Goldman form).</summary>
        private static void CatmullRom(Coordinate p0, Coordinate p1, Coordinate p2, Coordinate p3, double t, out double x, out double y)
        {
            double t0 = 0;
            double t1 = t0 + Math.Max(Math.Sqrt(p0.Distance(p1)), 1e-12);
            double t2 = t1 + Math.Max(Math.Sqrt(p1.Distance(p2)), 1e-12);
            double t3 = t2 + Math.Max(Math.Sqrt(p2.Distance(p3)), 1e-12);
            double u = t1 + t * (t2 - t1);
            double a1x = (t1 - u) / (t1 - t0) * p0.X + (u - t0) / (t1 - t0) * p1.X;
            double a1y = (t1 - u) / (t1 - t0) * p0.Y + (u - t0) / (t1 - t0) * p1.Y;
            double a2x = (t2 - u) / (t2 - t1) * p1.X + (u - t1) / (t2 - t1) * p2.X;
            double a2y = (t2 - u) / (t2 - t1) * p1.Y + (u - t1) / (t2 - t1) * p2.Y;
            double a3x = (t3 - u) / (t3 - t2) * p2.X + (u - t2) / (t3 - t2) * p3.X;
            double a3y = (t3 - u) / (t3 - t2) * p2.Y + (u - t2) / (t3 - t2) * p3.Y;
            double b1x = (t2 - u) / (t2 - t0) * a1x + (u - t0) / (t2 - t0) * a2x;
            double b1y = (t2 - u) / (t2 - t0) * a1y + (u - t0) / (t2 - t0) * a2y;
            double b2x = (t3 - u) / (t3 - t1) * a2x + (u - t1) / (t3 - t1) * a3x;
            double b2y = (t3 - u) / (t3 - t1) * a2y + (u - t1) / (t3 - t1) * a3y;
            x = (t2 - u) / (t2 - t1) * b1x + (u - t1) / (t2 - t1) * b2x;
            y = (t2 - u) / (t2 - t1) * b1y + (u - t1) / (t2 - t1) * b2y;
        }

        #endregion

        #region Cut

        /// <summary>
        /// Cuts a polygonal or lineal geometry with a polyline. Pieces left of the cutter's direction go
        /// to pLeft, the rest (including pieces the cutter does not reach) to pRight. When nothing is cut,
        /// pLeft is empty and pRight is the whole geometry.
        /// </summary>
        internal static void Cut(NtsGeometry pTarget, NtsGeometry pCutter, out NtsGeometry pLeft, out NtsGeometry pRight)
        {
            pLeft = Factory.CreateGeometryCollection();
            pRight = pTarget;
            if (pTarget.IsEmpty || pCutter.IsEmpty || !pTarget.Intersects(pCutter)) return;
            if (pTarget.Dimension == NetTopologySuite.Geometries.Dimension.Surface)
                CutPolygonal(pTarget, pCutter, ref pLeft, ref pRight);
            else if (pTarget.Dimension == NetTopologySuite.Geometries.Dimension.Curve)
                CutLineal(pTarget, pCutter, ref pLeft, ref pRight);
        }

        private static void CutPolygonal(NtsGeometry pTarget, NtsGeometry pCutter, ref NtsGeometry pLeft, ref NtsGeometry pRight)
        {
            NtsGeometry pLinework = OverlayNGRobust.Union(Factory.BuildGeometry(new NtsGeometry[] { pTarget.Boundary, pCutter }));
            Polygonizer pPolygonizer = new Polygonizer();
            pPolygonizer.Add(pLinework);
            IPreparedGeometry pPreparedTarget = PreparedGeometryFactory.Prepare(pTarget);
            List<NtsGeometry> lstFaces = new List<NtsGeometry>();
            foreach (NtsGeometry pFace in pPolygonizer.GetPolygons())
                if (pPreparedTarget.Contains(pFace.InteriorPoint)) lstFaces.Add(pFace);
            if (lstFaces.Count < 2) return;

            // Each face gets a vote: the cutter's length along it on its left side minus on its right.
            double[] arrVote = new double[lstFaces.Count];
            IPreparedGeometry[] arrPreparedFaces = new IPreparedGeometry[lstFaces.Count];
            for (int i = 0; i < lstFaces.Count; i++) arrPreparedFaces[i] = PreparedGeometryFactory.Prepare(lstFaces[i]);
            Envelope pExtent = pTarget.EnvelopeInternal;
            double dblSize = Math.Max(pExtent.Width, pExtent.Height);
            List<LineSegment> lstCutterSegments = Segments(pCutter);
            NtsGeometry pInside = OverlayNGRobust.Overlay(pCutter, pTarget, SpatialFunction.Intersection);
            foreach (LineSegment pPiece in Segments(pInside))
            {
                double dblLength = pPiece.Length;
                if (dblLength <= 0) continue;
                Coordinate pMid = pPiece.MidPoint;
                LineSegment pDirection = NearestSegment(lstCutterSegments, pMid);
                if (pDirection == null || pDirection.Length <= 0) continue;
                double nx = -(pDirection.P1.Y - pDirection.P0.Y) / pDirection.Length;
                double ny = (pDirection.P1.X - pDirection.P0.X) / pDirection.Length;
                double dblEps = Math.Max(dblSize * 1e-9, Math.Min(dblLength * 1e-3, dblSize * 1e-6));
                NtsGeometry pLeftProbe = Factory.CreatePoint(new Coordinate(pMid.X + nx * dblEps, pMid.Y + ny * dblEps));
                NtsGeometry pRightProbe = Factory.CreatePoint(new Coordinate(pMid.X - nx * dblEps, pMid.Y - ny * dblEps));
                for (int i = 0; i < lstFaces.Count; i++)
                {
                    if (arrPreparedFaces[i].Contains(pLeftProbe)) arrVote[i] += dblLength;
                    if (arrPreparedFaces[i].Contains(pRightProbe)) arrVote[i] -= dblLength;
                }
            }
            List<NtsGeometry> lstLeft = new List<NtsGeometry>();
            List<NtsGeometry> lstRight = new List<NtsGeometry>();
            for (int i = 0; i < lstFaces.Count; i++)
            {
                if (arrVote[i] > 0) lstLeft.Add(lstFaces[i]);
                else lstRight.Add(lstFaces[i]);
            }
            if (lstLeft.Count == 0 || lstRight.Count == 0) return;
            pLeft = OverlayNGRobust.Union(lstLeft, Factory);
            pRight = OverlayNGRobust.Union(lstRight, Factory);
        }

        private static void CutLineal(NtsGeometry pTarget, NtsGeometry pCutter, ref NtsGeometry pLeft, ref NtsGeometry pRight)
        {
            NtsGeometry pPieces = OverlayNGRobust.Overlay(pTarget, pCutter, SpatialFunction.Difference);
            List<LineSegment> lstCutterSegments = Segments(pCutter);
            double dblTouch = Math.Max(pTarget.EnvelopeInternal.Width, pTarget.EnvelopeInternal.Height) * 1e-9;
            List<NtsGeometry> lstLeft = new List<NtsGeometry>();
            List<NtsGeometry> lstRight = new List<NtsGeometry>();
            for (int i = 0; i < pPieces.NumGeometries; i++)
            {
                LineString pPiece = pPieces.GetGeometryN(i) as LineString;
                if (pPiece == null || pPiece.IsEmpty) continue;
                bool bLeft = false;
                if (pPiece.Distance(pCutter) <= dblTouch)
                {
                    Coordinate pMid = new NetTopologySuite.LinearReferencing.LengthIndexedLine(pPiece).ExtractPoint(pPiece.Length / 2);
                    LineSegment pDirection = NearestSegment(lstCutterSegments, pMid);
                    if (pDirection != null) bLeft = pDirection.OrientationIndex(pMid) > 0;
                }
                if (bLeft) lstLeft.Add(pPiece); else lstRight.Add(pPiece);
            }
            if (lstLeft.Count == 0) return;
            pLeft = Factory.BuildGeometry(lstLeft);
            pRight = Factory.BuildGeometry(lstRight);
        }

        private static List<LineSegment> Segments(NtsGeometry pGeometry)
        {
            List<LineSegment> lstSegments = new List<LineSegment>();
            List<NtsGeometry> lstParts = new List<NtsGeometry>();
            CollectAtoms(pGeometry, lstParts);
            foreach (NtsGeometry pPart in lstParts)
            {
                if (!(pPart is LineString)) continue;
                Coordinate[] arrCoords = pPart.Coordinates;
                for (int i = 1; i < arrCoords.Length; i++) lstSegments.Add(new LineSegment(arrCoords[i - 1], arrCoords[i]));
            }
            return lstSegments;
        }

        private static LineSegment NearestSegment(List<LineSegment> lstSegments, Coordinate c)
        {
            LineSegment pBest = null;
            double dblBest = double.MaxValue;
            foreach (LineSegment pSegment in lstSegments)
            {
                double d = pSegment.Distance(c);
                if (d < dblBest)
                {
                    dblBest = d;
                    pBest = pSegment;
                }
            }
            return pBest;
        }

        #endregion
    }
}
