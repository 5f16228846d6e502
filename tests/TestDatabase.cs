using System.Configuration;
using System.IO;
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
        public static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["MSRPDB"].ConnectionString;

        public static void Create()
        {
            string strFile = new SqliteConnectionStringBuilder(ConnectionString).DataSource;
            foreach (string strSuffix in new[] { "", "-wal", "-shm" })
            {
                if (File.Exists(strFile + strSuffix)) File.Delete(strFile + strSuffix);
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
