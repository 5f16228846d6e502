/*
 * Reads the MSRPDB connection string from the application configuration once and keeps it in a
 * single instance that is created on first use.
 */
using System.Configuration;

namespace IXVOTEC.MSRP.SystemConfig
{
    /// <summary>
    /// 系统基本配置
    /// </summary>
    public class MSRPBaseConfig
    {
        private static MSRPBaseConfig m_Instance;

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static MSRPBaseConfig Instance
        {
            get
            {
                if (m_Instance == null) m_Instance = new MSRPBaseConfig();
                return m_Instance;
            }
        }

        private string m_strMSRPDBConnString;

        /// <summary>
        /// 数据库连接串, 取自程序配置文件的 MSRPDB 连接
        /// </summary>
        public string MSRPDBConnString
        {
            get
            {
                // Null marks "not read yet". A missing setting is stored as "", so the
                // configuration is not read again and callers get an empty string rather than
                // null.
                if (m_strMSRPDBConnString == null)
                {
                    ConnectionStringSettings pSetting = ConfigurationManager.ConnectionStrings["MSRPDB"];
                    m_strMSRPDBConnString = pSetting == null ? "" : pSetting.ConnectionString;
                }
                return m_strMSRPDBConnString;
            }
        }
    }
}
