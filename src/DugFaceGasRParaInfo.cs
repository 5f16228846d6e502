/*
 * Holds the gas emission parameters of one driving face, mirrored from one row of a layer table
 * that ZipClassName resolves, and computes a relative emission value from them. The integer
 * constructor loads the row whose DugFaceCode matches, while the string constructor starts a new,
 * unsaved record tied to a coal seam. SaveToDB inserts or updates depending on the new flag, and
 * after an insert it takes the generated code so later saves become updates. CalQRelatively reads
 * the tunnel, seam and gas values set through the properties and stores its rounded result, which
 * SaveToDB then writes along with the other values.
 */
using System;
using System.Text;
using IXVOTEC.MSRP.ZipName;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 掘进工作面瓦斯涌出量参数
    /// </summary>
    public class DugFaceGasRParaInfo
    {
        /// <summary>
        /// Written to the table only on insert; the loading constructor never reads it, so a loaded
        /// record keeps the empty string.
        /// </summary>
        private string m_strCoalSeamCode="";
        private double m_dblCoalThick=0;
        private double m_dblDepth=0;
        private double m_dblDugV=0;
        private double m_dblTunnLength=0;
        private double m_dblTunnWidth=0;
        private double m_dblTunnHeight=0;
        private double m_dblVadf=0;
        private double m_dblSrcGasC=0;
        private double m_dblTunnArea=0;
        private double m_dblARD=0;
        private double m_dblLeftGasC=0;
        private double m_dblA=0;
        private double m_dblQRelatively=0;
        /// <summary>
        /// Chooses INSERT over UPDATE in SaveToDB; true only from the seam-code constructor until a
        /// save takes a key.
        /// </summary>
        private bool m_bIsNew = false;
        private string m_strWorkFaceName = "";
        private int m_nToMiningZone = 0;
        /// <summary>
        /// Row key matched against DugFaceCode; -1 marks a code that was not found or a save whose
        /// key query returned null.
        /// </summary>
        private int m_nWorkFaceCode = 0;
        private double m_dblPosX = 0;
        private double m_dblPosY = 0;
        /// <summary>
        /// Opens its own connection per call. When no row matches, every value keeps its default
        /// and the code becomes -1, but the record still counts as existing, so a later save runs
        /// an UPDATE that matches no row and returns false.
        /// </summary>
        public DugFaceGasRParaInfo(int nDugFaceCode)
        {
            m_nWorkFaceCode = nDugFaceCode;
            // Column order here fixes the ordinals read below, so adding or moving a column shifts
            // every index after it.
            string strSql = "Select CoalThick,DugV,TunnLength,TunnWidth,TunnHeight,Vadf,SrcGasC,TunnArea,ARD,LeftGasC,A,QRelatively,WorkFaceName,PosX,PosY,ToMiningZone,Depth From " + ZipClassName.GetLayerFullName(EnumLayerName.GGMS3D_WorkFaceGasRelatively) + " Where DugFaceCode=" + nDugFaceCode;
            using (SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
            {
                pConn.Open();
                SqlCommand pCmd = new SqlCommand(strSql, pConn);
                SqlDataReader pReader = pCmd.ExecuteReader();
                // Only the first row is read; NULL numbers become 0 and a NULL name becomes an
                // empty string.
                if (pReader.Read())
                {
                    m_dblCoalThick = pReader.IsDBNull(0) ? 0 : pReader.GetDouble(0);
                    m_dblDugV = pReader.IsDBNull(1) ? 0 : pReader.GetDouble(1);
                    m_dblTunnLength = pReader.IsDBNull(2) ? 0 : pReader.GetDouble(2);
                    m_dblTunnWidth = pReader.IsDBNull(3) ? 0 : pReader.GetDouble(3);
                    m_dblTunnHeight = pReader.IsDBNull(4) ? 0 : pReader.GetDouble(4);
                    m_dblVadf = pReader.IsDBNull(5) ? 0 : pReader.GetDouble(5);
                    m_dblSrcGasC = pReader.IsDBNull(6) ? 0 : pReader.GetDouble(6);
                    m_dblTunnArea = pReader.IsDBNull(7) ? 0 : pReader.GetDouble(7);
                    m_dblARD = pReader.IsDBNull(8) ? 0 : pReader.GetDouble(8);
                    m_dblLeftGasC = pReader.IsDBNull(9) ? 0 : pReader.GetDouble(9);
                    m_dblA = pReader.IsDBNull(10) ? 0 : pReader.GetDouble(10);
                    m_dblQRelatively = pReader.IsDBNull(11) ? 0 : pReader.GetDouble(11);
                    m_strWorkFaceName = pReader.IsDBNull(12) ? "" : pReader.GetString(12);
                    m_dblPosX = pReader.IsDBNull(13) ? 0 : pReader.GetDouble(13);
                    m_dblPosY = pReader.IsDBNull(14) ? 0 : pReader.GetDouble(14);
                    m_nToMiningZone = pReader.IsDBNull(15) ? 0 : pReader.GetInt32(15);
                    m_dblDepth = pReader.IsDBNull(16) ? 0 : pReader.GetDouble(16);
                    m_bIsNew = false;
                }
                else
                {
                    m_nWorkFaceCode = -1;
                    m_bIsNew = false;
                }
            }
        }

        /// <summary>
        /// The code stays at 0 until SaveToDB assigns the generated one.
        /// </summary>
        public DugFaceGasRParaInfo(string strCoalSeamCode)
        {
            m_bIsNew = true;
            m_strCoalSeamCode = strCoalSeamCode;
        }

        /// <summary>
        /// Returns false on any exception or on an update that touched no row, and true otherwise;
        /// the numbers go into the SQL text, while the name and seam code go in as parameters.
        /// </summary>
        public bool SaveToDB()
        {
            try
            {
                string strSql = "";
                if (m_bIsNew==true)
                {
                    strSql = "Insert Into " + ZipClassName.GetLayerFullName(EnumLayerName.GGMS3D_WorkFaceGasRelatively) + " WITH (TABLOCKX)(WorkFaceName,CoalThick,Depth,DugV,TunnLength,TunnWidth,TunnHeight,Vadf,SrcGasC,TunnArea,ARD,LeftGasC,A,QRelatively,PosX,PosY,CoalSeamCode,ToMiningZone)Values (@WorkFaceName," + m_dblCoalThick + "," + m_dblDepth + "," + m_dblDugV + "," + m_dblTunnLength + "," + m_dblTunnWidth + "," + m_dblTunnHeight + "," + m_dblVadf + "," + m_dblSrcGasC + "," + m_dblTunnArea + "," + m_dblARD + "," + m_dblLeftGasC + "," + m_dblA + "," + m_dblQRelatively + "," + m_dblPosX + "," + m_dblPosY + ",@CoalSeamCode," + m_nToMiningZone + ")";
                }
                else
                {
                    // Every column except CoalSeamCode is rewritten, so a record keeps the seam it
                    // was inserted with.
                    strSql = "Update " + ZipClassName.GetLayerFullName(EnumLayerName.GGMS3D_WorkFaceGasRelatively) + " set WorkFaceName=@WorkFaceName,CoalThick=" + m_dblCoalThick + ",Depth=" + m_dblDepth + ",DugV=" + m_dblDugV + ",TunnLength=" + m_dblTunnLength + ",TunnWidth=" + TunnWidth + ",TunnHeight=" + m_dblTunnHeight + ",Vadf=" + m_dblVadf + ",SrcGasC=" + m_dblSrcGasC + ",TunnArea=" + m_dblTunnArea + ",ARD=" + m_dblARD + ",LeftGasC=" + m_dblLeftGasC + ",A=" + m_dblA + ",QRelatively=" + m_dblQRelatively + ",PosX=" + m_dblPosX + ",PosY=" + m_dblPosY + ",ToMiningZone=" + m_nToMiningZone + " Where DugFaceCode=" + m_nWorkFaceCode;
                }
                using (SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
                {
                    pConn.Open();
                    SqlTransaction pTrans = pConn.BeginTransaction();
                    SqlCommand pCmd = new SqlCommand(strSql, pConn, pTrans);
                    // Null strings are sent as empty strings; the update text has no
                    // @CoalSeamCode, though the parameter is still added.
                    pCmd.Parameters.AddWithValue("@WorkFaceName", m_strWorkFaceName ?? "");
                    pCmd.Parameters.AddWithValue("@CoalSeamCode", m_strCoalSeamCode ?? "");
                    int nRows = pCmd.ExecuteNonQuery();
                    // Returning here skips Commit, so nothing from this call is kept once the
                    // connection is disposed.
                    if (nRows == 0 && m_bIsNew == false)
                        return false;
                    // The new code is taken as the table's maximum DugFaceCode, which matches this
                    // insert because the insert's table lock keeps other inserts out until commit.
                    strSql = "Select Max(DugFaceCode) From " + ZipClassName.GetLayerFullName(EnumLayerName.GGMS3D_WorkFaceGasRelatively);
                    pCmd = new SqlCommand(strSql, pConn, pTrans);
                    // This runs after updates too, but its value is used only to set the code of a
                    // new record.
                    object v = pCmd.ExecuteScalar();
                    pTrans.Commit();
                    // Once the code is taken, a new record becomes an existing one, so a second
                    // SaveToDB call updates the same row instead of inserting again.
                    if (v != null)
                    {
                        if (m_bIsNew == true)
                            m_nWorkFaceCode = Convert.ToInt32(v);
                        m_bIsNew = false;
                    }
                    else
                    {
                        // A null result leaves the new flag set, so the next save inserts again.
                        m_nWorkFaceCode = -1;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 根据公式计算掘进工作面瓦斯涌出量
        /// </summary>
        public double CalQRelatively()
        {
            //单位时间内掘进工作面暴露的煤壁瓦斯涌出量
            double Q1 = 0.026 * (0.0004 * m_dblVadf * m_dblVadf + 0.16) * m_dblSrcGasC;
            double t = 0;
            //煤层厚度小于或等于3.5m时，暴露煤壁系数取2
            //煤层厚度大于3.5m时，取巷道高度的两倍与巷道宽度之和
            if (m_dblCoalThick <= 3.5)
            {
                t = 2;
            }
            else
            {
                // For example, height 3 and width 4 give t = 10.
                t = 2 * m_dblTunnHeight + m_dblTunnWidth;
            }
            // For example, with t = 2, DugV = 4, length 400 and Q1 = 0.1, this gives 2 * 4 * 0.1 *
            // (2 * sqrt(100) - 1), that is 15.2.
            double Q11 = t * m_dblDugV * Q1 * (2 * Math.Sqrt(m_dblTunnLength / m_dblDugV) - 1);
            //单位时间内从落煤中涌出的瓦斯量
            double Q22 = m_dblTunnArea * m_dblDugV * m_dblARD * (m_dblSrcGasC - m_dblLeftGasC);
            double v11 = Q11 + Q22;
            // This is double arithmetic, so an A of 0, or a DugV of 0 in the terms above, yields a
            // non-finite result instead of throwing.
            double Q = 1440 * v11 / m_dblA;
            // The field keeps the value rounded to two decimals (12.3456 becomes 12.35), while the
            // caller gets the unrounded Q.
            m_dblQRelatively = Q;
            m_dblQRelatively = Convert.ToDouble(m_dblQRelatively.ToString("0.00"));
            return Q;
        }

        public string WorkFaceName
        {
            get
            {
                return m_strWorkFaceName;
            }
            set
            {
                m_strWorkFaceName = value;
            }
        }

        public int ToMiningZone
        {
            get
            {
                return m_nToMiningZone;
            }
            set
            {
                m_nToMiningZone = value;
            }
        }

        /// <summary>
        /// Values up to 3.5 make CalQRelatively use a fixed exposure factor of 2; larger values
        /// switch to tunnel height and width.
        /// </summary>
        public double CoalThick
        {
            get
            {
                return m_dblCoalThick;
            }
            set
            {
                m_dblCoalThick = value;
            }
        }

        /// <summary>
        /// Only stored and saved; CalQRelatively does not read it.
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
        /// Divides TunnLength inside the square root in CalQRelatively, so it must be nonzero for a
        /// finite result.
        /// </summary>
        public double DugV
        {
            get
            {
                return m_dblDugV;
            }
            set
            {
                m_dblDugV = value;
            }
        }

        public double TunnLength
        {
            get
            {
                return m_dblTunnLength;
            }
            set
            {
                m_dblTunnLength = value;
            }
        }

        public double TunnWidth
        {
            get
            {
                return m_dblTunnWidth;
            }
            set
            {
                m_dblTunnWidth = value;
            }
        }

        public double TunnHeight
        {
            get
            {
                return m_dblTunnHeight;
            }
            set
            {
                m_dblTunnHeight = value;
            }
        }

        /// <summary>
        /// Kept on its own, not derived from width and height; CalQRelatively multiplies it into
        /// the fallen-coal term.
        /// </summary>
        public double TunnArea
        {
            get
            {
                return m_dblTunnArea;
            }
            set
            {
                m_dblTunnArea = value;
            }
        }

        public double Vadf
        {
            get
            {
                return m_dblVadf;
            }
            set
            {
                m_dblVadf = value;
            }
        }

        public double ARD
        {
            get
            {
                return m_dblARD;
            }
            set
            {
                m_dblARD = value;
            }
        }

        public double SrcGasC
        {
            get
            {
                return m_dblSrcGasC;
            }
            set
            {
                m_dblSrcGasC = value;
            }
        }

        public double LeftGasC
        {
            get
            {
                return m_dblLeftGasC;
            }
            set
            {
                m_dblLeftGasC = value;
            }
        }

        /// <summary>
        /// Divisor of the summed emission in CalQRelatively.
        /// </summary>
        public double A
        {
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
        /// Read-only: set by loading a row or by CalQRelatively, and written back by SaveToDB.
        /// </summary>
        public double QRelatively
        {
            get
            {
                return m_dblQRelatively;
            }
        }

        /// <summary>
        /// Stored and saved with the row; no calculation here reads either coordinate.
        /// </summary>
        public double PosX
        {
            get { return m_dblPosX; }
            set { m_dblPosX = value; }
        }

        public double PosY
        {
            get { return m_dblPosY; }
            set { m_dblPosY = value; }
        }
    }
}
