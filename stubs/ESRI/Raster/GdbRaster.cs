// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase, raster part): raster datasets kept in the workspace
// database. A raster is one row of the table GDB_Rasters (Name, OriginX, OriginY = lower-left corner, CellSize,
// ColumnCount, RowCount, NoData, Cells = the values row by row from the top row, separated by spaces, invariant
// culture); IRasterWorkspaceEx.OpenRasterDataset reads it from the geodatabase workspace's connection.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;
using Mono.Data.Sqlite;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>The raster part of the geodatabase workspace.</summary>
    internal partial class GdbWorkspace : IRasterWorkspaceEx
    {
        /// <summary>
        /// Reads the raster of that name (case-insensitive) from GDB_Rasters; a COMException when the table or
        /// the row is missing or the row is malformed.
        /// </summary>
        public IRasterDataset OpenRasterDataset(string Name)
        {
            if (string.IsNullOrEmpty(Name)) throw new ArgumentException("No raster name given.", "Name");
            if (!TableExists("GDB_Rasters")) throw new COMException("The workspace has no GDB_Rasters table, so it holds no raster " + Name + ".");
            using (SqliteCommand pCommand = CreateCommand("SELECT Name, OriginX, OriginY, CellSize, ColumnCount, RowCount, NoData, Cells FROM GDB_Rasters WHERE Name = @p0 COLLATE NOCASE", Name))
            using (SqliteDataReader pReader = pCommand.ExecuteReader())
            {
                if (!pReader.Read()) throw new COMException("The raster dataset does not exist: " + Name);
                try
                {
                    string strName = Convert.ToString(pReader.GetValue(0), CultureInfo.InvariantCulture);
                    double dblOriginX = Convert.ToDouble(pReader.GetValue(1), CultureInfo.InvariantCulture);
                    double dblOriginY = Convert.ToDouble(pReader.GetValue(2), CultureInfo.InvariantCulture);
                    double dblCellSize = Convert.ToDouble(pReader.GetValue(3), CultureInfo.InvariantCulture);
                    int nColumnCount = Convert.ToInt32(pReader.GetValue(4), CultureInfo.InvariantCulture);
                    int nRowCount = Convert.ToInt32(pReader.GetValue(5), CultureInfo.InvariantCulture);
                    double dblNoData = pReader.IsDBNull(6) ? double.NaN : Convert.ToDouble(pReader.GetValue(6), CultureInfo.InvariantCulture);
                    string strCells = pReader.IsDBNull(7) ? "" : Convert.ToString(pReader.GetValue(7), CultureInfo.InvariantCulture);

                    string[] arrParts = strCells.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    double[] arrCells = new double[arrParts.Length];
                    for (int i = 0; i < arrParts.Length; i++)
                    {
                        arrCells[i] = double.Parse(arrParts[i], NumberStyles.Float, CultureInfo.InvariantCulture);
                    }
                    return new GdbRasterDataset(strName, new RasterGrid(dblOriginX, dblOriginY, dblCellSize, nColumnCount, nRowCount, dblNoData, arrCells));
                }
                catch (Exception ex)
                {
                    if (ex is COMException) throw;
                    throw new COMException("The raster " + Name + " in GDB_Rasters is malformed: " + ex.Message);
                }
            }
        }
    }

    /// <summary>A raster dataset read from GDB_Rasters (or made by an analysis): its name and grid.</summary>
    internal class GdbRasterDataset : IRasterDataset, IGeoDataset, IDataset
    {
        private readonly string m_strName;
        private readonly GdbRaster m_pRaster;

        internal GdbRasterDataset(string strName, RasterGrid pGrid)
        {
            m_strName = strName;
            m_pRaster = new GdbRaster(pGrid);
        }

        /// <summary>The raster of the dataset.</summary>
        internal GdbRaster Raster
        {
            get { return m_pRaster; }
        }

        public string Name
        {
            get { return m_strName; }
        }

        public IEnvelope Extent
        {
            get { return m_pRaster.Extent; }
        }
    }

    /// <summary>A raster: the grid that surfaces, contouring and layers work on.</summary>
    internal class GdbRaster : IRaster, IGeoDataset
    {
        private readonly RasterGrid m_pGrid;

        internal GdbRaster(RasterGrid pGrid)
        {
            m_pGrid = pGrid;
        }

        internal RasterGrid Grid
        {
            get { return m_pGrid; }
        }

        /// <summary>The extent of the raster (its outer cell edges).</summary>
        public IEnvelope Extent
        {
            get
            {
                IEnvelope pEnvelope = new EnvelopeClass();
                pEnvelope.XMin = m_pGrid.OriginX;
                pEnvelope.YMin = m_pGrid.OriginY;
                pEnvelope.XMax = m_pGrid.XMax;
                pEnvelope.YMax = m_pGrid.YMax;
                return pEnvelope;
            }
        }
    }
}
