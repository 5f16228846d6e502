// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase / GeoAnalyst contouring): traces contour lines through a
// triangulated surface (TIN triangles, or raster cell centres split into triangles) with values interpolated
// linearly along the triangle edges, and joins the pieces into lines.
using System;
using System.Collections.Generic;
using NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// 等值线追踪: 在三角形上按线性插值求出各等值线段, 再按共享边把线段连成折线 (开放线或闭合环).
    /// </summary>
    internal static class ContourTracer
    {
        /// <summary>Most contour levels one call may produce (a guard against a tiny interval).</summary>
        private const int CMaxLevels = 100000;

        /// <summary>
        /// Contours of the surface given by vertices (arrX, arrY, arrZ) and triangles (three vertex indices
        /// each), at dblBase + k*dblInterval for every whole k whose level lies within the surface's range.
        /// Returns, per level in ascending order, its lines as coordinate arrays (a closed line repeats its first
        /// point). A vertex exactly on a level counts as above it.
        /// </summary>
        public static List<KeyValuePair<double, List<Coordinate[]>>> Trace(double[] arrX, double[] arrY, double[] arrZ, int[] arrTriangles, double dblBase, double dblInterval)
        {
            List<KeyValuePair<double, List<Coordinate[]>>> lstResult = new List<KeyValuePair<double, List<Coordinate[]>>>();
            if (!(dblInterval > 0) || double.IsInfinity(dblInterval)) throw new ArgumentException("The contour interval must be positive.");
            if (double.IsNaN(dblBase) || double.IsInfinity(dblBase)) dblBase = 0;

            long nVertexCount = arrX.Length;
            // level index k -> (edge key -> crossing point), (edge key -> joined edge keys)
            Dictionary<long, LevelGraph> dicLevels = new Dictionary<long, LevelGraph>();
            long nTotalLevels = 0;

            for (int t = 0; t + 2 < arrTriangles.Length; t += 3)
            {
                int[] arrV = new int[] { arrTriangles[t], arrTriangles[t + 1], arrTriangles[t + 2] };
                double dblZ0 = arrZ[arrV[0]], dblZ1 = arrZ[arrV[1]], dblZ2 = arrZ[arrV[2]];
                if (double.IsNaN(dblZ0) || double.IsNaN(dblZ1) || double.IsNaN(dblZ2)) continue;
                double dblMin = Math.Min(dblZ0, Math.Min(dblZ1, dblZ2));
                double dblMax = Math.Max(dblZ0, Math.Max(dblZ1, dblZ2));
                // levels h with min < h <= max cut this triangle (a vertex at h counts as above)
                long kLow = (long)Math.Floor((dblMin - dblBase) / dblInterval) + 1;
                long kHigh = (long)Math.Floor((dblMax - dblBase) / dblInterval);
                while (dblBase + (kLow - 1) * dblInterval > dblMin) kLow--;
                while (dblBase + kLow * dblInterval <= dblMin) kLow++;
                while (dblBase + (kHigh + 1) * dblInterval <= dblMax) kHigh++;
                while (kHigh >= kLow && dblBase + kHigh * dblInterval > dblMax) kHigh--;
                if (kHigh < kLow) continue;

                for (long k = kLow; k <= kHigh; k++)
                {
                    double dblLevel = dblBase + k * dblInterval;
                    LevelGraph pGraph;
                    if (!dicLevels.TryGetValue(k, out pGraph))
                    {
                        if (++nTotalLevels > CMaxLevels) throw new InvalidOperationException("Too many contour levels; use a larger interval.");
                        pGraph = new LevelGraph(dblLevel);
                        dicLevels.Add(k, pGraph);
                    }

                    long nKeyA = -1, nKeyB = -1;
                    for (int e = 0; e < 3; e++)
                    {
                        int nI = arrV[e], nJ = arrV[(e + 1) % 3];
                        bool bAboveI = arrZ[nI] >= dblLevel, bAboveJ = arrZ[nJ] >= dblLevel;
                        if (bAboveI == bAboveJ) continue;
                        int nLo = Math.Min(nI, nJ), nHi = Math.Max(nI, nJ);
                        long nKey = nLo * nVertexCount + nHi;
                        if (!pGraph.Points.ContainsKey(nKey))
                        {
                            double dblT = (dblLevel - arrZ[nLo]) / (arrZ[nHi] - arrZ[nLo]);
                            pGraph.Points.Add(nKey, new Coordinate(arrX[nLo] + dblT * (arrX[nHi] - arrX[nLo]), arrY[nLo] + dblT * (arrY[nHi] - arrY[nLo])));
                        }
                        if (nKeyA < 0) nKeyA = nKey; else nKeyB = nKey;
                    }
                    if (nKeyA >= 0 && nKeyB >= 0) pGraph.Link(nKeyA, nKeyB);
                }
            }

            List<long> lstKeys = new List<long>(dicLevels.Keys);
            lstKeys.Sort();
            foreach (long k in lstKeys)
            {
                LevelGraph pGraph = dicLevels[k];
                List<Coordinate[]> lstLines = pGraph.Chain();
                if (lstLines.Count > 0) lstResult.Add(new KeyValuePair<double, List<Coordinate[]>>(pGraph.Level, lstLines));
            }
            return lstResult;
        }

        /// <summary>The crossing points of one level and how they join.</summary>
        private class LevelGraph
        {
            public readonly double Level;
            public readonly Dictionary<long, Coordinate> Points = new Dictionary<long, Coordinate>();
            private readonly Dictionary<long, List<long>> m_dicLinks = new Dictionary<long, List<long>>();

            public LevelGraph(double dblLevel)
            {
                Level = dblLevel;
            }

            public void Link(long nA, long nB)
            {
                Add(nA, nB);
                Add(nB, nA);
            }

            private void Add(long nFrom, long nTo)
            {
                List<long> lstLinks;
                if (!m_dicLinks.TryGetValue(nFrom, out lstLinks))
                {
                    lstLinks = new List<long>(2);
                    m_dicLinks.Add(nFrom, lstLinks);
                }
                lstLinks.Add(nTo);
            }

            /// <summary>Joins the segments: open lines from their loose ends first, then the closed rings.</summary>
            public List<Coordinate[]> Chain()
            {
                List<Coordinate[]> lstLines = new List<Coordinate[]>();
                HashSet<long> setVisited = new HashSet<long>();
                List<long> lstStarts = new List<long>(m_dicLinks.Keys);
                lstStarts.Sort();
                foreach (long nStart in lstStarts)
                {
                    if (setVisited.Contains(nStart) || m_dicLinks[nStart].Count != 1) continue;
                    AddLine(lstLines, Walk(nStart, setVisited, false));
                }
                foreach (long nStart in lstStarts)
                {
                    if (setVisited.Contains(nStart)) continue;
                    AddLine(lstLines, Walk(nStart, setVisited, true));
                }
                return lstLines;
            }

            private List<Coordinate> Walk(long nStart, HashSet<long> setVisited, bool bRing)
            {
                List<Coordinate> lstPoints = new List<Coordinate>();
                long nPrev = -1, nCur = nStart;
                while (true)
                {
                    setVisited.Add(nCur);
                    lstPoints.Add(Points[nCur]);
                    long nNext = -1;
                    foreach (long nCandidate in m_dicLinks[nCur])
                    {
                        if (nCandidate != nPrev && !setVisited.Contains(nCandidate)) { nNext = nCandidate; break; }
                    }
                    if (nNext < 0) break;
                    nPrev = nCur;
                    nCur = nNext;
                }
                if (bRing && lstPoints.Count > 2 && m_dicLinks[nCur].Contains(nStart)) lstPoints.Add(Points[nStart]);
                return lstPoints;
            }

            private static void AddLine(List<Coordinate[]> lstLines, List<Coordinate> lstPoints)
            {
                List<Coordinate> lstClean = new List<Coordinate>(lstPoints.Count);
                foreach (Coordinate c in lstPoints)
                {
                    if (lstClean.Count > 0 && lstClean[lstClean.Count - 1].Equals2D(c)) continue;
                    lstClean.Add(c);
                }
                if (lstClean.Count >= 2) lstLines.Add(lstClean.ToArray());
            }
        }
    }
}
