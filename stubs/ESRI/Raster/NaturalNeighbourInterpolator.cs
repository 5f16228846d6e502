// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GeoAnalyst, Spatial Analyst natural-neighbour interpolation): Sibson
// interpolation of point values onto a grid. For each cell centre q the Voronoi cell q would have among the data
// points is built, and each natural neighbour's weight is the area q's cell takes from that neighbour's Voronoi
// cell. The Delaunay triangulation comes from NetTopologySuite; cells outside the convex hull of the points are
// no-data, as in Spatial Analyst.
using System;
using System.Collections.Generic;
using NetTopologySuite.Geometries;
using NetTopologySuite.Geometries.Prepared;
using NetTopologySuite.Index.Strtree;
using NetTopologySuite.Triangulate;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// 自然邻域插值 (Sibson): 以插值点加入后新 Voronoi 单元从各自然邻点原 Voronoi 单元 "夺取" 的面积为权.
    /// </summary>
    internal class NaturalNeighbourInterpolator
    {
        private static readonly GeometryFactory m_pFactory = new GeometryFactory();

        private readonly double m_dblOffsetX, m_dblOffsetY;
        private readonly double[] m_arrX, m_arrY, m_arrValue;
        private readonly int[] m_arrTriangles;
        private readonly double[] m_arrCircleX, m_arrCircleY, m_arrCircleR2;
        private readonly List<int>[] m_arrNeighbours;
        private readonly STRtree<int> m_pCircleIndex;
        private readonly IPreparedGeometry m_pHull;
        private readonly double m_dblBoxHalfSize;

        /// <summary>
        /// Prepares the interpolation of the given values at the given points. Points at the same position are
        /// merged into one with the mean of their values; points or values that are NaN are left out.
        /// </summary>
        public NaturalNeighbourInterpolator(IList<double> lstX, IList<double> lstY, IList<double> lstValue)
        {
            Dictionary<Coordinate, int> dicMerge = new Dictionary<Coordinate, int>();
            List<double> lstSumX = new List<double>(), lstSumY = new List<double>(), lstSum = new List<double>();
            List<int> lstCount = new List<int>();
            for (int i = 0; i < lstX.Count; i++)
            {
                if (double.IsNaN(lstX[i]) || double.IsNaN(lstY[i]) || double.IsNaN(lstValue[i]) || double.IsInfinity(lstValue[i])) continue;
                Coordinate pKey = new Coordinate(lstX[i], lstY[i]);
                int nIndex;
                if (!dicMerge.TryGetValue(pKey, out nIndex))
                {
                    nIndex = lstSum.Count;
                    dicMerge.Add(pKey, nIndex);
                    lstSumX.Add(lstX[i]);
                    lstSumY.Add(lstY[i]);
                    lstSum.Add(0);
                    lstCount.Add(0);
                }
                lstSum[nIndex] += lstValue[i];
                lstCount[nIndex]++;
            }

            int nCount = lstSum.Count;
            Envelope pEnvelope = new Envelope();
            for (int i = 0; i < nCount; i++) pEnvelope.ExpandToInclude(lstSumX[i], lstSumY[i]);
            m_dblOffsetX = pEnvelope.IsNull ? 0 : pEnvelope.Centre.X;
            m_dblOffsetY = pEnvelope.IsNull ? 0 : pEnvelope.Centre.Y;
            m_dblBoxHalfSize = 1000 * Math.Max(1, pEnvelope.IsNull ? 1 : Math.Max(pEnvelope.Width, pEnvelope.Height));

            m_arrX = new double[nCount];
            m_arrY = new double[nCount];
            m_arrValue = new double[nCount];
            List<Coordinate> lstSites = new List<Coordinate>(nCount);
            Dictionary<Coordinate, int> dicIndex = new Dictionary<Coordinate, int>();
            for (int i = 0; i < nCount; i++)
            {
                m_arrX[i] = lstSumX[i] - m_dblOffsetX;
                m_arrY[i] = lstSumY[i] - m_dblOffsetY;
                m_arrValue[i] = lstSum[i] / lstCount[i];
                Coordinate c = new Coordinate(m_arrX[i], m_arrY[i]);
                if (!dicIndex.ContainsKey(c))
                {
                    dicIndex.Add(c, i);
                    lstSites.Add(c);
                }
            }

            // Delaunay triangles as node index triples.
            List<int> lstTriangles = new List<int>();
            if (lstSites.Count >= 3)
            {
                try
                {
                    DelaunayTriangulationBuilder pBuilder = new DelaunayTriangulationBuilder();
                    pBuilder.SetSites(lstSites);
                    NtsGeometry pTriangles = pBuilder.GetTriangles(m_pFactory);
                    for (int i = 0; i < pTriangles.NumGeometries; i++)
                    {
                        Coordinate[] arrRing = ((Polygon)pTriangles.GetGeometryN(i)).ExteriorRing.Coordinates;
                        int nA, nB, nC;
                        if (!dicIndex.TryGetValue(new Coordinate(arrRing[0].X, arrRing[0].Y), out nA)) continue;
                        if (!dicIndex.TryGetValue(new Coordinate(arrRing[1].X, arrRing[1].Y), out nB)) continue;
                        if (!dicIndex.TryGetValue(new Coordinate(arrRing[2].X, arrRing[2].Y), out nC)) continue;
                        double dblArea2 = (m_arrX[nB] - m_arrX[nA]) * (m_arrY[nC] - m_arrY[nA]) - (m_arrX[nC] - m_arrX[nA]) * (m_arrY[nB] - m_arrY[nA]);
                        if (dblArea2 == 0) continue;
                        lstTriangles.Add(nA);
                        lstTriangles.Add(nB);
                        lstTriangles.Add(nC);
                    }
                }
                catch (Exception)
                {
                    lstTriangles.Clear();
                }
            }
            m_arrTriangles = lstTriangles.ToArray();

            // Circumcircles, the index over them, and the Delaunay neighbours of every node.
            int nTriangleCount = m_arrTriangles.Length / 3;
            m_arrCircleX = new double[nTriangleCount];
            m_arrCircleY = new double[nTriangleCount];
            m_arrCircleR2 = new double[nTriangleCount];
            m_arrNeighbours = new List<int>[nCount];
            for (int i = 0; i < nCount; i++) m_arrNeighbours[i] = new List<int>();
            m_pCircleIndex = new STRtree<int>();
            for (int t = 0; t < nTriangleCount; t++)
            {
                int nA = m_arrTriangles[3 * t], nB = m_arrTriangles[3 * t + 1], nC = m_arrTriangles[3 * t + 2];
                Circumcircle(nA, nB, nC, out m_arrCircleX[t], out m_arrCircleY[t], out m_arrCircleR2[t]);
                double dblR = Math.Sqrt(m_arrCircleR2[t]);
                m_pCircleIndex.Insert(new Envelope(m_arrCircleX[t] - dblR, m_arrCircleX[t] + dblR, m_arrCircleY[t] - dblR, m_arrCircleY[t] + dblR), t);
                AddNeighbour(nA, nB);
                AddNeighbour(nB, nC);
                AddNeighbour(nC, nA);
            }
            if (nTriangleCount > 0)
            {
                m_pCircleIndex.Build();
                m_pHull = PreparedGeometryFactory.Prepare(m_pFactory.CreateMultiPointFromCoords(lstSites.ToArray()).ConvexHull());
            }
        }

        /// <summary>Interpolates a grid: origin at the lower left, rows from the top, cell centres sampled.</summary>
        public RasterGrid InterpolateGrid(double dblOriginX, double dblOriginY, double dblCellSize, int nColumnCount, int nRowCount, double dblNoData)
        {
            double[] arrCells = new double[nColumnCount * nRowCount];
            for (int r = 0; r < nRowCount; r++)
            {
                double y = dblOriginY + (nRowCount - r - 0.5) * dblCellSize;
                for (int c = 0; c < nColumnCount; c++)
                {
                    double x = dblOriginX + (c + 0.5) * dblCellSize;
                    double dblValue = Interpolate(x, y);
                    arrCells[r * nColumnCount + c] = double.IsNaN(dblValue) ? dblNoData : dblValue;
                }
            }
            return new RasterGrid(dblOriginX, dblOriginY, dblCellSize, nColumnCount, nRowCount, dblNoData, arrCells);
        }

        /// <summary>The Sibson value at (x, y); NaN outside the convex hull of the points.</summary>
        public double Interpolate(double x, double y)
        {
            if (m_pHull == null) return double.NaN;
            double qx = x - m_dblOffsetX, qy = y - m_dblOffsetY;
            if (!m_pHull.Covers(m_pFactory.CreatePoint(new Coordinate(qx, qy)))) return double.NaN;

            // Natural neighbours: the nodes of the triangles whose circumcircle holds q.
            List<int> lstNeighbours = new List<int>();
            foreach (int t in m_pCircleIndex.Query(new Envelope(qx, qx, qy, qy)))
            {
                double dx = qx - m_arrCircleX[t], dy = qy - m_arrCircleY[t];
                if (dx * dx + dy * dy >= m_arrCircleR2[t]) continue;
                for (int k = 0; k < 3; k++)
                {
                    int n = m_arrTriangles[3 * t + k];
                    if (!lstNeighbours.Contains(n)) lstNeighbours.Add(n);
                }
            }
            if (lstNeighbours.Count == 0) return NearestOnHull(qx, qy);

            double dblScale = 0;
            foreach (int n in lstNeighbours)
            {
                double dblD2 = (m_arrX[n] - qx) * (m_arrX[n] - qx) + (m_arrY[n] - qy) * (m_arrY[n] - qy);
                if (dblD2 == 0) return m_arrValue[n];
                dblScale = Math.Max(dblScale, dblD2);
            }
            foreach (int n in lstNeighbours)
            {
                double dblD2 = (m_arrX[n] - qx) * (m_arrX[n] - qx) + (m_arrY[n] - qy) * (m_arrY[n] - qy);
                if (dblD2 <= dblScale * 1e-20) return m_arrValue[n];
            }

            // q's Voronoi cell among the data points: a large box cut by the bisectors with each neighbour.
            double dblB = m_dblBoxHalfSize + Math.Abs(qx) + Math.Abs(qy);
            List<double> lstCell = new List<double> { qx - dblB, qy - dblB, qx + dblB, qy - dblB, qx + dblB, qy + dblB, qx - dblB, qy + dblB };
            foreach (int n in lstNeighbours)
            {
                lstCell = ClipHalfPlane(lstCell, qx, qy, m_arrX[n], m_arrY[n]);
                if (lstCell.Count < 6) return double.NaN;
            }

            // The area each neighbour gives up: q's cell cut by that neighbour's own Voronoi cell.
            double dblWeightSum = 0, dblValueSum = 0;
            foreach (int n in lstNeighbours)
            {
                List<double> lstStolen = lstCell;
                foreach (int m in m_arrNeighbours[n])
                {
                    lstStolen = ClipHalfPlane(lstStolen, m_arrX[n], m_arrY[n], m_arrX[m], m_arrY[m]);
                    if (lstStolen.Count < 6) break;
                }
                if (lstStolen.Count < 6) continue;
                double dblArea = Math.Abs(Area(lstStolen));
                dblWeightSum += dblArea;
                dblValueSum += dblArea * m_arrValue[n];
            }
            if (!(dblWeightSum > 0)) return NearestOnHull(qx, qy);
            return dblValueSum / dblWeightSum;
        }

        /// <summary>On the hull itself no circumcircle strictly holds q: the value along the hull edge is used.</summary>
        private double NearestOnHull(double qx, double qy)
        {
            double dblBest = double.MaxValue, dblValue = double.NaN;
            for (int t = 0; t < m_arrTriangles.Length / 3; t++)
            {
                for (int k = 0; k < 3; k++)
                {
                    int nA = m_arrTriangles[3 * t + k], nB = m_arrTriangles[3 * t + (k + 1) % 3];
                    LineSegment pSegment = new LineSegment(m_arrX[nA], m_arrY[nA], m_arrX[nB], m_arrY[nB]);
                    Coordinate q = new Coordinate(qx, qy);
                    double dblDistance = pSegment.Distance(q);
                    if (dblDistance < dblBest)
                    {
                        double dblT = Math.Max(0, Math.Min(1, pSegment.ProjectionFactor(q)));
                        dblBest = dblDistance;
                        dblValue = m_arrValue[nA] + dblT * (m_arrValue[nB] - m_arrValue[nA]);
                    }
                }
            }
            return dblValue;
        }

        private void AddNeighbour(int nA, int nB)
        {
            if (!m_arrNeighbours[nA].Contains(nB)) m_arrNeighbours[nA].Add(nB);
            if (!m_arrNeighbours[nB].Contains(nA)) m_arrNeighbours[nB].Add(nA);
        }

        private void Circumcircle(int nA, int nB, int nC, out double cx, out double cy, out double r2)
        {
            double ax = m_arrX[nA], ay = m_arrY[nA];
            double bx = m_arrX[nB] - ax, by = m_arrY[nB] - ay;
            double ccx = m_arrX[nC] - ax, ccy = m_arrY[nC] - ay;
            double d = 2 * (bx * ccy - by * ccx);
            double b2 = bx * bx + by * by, c2 = ccx * ccx + ccy * ccy;
            double ux = (ccy * b2 - by * c2) / d;
            double uy = (bx * c2 - ccx * b2) / d;
            cx = ax + ux;
            cy = ay + uy;
            r2 = ux * ux + uy * uy;
        }

        /// <summary>
        /// Keeps the part of a convex polygon (flat x,y list) that is nearer to (px, py) than to (ox, oy).
        /// </summary>
        private static List<double> ClipHalfPlane(List<double> lstPolygon, double px, double py, double ox, double oy)
        {
            double nx = ox - px, ny = oy - py;
            double mx = (px + ox) / 2, my = (py + oy) / 2;
            int nCount = lstPolygon.Count / 2;
            List<double> lstResult = new List<double>(lstPolygon.Count + 4);
            for (int i = 0; i < nCount; i++)
            {
                double ax = lstPolygon[2 * i], ay = lstPolygon[2 * i + 1];
                int j = (i + 1) % nCount;
                double bx = lstPolygon[2 * j], by = lstPolygon[2 * j + 1];
                double da = (ax - mx) * nx + (ay - my) * ny;
                double db = (bx - mx) * nx + (by - my) * ny;
                if (da <= 0)
                {
                    lstResult.Add(ax);
                    lstResult.Add(ay);
                }
                if ((da < 0 && db > 0) || (da > 0 && db < 0))
                {
                    double t = da / (da - db);
                    lstResult.Add(ax + t * (bx - ax));
                    lstResult.Add(ay + t * (by - ay));
                }
            }
            return lstResult;
        }

        private static double Area(List<double> lstPolygon)
        {
            // shoelace relative to the first vertex, which keeps the products small
            int nCount = lstPolygon.Count / 2;
            double x0 = lstPolygon[0], y0 = lstPolygon[1];
            double dblSum = 0;
            for (int i = 1; i + 1 < nCount; i++)
            {
                double ax = lstPolygon[2 * i] - x0, ay = lstPolygon[2 * i + 1] - y0;
                double bx = lstPolygon[2 * i + 2] - x0, by = lstPolygon[2 * i + 3] - y0;
                dblSum += ax * by - bx * ay;
            }
            return dblSum / 2;
        }
    }
}
