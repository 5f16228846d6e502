// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase, TIN part): the triangulated surface behind TinClass.
// It keeps what was added (mass points, hard and soft breaklines, hard clip polygons), triangulates them with
// NetTopologySuite (a conforming Delaunay triangulation that keeps the breaklines and clip edges as triangle
// edges), interpolates linearly on the triangles, gives slope direction and contours, and reads and writes
// itself as a small text file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NetTopologySuite.Geometries;
using NetTopologySuite.Geometries.Prepared;
using NetTopologySuite.Index.Strtree;
using NetTopologySuite.Triangulate;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// 不规则三角网: 记录加入的质点、硬/软断裂线、硬裁剪多边形, 用 NetTopologySuite 构建约束 Delaunay 三角网,
    /// 在三角形上线性插值高程, 计算坡向与等值线, 并可存为文本文件.
    /// </summary>
    internal class TinModel
    {
        private const string CFileHeader = "GGMS-TIN 1";

        private static readonly GeometryFactory m_pFactory = new GeometryFactory();

        private readonly List<Coordinate> m_lstMassPoints = new List<Coordinate>();
        private readonly List<Coordinate[]> m_lstLines = new List<Coordinate[]>();
        private readonly List<bool> m_lstLineIsHard = new List<bool>();
        private readonly List<Polygon> m_lstClipPolygons = new List<Polygon>();
        private bool m_bBuilt = false;

        // Built surface, in coordinates relative to (m_dblOffsetX, m_dblOffsetY).
        private double m_dblOffsetX, m_dblOffsetY;
        private TriangleSet m_pTriangles = null;
        private NtsGeometry m_pMask = null;
        private IPreparedGeometry m_pPreparedMask = null;

        /// <summary>Adds a mass point (a node with its height); points without a height are ignored.</summary>
        public void AddMassPoint(double x, double y, double z)
        {
            if (double.IsNaN(x) || double.IsNaN(y) || double.IsNaN(z)) return;
            m_lstMassPoints.Add(new CoordinateZ(x, y, z));
            m_bBuilt = false;
        }

        /// <summary>
        /// Adds a breakline. A vertex whose Z is NaN takes its height from the surface of the other data when
        /// the TIN is built. Hard and soft lines both become triangle edges; on a linear surface they differ
        /// only in name.
        /// </summary>
        public void AddLine(Coordinate[] arrCoordinates, bool bHard)
        {
            if (arrCoordinates == null || arrCoordinates.Length < 2) return;
            Coordinate[] arrCopy = new Coordinate[arrCoordinates.Length];
            for (int i = 0; i < arrCoordinates.Length; i++) arrCopy[i] = new CoordinateZ(arrCoordinates[i].X, arrCoordinates[i].Y, arrCoordinates[i].Z);
            m_lstLines.Add(arrCopy);
            m_lstLineIsHard.Add(bHard);
            m_bBuilt = false;
        }

        /// <summary>
        /// Adds a hard clip polygon: the surface exists only inside the clip polygons, and their rings become
        /// triangle edges (ring vertices without Z take their height from the surface).
        /// </summary>
        public void AddClipPolygon(Polygon pPolygon)
        {
            // Only hard clip polygons are kept here, whereas ArcGIS also accepts soft clip, erase,
            // replace and value-fill polygons, which this stub has no counterpart for.
            if (pPolygon == null || pPolygon.IsEmpty) return;
            m_lstClipPolygons.Add((Polygon)pPolygon.Copy());
            m_bBuilt = false;
        }

        /// <summary>
        /// Height at (x, y) by linear interpolation on the triangle holding the point; NaN off the surface
        /// (outside the triangulation or outside the clip polygons).
        /// </summary>
        public double GetElevation(double x, double y)
        {
            Build();
            double dblLocalX = x - m_dblOffsetX, dblLocalY = y - m_dblOffsetY;
            if (!IsInDomain(dblLocalX, dblLocalY)) return double.NaN;
            return m_pTriangles.Interpolate(dblLocalX, dblLocalY);
        }

        /// <summary>
        /// Aspect at (x, y): the direction the triangle holding the point faces downhill, in radians clockwise
        /// from north (0..2π); -1 for a flat triangle, NaN off the surface.
        /// </summary>
        public double GetAspectRadians(double x, double y)
        {
            Build();
            double dblLocalX = x - m_dblOffsetX, dblLocalY = y - m_dblOffsetY;
            if (!IsInDomain(dblLocalX, dblLocalY)) return double.NaN;
            int nTriangle = m_pTriangles.Locate(dblLocalX, dblLocalY);
            if (nTriangle < 0) return double.NaN;
            double dblDzDx, dblDzDy;
            m_pTriangles.Gradient(nTriangle, out dblDzDx, out dblDzDy);
            return AspectFromGradient(dblDzDx, dblDzDy);
        }

        /// <summary>
        /// Downhill direction of a plane with the given gradient, clockwise from north in radians (0..2π);
        /// -1 when the plane is flat.
        /// </summary>
        public static double AspectFromGradient(double dblDzDx, double dblDzDy)
        {
            double dblScale = Math.Abs(dblDzDx) + Math.Abs(dblDzDy);
            if (dblScale < 1e-12) return -1;
            double dblAspect = Math.Atan2(-dblDzDx, -dblDzDy);
            if (dblAspect < 0) dblAspect += 2 * Math.PI;
            return dblAspect;
        }

        /// <summary>
        /// Contour lines at dblBase + k*dblInterval, clipped to the clip polygons; per level, its lines in map
        /// coordinates (2D).
        /// </summary>
        public List<KeyValuePair<double, List<Coordinate[]>>> Contour(double dblBase, double dblInterval)
        {
            Build();
            List<KeyValuePair<double, List<Coordinate[]>>> lstResult = new List<KeyValuePair<double, List<Coordinate[]>>>();
            if (m_pTriangles.TriangleCount == 0) return lstResult;

            List<KeyValuePair<double, List<Coordinate[]>>> lstLocal = ContourTracer.Trace(m_pTriangles.X, m_pTriangles.Y, m_pTriangles.Z,
                m_pTriangles.Triangles, dblBase, dblInterval);
            foreach (KeyValuePair<double, List<Coordinate[]>> pLevel in lstLocal)
            {
                List<Coordinate[]> lstLines = new List<Coordinate[]>();
                foreach (Coordinate[] arrLine in pLevel.Value)
                {
                    foreach (Coordinate[] arrPiece in ClipToMask(arrLine))
                    {
                        Coordinate[] arrWorld = new Coordinate[arrPiece.Length];
                        for (int i = 0; i < arrPiece.Length; i++) arrWorld[i] = new Coordinate(arrPiece[i].X + m_dblOffsetX, arrPiece[i].Y + m_dblOffsetY);
                        lstLines.Add(arrWorld);
                    }
                }
                if (lstLines.Count > 0) lstResult.Add(new KeyValuePair<double, List<Coordinate[]>>(pLevel.Key, lstLines));
            }
            return lstResult;
        }

        /// <summary>
        /// The area where the surface has heights, in map coordinates: the clip polygons, or without them the
        /// convex hull of the nodes.
        /// </summary>
        public NtsGeometry GetDataArea()
        {
            Build();
            NtsGeometry pLocal = m_pMask;
            if (pLocal == null)
            {
                Coordinate[] arrNodes = new Coordinate[m_pTriangles.X.Length];
                for (int i = 0; i < arrNodes.Length; i++) arrNodes[i] = new Coordinate(m_pTriangles.X[i], m_pTriangles.Y[i]);
                pLocal = m_pTriangles.TriangleCount == 0 ? m_pFactory.CreatePolygon() : m_pFactory.CreateMultiPointFromCoords(arrNodes).ConvexHull();
            }
            NetTopologySuite.Geometries.Utilities.AffineTransformation pShift =
                NetTopologySuite.Geometries.Utilities.AffineTransformation.TranslationInstance(m_dblOffsetX, m_dblOffsetY);
            return pShift.Transform(pLocal);
        }

        private List<Coordinate[]> ClipToMask(Coordinate[] arrLine)
        {
            List<Coordinate[]> lstPieces = new List<Coordinate[]>();
            if (m_pMask == null)
            {
                lstPieces.Add(arrLine);
                return lstPieces;
            }
            LineString pLine = m_pFactory.CreateLineString(arrLine);
            if (m_pPreparedMask.Covers(pLine))
            {
                lstPieces.Add(arrLine);
                return lstPieces;
            }
            if (!m_pPreparedMask.Intersects(pLine)) return lstPieces;
            NtsGeometry pClipped = pLine.Intersection(m_pMask);
            for (int i = 0; i < pClipped.NumGeometries; i++)
            {
                LineString pPiece = pClipped.GetGeometryN(i) as LineString;
                if (pPiece != null && !pPiece.IsEmpty && pPiece.Length > 0) lstPieces.Add(pPiece.Coordinates);
            }
            return lstPieces;
        }

        private bool IsInDomain(double dblLocalX, double dblLocalY)
        {
            if (m_pPreparedMask == null) return true;
            return m_pPreparedMask.Covers(m_pFactory.CreatePoint(new Coordinate(dblLocalX, dblLocalY)));
        }

        /// <summary>Triangulates what was added (only when something changed since the last build).</summary>
        public void Build()
        {
            if (m_bBuilt) return;

            Envelope pEnvelope = new Envelope();
            foreach (Coordinate c in m_lstMassPoints) pEnvelope.ExpandToInclude(c.X, c.Y);
            foreach (Coordinate[] arrLine in m_lstLines) foreach (Coordinate c in arrLine) pEnvelope.ExpandToInclude(c.X, c.Y);
            foreach (Polygon pPolygon in m_lstClipPolygons) pEnvelope.ExpandToInclude(pPolygon.EnvelopeInternal);
            m_dblOffsetX = pEnvelope.IsNull ? 0 : pEnvelope.MinX;
            m_dblOffsetY = pEnvelope.IsNull ? 0 : pEnvelope.MinY;
            double dblSize = pEnvelope.IsNull ? 1 : Math.Max(pEnvelope.Width, pEnvelope.Height);
            double dblTolerance = Math.Max(dblSize, 1) * 1e-9;

            // Sites with known heights: mass points first, in the order added (the first of equal XY wins).
            List<Coordinate> lstSites = new List<Coordinate>();
            HashSet<XYKey> setSites = new HashSet<XYKey>();
            foreach (Coordinate c in m_lstMassPoints) AddSite(lstSites, setSites, new CoordinateZ(c.X - m_dblOffsetX, c.Y - m_dblOffsetY, c.Z));

            // Breaklines and clip rings, in local coordinates.
            List<Coordinate[]> lstLocalLines = new List<Coordinate[]>();
            foreach (Coordinate[] arrLine in m_lstLines) lstLocalLines.Add(ToLocal(arrLine));
            List<Polygon> lstLocalClips = new List<Polygon>();
            foreach (Polygon pPolygon in m_lstClipPolygons)
            {
                Coordinate[] arrShell = ToLocal(pPolygon.ExteriorRing.Coordinates);
                lstLocalLines.Add(arrShell);
                LinearRing[] arrHoles = new LinearRing[pPolygon.NumInteriorRings];
                for (int i = 0; i < arrHoles.Length; i++)
                {
                    Coordinate[] arrHole = ToLocal(pPolygon.GetInteriorRingN(i).Coordinates);
                    lstLocalLines.Add(arrHole);
                    arrHoles[i] = m_pFactory.CreateLinearRing(Flat(arrHole));
                }
                lstLocalClips.Add(m_pFactory.CreatePolygon(m_pFactory.CreateLinearRing(Flat(arrShell)), arrHoles));
            }

            // Vertices of z-less lines take their height from the surface of the data with heights.
            bool bNeedsHeights = false;
            foreach (Coordinate[] arrLine in lstLocalLines) foreach (Coordinate c in arrLine) if (double.IsNaN(c.Z)) bNeedsHeights = true;
            TriangleSet pHeightSurface = null;
            if (bNeedsHeights)
            {
                List<Coordinate> lstKnown = new List<Coordinate>(lstSites);
                HashSet<XYKey> setKnown = new HashSet<XYKey>(setSites);
                foreach (Coordinate[] arrLine in lstLocalLines) foreach (Coordinate c in arrLine) if (!double.IsNaN(c.Z)) AddSite(lstKnown, setKnown, c);
                pHeightSurface = TriangleSet.Delaunay(lstKnown, dblTolerance);
                foreach (Coordinate[] arrLine in lstLocalLines)
                {
                    foreach (Coordinate c in arrLine)
                    {
                        if (double.IsNaN(c.Z)) c.Z = pHeightSurface.Interpolate(c.X, c.Y);
                    }
                }
            }

            // Line vertices with heights become sites, and line segments between them constraints.
            List<LineString> lstConstraints = new List<LineString>();
            foreach (Coordinate[] arrLine in lstLocalLines)
            {
                for (int i = 0; i < arrLine.Length; i++)
                {
                    if (!double.IsNaN(arrLine[i].Z)) AddSite(lstSites, setSites, arrLine[i]);
                    if (i == 0) continue;
                    Coordinate pA = arrLine[i - 1], pB = arrLine[i];
                    if (double.IsNaN(pA.Z) || double.IsNaN(pB.Z) || pA.Distance(pB) <= dblTolerance) continue;
                    lstConstraints.Add(m_pFactory.CreateLineString(new Coordinate[] { pA, pB }));
                }
            }

            TriangleSet pTriangles = null;
            if (lstConstraints.Count > 0)
            {
                try
                {
                    pTriangles = TriangleSet.Conforming(lstSites, lstConstraints, dblTolerance);
                }
                catch (Exception)
                {
                    // NetTopologySuite gives up on some degenerate constraint sets; the plain triangulation of
                    // the same nodes is then used (breakline edges may be crossed, clipping still applies).
                    pTriangles = null;
                }
            }
            if (pTriangles == null) pTriangles = TriangleSet.Delaunay(lstSites, dblTolerance);
            pTriangles.FillMissingHeights(lstConstraints, pHeightSurface, dblTolerance);

            m_pTriangles = pTriangles;
            m_pMask = null;
            m_pPreparedMask = null;
            if (lstLocalClips.Count > 0)
            {
                NtsGeometry pMask = lstLocalClips.Count == 1 ? (NtsGeometry)lstLocalClips[0] : m_pFactory.BuildGeometry(lstLocalClips.ConvertAll(p => (NtsGeometry)p)).Union();
                if (!pMask.IsValid) pMask = pMask.Buffer(0);
                m_pMask = pMask;
                m_pPreparedMask = PreparedGeometryFactory.Prepare(pMask);
            }
            m_bBuilt = true;
        }

        private Coordinate[] ToLocal(Coordinate[] arrCoordinates)
        {
            Coordinate[] arrLocal = new Coordinate[arrCoordinates.Length];
            for (int i = 0; i < arrCoordinates.Length; i++)
                arrLocal[i] = new CoordinateZ(arrCoordinates[i].X - m_dblOffsetX, arrCoordinates[i].Y - m_dblOffsetY, arrCoordinates[i].Z);
            return arrLocal;
        }

        private static Coordinate[] Flat(Coordinate[] arrCoordinates)
        {
            Coordinate[] arrFlat = new Coordinate[arrCoordinates.Length];
            for (int i = 0; i < arrCoordinates.Length; i++) arrFlat[i] = new Coordinate(arrCoordinates[i].X, arrCoordinates[i].Y);
            return arrFlat;
        }

        private static void AddSite(List<Coordinate> lstSites, HashSet<XYKey> setSites, Coordinate c)
        {
            if (double.IsNaN(c.Z)) return;
            if (setSites.Add(new XYKey(c.X, c.Y))) lstSites.Add(new CoordinateZ(c.X, c.Y, c.Z));
        }

        #region 文件读写

        /// <summary>Writes what was added to the TIN (the triangulation is rebuilt on reading).</summary>
        public void Save(string strFilePath)
        {
            // Writes one plain text file with a header line and one record per mass point,
            // breakline or clip ring, and no triangles, so only Load here can read it back. An
            // ArcGIS TIN dataset is instead a folder of binary files that also stores the
            // triangulation.
            using (StreamWriter pWriter = new StreamWriter(strFilePath, false))
            {
                pWriter.WriteLine(CFileHeader);
                foreach (Coordinate c in m_lstMassPoints) pWriter.WriteLine("P " + Num(c.X) + " " + Num(c.Y) + " " + Num(c.Z));
                for (int i = 0; i < m_lstLines.Count; i++) pWriter.WriteLine((m_lstLineIsHard[i] ? "H " : "S ") + Coords(m_lstLines[i]));
                foreach (Polygon pPolygon in m_lstClipPolygons)
                {
                    pWriter.WriteLine("C " + Coords(pPolygon.ExteriorRing.Coordinates));
                    for (int i = 0; i < pPolygon.NumInteriorRings; i++) pWriter.WriteLine("I " + Coords(pPolygon.GetInteriorRingN(i).Coordinates));
                }
            }
        }

        /// <summary>Reads a TIN written by Save.</summary>
        public static TinModel Load(string strFilePath)
        {
            TinModel pModel = new TinModel();
            string[] arrLines = File.ReadAllLines(strFilePath);
            // A file without the expected header throws InvalidDataException here, whereas ArcGIS
            // reports a dataset it cannot open through a COMException.
            if (arrLines.Length == 0 || arrLines[0].Trim() != CFileHeader) throw new InvalidDataException("Not a TIN file: " + strFilePath);
            LinearRing pShell = null;
            List<LinearRing> lstHoles = new List<LinearRing>();
            for (int n = 1; n <= arrLines.Length; n++)
            {
                string strLine = n < arrLines.Length ? arrLines[n].Trim() : "";
                string strTag = strLine.Length > 0 ? strLine.Substring(0, 1) : "";
                if (strTag != "I" && pShell != null)
                {
                    pModel.m_lstClipPolygons.Add(m_pFactory.CreatePolygon(pShell, lstHoles.ToArray()));
                    pShell = null;
                    lstHoles.Clear();
                }
                if (strLine.Length == 0) continue;
                string[] arrParts = strLine.Substring(1).Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                switch (strTag)
                {
                    case "P":
                        pModel.m_lstMassPoints.Add(new CoordinateZ(Parse(arrParts[0]), Parse(arrParts[1]), Parse(arrParts[2])));
                        break;
                    case "H":
                    case "S":
                        pModel.m_lstLines.Add(ParseCoords(arrParts));
                        pModel.m_lstLineIsHard.Add(strTag == "H");
                        break;
                    case "C":
                        pShell = m_pFactory.CreateLinearRing(ParseCoords(arrParts));
                        break;
                    case "I":
                        lstHoles.Add(m_pFactory.CreateLinearRing(ParseCoords(arrParts)));
                        break;
                    default:
                        throw new InvalidDataException("Unknown TIN record '" + strTag + "' in " + strFilePath);
                }
            }
            return pModel;
        }

        private static string Num(double dblValue)
        {
            return dblValue.ToString("R", CultureInfo.InvariantCulture);
        }

        private static double Parse(string strValue)
        {
            return double.Parse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static string Coords(Coordinate[] arrCoordinates)
        {
            System.Text.StringBuilder pBuilder = new System.Text.StringBuilder();
            foreach (Coordinate c in arrCoordinates)
            {
                if (pBuilder.Length > 0) pBuilder.Append(' ');
                pBuilder.Append(Num(c.X)).Append(' ').Append(Num(c.Y)).Append(' ').Append(Num(c.Z));
            }
            return pBuilder.ToString();
        }

        private static Coordinate[] ParseCoords(string[] arrParts)
        {
            Coordinate[] arrCoordinates = new Coordinate[arrParts.Length / 3];
            for (int i = 0; i < arrCoordinates.Length; i++)
                arrCoordinates[i] = new CoordinateZ(Parse(arrParts[3 * i]), Parse(arrParts[3 * i + 1]), Parse(arrParts[3 * i + 2]));
            return arrCoordinates;
        }

        #endregion

        /// <summary>An exact XY position, used to find equal nodes.</summary>
        private struct XYKey : IEquatable<XYKey>
        {
            private readonly double m_dblX, m_dblY;

            public XYKey(double x, double y)
            {
                m_dblX = x;
                m_dblY = y;
            }

            public bool Equals(XYKey other)
            {
                return m_dblX == other.m_dblX && m_dblY == other.m_dblY;
            }

            public override bool Equals(object obj)
            {
                return obj is XYKey && Equals((XYKey)obj);
            }

            public override int GetHashCode()
            {
                return m_dblX.GetHashCode() * 397 ^ m_dblY.GetHashCode();
            }
        }

        /// <summary>
        /// A set of triangles over indexed nodes, with a spatial index for finding the triangle that holds a
        /// point.
        /// </summary>
        internal class TriangleSet
        {
            public double[] X;
            public double[] Y;
            public double[] Z;
            public int[] Triangles;
            private STRtree<int> m_pIndex;

            public int TriangleCount { get { return Triangles.Length / 3; } }

            /// <summary>Plain Delaunay triangulation of the sites (empty when fewer than three or all in line).</summary>
            public static TriangleSet Delaunay(List<Coordinate> lstSites, double dblTolerance)
            {
                if (lstSites.Count < 3) return FromTriangles(lstSites, null);
                DelaunayTriangulationBuilder pBuilder = new DelaunayTriangulationBuilder();
                pBuilder.SetSites(lstSites);
                pBuilder.Tolerance = dblTolerance;
                NtsGeometry pTriangles;
                try
                {
                    pTriangles = pBuilder.GetTriangles(m_pFactory);
                }
                catch (Exception)
                {
                    pTriangles = null;
                }
                return FromTriangles(lstSites, pTriangles);
            }

            /// <summary>Conforming Delaunay triangulation: the constraint segments become triangle edges.</summary>
            public static TriangleSet Conforming(List<Coordinate> lstSites, List<LineString> lstConstraints, double dblTolerance)
            {
                ConformingDelaunayTriangulationBuilder pBuilder = new ConformingDelaunayTriangulationBuilder();
                pBuilder.SetSites(m_pFactory.CreateMultiPointFromCoords(lstSites.ToArray()));
                pBuilder.Constraints = m_pFactory.CreateMultiLineString(lstConstraints.ToArray());
                pBuilder.Tolerance = dblTolerance;
                return FromTriangles(lstSites, pBuilder.GetTriangles(m_pFactory));
            }

            private static TriangleSet FromTriangles(List<Coordinate> lstSites, NtsGeometry pTriangles)
            {
                TriangleSet pSet = new TriangleSet();
                Dictionary<XYKey, int> dicIndex = new Dictionary<XYKey, int>();
                List<double> lstX = new List<double>(), lstY = new List<double>(), lstZ = new List<double>();
                // Nodes the triangulator adds (where it splits a constraint) get no height here: the Z it
                // gives them is not reliable, FillMissingHeights computes it.
                bool bSites = true;
                Func<Coordinate, int> fnIndex = delegate (Coordinate c)
                {
                    XYKey pKey = new XYKey(c.X, c.Y);
                    int nIndex;
                    if (!dicIndex.TryGetValue(pKey, out nIndex))
                    {
                        nIndex = lstX.Count;
                        dicIndex.Add(pKey, nIndex);
                        lstX.Add(c.X);
                        lstY.Add(c.Y);
                        lstZ.Add(bSites ? c.Z : double.NaN);
                    }
                    return nIndex;
                };
                foreach (Coordinate c in lstSites) fnIndex(c);
                bSites = false;

                List<int> lstTriangles = new List<int>();
                if (pTriangles != null)
                {
                    for (int i = 0; i < pTriangles.NumGeometries; i++)
                    {
                        Polygon pTriangle = pTriangles.GetGeometryN(i) as Polygon;
                        if (pTriangle == null) continue;
                        Coordinate[] arrRing = pTriangle.ExteriorRing.Coordinates;
                        if (arrRing.Length < 4) continue;
                        int nA = fnIndex(arrRing[0]), nB = fnIndex(arrRing[1]), nC = fnIndex(arrRing[2]);
                        if (nA == nB || nB == nC || nA == nC) continue;
                        double dblArea2 = (lstX[nB] - lstX[nA]) * (lstY[nC] - lstY[nA]) - (lstX[nC] - lstX[nA]) * (lstY[nB] - lstY[nA]);
                        if (dblArea2 == 0) continue;
                        lstTriangles.Add(nA);
                        lstTriangles.Add(nB);
                        lstTriangles.Add(nC);
                    }
                }
                pSet.X = lstX.ToArray();
                pSet.Y = lstY.ToArray();
                pSet.Z = lstZ.ToArray();
                pSet.Triangles = lstTriangles.ToArray();
                pSet.BuildIndex();
                return pSet;
            }

            private void BuildIndex()
            {
                m_pIndex = new STRtree<int>();
                for (int t = 0; t < TriangleCount; t++)
                {
                    int nA = Triangles[3 * t], nB = Triangles[3 * t + 1], nC = Triangles[3 * t + 2];
                    Envelope pEnvelope = new Envelope(X[nA], X[nB], Y[nA], Y[nB]);
                    pEnvelope.ExpandToInclude(X[nC], Y[nC]);
                    m_pIndex.Insert(pEnvelope, t);
                }
                if (TriangleCount > 0) m_pIndex.Build();
            }

            /// <summary>
            /// Gives a height to nodes the triangulator added without one (points where it split a constraint):
            /// linearly along the constraint segment they lie on, else from the height surface, else from the
            /// nearest node with a height.
            /// </summary>
            public void FillMissingHeights(List<LineString> lstConstraints, TriangleSet pHeightSurface, double dblTolerance)
            {
                for (int i = 0; i < Z.Length; i++)
                {
                    if (!double.IsNaN(Z[i])) continue;
                    Coordinate p = new Coordinate(X[i], Y[i]);
                    double dblBest = double.MaxValue, dblZ = double.NaN;
                    foreach (LineString pSegment in lstConstraints)
                    {
                        Coordinate pA = pSegment.GetCoordinateN(0), pB = pSegment.GetCoordinateN(1);
                        LineSegment pLineSegment = new LineSegment(pA, pB);
                        double dblDistance = pLineSegment.Distance(p);
                        if (dblDistance < dblBest)
                        {
                            double dblT = Math.Max(0, Math.Min(1, pLineSegment.ProjectionFactor(p)));
                            dblBest = dblDistance;
                            dblZ = pA.Z + dblT * (pB.Z - pA.Z);
                        }
                    }
                    if (dblBest > dblTolerance * 1000 && pHeightSurface != null)
                    {
                        double dblSurfaceZ = pHeightSurface.Interpolate(X[i], Y[i]);
                        if (!double.IsNaN(dblSurfaceZ)) dblZ = dblSurfaceZ;
                    }
                    if (double.IsNaN(dblZ))
                    {
                        double dblNearest = double.MaxValue;
                        for (int j = 0; j < Z.Length; j++)
                        {
                            if (double.IsNaN(Z[j])) continue;
                            double dblD = (X[j] - X[i]) * (X[j] - X[i]) + (Y[j] - Y[i]) * (Y[j] - Y[i]);
                            if (dblD < dblNearest) { dblNearest = dblD; dblZ = Z[j]; }
                        }
                    }
                    Z[i] = dblZ;
                }
            }

            /// <summary>Index of the triangle holding (x, y), or -1.</summary>
            public int Locate(double x, double y)
            {
                if (TriangleCount == 0) return -1;
                IList<int> lstCandidates = m_pIndex.Query(new Envelope(x, x, y, y));
                int nBest = -1;
                double dblBest = double.NegativeInfinity;
                foreach (int t in lstCandidates)
                {
                    double l1, l2, l3;
                    Barycentric(t, x, y, out l1, out l2, out l3);
                    double dblMin = Math.Min(l1, Math.Min(l2, l3));
                    if (dblMin > dblBest) { dblBest = dblMin; nBest = t; }
                }
                return dblBest >= -1e-9 ? nBest : -1;
            }

            /// <summary>Linear height at (x, y), NaN outside the triangles.</summary>
            public double Interpolate(double x, double y)
            {
                int t = Locate(x, y);
                if (t < 0) return double.NaN;
                double l1, l2, l3;
                Barycentric(t, x, y, out l1, out l2, out l3);
                return l1 * Z[Triangles[3 * t]] + l2 * Z[Triangles[3 * t + 1]] + l3 * Z[Triangles[3 * t + 2]];
            }

            private void Barycentric(int t, double x, double y, out double l1, out double l2, out double l3)
            {
                int nA = Triangles[3 * t], nB = Triangles[3 * t + 1], nC = Triangles[3 * t + 2];
                double dblDet = (Y[nB] - Y[nC]) * (X[nA] - X[nC]) + (X[nC] - X[nB]) * (Y[nA] - Y[nC]);
                l1 = ((Y[nB] - Y[nC]) * (x - X[nC]) + (X[nC] - X[nB]) * (y - Y[nC])) / dblDet;
                l2 = ((Y[nC] - Y[nA]) * (x - X[nC]) + (X[nA] - X[nC]) * (y - Y[nC])) / dblDet;
                l3 = 1 - l1 - l2;
            }

            /// <summary>The plane gradient (dz/dx, dz/dy) of a triangle.</summary>
            public void Gradient(int t, out double dblDzDx, out double dblDzDy)
            {
                int nA = Triangles[3 * t], nB = Triangles[3 * t + 1], nC = Triangles[3 * t + 2];
                double dblUx = X[nB] - X[nA], dblUy = Y[nB] - Y[nA], dblUz = Z[nB] - Z[nA];
                double dblVx = X[nC] - X[nA], dblVy = Y[nC] - Y[nA], dblVz = Z[nC] - Z[nA];
                double dblNx = dblUy * dblVz - dblUz * dblVy;
                double dblNy = dblUz * dblVx - dblUx * dblVz;
                double dblNz = dblUx * dblVy - dblUy * dblVx;
                dblDzDx = -dblNx / dblNz;
                dblDzDy = -dblNy / dblNz;
            }
        }
    }
}
