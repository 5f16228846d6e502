/*
 * Holds one pump log record for a coal seam and pump area, and writes it to the pump log table
 * whose name comes from ZipClassName.GetLayerFullName. Callers fill the properties and then call
 * SaveToDB, which inserts or updates depending on the flag given to the constructor. They can
 * instead call one of the delete or rename methods. Every database method opens its own connection
 * from MSRPBaseConfig and sends field values as SQL parameters. Each returns true on success and
 * false on any exception, so no error detail reaches the caller.
 */
using System;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;
using System.Data.SqlClient;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public class GAPPumpLogInfo
    {
        
        /// <summary>
        /// The flag cannot change after construction. True makes SaveToDB insert a new row; false
        /// makes it update an existing row identified by CoalSeamCode, PumpAreaUID and RID.
        /// </summary>
        public GAPPumpLogInfo(bool IsNewRecord)
        {
            m_IsNewRecord = IsNewRecord;
        }

        public bool SaveToDB()
        {
            try
            {
                string strSql = "";
                // The insert does not list RID, and it stamps RcdTime with the server's getdate().
                // The update matches on all three keys, so RID must hold the existing row's ID.
                // Because the affected-row count is not checked, the method still returns true
                // when no row matches.
                if (m_IsNewRecord)
                {
                    strSql = "Insert Into " + ZipClassName.GetLayerFullName(EnumLayerName.GASPRD_PUMPLOG) + "(CoalSeamCode,"
                        + "PumpAreaUID,PumpAreaName,PumpBeginTime,PumpEndTime,Qc,x,P1,T0,T1,RcdTime)"
                        + " Values(@CoalSeamCode,@PumpAreaUID,@PumpAreaName,"
                        + "@PumpBeginTime,@PumpEndTime,@Qc,@x,@P1,@T0,@T1,getdate())";

                }
                else
                {
                    strSql = "UpDate " + ZipClassName.GetLayerFullName(EnumLayerName.GASPRD_PUMPLOG) + " set "
                        + "PumpBeginTime=@PumpBeginTime, PumpEndTime=@PumpEndTime,"
                        + "Qc=@Qc,x=@x,P1=@P1,T0=@T0"
                         + ",T1=@T1,RcdTime=getdate() " + "Where CoalSeamCode=@CoalSeamCode And "
                        + "PumpAreaUID=@PumpAreaUID And RID=@RID";

                }
                using (SqlConnection pSqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
                {
                    pSqlConn.Open();

                    SqlCommand pSqlComm = new SqlCommand(strSql, pSqlConn);
                    // Null strings become empty strings because AddWithValue with a null value
                    // leaves the parameter without a value, and SQL Server then rejects the
                    // command.
                    pSqlComm.Parameters.AddWithValue("@CoalSeamCode", (object)m_CoalSeamCode ?? "");
                    pSqlComm.Parameters.AddWithValue("@PumpAreaUID", (object)m_PumpAreaUID ?? "");
                    pSqlComm.Parameters.AddWithValue("@PumpAreaName", (object)m_PumpAreaName ?? "");
                    // Set both times before saving. If they are left at DateTime.MinValue, the
                    // value falls outside the SQL datetime range, the command throws, and SaveToDB
                    // returns false.
                    pSqlComm.Parameters.AddWithValue("@PumpBeginTime", m_PumpBeginTime);
                    pSqlComm.Parameters.AddWithValue("@PumpEndTime", m_PumpEndTime);
                    pSqlComm.Parameters.AddWithValue("@Qc", m_Qc);
                    pSqlComm.Parameters.AddWithValue("@x", m_x);
                    pSqlComm.Parameters.AddWithValue("@P1", m_P1);
                    pSqlComm.Parameters.AddWithValue("@T0", m_T0);
                    pSqlComm.Parameters.AddWithValue("@T1", m_T1);
                    // @RID is added on both paths, although only the update text references it.
                    pSqlComm.Parameters.AddWithValue("@RID", m_RID);

                    pSqlComm.ExecuteNonQuery();

                }
                return true;
            }
            catch (Exception pErr)
            {
                // Connection, SQL and parameter errors all end here, and the exception object is
                // not used.
                return false;
            }
        }

        /// <summary>
        /// Deletes every row for this coal seam and pump area, not just this record, and ignores
        /// RID.
        /// </summary>
        public bool DeleteRecordFromDB()
        {
            try
            {
                string strSql = "Delete From " + ZipClassName.GetLayerFullName(EnumLayerName.GASPRD_PUMPLOG) + " Where PumpAreaUID="
                    + "@PumpAreaUID And CoalSeamCode=@CoalSeamCode";
                using (SqlConnection pSqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
                {
                    pSqlConn.Open();

                    SqlCommand pSqlComm = new SqlCommand(strSql, pSqlConn);
                    pSqlComm.Parameters.AddWithValue("@PumpAreaUID", (object)m_PumpAreaUID ?? "");
                    pSqlComm.Parameters.AddWithValue("@CoalSeamCode", (object)m_CoalSeamCode ?? "");

                    pSqlComm.ExecuteNonQuery();

                }
                return true;
            }
            catch (Exception pErr)
            {
                return false;
            }

        }

        /// <summary>
        /// 按照ID删除某一个数据
        /// </summary>
        /// <returns></returns>
        public bool Delete1RecordFromDBByRID()
        {
            try
            {
                // RID is an int and is written straight into the statement text. With RID still 0,
                // only a row whose RID is 0 would match.
                string strSql = "Delete From " + ZipClassName.GetLayerFullName(EnumLayerName.GASPRD_PUMPLOG) + " Where RID=" + m_RID;
                using (SqlConnection pSqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
                {
                    pSqlConn.Open();

                    SqlCommand pSqlComm = new SqlCommand(strSql, pSqlConn);

                    pSqlComm.ExecuteNonQuery();

                }
                return true;
            }
            catch (Exception pErr)
            {
                return false;
            }

        }
        /// <summary>
        /// 更新同一个采区编码的 名称
        /// </summary>
        /// <returns></returns>
        public bool UpDatePumpAreaName()
        {
            try
            {
                // Renames the area on every row sharing this PumpAreaUID and CoalSeamCode, and
                // restamps RcdTime on each of them.
                string strSql = "UpDate " + ZipClassName.GetLayerFullName(EnumLayerName.GASPRD_PUMPLOG) + " Set PumpAreaName="
                    + "@PumpAreaName,RcdTime=getdate() Where PumpAreaUID=@PumpAreaUID  "
                    + "And CoalSeamCode=@CoalSeamCode";

                using (SqlConnection pSqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
                {
                    pSqlConn.Open();

                    SqlCommand pSqlComm = new SqlCommand(strSql, pSqlConn);
                    pSqlComm.Parameters.AddWithValue("@PumpAreaName", (object)m_PumpAreaName ?? "");
                    pSqlComm.Parameters.AddWithValue("@PumpAreaUID", (object)m_PumpAreaUID ?? "");
                    pSqlComm.Parameters.AddWithValue("@CoalSeamCode", (object)m_CoalSeamCode ?? "");

                    pSqlComm.ExecuteNonQuery();

                }
                return true;
            }
            catch (Exception pErr)
            {
                return false;
            }
        }
        /// <summary>
        /// ID
        /// </summary>
        public int RID
        {
            get { return m_RID; }
            set { m_RID= value; }
        }

        /// <summary>
        /// 采区UID
        /// </summary>
        public string PumpAreaUID
        {
            get { return m_PumpAreaUID; }
            set { m_PumpAreaUID = value; }
        }

        /// <summary>
        /// 采区名称
        /// </summary>
        public string PumpAreaName
        {
            get { return m_PumpAreaName; }
            set { m_PumpAreaName = value; }
        }

        /// <summary>
        /// 煤层代号
        /// </summary>
        public string CoalSeamCode
        {
            get { return m_CoalSeamCode; }
            set { m_CoalSeamCode = value; }
        }

        /// <summary>
        /// 抽气开始时间
        /// </summary>
        public DateTime PumpBeginTime
        {
            get { return m_PumpBeginTime; }
            set { m_PumpBeginTime = value; }
        }

        /// <summary>
        /// 抽气结束时间
        /// </summary>
        public DateTime PumpEndTime
        {
            get { return m_PumpEndTime; }
            set { m_PumpEndTime = value; }
        }

        /// <summary>
        /// 瓦斯流量
        /// </summary>
        public Double Qc
        {
            get { return m_Qc; }
            set { m_Qc = value; }
        }

        /// <summary>
        /// 瓦斯抽放地点瓦斯浓度 小于1 
        /// </summary>
        public Double x
        {
            get { return m_x; }
            set { m_x = value; }
        }

        /// <summary>
        /// 孔口负压
        /// </summary>
        public Double P1
        {
            get { return m_P1; }
            set { m_P1 = value; }
        }

        /// <summary>
        /// 孔口气温
        /// </summary>
        public Double T1
        {
            get { return m_T1; }
            set { m_T1 = value; }
        }

        /// <summary>
        /// 孔口压力
        /// </summary>
        public Double T0
        {
            get { return m_T0; }
            set { m_T0 = value; }
        }

        //成员变量
        private int m_RID = 0;//记录ID
        private string m_PumpAreaName = "";//采区名称
        private string m_PumpAreaUID = "";//采区ID
        private string m_CoalSeamCode = "";//煤层代号
        /// <summary>
        /// DateTime.MinValue marks a time that has not been set.
        /// </summary>
        private DateTime m_PumpBeginTime = System.DateTime.MinValue;//抽放开始时间
        private DateTime m_PumpEndTime = System.DateTime.MinValue;//抽放结束时间
        private Double m_Qc = 0;//瓦斯流量
        private Double m_x = 0;//瓦斯浓度0.80
        private Double m_P1 = 0;//孔口压力负压 -0.0521
        private Double m_T1 = 0;//孔口气温-28.0
        private Double m_T0 = 0;//大气压力-9.91
        private DateTime m_RcdTime = System.DateTime.MinValue;
        /// <summary>
        /// Only the constructor sets this, and SaveToDB reads it to choose between INSERT and
        /// UPDATE.
        /// </summary>
        private bool m_IsNewRecord = false;


    }
}
