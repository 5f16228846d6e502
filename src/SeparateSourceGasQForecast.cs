/*
 * Fits a relation between gas emission and depth for one coal seam and predicts emission at a
 * given depth. The constructor counts the seam's rows in two tables and adds the counts together.
 * For exactly two rows it keeps a two-point gradient and uses the shallower point as the base. For
 * more rows it reads every point and fits a least-squares line through RegressionAnalysis.
 * DoGasQForecast picks its formula by the same count and reads the stored gradient, base point and
 * coefficients; with fewer than two rows every forecast is 0.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 分源瓦斯涌出量预测类
    /// </summary>
    public class SeparateSourceGasQForecast
    {
        /// <summary>
        /// 得到采区分源基准点瓦斯值
        /// </summary>
        private double m_dblBaseQ = 0;
        /// <summary>
        /// 得到采区分源基准点深度值
        /// </summary>
        private double m_dblBaseDepth = 0;
        /// <summary>
        /// 得到采区梯度
        /// </summary>
        private double m_dblGrads = 0;

        /// <summary>
        /// Slope and intercept of emission against depth from the least-squares fit, set only when
        /// the summed count is greater than two.
        /// </summary>
        private double m_dblCoefficient1 = 0;
        private double m_dblCoefficient2 = 0;

        /// <summary>
        /// Summed row count from both tables. DoGasQForecast branches on this value, not on the
        /// number of rows actually read.
        /// </summary>
        private double m_nCount = 0;


        public SeparateSourceGasQForecast(string strCoalSeamCode)
        {

            string strProjectLibID = ZipName.ZipClassName.GetLayerFullName(ZipName.EnumLayerName.DrillProjectInfo);
            //瓦斯涌出量
            string strQRelativelyID = ZipName.ZipClassName.GetLayerFullName(ZipName.EnumLayerName.GasQPostions);

            // A null seam code becomes an empty string, so the parameter always carries a string.
            // It then matches only rows whose code is empty.
            string strCoalSeamCodeValue = strCoalSeamCode ?? "";

            using (System.Data.SqlClient.SqlConnection pSqlConnection = new System.Data.SqlClient.SqlConnection(SystemConfig.MSRPBaseConfig.Instance.MSRPDBConnString))
            {
                pSqlConnection.Open();

                int iCount = 0;

                  // The table name is joined in from the layer lookup, while the seam code is
                  // passed as a parameter.
                  string  strSql = "Select Count(*) From  " + strProjectLibID + " Where CoalSeamCode=@CoalSeamCode";


                  System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strSql, pSqlConnection);
                  cmd.Parameters.AddWithValue("@CoalSeamCode", strCoalSeamCodeValue);

                  System.Data.SqlClient.SqlDataReader dr = cmd.ExecuteReader();

                  if (dr.Read())
                  {
                      iCount = dr.IsDBNull(0) ? 0 : dr.GetInt32(0);

                  }
                  dr.Close();

                  strSql = "Select Count(*) From  " + strQRelativelyID + " Where CoalSeamCode=@CoalSeamCode";

                  cmd = new System.Data.SqlClient.SqlCommand(strSql, pSqlConnection);
                  cmd.Parameters.AddWithValue("@CoalSeamCode", strCoalSeamCodeValue);

                  dr = cmd.ExecuteReader();

                  if (dr.Read())
                  {
                      // Adds the second table's count to the first, so the branches below see the
                      // total across both tables.
                      iCount = dr.IsDBNull(0) ? iCount : iCount + dr.GetInt32(0);

                  }
                  dr.Close();

                  this.m_nCount = iCount;

                //如果数据点小于2，则是无效采区
                if (iCount < 2)
                {
                    m_dblGrads = 0;
                }
                //如果刚好等于两个
                else
                    if (iCount == 2)
                    {
                        // UNION merges identical rows from the two tables, so fewer rows can come
                        // back than the summed count. Column 0 is the emission and column 1 is the
                        // depth.
                        strSql = "Select QRelatively ,Depth,PosX,PosY From "
                           + strProjectLibID + " Where CoalSeamCode=@CoalSeamCode Union "
                           + "Select QRelatively ,Depth,PosX,PosY From "
                           + strQRelativelyID + " Where CoalSeamCode=@CoalSeamCode";

                        cmd = new System.Data.SqlClient.SqlCommand(strSql, pSqlConnection);
                        cmd.Parameters.AddWithValue("@CoalSeamCode", strCoalSeamCodeValue);

                        dr = cmd.ExecuteReader();

                        double x1 = 0;
                        double x2 = 0;
                        double y1 = 0;
                        double y2 = 0;
                        if (dr.Read())
                        {
                            x1 = dr.IsDBNull(0) ? 0 : dr.GetDouble(0);
                            y1 = dr.IsDBNull(1) ? 0 : dr.GetDouble(1);
                        }
                        if (dr.Read())
                        {
                            x2 = dr.IsDBNull(0) ? 0 : dr.GetDouble(0);
                            y2 = dr.IsDBNull(1) ? 0 : dr.GetDouble(1);
                        }
                        else
                        {
                            // If only one row came back, the second point copies the first, which
                            // gives a zero gradient and a forecast of 0.
                            x2 = x1;
                            y2 = y1;
                        }

                        // The gradient is the change in depth per unit of emission. Example:
                        // points (Q 2, depth 400) and (Q 4, depth 600) give 200 / 2 = 100.
                        if (x1 - x2 == 0)
                            m_dblGrads = 0;
                        else
                            m_dblGrads = (y2 - y1) / (x2 - x1);


                        //如果第二个点更深，取第一个点为基准点
                        if (y2 > y1)
                        {

                            m_dblBaseDepth = y1;

                            m_dblBaseQ = x1;

                        }
                        else//否则取第二个点为基准点
                        {

                            m_dblBaseDepth = y2;

                            m_dblBaseQ = x2;
                        }
                    }
                    //3个点及以上（同样采用带截距的斜率）
                    else
                        if (iCount > 2)
                        {
                            strSql = "Select QRelatively ,Depth,PosX,PosY From "
                           + strProjectLibID + " Where CoalSeamCode=@CoalSeamCode Union "
                           + "Select QRelatively ,Depth,PosX,PosY From "
                           + strQRelativelyID + " Where CoalSeamCode=@CoalSeamCode";

                            cmd = new System.Data.SqlClient.SqlCommand(strSql, pSqlConnection);
                            cmd.Parameters.AddWithValue("@CoalSeamCode", strCoalSeamCodeValue);

                            dr = cmd.ExecuteReader();

                            double sumxy = 0;
                            double sumy = 0;
                            double sumx = 0;
                            double sumx2 = 0;

                            m_dblBaseDepth = 10000;
                            List<double> ydata = new List<double>();
                            List<double> xdata = new List<double>();

                            while ((dr.Read()))
                            {
                                ydata.Add(dr.GetDouble(1));

                                xdata.Add(dr.GetDouble(0));

                                sumxy += dr.GetDouble(0) * dr.GetDouble(1);
                                sumy += dr.GetDouble(1);
                                sumx += dr.GetDouble(0);

                                sumx2 += dr.GetDouble(0) * dr.GetDouble(0);

                                //查找离地面最近的点
                                if (dr.GetDouble(1) < m_dblBaseDepth)
                                {

                                    m_dblBaseDepth = dr.GetDouble(1);
                                    m_dblBaseQ = dr.GetDouble(0);
                                }
                            }
                            m_dblGrads = (iCount * sumxy - sumy * sumx) / (iCount * sumx2 - sumx * sumx);


                            if (Double.IsInfinity(m_dblGrads) || Double.IsNaN(m_dblGrads))
                                m_dblGrads = 0;


                            //带截距的线性回归
                            double a = 0, b = 0;

                            // Depths are passed as x and emissions as y, so a is the emission per
                            // unit of depth and b is the emission at depth 0.
                            RegressionAnalysis(ydata, xdata, ydata.Count, out a, out b);

                            m_dblCoefficient1 = a;
                            m_dblCoefficient2 = b;
                        }

            }
        }

        /// <summary>
        /// 线性回归分析（y = a·x + b）
        /// </summary>
        /// <param name="lstDepth">深度序列（x）</param>
        /// <param name="lstGasQ">瓦斯涌出量序列（y）</param>
        /// <param name="count">样本数</param>
        /// <param name="a">返回斜率a</param>
        /// <param name="b">返回常数项参数b</param>
        private void RegressionAnalysis
        (List<double> lstDepth, List<double> lstGasQ, int count,
         out double a, out double b)
        {

            // Sums both series to get their means, then accumulates centred products. The slope is
            // Lxy / Lxx, and the intercept makes the line pass through the two means.
            double avgx = 0, avgy = 0;
            double Lxy = 0, Lxx = 0, Lyy = 0;


            for (int i = 0; i < count; i++)
            {
                double y = lstGasQ[i];
                double x = lstDepth[i];
                avgx += x;
                avgy += y;
            }
            avgx = avgx / count;
            avgy = avgy / count;
            for (int i = 0; i < count; i++)
            {
                double y = lstGasQ[i];
                double x = lstDepth[i];
                Lxy = Lxy + (y - avgy) * (x - avgx);
                Lxx = Lxx + (x - avgx) * (x - avgx);
                Lyy = Lyy + (y - avgy) * (y - avgy);
            }

            // Example: depths 100, 200 and 300 with emissions 1, 2 and 3 give means 200 and 2, Lxy
            // = 200 and Lxx = 20000, so a = 0.01 and b = 0.
            a = Lxy / Lxx;
            b = avgy - a * avgx;
        }

        /// <summary>
        /// 执行预测
        /// </summary>
        /// <param name="dblDepth">深度</param>
        /// <returns>预测的瓦斯涌出量</returns>
        public double DoGasQForecast(double dblDepth)
        {
            // With two points, the depth-based gradient is inverted around the base point. Using
            // the example gradient 100 and base (Q 2, depth 400), depth 500 gives 100 / 100 + 2 =
            // 3.
            if (this.m_nCount == 2)
            {
                if (m_dblGrads == 0)
                    return 0;
                else

                    return (dblDepth - m_dblBaseDepth) / m_dblGrads + m_dblBaseQ;
            }
            else
                if (this.m_nCount > 2)
                {
                    // A zero slope is treated as having no usable fit and gives 0 rather than the
                    // intercept.
                    if (this.m_dblCoefficient1 == 0)
                        return 0;
                    else
                        return this.m_dblCoefficient1 * dblDepth + this.m_dblCoefficient2;

                }
                else
                    return 0;
        }
    }
}
