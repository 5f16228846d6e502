// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase, raster part): the grid of values behind a raster —
// lower-left origin, square cells, columns × rows, values row by row from the top row, no-data cells kept as NaN.
// It is what a GDB_Rasters row holds and what the surface, contour and interpolation stand-ins work on.
using System;
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// 栅格数据: 左下角原点、像元大小、列数、行数; 像元值自上而下逐行存放, 无值像元为 NaN.
    /// </summary>
    internal class RasterGrid
    {
        private readonly double m_dblOriginX;
        private readonly double m_dblOriginY;
        private readonly double m_dblCellSize;
        private readonly int m_nColumnCount;
        private readonly int m_nRowCount;
        private readonly double[] m_arrCells;

        /// <summary>
        /// Builds a grid. arrCells holds ColumnCount*RowCount values, row 0 being the top row; cells equal to
        /// dblNoData (or NaN) are no-data.
        /// </summary>
        public RasterGrid(double dblOriginX, double dblOriginY, double dblCellSize, int nColumnCount, int nRowCount, double dblNoData, double[] arrCells)
        {
            if (dblCellSize <= 0 || double.IsNaN(dblCellSize)) throw new ArgumentException("Cell size must be positive.");
            if (nColumnCount <= 0 || nRowCount <= 0) throw new ArgumentException("A raster needs at least one row and one column.");
            if (arrCells == null || arrCells.Length != (long)nColumnCount * nRowCount)
                throw new ArgumentException("The raster holds " + (arrCells == null ? 0 : arrCells.Length) + " values, but " + nColumnCount + " x " + nRowCount + " are needed.");

            m_dblOriginX = dblOriginX;
            m_dblOriginY = dblOriginY;
            m_dblCellSize = dblCellSize;
            m_nColumnCount = nColumnCount;
            m_nRowCount = nRowCount;
            m_arrCells = new double[arrCells.Length];
            for (int i = 0; i < arrCells.Length; i++)
            {
                double dblValue = arrCells[i];
                m_arrCells[i] = (dblValue == dblNoData || double.IsInfinity(dblValue)) ? double.NaN : dblValue;
            }
        }

        public double OriginX { get { return m_dblOriginX; } }
        public double OriginY { get { return m_dblOriginY; } }
        public double CellSize { get { return m_dblCellSize; } }
        public double XMax { get { return m_dblOriginX + m_nColumnCount * m_dblCellSize; } }
        public double YMax { get { return m_dblOriginY + m_nRowCount * m_dblCellSize; } }

        /// <summary>Value of a cell (column, row from the top); NaN for no-data.</summary>
        public double GetCell(int nColumn, int nRow)
        {
            return m_arrCells[nRow * m_nColumnCount + nColumn];
        }

        /// <summary>X of a cell centre.</summary>
        public double CellCenterX(int nColumn)
        {
            return m_dblOriginX + (nColumn + 0.5) * m_dblCellSize;
        }

        /// <summary>Y of a cell centre (row 0 is the top row).</summary>
        public double CellCenterY(int nRow)
        {
            return m_dblOriginY + (m_nRowCount - nRow - 0.5) * m_dblCellSize;
        }

        /// <summary>
        /// Bilinear value at (x, y) from the four nearest cell centres. NaN outside the raster and inside a
        /// no-data cell; no-data neighbours are left out and the other weights renormalised, and along the
        /// outer half-cell the edge cells are carried to the border.
        /// </summary>
        public double GetBilinear(double x, double y)
        {
            if (double.IsNaN(x) || double.IsNaN(y)) return double.NaN;
            double dblCol = (x - m_dblOriginX) / m_dblCellSize;
            double dblRow = (YMax - y) / m_dblCellSize;
            if (dblCol < 0 || dblRow < 0 || dblCol > m_nColumnCount || dblRow > m_nRowCount) return double.NaN;

            int nCellCol = Math.Min((int)Math.Floor(dblCol), m_nColumnCount - 1);
            int nCellRow = Math.Min((int)Math.Floor(dblRow), m_nRowCount - 1);
            if (double.IsNaN(GetCell(nCellCol, nCellRow))) return double.NaN;

            double dblFc = dblCol - 0.5;
            double dblFr = dblRow - 0.5;
            int nC0 = (int)Math.Floor(dblFc);
            int nR0 = (int)Math.Floor(dblFr);
            double dblTx = dblFc - nC0;
            double dblTy = dblFr - nR0;

            double dblSum = 0, dblWeight = 0;
            for (int dr = 0; dr <= 1; dr++)
            {
                for (int dc = 0; dc <= 1; dc++)
                {
                    int nC = Clamp(nC0 + dc, m_nColumnCount);
                    int nR = Clamp(nR0 + dr, m_nRowCount);
                    double dblValue = GetCell(nC, nR);
                    if (double.IsNaN(dblValue)) continue;
                    double dblW = (dc == 0 ? 1 - dblTx : dblTx) * (dr == 0 ? 1 - dblTy : dblTy);
                    dblSum += dblW * dblValue;
                    dblWeight += dblW;
                }
            }
            if (dblWeight <= 0) return GetCell(nCellCol, nCellRow);
            return dblSum / dblWeight;
        }

        /// <summary>
        /// Slope direction at (x, y), clockwise from north in radians (0..2π), from the bilinear surface's
        /// gradient over one cell; -1 on flat ground, NaN off the raster.
        /// </summary>
        public double GetAspectRadians(double x, double y)
        {
            double dblH = m_dblCellSize * 0.5;
            double dblE = GetBilinear(x + dblH, y), dblW = GetBilinear(x - dblH, y);
            double dblN = GetBilinear(x, y + dblH), dblS = GetBilinear(x, y - dblH);
            double dblC = GetBilinear(x, y);
            if (double.IsNaN(dblC)) return double.NaN;
            double dblDzDx = GradientPart(dblW, dblC, dblE, dblH);
            double dblDzDy = GradientPart(dblS, dblC, dblN, dblH);
            return TinModel.AspectFromGradient(dblDzDx, dblDzDy);
        }

        private static double GradientPart(double dblLow, double dblCenter, double dblHigh, double dblH)
        {
            if (!double.IsNaN(dblLow) && !double.IsNaN(dblHigh)) return (dblHigh - dblLow) / (2 * dblH);
            if (!double.IsNaN(dblHigh)) return (dblHigh - dblCenter) / dblH;
            if (!double.IsNaN(dblLow)) return (dblCenter - dblLow) / dblH;
            return 0;
        }

        private static int Clamp(int nIndex, int nCount)
        {
            if (nIndex < 0) return 0;
            if (nIndex >= nCount) return nCount - 1;
            return nIndex;
        }

        /// <summary>
        /// Contour lines through the cell centres: each block of four centres is split into two triangles and
        /// the values are interpolated linearly along their edges; blocks touching no-data keep only a triangle
        /// of three valid centres, or nothing.
        /// </summary>
        public List<KeyValuePair<double, List<NetTopologySuite.Geometries.Coordinate[]>>> Contour(double dblBase, double dblInterval)
        {
            int nCount = m_nColumnCount * m_nRowCount;
            double[] arrX = new double[nCount];
            double[] arrY = new double[nCount];
            for (int r = 0; r < m_nRowCount; r++)
            {
                for (int c = 0; c < m_nColumnCount; c++)
                {
                    arrX[r * m_nColumnCount + c] = CellCenterX(c);
                    arrY[r * m_nColumnCount + c] = CellCenterY(r);
                }
            }

            List<int> lstTriangles = new List<int>();
            for (int r = 0; r + 1 < m_nRowCount; r++)
            {
                for (int c = 0; c + 1 < m_nColumnCount; c++)
                {
                    int nA = r * m_nColumnCount + c, nB = nA + 1;
                    int nC = nA + m_nColumnCount, nD = nC + 1;
                    bool bA = !double.IsNaN(m_arrCells[nA]), bB = !double.IsNaN(m_arrCells[nB]);
                    bool bC = !double.IsNaN(m_arrCells[nC]), bD = !double.IsNaN(m_arrCells[nD]);
                    if (bA && bB && bC && bD)
                    {
                        lstTriangles.AddRange(new int[] { nA, nB, nD, nA, nD, nC });
                    }
                    else if (bA && bB && bD) lstTriangles.AddRange(new int[] { nA, nB, nD });
                    else if (bA && bD && bC) lstTriangles.AddRange(new int[] { nA, nD, nC });
                    else if (bA && bB && bC) lstTriangles.AddRange(new int[] { nA, nB, nC });
                    else if (bB && bD && bC) lstTriangles.AddRange(new int[] { nB, nD, nC });
                }
            }
            return ContourTracer.Trace(arrX, arrY, m_arrCells, lstTriangles.ToArray(), dblBase, dblInterval);
        }
    }
}
