/*
 * Reads mining zones with their A0 and K factors and code, and computes gas emission figures from
 * them. GetAllMiningZoneInfoList loads every zone. CalMiningZoneQRelatively sums face emissions
 * for one zone from the dug-face and coal-face year plan tables and scales the total by K/A0.
 * CalMineQRelatively combines all zones into an A0-weighted mine figure. Each query opens its own
 * connection, and SQL errors reach the caller because the methods use try/finally without catch.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;
using System.Data.SqlClient;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public class MiningZoneInfo
    {

        /// <summary>
        /// A0 comes before K in the parameter list, matching the column order read in
        /// GetAllMiningZoneInfoList.
        /// </summary>
        public MiningZoneInfo(string strName, double dlbA0, double dblK, int nCode)
        {
            m_strName = strName;
            m_dblK = dblK;
            m_dblA0 = dlbA0;
            m_nCode = nCode;
        }
        public static List<MiningZoneInfo> GetAllMiningZoneInfoList()
        {
            List<MiningZoneInfo> pList = new List<MiningZoneInfo>();
            SqlConnection pSqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString);
            try
            {
                pSqlConn.Open();
                //矿区名字，A0,K,代码
                string strSql = "Select Name,A0,K ,Code From " + ZipClassName.GetLayerFullName(EnumLayerName.MININGZONE_ASPECTRATIOFACTOR);

                SqlCommand pSqlComm = new SqlCommand(strSql, pSqlConn);
                SqlDataReader pSqlReader = pSqlComm.ExecuteReader();
                while (pSqlReader.Read())
                {
                    // NULL columns become an empty name or 0, so a zone with a NULL A0 later
                    // yields 0 from CalMiningZoneQRelatively.
                    string strName = pSqlReader.IsDBNull(0) ? "" : pSqlReader.GetString(0);
                    double dlbA0 = pSqlReader.IsDBNull(1) ? 0 : pSqlReader.GetDouble(1);
                    double dblK = pSqlReader.IsDBNull(2) ? 0 : pSqlReader.GetDouble(2);
                    int nCode = pSqlReader.IsDBNull(3) ? 0 : pSqlReader.GetInt32(3);
                    MiningZoneInfo pMiningZoneInfo = new MiningZoneInfo(strName, dlbA0,dblK,nCode);
                    pList.Add(pMiningZoneInfo);

                }
            }
            finally
            {
                if (pSqlConn != null) pSqlConn.Dispose();
            }

            return pList;



        }

        /// <summary>
        /// 查询矿区相对瓦斯涌出量分母
        /// </summary>
        /// <param name="pMiningZoneInfo"></param>
        /// <returns></returns>
        public static double CalMiningZoneQRelatively(MiningZoneInfo  pMiningZoneInfo)
        {

            string strDugLayerName = ZipClassName.GetLayerFullName(EnumLayerName.WORKER_DUGFACE_YEARPLAN);
            string strCoalLayerName = ZipClassName.GetLayerFullName(EnumLayerName.WORKER_COALFACE_YEARPLAN);
            // The zone code is an int and is written into the WHERE text of both queries.
            string strSql = "Select DugFaceCode ,QRelatively,A From " +strDugLayerName  +" Where ToMiningZone=" + pMiningZoneInfo.Code;

            double dblCoalQ = 0;
            double dblDugQ = 0;

            SqlConnection pSqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString);
            try
            {
                pSqlConn.Open();
                //工作面代码，相对瓦斯涌出量，面积
                
                SqlCommand pSqlComm = new SqlCommand(strSql, pSqlConn);
                SqlDataReader pSqlReader = pSqlComm.ExecuteReader();
                while (pSqlReader.Read())
                {
                    double dblQRelatively = pSqlReader.IsDBNull(1) ? 0 : pSqlReader.GetDouble(1);
                    double dblArea = pSqlReader.IsDBNull(2) ? 0 : pSqlReader.GetDouble(2);
                    // Dug faces weight relative emission by area A, while coal faces weight it by
                    // AvgDayOutput. Both sums feed a single numerator.
                    dblDugQ += dblQRelatively * dblArea;//单个工作面的 瓦斯涌出量
                }
                // The first reader must be closed before the second command runs on the same
                // connection, because a connection without MARS allows only one open reader.
                pSqlReader.Close();

                strSql = "Select CoalFaceCode ,QRelatively,AvgDayOutput  From " + strCoalLayerName + " Where ToMiningZone=" + pMiningZoneInfo.Code;//日平均产量

                pSqlComm = new SqlCommand(strSql, pSqlConn);
                pSqlReader = pSqlComm.ExecuteReader();
                while (pSqlReader.Read())
                {
                    double dblQRelatively = pSqlReader.IsDBNull(1) ? 0 : pSqlReader.GetDouble(1);
                    double dblYearCoalProductivity = pSqlReader.IsDBNull(2) ? 0 : pSqlReader.GetDouble(2);
                    dblCoalQ += dblQRelatively * dblYearCoalProductivity;
                }
            }
            finally
            {
                if (pSqlConn != null) pSqlConn.Dispose();
            }
            //矿井瓦斯总涌出量预测正比于采区部分
            double dblCQ = 0;//矿井丰采量涌出量
            // A zero A0 returns 0 instead of dividing, but only after both queries have already
            // run.
            if (pMiningZoneInfo.A0 == 0) return 0;

            // Example: K=1.2, coal sum 300 and dug sum 100 with A0=50 gives 1.2*400/50 = 9.6.
            return pMiningZoneInfo.K * (dblCoalQ + dblDugQ) / pMiningZoneInfo.A0;

        }
        /// <summary>
        /// 计算矿井瓦斯涌出量预测值
        /// </summary>
        public static double CalMineQRelatively(double K)
        {
            // Example with K=1: zone one has A0=10 and result 2, and zone two has A0=30 and result
            // 4. The numerator is 20+120=140 and the denominator is 40, giving 3.5.
            List<MiningZoneInfo> pList = GetAllMiningZoneInfoList();

            double dblMineQ = 0;//涌出量的分子部分
            double dblA0 = 0;//涌出量的分母部分

            for (int i = 0; i < pList.Count; i++)
            {
                MiningZoneInfo pMiningZoneInfo = pList[i];
                double dblRelatively = CalMiningZoneQRelatively(pMiningZoneInfo);
                // Zones with a zero A0 or a zero result are left out of both numerator and
                // denominator, so they do not pull the average down.
                if (pMiningZoneInfo.A0 == 0 || dblRelatively == 0) continue;

                dblMineQ += dblRelatively * pMiningZoneInfo.A0;
                dblA0 += pMiningZoneInfo.A0;

            }
            // Returns 0 when no zone contributes, which also covers an empty zone table.
            if (dblA0 == 0) return 0;
            return K * dblMineQ / dblA0;



        }
      private string m_strName = "";
      private Double m_dblA0 = 0;
      private Double m_dblK = 0;
      private int m_nCode = 0;

      public string Name
      {
          get { return m_strName; }
      }
      public double A0
      {
          get { return m_dblA0; }
      }
      public double K
      {
          get { return m_dblK; }
      }
      public int Code
      {
          get { return m_nCode; }
      }
    }
}
