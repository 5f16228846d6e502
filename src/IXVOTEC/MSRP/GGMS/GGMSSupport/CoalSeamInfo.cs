/*
 * Holds one coal seam record (code, name, dip angle, coal type) and a process-wide cache of all
 * seams read from the coal seam table. Both static properties call LoadAllCoalSeamInfo. It queries
 * the database the first time and fills a code-keyed dictionary and an array in query order, and
 * later calls return the same cached objects. A failed read is logged, and the rows read so far,
 * possibly none, are cached as the full set with no retry.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.GGMS.GGMSSupport
{
    /// <summary>
    /// 煤层信息: 编码, 名称, 倾角, 煤类.
    /// 全部煤层第一次使用时从数据库的煤层信息表读入.
    /// </summary>
    public class CoalSeamInfo
    {
        /// <summary>
        /// Non-null means loading has finished; LoadAllCoalSeamInfo tests only this field.
        /// </summary>
        private static Dictionary<string, CoalSeamInfo> m_DicAllCoalSeamInfo = null;
        private static CoalSeamInfo[] m_AllCoalSeamInfo = null;

        private string m_strCoalSeamCode = "";
        private string m_strCoalSeamName = "";
        private double m_dblToward = 0;
        private int m_nCoalType = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strCoalSeamCode">煤层编码</param>
        /// <param name="strCoalSeamName">煤层名称</param>
        /// <param name="dblToward">煤层倾角(度)</param>
        /// <param name="nCoalType">煤类</param>
        public CoalSeamInfo(string strCoalSeamCode, string strCoalSeamName, double dblToward, int nCoalType)
        {
            // Instances built with this public constructor are not added to the static cache.
            m_strCoalSeamCode = strCoalSeamCode;
            m_strCoalSeamName = strCoalSeamName;
            m_dblToward = dblToward;
            m_nCoalType = nCoalType;
        }

        /// <summary>
        /// 煤层编码
        /// </summary>
        public string CoalSeamCode
        {
            get { return m_strCoalSeamCode; }
        }

        /// <summary>
        /// 煤层名称
        /// </summary>
        public string CoalSeamName
        {
            get { return m_strCoalSeamName; }
        }

        /// <summary>
        /// 煤层倾角(度)
        /// </summary>
        public double Toward
        {
            get { return m_dblToward; }
        }

        /// <summary>
        /// 煤类
        /// </summary>
        public int CoalType
        {
            get { return m_nCoalType; }
        }

        /// <summary>
        /// 全部煤层: 煤层编码 - 煤层信息
        /// </summary>
        public static Dictionary<string, CoalSeamInfo> DicAllCoalSeamInfo
        {
            get
            {
                LoadAllCoalSeamInfo();
                return m_DicAllCoalSeamInfo;
            }
        }

        /// <summary>
        /// 全部煤层, 按煤层编码排列
        /// </summary>
        public static CoalSeamInfo[] AllCoalSeamInfo
        {
            get
            {
                LoadAllCoalSeamInfo();
                return m_AllCoalSeamInfo;
            }
        }

        /// <summary>
        /// 从煤层信息表读入全部煤层(只读一次); 读取失败时为空并记入日志
        /// </summary>
        private static void LoadAllCoalSeamInfo()
        {
            if (m_DicAllCoalSeamInfo != null) return;

            Dictionary<string, CoalSeamInfo> pDicCoalSeamInfo = new Dictionary<string, CoalSeamInfo>();
            List<CoalSeamInfo> lstCoalSeamInfo = new List<CoalSeamInfo>();
            SqlConnection pSqlConn = null;
            try
            {
                pSqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString);
                pSqlConn.Open();
                // Rows come back ordered by code, which fixes the array order; the table name
                // comes from ZipClassName.
                string strSql = "Select CoalSeamCode,CoalSeamName,Toward,CoalType From " + ZipClassName.GetLayerFullName(EnumLayerName.CoalSeam)
                    + " Order By CoalSeamCode";
                SqlCommand pSqlComm = new SqlCommand(strSql, pSqlConn);
                SqlDataReader pSqlReader = pSqlComm.ExecuteReader();
                while (pSqlReader.Read())
                {
                    // Rows without a code are skipped.
                    if (pSqlReader.IsDBNull(0)) continue;
                    string strCoalSeamCode = pSqlReader.GetString(0).Trim();
                    // Codes are trimmed first, so "3 " and "3" count as the same code. An empty
                    // code is skipped, and for a repeated code the first row in sort order is
                    // kept.
                    if (strCoalSeamCode == "" || pDicCoalSeamInfo.ContainsKey(strCoalSeamCode)) continue;
                    // A missing name falls back to the code; a missing dip angle or coal type
                    // becomes 0.
                    string strCoalSeamName = pSqlReader.IsDBNull(1) ? strCoalSeamCode : pSqlReader.GetString(1);
                    // GetDouble and GetInt32 need columns of exactly those SQL types. Another type
                    // raises an exception, which ends the read in the catch below.
                    double dblToward = pSqlReader.IsDBNull(2) ? 0 : pSqlReader.GetDouble(2);
                    int nCoalType = pSqlReader.IsDBNull(3) ? 0 : pSqlReader.GetInt32(3);

                    CoalSeamInfo pCoalSeamInfo = new CoalSeamInfo(strCoalSeamCode, strCoalSeamName, dblToward, nCoalType);
                    pDicCoalSeamInfo.Add(strCoalSeamCode, pCoalSeamInfo);
                    lstCoalSeamInfo.Add(pCoalSeamInfo);
                }
                pSqlReader.Close();
            }
            catch (Exception ex)
            {
                // Only logged; the exception does not reach the caller.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
            finally
            {
                // Disposing the connection also closes it, including when Open or the query
                // failed.
                if (pSqlConn != null) pSqlConn.Dispose();
            }

            // The array is set before the dictionary, because a non-null dictionary is what marks
            // loading as done.
            m_AllCoalSeamInfo = lstCoalSeamInfo.ToArray();
            m_DicAllCoalSeamInfo = pDicCoalSeamInfo;
        }
    }
}
