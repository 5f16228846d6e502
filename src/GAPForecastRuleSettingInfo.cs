using System;
using System.Data.SqlClient;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 漏斗设置预测页面上预测规则
    /// </summary>
    public class GAPForecastRuleSettingInfo
    {
        /// <summary>
        /// 网格精度
        /// </summary>
        private double m_AFGridSpace;
        private double m_GFGridSpace;
        /// <summary>
        /// 上部风化带深度
        /// </summary>
        private double m_GasRegolithDepth;

        /// <summary>
        /// 上部风化带压力
        /// </summary>
        private double m_GasRegolithPressure;

        /// <summary>
        /// 上部风化带含气量
        /// </summary>
        private double m_GasRegolithContent;

        /// <summary>
        /// 以往经验值梯度取值
        /// </summary>
        private double m_DefaultGrads;

        /// <summary>
        /// 插值平滑最大允许偏移量
        /// </summary>
        private double m_SmoothMaxAllowableOffset;
        /// <summary>
        /// 构造函数 
        /// </summary>
        /// <param name="strCoalSeamCode"></param>
        public GAPForecastRuleSettingInfo(string strCoalSeamCode)
        {
            // Any failure, such as a bad connection string, a missing table or a column of the
            // wrong type, is passed on to the caller instead of leaving defaults of 0 and false.
            try
            {
                using (SqlConnection conn = new SqlConnection(IXVOTEC.MSRP.SystemConfig.MSRPBaseConfig.Instance.MSRPDBConnString))
                {
                    conn.Open();

                    string strSQL = "Select AFGridSpace,GFGridSpace,GasRegolithDepth,GasRegolithPressure,GasDefaultGrads,GasRegolithContent,IsNeedAvgPointValue From " +
                        IXVOTEC.MSRP.ZipName.ZipClassName.GetLayerFullName(ZipName.EnumLayerName.GAP_ParameterSet)
                        + " Where CoalSeamCode=@CoalSeamCode";
                    SqlCommand cmd = new SqlCommand(strSQL, conn);
                    // A null seam code is sent as an empty string, so the query runs and finds no
                    // match instead of failing.
                    cmd.Parameters.AddWithValue("@CoalSeamCode", strCoalSeamCode ?? string.Empty);
                    SqlDataReader sdr = cmd.ExecuteReader();
                    // Only the first matching row is read; when none match, every value keeps its
                    // default.
                    if (sdr.Read())
                    {
                        // Both grid spacings are read with GetInt32, so the column must hold an
                        // integer type or an exception is thrown to the caller;
                        // a value of 25 becomes 25.0.
                        m_AFGridSpace = sdr.IsDBNull(0) ? 0 : sdr.GetInt32(0);
                        m_GFGridSpace = sdr.IsDBNull(1) ? 0 : sdr.GetInt32(1);
                        m_GasRegolithDepth = sdr.IsDBNull(2) ? 0 : sdr.GetDouble(2);
                        m_GasRegolithPressure = sdr.IsDBNull(3) ? 0 : sdr.GetDouble(3);
                        // The gradient comes from column GasDefaultGrads, which is the fifth
                        // column in the select list and not the sixth.
                        m_DefaultGrads = sdr.IsDBNull(4) ? 0 : sdr.GetDouble(4);
                        m_GasRegolithContent = sdr.IsDBNull(5) ? 0 : sdr.GetDouble(5);
                        // A NULL flag counts as false, so no point averaging is done.
                        m_bIsNeedAvgPointValue = sdr.IsDBNull(6) ? false : sdr.GetBoolean(6);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public double GasRegolithDepth
        {
            get { return m_GasRegolithDepth; }
            set { m_GasRegolithDepth = value; }
        }

        public double GasRegolithPressure
        {
            get { return m_GasRegolithPressure; }
            set { m_GasRegolithPressure = value; }
        }

        public double GasRegolithContent
        {
            get { return m_GasRegolithContent; }
            set { m_GasRegolithContent = value; }
        }

        public double GFGridSpace
        {
            get { return m_GFGridSpace; }
            set {m_GFGridSpace=value; }
        }

        public double AFGridSpace
        {
            get { return m_AFGridSpace; }
            set { m_AFGridSpace = value; }
        }


        /// <summary>
        /// 以往经验值梯度取值
        /// </summary>
        public double DefaultGrads
        {
            get { return m_DefaultGrads; }
        }

        /// <summary>
        /// 插值平滑最大允许偏移量
        /// </summary>
        public double SmoothMaxAllowableOffset
        {
            // Nothing in the constructor assigns this field, so it always reads 0.
            get { return m_SmoothMaxAllowableOffset; }
        }

        /// <summary>
        /// 是否按点平均赋值
        /// </summary>
        private bool m_bIsNeedAvgPointValue = false;

        /// <summary>
        /// This property is read-only and can only be set by the database load.
        /// </summary>
        public bool IsNeedAvgPointValue
        {
            get { return m_bIsNeedAvgPointValue; }

        }
    }
}
