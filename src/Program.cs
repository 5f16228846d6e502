/*
 * Starts either a one-shot database setup or the map window, depending on the first command-line
 * argument. With "-createdb", every later argument is taken as a seam code and the window never
 * opens. CreateDatabase opens a single connection from the configured connection string. It runs
 * Schema.sql once, then for each seam code inserts a CoalSeam row and runs SeamLayers.sql with
 * {SEAM} replaced by that code.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Windows.Forms;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public static class Program
    {
        /// <summary>
        /// 程序入口. "-createdb 煤层编码..." 在配置的数据库中建表及各煤层的图层
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "-createdb")
            {
                // All arguments after the switch become seam codes. For example, "-createdb 3 5"
                // yields {"3", "5"}, while "-createdb" alone yields an empty array, so only the
                // schema script runs.
                string[] strSeamCodes = new string[args.Length - 1];
                Array.Copy(args, 1, strSeamCodes, 0, strSeamCodes.Length);
                CreateDatabase(strSeamCodes);
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmGGMSMapMain());
        }

        /// <summary>
        /// 执行 Data 目录下的建库脚本: Schema.sql 一次; 每个煤层登记于 CoalSeam, 并执行一次 SeamLayers.sql ({SEAM} 为煤层编码)
        /// </summary>
        public static void CreateDatabase(string[] strSeamCodes)
        {
            string strDataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            using (SqlConnection pConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
            {
                pConnection.Open();
                // The schema script runs once, before any seam row is inserted.
                new SqlCommand(File.ReadAllText(Path.Combine(strDataDir, "Schema.sql")), pConnection).ExecuteNonQuery();
                string strSeamLayers = File.ReadAllText(Path.Combine(strDataDir, "SeamLayers.sql"));
                foreach (string strSeamCode in strSeamCodes)
                {
                    // The single parameter fills both the code and the name columns, so each
                    // seam's name starts equal to its code.
                    SqlCommand pInsertCommand = new SqlCommand("Insert Into CoalSeam (CoalSeamCode, CoalSeamName) Values (@CoalSeamCode, @CoalSeamCode)", pConnection);
                    pInsertCommand.Parameters.AddWithValue("@CoalSeamCode", strSeamCode);
                    pInsertCommand.ExecuteNonQuery();
                    // No transaction wraps these commands, so a failure on one seam throws out of
                    // the loop and leaves the earlier seams already created.
                    new SqlCommand(strSeamLayers.Replace("{SEAM}", strSeamCode), pConnection).ExecuteNonQuery();
                }
            }
        }
    }
}
