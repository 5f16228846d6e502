using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Reflection;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.GGMS.GAPClient;
using IXVOTEC.MSRP.GGMS.GGMSSupport;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GAPClient.Tests
{
    /// <summary>
    /// A fresh database made from the schema (seam "3"), and direct reads and writes of it.
    /// </summary>
    internal static class TestDatabase
    {
        /// <summary>
        /// The program's connection string, in the WAL mode the program's connections keep the file in.
        /// </summary>
        public static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["MSRPDB"].ConnectionString + ";Journal Mode=WAL";

        /// <summary>
        /// Drops every table (the file stays, as the program's open workspace holds it), runs the schema again and makes
        /// the program forget what it read of the last database.
        /// </summary>
        public static void Create()
        {
            using (SqliteConnection pConnection = new SqliteConnection(ConnectionString))
            {
                pConnection.Open();
                List<string> lstTables = new List<string>();
                using (SqliteDataReader pReader = new SqliteCommand("Select name From sqlite_master Where type='table' And name<>'sqlite_sequence'", pConnection).ExecuteReader())
                {
                    while (pReader.Read()) lstTables.Add(pReader.GetString(0));
                }
                foreach (string strTable in lstTables)
                {
                    new SqliteCommand("Drop Table [" + strTable + "]", pConnection).ExecuteNonQuery();
                }
                if (lstTables.Count > 0) new SqliteCommand("Delete From sqlite_sequence", pConnection).ExecuteNonQuery();
            }
            Program.CreateDatabase(new[] { "3" });
            ForgetSeamInfoAndLayers();
        }

        /// <summary>
        /// The seam list (dip, coal type) and the seams' layers (rasters included) are read once per process; forget them so
        /// the program reads this database's.
        /// </summary>
        public static void ForgetSeamInfoAndLayers()
        {
            const BindingFlags eFlags = BindingFlags.NonPublic | BindingFlags.Static;
            typeof(CoalSeamInfo).GetField("m_DicAllCoalSeamInfo", eFlags).SetValue(null, null);
            ((IDictionary)typeof(MapLayersRefrence).GetField("m_DicCoalSeamLayers", eFlags).GetValue(null)).Clear();
            typeof(MapLayersRefrence).GetField("m_pRSURFRasterLayer", eFlags).SetValue(null, null);
        }

        public static object Scalar(string strSql)
        {
            using (SqliteConnection pConnection = new SqliteConnection(ConnectionString))
            {
                pConnection.Open();
                return new SqliteCommand(strSql, pConnection).ExecuteScalar();
            }
        }

        /// <summary>The scalar, null for a database null.</summary>
        public static object Value(string strSql)
        {
            object objValue = Scalar(strSql);
            return objValue is DBNull ? null : objValue;
        }

        public static void Execute(string strSql)
        {
            using (SqliteConnection pConnection = new SqliteConnection(ConnectionString))
            {
                pConnection.Open();
                new SqliteCommand(strSql, pConnection).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Stores a raster of nColumnCount × nRowCount cells of 100 from the lower-left corner (dblOriginX, dblOriginY); each
        /// cell holds fnValueAtX of the x of its centre.
        /// </summary>
        public static void AddRaster(string strName, double dblOriginX, double dblOriginY, int nColumnCount, int nRowCount, Func<double, double> fnValueAtX)
        {
            List<string> lstCells = new List<string>();
            for (int i = 0; i < nColumnCount * nRowCount; i++)
            {
                lstCells.Add(fnValueAtX(dblOriginX + 50 + 100 * (i % nColumnCount)).ToString(CultureInfo.InvariantCulture));
            }
            using (SqliteConnection pConnection = new SqliteConnection(ConnectionString))
            {
                pConnection.Open();
                SqliteCommand pCommand = new SqliteCommand("Insert Into GDB_Rasters (Name,OriginX,OriginY,CellSize,ColumnCount,RowCount,NoData,Cells) "
                    + "Values (@Name,@OriginX,@OriginY,100,@ColumnCount,@RowCount,-9999,@Cells)", pConnection);
                pCommand.Parameters.AddWithValue("@Name", strName);
                pCommand.Parameters.AddWithValue("@OriginX", dblOriginX);
                pCommand.Parameters.AddWithValue("@OriginY", dblOriginY);
                pCommand.Parameters.AddWithValue("@ColumnCount", nColumnCount);
                pCommand.Parameters.AddWithValue("@RowCount", nRowCount);
                pCommand.Parameters.AddWithValue("@Cells", string.Join(" ", lstCells.ToArray()));
                pCommand.ExecuteNonQuery();
            }
        }

        /// <summary>The forecast runs of seam "3" that this user logged with the task type, value type, method and state.</summary>
        public static long ForecastLogCount(EnumGAPForecastTaskType eTaskType, EnumGasValueType eType, EnumGasValueForecastMethod eMethod, EnumGAPGasValueForecastState eState)
        {
            return (long)Scalar(string.Format("Select Count(*) From GAPForecastLog Where CoalSeamCode='3' And TaskType={0} And GasValueType={1} And GasValueForecastMethod={2} "
                + "And GAPGasValueForecastState={3} And OperatorID='{4}'", (int)eTaskType, (int)eType, (int)eMethod, (int)eState, Environment.UserName.Replace("'", "''")));
        }

        /// <summary>The feature class of that name in the program's workspace.</summary>
        public static IFeatureClass OpenFeatureClass(string strName)
        {
            return ((IFeatureWorkspace)SdeGDBManager.Instance.CurSdeWorkspace).OpenFeatureClass(strName);
        }

        /// <summary>A new layer, named as it, on the feature class of that name.</summary>
        public static IFeatureLayer OpenFeatureLayer(string strName)
        {
            IFeatureLayer pFeatureLayer = new FeatureLayerClass();
            pFeatureLayer.FeatureClass = OpenFeatureClass(strName);
            ((ILayer)pFeatureLayer).Name = strName;
            return pFeatureLayer;
        }

        /// <summary>A new layer, named as it, on the raster of that name.</summary>
        public static IRasterLayer OpenRasterLayer(string strName)
        {
            IRasterLayer pRasterLayer = new RasterLayerClass();
            pRasterLayer.CreateFromDataset(((IRasterWorkspaceEx)SdeGDBManager.Instance.CurSdeWorkspace).OpenRasterDataset(strName));
            ((ILayer)pRasterLayer).Name = strName;
            return pRasterLayer;
        }

        /// <summary>The extent of the feature with the OBJECTID in the feature class of that name.</summary>
        public static IEnvelope FeatureExtent(string strName, int nOID)
        {
            return OpenFeatureClass(strName).GetFeature(nOID).Shape.Envelope;
        }

        /// <summary>The isolines of a feature class by their VALUE: each line's vertices (x, y, z).</summary>
        public static SortedDictionary<double, List<IPointCollection>> ReadIsolines(IFeatureClass pFeatureClass)
        {
            SortedDictionary<double, List<IPointCollection>> dicLines = new SortedDictionary<double, List<IPointCollection>>();
            int nValueField = pFeatureClass.FindField("VALUE");
            IFeatureCursor pCursor = pFeatureClass.Search(null, false);
            for (IFeature pFeature = pCursor.NextFeature(); pFeature != null; pFeature = pCursor.NextFeature())
            {
                double dblValue = Convert.ToDouble(pFeature.get_Value(nValueField));
                if (!dicLines.ContainsKey(dblValue)) dicLines.Add(dblValue, new List<IPointCollection>());
                dicLines[dblValue].Add((IPointCollection)pFeature.ShapeCopy);
            }
            return dicLines;
        }
    }
}
