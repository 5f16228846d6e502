/*
 * Holds and persists the inputs for coal-seam gas forecasting, and fits a depth-to-gas relation
 * for one seam. PointGasValueForecastInitInfo is a serializable, read-only bundle: a point, its
 * grid-cell OID, the gas value type, the forecast method and the state. MineStatGasQParaLogInfo
 * writes Q and C readings per working-face code to a log table, and reads them back joined with
 * the working-face table. MineStatGasQWkInfo stores each working face's depth and A. Its seam
 * constructor groups the log by face, normalizes each group against that face's A, and fits Q
 * against depth, which DoGasQForecast then evaluates. Face rows and log rows for a seam must be
 * saved before the seam constructor runs, because every logged face code is looked up among the
 * saved faces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;


namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 点瓦斯含量预测初始化信息类
    /// </summary>
    [Serializable]
    public class PointGasValueForecastInitInfo
    {
        /// <summary>
        /// Only the constructor sets these private fields, and every property reads them through a
        /// getter with no setter, so an instance never changes after it is built.
        /// </summary>
        private EnumGasValueType m_pEnumGasValueType;//瓦斯参数类型
        private EnumGasValueForecastMethod m_pEnumGasValueForecastMethod;//瓦斯含量预测方法

        private EnumGAPGasValueForecastState m_pEnumGAPGasValueForecastState;//对象所处的状态

        private double m_XPos = 0;//点X坐标
        private double m_YPos = 0;//点Y坐标
        private int m_GeoCellFeatureOID = 0;//对应网格要素OID
        private string m_CoalSeamCode = "";//煤层编码

        /// <summary>
        /// 点瓦斯参数预测初始化信息构造函数
        /// </summary>
        /// <param name="XPos">X坐标</param>
        /// <param name="YPos">Y坐标</param>
        /// <param name="GeoCellFeatureOID">对应的网格要素OID</param>
        /// <param name="pEnumGasValueType">瓦斯参数类型（原始瓦斯含量，测定瓦斯含量，瓦斯压力）</param>
        /// <param name="pEnumGasValueForecastMethod">预测方法类型</param>
        /// <param name="pEnumGAPGasValueForecastState">预测信息所处阶段</param>
        /// <param name="CoalSeamCode">煤层编码</param>
        public PointGasValueForecastInitInfo(double XPos, double YPos,
            int GeoCellFeatureOID, EnumGasValueType pEnumGasValueType,
            EnumGasValueForecastMethod pEnumGasValueForecastMethod,
            EnumGAPGasValueForecastState pEnumGAPGasValueForecastState,
            string CoalSeamCode)
        {
            m_XPos = XPos;
            m_YPos = YPos;

            m_GeoCellFeatureOID = GeoCellFeatureOID;

            m_pEnumGasValueType = pEnumGasValueType;
            m_pEnumGasValueForecastMethod = pEnumGasValueForecastMethod;

            m_pEnumGAPGasValueForecastState = pEnumGAPGasValueForecastState;

            m_CoalSeamCode = CoalSeamCode;
        }
        /// <summary>
        /// 点X坐标
        /// </summary>
        public double XPos
        {
            get
            {
                return m_XPos;
            }
        }
        /// <summary>
        /// 点Y坐标
        /// </summary>
        public double YPos
        {
            get
            {
                return m_YPos;
            }
        }
        /// <summary>
        /// 对应的网格要素OID
        /// </summary>
        public int GeoCellFeatureOID
        {
            get
            {
                return m_GeoCellFeatureOID;
            }
        }
        /// <summary>
        /// 瓦斯类型
        /// </summary>
        public EnumGasValueType EnumGasValueType
        {
            get
            {
                return m_pEnumGasValueType;
            }
        }
        /// <summary>
        /// 瓦斯预测方法类型
        /// </summary>
        public EnumGasValueForecastMethod EnumGasValueForecastMethod
        {
            get
            {
                return m_pEnumGasValueForecastMethod;
            }
        }
        /// <summary>
        /// 对象所处阶段
        /// </summary>
        public EnumGAPGasValueForecastState EnumGAPGasValueForecastState
        {
            get
            {
                return m_pEnumGAPGasValueForecastState;
            }
        }
        /// <summary>
        /// 煤层编码
        /// </summary>
        public string CoalSeamCode
        {
            get
            {
                return m_CoalSeamCode;
            }
        }
    }

    /// <summary>
    /// 工作面瓦斯量记录信息
    /// </summary>
    public class MineStatGasQParaLogInfo
    { 
        /// <summary>
        /// Q and C are the two readings stored for one log row; the seam constructor of
        /// MineStatGasQWkInfo sums their product per working face.
        /// </summary>
        private double m_dblQ=0;
        private double m_dblC = 0;
        /// <summary>
        /// The working-face code links a log row to its row in the working-face table, where depth
        /// and A are kept.
        /// </summary>
        private int m_nWKCode = 0;
        /// <summary>
        /// SaveToDB does not write the name; it is filled only when rows are read back through the
        /// join in GetAllMineStatGasQParaLogInfo.
        /// </summary>
        private string m_strWKName = "";
        private string m_strCoalSeamCode = "";//煤层编码

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dblQ">Q值</param>
        /// <param name="dblC">C值</param>
        /// <param name="nWkCode">工作面编码</param>
        /// <param name="strWkName">工作面名称</param>
        /// <param name="strCoalSeamCode">煤层编码</param>
        public MineStatGasQParaLogInfo(double dblQ, double dblC, int nWkCode, string strWkName, string strCoalSeamCode)
        {
            m_dblQ = dblQ;
            m_dblC = dblC;
            m_nWKCode = nWkCode;
            m_strWKName = strWkName;
            m_strCoalSeamCode = strCoalSeamCode;
        }

        /// <summary>
        /// 将该实例存储到数据库中
        /// </summary>
        public void SaveToDB()
        {
            // Each call opens its own connection and inserts one row. There is no try/catch, so
            // errors from opening or executing reach the caller, unlike
            // MineStatGasQWkInfo.SaveToDB, which returns false.
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
            {
                conn.Open();
                // The table name comes from ZipClassName.GetLayerFullName and is concatenated into
                // the SQL, while the values are passed as parameters.
                string strSql = "Insert into " + ZipClassName.GetLayerFullName(EnumLayerName.enumGGMS_MineStaticGasParaLog) + "(Q,C,WkCode,CoalSeamCode) Values (@Q,@C,@WkCode,@CoalSeamCode)";
                SqlCommand command = new SqlCommand(strSql, conn);
                command.Parameters.AddWithValue("@Q", this.Q);
                command.Parameters.AddWithValue("@C", this.C);
                command.Parameters.AddWithValue("@WkCode", this.ToWkCode);
                // A null seam code is stored as an empty string, which matches the ?? "" used by
                // the queries, so null and empty select the same rows.
                command.Parameters.AddWithValue("@CoalSeamCode", this.m_strCoalSeamCode ?? "");
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// 获取工作面样本记录
        /// </summary>
        /// <param name="strCoalSeamCode"></param>
        /// <returns></returns>
        public static List<MineStatGasQParaLogInfo> GetAllMineStatGasQParaLogInfo(string strCoalSeamCode)
        {
            // Returns an empty list when no log rows exist for the seam; the list is never null.
            List<MineStatGasQParaLogInfo> lstParaInfo = new List<MineStatGasQParaLogInfo>();
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
            {
                conn.Open();
                string strTable1 = ZipClassName.GetLayerFullName(EnumLayerName.enumGGMS_MineStaticGasWkRel);
                string strTable2 = ZipClassName.GetLayerFullName(EnumLayerName.enumGGMS_MineStaticGasParaLog);
                // Inner join of the working-face table (A) and the log table (B) on WkCode,
                // filtered only by B's seam code. A log row with no matching face is dropped. A
                // face code that appears in A under several seams returns the log row once for
                // each of those seams.
                string strQuery = "Select Q,C,WkName,A.WkCode From " + strTable1 + " As A ," + strTable2 +
                    " As B Where B.CoalSeamCode=@CoalSeamCode" +
                    " And A.WkCode=B.WkCode";
                SqlCommand command = new SqlCommand(strQuery, conn);
                command.Parameters.AddWithValue("@CoalSeamCode", strCoalSeamCode ?? "");
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // NULL columns become 0 for numbers and "" for the name, so a missing reading
                    // cannot be told apart from a real zero.
                    double gas_Q = (reader.IsDBNull(0)) ? 0 : reader.GetDouble(0);
                    double gas_C = (reader.IsDBNull(1)) ? 0 : reader.GetDouble(1);
                    string WKName = (reader.IsDBNull(2)) ? "" : reader[2].ToString();
                    int Wkcode = (reader.IsDBNull(3)) ? 0 : reader.GetInt32(3);
                    // The seam code is taken from the argument, not from the row, so every
                    // returned object carries exactly what the caller passed, including null.
                    MineStatGasQParaLogInfo pGasInfo = new MineStatGasQParaLogInfo(gas_Q, gas_C, Wkcode, WKName, strCoalSeamCode);
                    lstParaInfo.Add(pGasInfo);
                }
            }

            return lstParaInfo;
        }
        /// <summary>
        /// Q值
        /// </summary>
        public double Q
        {
            get
            {
                return m_dblQ;
            }
            set
            {
                m_dblQ = value;
            }
        }
        /// <summary>
        /// C值
        /// </summary>
        public double C
        {
            get
            {
                return m_dblC;
            }
            set
            {
                m_dblC = value;
            }
        }
        /// <summary>
        /// 工作面名称
        /// </summary>
        public string strToWkName
        {
            get
            {
                return m_strWKName;
            }
            set
            {
                m_strWKName = value;
            }
        }
        /// <summary>
        /// 工作面编码
        /// </summary>
        public int ToWkCode
        {
            get
            {
                return m_nWKCode;
            }
            set
            {
                m_nWKCode = value;
            }
        }
    }

    /// <summary>
    /// 工作面瓦斯量
    /// </summary>
    public class MineStatGasQWkInfo
    {
        private string m_strWkName = "";
        private int m_nWkCode = 0;
        /// <summary>
        /// Depth and A come from the working-face table and feed the normalization and the fit in
        /// the seam constructor.
        /// </summary>
        private double m_dblDepth = 0;
        private double m_dblA = 0;
        private string m_strCoalSeamCode = "";//煤层编码

        /// <summary>
        /// In the two-point case this holds the change in depth per change in normalized Q, the
        /// inverse of a slope. Example: depths 300 and 500 with Q 2 and 6 give (300-500)/(2-6) =
        /// 50.
        /// </summary>
        private double m_dblGrads = 0;//梯度

        /// <summary>
        /// The base point is the shallowest fitted face. In the two-point case DoGasQForecast
        /// extrapolates from it.
        /// </summary>
        private double m_dblBaseDepth = 0;//基础参考深度
        private double m_dblBaseQ = 0;//基础参考深度对应的Q 值

        /// <summary>
        /// This is the number of working faces that have log rows, stored as a double.
        /// DoGasQForecast branches on it: 2 uses the base point and gradient, more than 2 uses the
        /// regression, and anything else returns 0.
        /// </summary>
        private double m_nCount = 0;//总数

        /// <summary>
        /// These are the slope (Coefficient1) and intercept (Coefficient2) of Q = a*depth + b from
        /// RegressionAnalysis. They are set only when more than two faces have log rows.
        /// </summary>
        private double m_dblCoefficient1 = 0;//线性回归方程线性参数y=a*x+b
        private double m_dblCoefficient2 = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strCoalSeamCode"></param>
        /// <param name="strWkName"></param>
        /// <param name="dblDepth"></param>
        /// <param name="nWkCode"></param>
        /// <param name="dblA"></param>
        public MineStatGasQWkInfo(string strCoalSeamCode,string strWkName, int nWkCode, double dblDepth, double dblA)
        {
            // This constructor just records one face. It sets no fit fields, so DoGasQForecast on
            // such an object always returns 0.
            m_dblA = dblA;
            m_dblDepth = dblDepth;
            m_strWkName = strWkName;
            m_nWkCode = nWkCode;
            m_strCoalSeamCode = strCoalSeamCode;
        } 

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strCoalSeamCode">煤层编码</param>
        public MineStatGasQWkInfo(string strCoalSeamCode)
        {
            Dictionary<int, double> pQDictionary = new Dictionary<int, double>();
            Dictionary<int, int> pCountDictionary = new Dictionary<int, int>();
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
            {
                conn.Open();
                // Groups the seam's log rows by WkCode and returns the sum of Q*C and the count of
                // non-NULL Q for each group.
                string strQuery = "Select Sum(Q*C),WkCode,Count(Q) From " +
                    ZipClassName.GetLayerFullName(EnumLayerName.enumGGMS_MineStaticGasParaLog) +
                    " Where CoalSeamCode =@CoalSeamCode Group By WkCode";
                SqlCommand command = new SqlCommand(strQuery, conn);
                command.Parameters.AddWithValue("@CoalSeamCode", strCoalSeamCode ?? "");
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // GROUP BY yields one row per WkCode, so Add never sees a duplicate key here.
                    // A NULL WkCode group or a NULL sum would make the GetInt32 or GetDouble calls
                    // throw.
                    pQDictionary.Add(reader.GetInt32(1), reader.GetDouble(0));
                    pCountDictionary.Add(reader.GetInt32(1), reader.GetInt32(2));
                }
            }
            // Every WkCode found in the log must also exist in the face table for this seam;
            // otherwise the pDic lookups below throw KeyNotFoundException.
            Dictionary<int, MineStatGasQWkInfo> pDic = GetAllMineStatGasQWkInofDictionary(strCoalSeamCode);
            Dictionary<int, double> pStandardDic = new Dictionary<int, double>();
            foreach (var pvalue in pQDictionary)
            {
                // The normalized Q per face is 1440 * Sum(Q*C) / (A * count) / 100. Example: a sum
                // of 500, A = 2 and 5 rows give 1440*500/10/100 = 720.
                double dblPoltQ = 1440 * pvalue.Value / (pDic[pvalue.Key].A * pCountDictionary[pvalue.Key]) / 100;
                pStandardDic.Add(pvalue.Key, dblPoltQ);
            }
            //count
            m_nCount = pStandardDic.Count;
            // With zero or one face there is no relation to fit, so the gradient and base values
            // stay 0 and DoGasQForecast returns 0.
            if (pStandardDic.Count < 2)
            {//无法标绘出Q散点图
                m_dblGrads = 0;
            }
            else if (pStandardDic.Count == 2)
            {//采用斜率法
                // This reads the two entries in enumeration order. The gradient formula gives the
                // same result in either order, because swapping the points negates both
                // differences.
                var pStandardEnumer = pStandardDic.GetEnumerator();
                pStandardEnumer.MoveNext();
                double dblQValue1 = pStandardEnumer.Current.Value;
                double dblDepth1 = pDic[pStandardEnumer.Current.Key].Depth;
                pStandardEnumer.MoveNext();
                double dblQValue2 = pStandardEnumer.Current.Value;
                double dblDepth2 = pDic[pStandardEnumer.Current.Key].Depth;

                // Equal Q values would divide by zero, so the gradient is set to 0, which makes
                // DoGasQForecast return 0.
                if ((dblQValue1 - dblQValue2) == 0)
                    m_dblGrads = 0;
                else
                    m_dblGrads = (dblDepth1 - dblDepth2) / (dblQValue1 - dblQValue2);

                // Picks the shallower of the two points as the base; when the depths are equal,
                // the second point is taken.
                if (dblDepth2 > dblDepth1)
                {
                    m_dblBaseDepth = dblDepth1;
                    m_dblBaseQ = dblQValue1;
                }
                else
                {
                    m_dblBaseDepth = dblDepth2;
                    m_dblBaseQ = dblQValue2;
                }
            }
            else if (pStandardDic.Count > 2)
            {//调用线性回归

                // These running sums are built up in the loop below. The lists collect paired
                // depth and Q values in the same order for RegressionAnalysis.
                double dblQDepthSum = 0;
                double dblDepthValueSum = 0;
                double dblQValueSum = 0;
                double dblQValueSquareSum = 0;
                // The minimum-depth search starts at 10000. If every depth is at least 10000, the
                // base depth stays 10000 and the base Q stays 0.
                m_dblBaseDepth = 10000;
                List<double> lstDepth = new List<double>();
                List<double> lstGasQ = new List<double>();
                var pStandardEnumer = pStandardDic.GetEnumerator();
                while (pStandardEnumer.MoveNext())
                {
                    lstDepth.Add(pDic[pStandardEnumer.Current.Key].Depth);
                    lstGasQ.Add(pStandardEnumer.Current.Value);

                    dblQDepthSum = dblQDepthSum + pStandardEnumer.Current.Value * pDic[pStandardEnumer.Current.Key].Depth;
                    dblDepthValueSum = dblDepthValueSum + pDic[pStandardEnumer.Current.Key].Depth;
                    dblQValueSum = dblQValueSum + pStandardEnumer.Current.Value;
                    dblQValueSquareSum = dblQValueSquareSum + pStandardEnumer.Current.Value * pStandardEnumer.Current.Value;
                    // The strict comparison keeps the first face found among those with equal
                    // smallest depth.
                    if (pDic[pStandardEnumer.Current.Key].Depth < m_dblBaseDepth)
                    {
                        m_dblBaseDepth = pDic[pStandardEnumer.Current.Key].Depth;
                        m_dblBaseQ = pStandardEnumer.Current.Value;
                    }
                }
                // Fits Q against depth over all faces. Its slope and intercept are what
                // DoGasQForecast uses when more than two faces exist.
                RegressionAnalysis(lstDepth, lstGasQ, lstDepth.Count, out m_dblCoefficient1, out m_dblCoefficient2);
                m_dblGrads = (pStandardDic.Count * dblQDepthSum - (pStandardDic.Count * dblQDepthSum) * dblQValueSum) / (pStandardDic.Count * dblQValueSquareSum - dblQValueSum * dblQValueSum);
            }
        }

        /// <summary>
        /// 回归函数
        /// </summary>
        /// <param name="lstDepth"></param>
        /// <param name="lstGasQ"></param>
        /// <param name="count"></param>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void RegressionAnalysis(List<double> lstDepth, List<double> lstGasQ, int count, out double a, out double b)
        {
            // Ordinary least squares of Q (Y) on depth (X): a = sum((x-x̄)(y-ȳ)) / sum((x-x̄)^2)
            // and b = ȳ - a*x̄. Example: depths 100, 200, 300 with Q 1, 3, 4 give x̄ = 200, ȳ ≈
            // 2.667, a = 300/20000 = 0.015 and b ≈ -0.333.
            double XSum = 0, YSum = 0, XBar, YBar, SUMDX = 0, SUMDXSQ = 0, SUMDYSQ = 0, DX, DY;
            // The first pass computes only the means. The second pass needs them to build the
            // centered sums, so the two passes cannot be merged as written.
            for (int i = 0; i < count; i++)
            {
                double Y = lstGasQ[i], X = lstDepth[i];
                XSum = XSum + X;
                YSum = YSum + Y;
            }
            XBar = XSum / count;
            YBar = YSum / count;
            // count must not exceed either list's length, or the indexing throws.
            for (int i = 0; i < count; i++)
            {
                double Y = lstGasQ[i], X = lstDepth[i];
                SUMDX = SUMDX + (Y - YBar) * (X - XBar);
                SUMDXSQ = SUMDXSQ + (X - XBar) * (X - XBar);
                SUMDYSQ = SUMDYSQ + (Y - YBar) * (Y - YBar);
            }
            a = SUMDX / SUMDXSQ;
            b = YBar - a * XBar;
        }
        /// <summary>
        /// 获取煤层瓦斯基础信息
        /// </summary>
        /// <param name="strCoalSeamCode"></param>
        /// <returns></returns>
        public static List<MineStatGasQWkInfo> GetAllMineStatGasQWkInfo(string strCoalSeamCode)
        {
            // Returns every face row for the seam as a list, keeping duplicate codes; an empty
            // result gives an empty list.
            List<MineStatGasQWkInfo> lstMineInfo = new List<MineStatGasQWkInfo>();
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
            {
                conn.Open();
                string strQuery = "Select WkName,WkDepth,WkA,WkCode From " + ZipClassName.GetLayerFullName(EnumLayerName.enumGGMS_MineStaticGasWkRel) + " Where CoalSeamCode=@CoalSeamCode";
                SqlCommand command = new SqlCommand(strQuery, conn);
                command.Parameters.AddWithValue("@CoalSeamCode", strCoalSeamCode ?? "");
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    string strwkname = (reader.IsDBNull(0)) ? "" : reader[0].ToString();
                    double dblDepth = (reader.IsDBNull(1)) ? 0 : reader.GetDouble(1);
                    double dblA = (reader.IsDBNull(2)) ? 0 : reader.GetDouble(2);
                    int nWkCode = (reader.IsDBNull(3)) ? 0 : reader.GetInt32(3);

                    MineStatGasQWkInfo pMineInfo = new MineStatGasQWkInfo( strCoalSeamCode,strwkname, nWkCode, dblDepth, dblA);
                    lstMineInfo.Add(pMineInfo);
                }
            }

            return lstMineInfo;
        }

        /// <summary>
        /// 获取煤层下所有的工作面基础属性以工作面编码作为Key
        /// </summary>
        /// <param name="strCoalSeamCode"></param>
        /// <returns></returns>
        public static Dictionary<int, MineStatGasQWkInfo> GetAllMineStatGasQWkInofDictionary(string strCoalSeamCode)
        { 
            // Same query as GetAllMineStatGasQWkInfo, but keyed by WkCode. A repeated code within
            // the seam, including two NULL codes that both read as 0, makes Add throw
            // ArgumentException.
            Dictionary<int, MineStatGasQWkInfo> lstMineInfo = new Dictionary<int, MineStatGasQWkInfo>();
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
            {
                conn.Open();
                string strQuery = "Select WkName,WkDepth,WkA,WkCode From " + ZipClassName.GetLayerFullName(EnumLayerName.enumGGMS_MineStaticGasWkRel) + " Where CoalSeamCode=@CoalSeamCode";
                SqlCommand command = new SqlCommand(strQuery, conn);
                command.Parameters.AddWithValue("@CoalSeamCode", strCoalSeamCode ?? "");
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    string strwkname = (reader.IsDBNull(0)) ? "" : reader[0].ToString();
                    double dblDepth = (reader.IsDBNull(1)) ? 0 : reader.GetDouble(1);
                    double dblA = (reader.IsDBNull(2)) ? 0 : reader.GetDouble(2);
                    int nWkCode = (reader.IsDBNull(3)) ? 0 : reader.GetInt32(3);

                    MineStatGasQWkInfo pMineInfo = new MineStatGasQWkInfo(strCoalSeamCode,strwkname, nWkCode, dblDepth, dblA);
                    // The seam constructor relies on this dictionary to find each logged face's
                    // depth and A by code.
                    lstMineInfo.Add(nWkCode, pMineInfo);
                }
            }

            return lstMineInfo;
        }

        /// <summary>
        /// 将该实例存储到数据库中
        /// </summary>
        public bool SaveToDB()
        {
            // Any exception, whether from opening, the query or the configuration, is caught and
            // reported only as false, without its details.
            try
            {
                using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
                {
                    conn.Open();
                    // Only the face's base attributes are inserted; the fitted gradient, base
                    // point and coefficients are not stored.
                    string strSql = "Insert Into " + ZipClassName.GetLayerFullName(EnumLayerName.enumGGMS_MineStaticGasWkRel) + "(WkName,WkDepth,WkA,CoalSeamCode,WkCode) Values (@WkName,@WkDepth,@WkA,@CoalSeamCode,@WkCode)";
                    SqlCommand command = new SqlCommand(strSql, conn);
                    command.Parameters.AddWithValue("@WkName", this.m_strWkName ?? "");
                    command.Parameters.AddWithValue("@WkDepth", this.m_dblDepth);
                    command.Parameters.AddWithValue("@WkA", this.A);
                    command.Parameters.AddWithValue("@CoalSeamCode", this.m_strCoalSeamCode ?? "");
                    command.Parameters.AddWithValue("@WkCode", this.m_nWkCode);
                    command.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 根据指定的深度计算对应的瓦斯量
        /// </summary>
        /// <param name="dblDepth"></param>
        /// <returns></returns>
        public double DoGasQForecast(double dblDepth)
        {
            // Uses the fit built by the seam constructor. Two points: with base depth 300, base Q
            // 2 and gradient 50, depth 400 gives (400-300)/50 + 2 = 4.
            if (m_nCount == 2)
            {
                if (m_dblGrads == 0)
                    return 0;
                else
                    return (dblDepth - m_dblBaseDepth) / m_dblGrads + m_dblBaseQ;
            }
            else if (m_nCount > 2)
            {
                // With more than two faces the result is the regression line. Example: a = 0.015
                // and b ≈ -0.333 at depth 400 give about 5.667. A slope of exactly 0 returns 0
                // rather than the intercept.
                if (m_dblCoefficient1 == 0)
                    return 0;
                else
                    return m_dblCoefficient1 * dblDepth + m_dblCoefficient2;
            }
            else
                return 0;
        }

        /// <summary>
        /// 煤层埋深
        /// </summary>
        public double Depth
        {
            get
            {
                return m_dblDepth;
            }
            set
            {
                m_dblDepth = value;
            }
        }
        /// <summary>
        /// 透气系数
        /// </summary>
        public double A
        {
            // The A read from WkA divides the summed Q*C in the seam constructor, so its value
            // scales every normalized Q for that face.
            get
            {
                return m_dblA;
            }
            set
            {
                m_dblA = value;
            }
        }
        /// <summary>
        /// 工作面名称
        /// </summary>
        public string WkName
        {
            get
            {
                return m_strWkName;
            }
            set
            {
                m_strWkName = value;
            }
        }
        /// <summary>
        /// 工作面编号
        /// </summary>
        public int WkCode
        {
            get
            {
                return m_nWkCode;
            }
            set
            {
                m_nWkCode = value;
            }
        }
        /// <summary>
        /// 获取当前指定的煤层编码
        /// </summary>
        public string CoalSeamCode
        {
            // Setting the code changes only the stored value; a fitted instance does not recompute
            // its gradient or coefficients.
            get
            {
                return m_strCoalSeamCode;
            }
            set
            {
                m_strCoalSeamCode = value;
            }
        }
    }
}
