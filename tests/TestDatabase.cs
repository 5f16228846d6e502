using System.Collections.Generic;
using System.Configuration;
using IXVOTEC.MSRP.GGMS.GAPClient;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GAPClient.Tests
{
    /// <summary>
    /// A fresh database made from the schema (seam "3"), and direct reads of it.
    /// </summary>
    internal static class TestDatabase
    {
        /// <summary>
        /// The program's connection string, in the WAL mode the program's connections keep the file in.
        /// </summary>
        public static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["MSRPDB"].ConnectionString + ";Journal Mode=WAL";

        /// <summary>
        /// Drops every table (the file stays, as the program's open workspace holds it) and runs the schema again.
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
        }

        public static object Scalar(string strSql)
        {
            using (SqliteConnection pConnection = new SqliteConnection(ConnectionString))
            {
                pConnection.Open();
                return new SqliteCommand(strSql, pConnection).ExecuteScalar();
            }
        }

        public static void Execute(string strSql)
        {
            using (SqliteConnection pConnection = new SqliteConnection(ConnectionString))
            {
                pConnection.Open();
                new SqliteCommand(strSql, pConnection).ExecuteNonQuery();
            }
        }
    }
}
