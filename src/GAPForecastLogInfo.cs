/*
 * Records gas forecast runs in a log table and reads the newest one back. An instance is built
 * from seam, task kind, gas kind, method and state, and can be given a mine code and operator
 * through properties. SaveToDB then inserts one row stamped with the database server's current
 * time. GetLatestForecastLogInfo queries the same table, whose name comes from
 * ZipClassName.GetLayerFullName, by seam, task kind and gas kind, and rebuilds an instance from
 * the newest row or returns null. Each method opens its own connection from MSRPBaseConfig's
 * connection string, so the two calls share no connection.
 */
using System;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;
using System.Data.SqlClient;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public class GAPForecastLogInfo
    {
        private string m_OperatorID;
        private EnumGasValueType m_GasValueType;
        private EnumGasValueForecastMethod m_EnumGasValueForecastMethod;
        private EnumGAPGasValueForecastState m_EnumGAPGasValueForecastState;
        private string m_CoalSeamCode = string.Empty;

        private string m_MineCode = string.Empty;
        private EnumGAPForecastTaskType m_TaskType = EnumGAPForecastTaskType.UnknownTaskType;
        /// <summary>
        /// Starts as the construction time. SaveToDB never writes it, because the stored time comes
        /// from getdate(); GetLatestForecastLogInfo replaces it with the row's time.
        /// </summary>
        private DateTime m_ForcastTime=DateTime.Now;

        public GAPForecastLogInfo(string CoalSeamCode, EnumGAPForecastTaskType pEnumGAPForecastTaskType, EnumGasValueType pEnumGasValueType, EnumGasValueForecastMethod pEnumGasValueForecastMethod, EnumGAPGasValueForecastState pGAPGasValueForecastState)
        {
            this.m_CoalSeamCode = CoalSeamCode;
            this.m_EnumGasValueForecastMethod = pEnumGasValueForecastMethod;
            this.m_GasValueType = pEnumGasValueType;
            this.m_TaskType = pEnumGAPForecastTaskType;
            this.m_EnumGAPGasValueForecastState = pGAPGasValueForecastState;
        }
        /// <summary>
        /// Leaves every field at its default: task kind UnknownTaskType, empty seam and mine codes,
        /// and a null operator. GetLatestForecastLogInfo fills these in from the row.
        /// </summary>
        public GAPForecastLogInfo()
        {}

        /// <summary>
        /// 保存到数据库
        /// </summary>
        public void SaveToDB()
        {
            // Any failure to open the connection or run the insert is caught and discarded, so the
            // caller gets no sign of whether a row was written.
            try
            {
                // The four enum values go into the SQL text as their integer values, so a member
                // whose value is 2 becomes the literal 2. The three strings go in as parameters
                // instead.
                string insertSql = "Insert Into " + ZipClassName.GetLayerFullName(EnumLayerName.GAPForecastLog) + " (TaskType,GasValueType,GasValueForecastMethod,GAPGasValueForecastState,MineCode,CoalSeamCode,ForecastTime,OperatorID) Values(" + Convert.ToInt32(this.m_TaskType) + "," + Convert.ToInt32(this.m_GasValueType) + "," + Convert.ToInt32(this.m_EnumGasValueForecastMethod) + "," + Convert.ToInt32(this.m_EnumGAPGasValueForecastState) + ",@MineCode,@CoalSeamCode,getdate(),@OperatorID)";
                using (SqlConnection pSqlConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
                {
                    pSqlConnection.Open();
                    SqlCommand pSqlCommand = new SqlCommand(insertSql, pSqlConnection);
                    pSqlCommand.Parameters.AddWithValue("@MineCode", this.m_MineCode ?? string.Empty);
                    pSqlCommand.Parameters.AddWithValue("@CoalSeamCode", this.m_CoalSeamCode ?? string.Empty);
                    // A null mine or seam code is stored as an empty string, but a null operator
                    // is stored as a database NULL.
                    pSqlCommand.Parameters.AddWithValue("@OperatorID", (object)this.m_OperatorID ?? DBNull.Value);
                    pSqlCommand.ExecuteNonQuery();
                }
            }
            catch (Exception)
            { }
        }

        //取得指定地点的最近的一条预测记录
        public static GAPForecastLogInfo GetLatestForecastLogInfo(string CoalSeamCode, EnumGAPForecastTaskType pEnumGAPForecastTaskType, EnumGasValueType pEnumGasValueType)
        {
            GAPForecastLogInfo pLogInfo = new GAPForecastLogInfo();
            // The lookup filters on seam, gas kind and task kind; the mine is not filtered, so the
            // newest run for this seam code across all mines is returned.
            string selectSQL = "Select Top 1 TaskType ,GasValueType,GasValueForecastMethod,CoalSeamCode,ForecastTime,OperatorID, GAPGasValueForecastState From " + ZipClassName.GetLayerFullName(EnumLayerName.GAPForecastLog) + " Where  GasValueType=" + Convert.ToInt32(pEnumGasValueType) + " And TaskType=" + Convert.ToInt32(pEnumGAPForecastTaskType) + " And CoalSeamCode=@CoalSeamCode Order By ForecastTime Desc";
            using (SqlConnection pSqlConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
            {
                pSqlConnection.Open();
                SqlCommand pSqlCommand = new SqlCommand(selectSQL, pSqlConnection);
                pSqlCommand.Parameters.AddWithValue("@CoalSeamCode", CoalSeamCode ?? string.Empty);
                SqlDataReader dataReader = pSqlCommand.ExecuteReader();
                if (dataReader.Read())
                {
                    // Task kind, gas kind and seam code are copied from the arguments rather than
                    // read from the row, because the query's filter makes them match. The
                    // exception is a null seam argument, which was queried as an empty string but
                    // is stored as null here.
                    pLogInfo.TaskType = pEnumGAPForecastTaskType;
                    // Columns are read by their position in the select list: 2 is the method, 4
                    // the time and 6 the state. A NULL method becomes the number 999 cast to the
                    // enum.
                    pLogInfo.m_EnumGasValueForecastMethod = (EnumGasValueForecastMethod)(dataReader.IsDBNull(2) ? 999 : dataReader.GetInt32(2));
                    pLogInfo.GasValueType = pEnumGasValueType;
                    pLogInfo.CoalSeamCode = CoalSeamCode;
                    // A NULL time becomes the fixed early date parsed here, and on the next line a
                    // NULL state becomes the enum value 0.
                    pLogInfo.m_ForcastTime = dataReader.IsDBNull(4) ? Convert.ToDateTime("1900-01-01") : dataReader.GetDateTime(4);
                    pLogInfo.m_EnumGAPGasValueForecastState = (EnumGAPGasValueForecastState)(dataReader.IsDBNull(6)?0:dataReader.GetInt32(6));
                }
                else
                {
                    // Null means no run of this task and gas kind for this seam has been logged yet; callers
                    // must check for it.
                    pLogInfo = null;
                }

            }
            return pLogInfo;
        }

        /// <summary>
        /// 煤矿编码
        /// </summary>
        public string MineCode
        {
            get { return m_MineCode; }
            set { m_MineCode = value; }
        }

        /// <summary>
        /// 操作员ID
        /// </summary>
        public string OperatorID
        {
            get { return m_OperatorID; }
            set { m_OperatorID = value; }
        }

        /// <summary>
        /// 煤层编码
        /// </summary>
        public string CoalSeamCode
        {
            get { return m_CoalSeamCode; }
            set { m_CoalSeamCode = value; }
        }

        /// <summary>
        /// 任务类型
        /// </summary>
        public EnumGAPForecastTaskType TaskType
        {
            get { return m_TaskType; }
            set { m_TaskType = value; }
        }

        /// <summary>
        /// 气体类型
        /// </summary>
        public EnumGasValueType GasValueType
        {
            get { return m_GasValueType; }
            set { m_GasValueType = value; }
        }


        /// <summary>
        /// 预测方法
        /// </summary>
        public EnumGasValueForecastMethod GasValueForecastMethod
        {
            get { return m_EnumGasValueForecastMethod; }
            set { m_EnumGasValueForecastMethod = value; }
        }

        /// <summary>
        /// 预测状态码
        /// </summary>
        public EnumGAPGasValueForecastState GAPGasValueForecastState
        {
            get { return m_EnumGAPGasValueForecastState; }
            set { m_EnumGAPGasValueForecastState = value; }
        }

        /// <summary>
        /// 预测完成时间
        /// </summary>
        public DateTime ForecasteTime
        {
            // Holds the time loaded from the log row. Setting it does not change what SaveToDB
            // stores.
            get { return m_ForcastTime; }
            set { m_ForcastTime = value; }
        }


    }
}
