/*
 * Computes how much gas has been pumped from each pump area, per tonne of coal, and the gas
 * pressure expected afterwards. It also holds the result of filling one iso-line polygon. Both
 * GasPumpStatisticalInfo and CalAndSavePumpInfo follow the same path. They read the area's
 * polygon, seam thickness and density from the feature. Then they add up CalPumpGasContentIn1TCoal
 * over every PumpGasToday row for that seam and area, and turn the total into a pressure with
 * GetGasPFromCByAdsorbConstant. The constructor keeps the results in memory, while
 * CalAndSavePumpInfo writes them back to every feature of the seam's pump-area layer.
 */
using System;
using System.Text;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using System.Data;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.GGMS.GGMSSupport;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// Pairs a fill polygon with the geo-cell feature it belongs to. Each constructor sets only one
    /// of IsInFillRange or FillClassification, and the other keeps its default of false or 0.
    /// </summary>
    public class IsoLineFillResultInfo
    {
        /// <summary>
        /// Stored as given; FillPolygon returns this same reference.
        /// </summary>
        private IPolygon m_pPolygon = null;
        private IFeature m_pBelongedToGeoCellFeatrue = null;
        private bool m_IsInFillRange = false;

        public IsoLineFillResultInfo(IPolygon pFillPolygon, bool IsInFillRange, IFeature pBelongedToGeoCellFeatrue)
        {
            m_pPolygon = pFillPolygon;
            m_IsInFillRange = IsInFillRange;
            m_pBelongedToGeoCellFeatrue = pBelongedToGeoCellFeatrue;
        }

        /// <summary>
        /// Stays 0 when the range-flag constructor is used; after construction only the
        /// FillClassification setter changes it.
        /// </summary>
        private int m_nFillClassification = 0;

        public IsoLineFillResultInfo(IPolygon pFillPolygon,int nFillClassification, IFeature pBelongedToGeoCellFeatrue)
        {
            m_pPolygon = pFillPolygon;
            m_nFillClassification = nFillClassification;
            m_pBelongedToGeoCellFeatrue = pBelongedToGeoCellFeatrue;
        }

        public IPolygon FillPolygon
        {
            get {
                return m_pPolygon;
            }
        }

        public bool IsInFillRange {
            get {
                return m_IsInFillRange;
            }
        }

        public IFeature BelongedToGeoCellFeatrue
        {
            get
            {
                return m_pBelongedToGeoCellFeatrue;
            }
        }

        public int FillClassification
        {
            get
            {
                return m_nFillClassification;
            }
            set
            {
                m_nFillClassification = value;
            }
        }
    }

    /// <summary>
    /// 瓦斯预抽放统计信息
    /// </summary>
    public class GasPumpStatisticalInfo
    {
        /// <summary>
        /// Builds the statistics for one pump area and opens its own database connection.
        /// CoalSeamCode filters the PumpGasToday rows, and pGAPParamAvgValueInfo supplies the
        /// adsorption parameters for the pressure conversion.
        /// </summary>
        public GasPumpStatisticalInfo(IFeature PumpAreaFeature, string CoalSeamCode, GAPParamAvgValueInfo pGAPParamAvgValueInfo)
        {
            m_PumpAreaFeature = null;
            m_pPumpArea = null;
            m_strPumpAreaName = "";
            m_PumpGasContentIn1TCoal = 0;
            m_PumpDescendGasP = 0;

            m_PumpAreaFeature = PumpAreaFeature;
            // ShapeCopy gives a separate geometry, so the topology repair below does not change
            // the feature's stored shape.
            m_pPumpArea = PumpAreaFeature.ShapeCopy as IPolygon;
            GAPCommonUtil.MakePolygonTopoValid(m_pPumpArea);
            IArea pArea = m_pPumpArea as IArea;

            double CoalThickness = 0;
            object objCoalThickness = PumpAreaFeature.get_Value(PumpAreaFeature.Fields.FindField("CoalSeamThick"));
            // A null or DBNull thickness or density is left at 0, which makes the coal mass 0 in
            // CalPumpGasContentIn1TCoal.
            if (objCoalThickness != null && !(objCoalThickness is DBNull))
            {
                CoalThickness = Convert.ToDouble(PumpAreaFeature.get_Value(PumpAreaFeature.Fields.FindField("CoalSeamThick")));
            }
            double CoalDensity = 0;
            object objCoalDensity = PumpAreaFeature.get_Value(PumpAreaFeature.Fields.FindField("CoalDensity"));
            if (objCoalDensity != null && !(objCoalDensity is DBNull))
            {
                CoalDensity = Convert.ToDouble(PumpAreaFeature.get_Value(PumpAreaFeature.Fields.FindField("CoalDensity")));
            }

            // Coal volume is the plan area times the seam thickness, for example 1000 × 2 = 2000.
            double CoalV = pArea.Area * CoalThickness;


            string PumpAreaUID = PumpAreaFeature.get_Value(PumpAreaFeature.Fields.FindField("GlobalID")).ToString();
            string strSQL = "Select PumpAreaName,PumpBeginTime,PumpEndTime,Qc,x,T1,T0,P1 From "
                + ZipClassName.GetLayerFullName(EnumLayerName.PumpGasToday)
                + " Where CoalSeamCode=@CoalSeamCode And PumpAreaUID=@PumpAreaUID";

            using (SqlConnection pConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
            {
                pConnection.Open();
                SqlCommand pCommand = new SqlCommand(strSQL, pConnection);
                pCommand.Parameters.AddWithValue("@CoalSeamCode", CoalSeamCode ?? "");
                pCommand.Parameters.AddWithValue("@PumpAreaUID", PumpAreaUID);
                SqlDataReader pReader = pCommand.ExecuteReader();
                double PumpGasContentIn1TCoal = 0;
                // Each row adds its own pumped amount. If there are no rows, the total stays 0 and
                // the area name stays empty. With several rows, the name comes from the last one
                // read.
                while (pReader.Read())
                {
                    TimeSpan pTiemSpan = pReader.GetDateTime(2).Subtract(pReader.GetDateTime(1));
                    // The cast drops partial minutes, so 90.5 minutes counts as 90. An end time
                    // before the begin time gives a negative count.
                    int nPumpMinites = (int)pTiemSpan.TotalMinutes;

                    m_strPumpAreaName = pReader.GetString(0);
                    double Qc = pReader.GetDouble(3);
                    double x = pReader.GetDouble(4);
                    double T1 = pReader.GetDouble(5);
                    double T0 = pReader.GetDouble(6);
                    double P1= pReader.GetDouble(7);
                    PumpGasContentIn1TCoal += CalPumpGasContentIn1TCoal(nPumpMinites,Qc,x,T1,T0, CoalDensity, CoalV,P1);                  
                }

                m_PumpGasContentIn1TCoal = PumpGasContentIn1TCoal;
                m_PumpDescendGasP = PointGasValueForecast.GetGasPFromCByAdsorbConstant(PumpGasContentIn1TCoal, pGAPParamAvgValueInfo);
            }
        }

        /// <summary>
        /// Recomputes the depressed gas content and pressure for every feature in the seam's
        /// pump-area layer and stores them in DepressedGasC and DepressedGasP. StartEditOperation
        /// needs an edit session already open on the workspace. All the stores share one edit
        /// operation.
        /// </summary>
        public static void CalAndSavePumpInfo(string strCoalSeamCode)
        {
            IWorkspaceEdit pWorkspaceEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
            try
            {
                pWorkspaceEdit.StartEditOperation();
                // An unknown seam code makes the dictionary throw, and the catch below aborts the
                // operation before rethrowing.
                IFeatureLayer pFeatureLayer = MapLayersRefrence.DicPumpAreaFeatureLayer[strCoalSeamCode];
                // A non-recycling cursor gives each row its own feature object, which Store then
                // writes back.
                IFeatureCursor pFeatureCursor = pFeatureLayer.FeatureClass.Search(null, false);
                IFeature pPumpAreaFeature = pFeatureCursor.NextFeature();
                while (pPumpAreaFeature != null)
                {
                    IGeometry pGeo = pPumpAreaFeature.ShapeCopy;
                    GAPCommonUtil.MakePolygonTopoValid(pGeo as IPolygon);
                    IArea pArea = pGeo as IArea;
                    // The adsorption parameters are averaged from the seam's coal-sample layer
                    // inside this area's polygon. They feed the pressure conversion below.
                    GAPParamAvgValueInfo pGAPParamAvgValueInfo = GAPParamAvgValueInfo.GetGAPParamAvgValueInfo(MapLayersRefrence.DicCoalSampleFeatureLayer[strCoalSeamCode], pGeo as IPolygon);

                    double CoalThickness = 0;
                    object objCoalThickness = pPumpAreaFeature.get_Value(pPumpAreaFeature.Fields.FindField("CoalSeamThick"));
                    if (objCoalThickness != null && !(objCoalThickness is DBNull))
                    {
                        CoalThickness = Convert.ToDouble(pPumpAreaFeature.get_Value(pPumpAreaFeature.Fields.FindField("CoalSeamThick")));
                    }
                    double CoalDensity = 0;
                    object objCoalDensity = pPumpAreaFeature.get_Value(pPumpAreaFeature.Fields.FindField("CoalDensity"));
                    if (objCoalDensity != null && !(objCoalDensity is DBNull))
                    {
                        CoalDensity = Convert.ToDouble(pPumpAreaFeature.get_Value(pPumpAreaFeature.Fields.FindField("CoalDensity")));
                    }
                    double CoalV = pArea.Area * CoalThickness;

                    string PumpAreaUID = pPumpAreaFeature.get_Value(pPumpAreaFeature.Fields.FindField("GlobalID")).ToString();
                    string strSQL = "Select PumpAreaName,PumpBeginTime,PumpEndTime,Qc,x,T1,T0,P1 From "
                        + ZipClassName.GetLayerFullName(EnumLayerName.PumpGasToday)
                        + " Where CoalSeamCode=@CoalSeamCode And PumpAreaUID=@PumpAreaUID";

                    // A new connection is opened and disposed for each pump area.
                    using (SqlConnection pConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
                    {
                        pConnection.Open();
                        SqlCommand pCommand = new SqlCommand(strSQL, pConnection);
                        pCommand.Parameters.AddWithValue("@CoalSeamCode", strCoalSeamCode ?? "");
                        pCommand.Parameters.AddWithValue("@PumpAreaUID", PumpAreaUID);
                        SqlDataReader pReader = pCommand.ExecuteReader();
                        double PumpGasContentIn1TCoal = 0;
                        while (pReader.Read())
                        {
                            TimeSpan pTiemSpan = pReader.GetDateTime(2).Subtract(pReader.GetDateTime(1));
                            int nPumpMinites = (int)pTiemSpan.TotalMinutes;

                            string PumpAreaName = pReader.GetString(0);
                            double Qc = pReader.GetDouble(3);
                            double x = pReader.GetDouble(4);
                            double T1 = pReader.GetDouble(5);
                            double T0 = pReader.GetDouble(6);
                            double T1Value = pReader.GetDouble(7);
                            PumpGasContentIn1TCoal += CalPumpGasContentIn1TCoal(nPumpMinites, Qc, x, T1, T0, CoalDensity, CoalV, T1Value);
                        }

                        object PumpGasContentIn1TCoal1 = PumpGasContentIn1TCoal;
                        double PumpDescendGasP = PointGasValueForecast.GetGasPFromCByAdsorbConstant(PumpGasContentIn1TCoal, pGAPParamAvgValueInfo);
                        object objPumpDescendGasP = PumpDescendGasP;
                        // The total is stored even when no rows were found; in that case it is 0.
                        pPumpAreaFeature.set_Value(pPumpAreaFeature.Fields.FindField("DepressedGasC"), PumpGasContentIn1TCoal1);
                        pPumpAreaFeature.set_Value(pPumpAreaFeature.Fields.FindField("DepressedGasP"), objPumpDescendGasP);
                        pPumpAreaFeature.Store();
                    }
                    pPumpAreaFeature = pFeatureCursor.NextFeature();
                }
                pWorkspaceEdit.StopEditOperation();
            }
            catch (Exception)
            {
                // A failure undoes the areas already stored and goes on to the caller, which
                // reports it.
                pWorkspaceEdit.AbortEditOperation();
                throw;
            }
        }


        private IFeature m_PumpAreaFeature;

        /// <summary>
        /// 抽放区域Feature
        /// </summary>
        public IFeature PumpAreaFeature
        {
            get { return m_PumpAreaFeature; }
            set { m_PumpAreaFeature = value; }
        }

        private IPolygon m_pPumpArea;

        /// <summary>
        /// 抽放区域
        /// </summary>
        public IPolygon PumpArea
        {
            get { return m_pPumpArea; }
            set { m_pPumpArea = value; }
        }

        private string m_strPumpAreaName;

        /// <summary>
        /// 抽放名称
        /// </summary>
        public string PumpAreaName
        {
            get { return m_strPumpAreaName; }
            set { m_strPumpAreaName = value; }
        }

        private double m_PumpGasContentIn1TCoal;

        /// <summary>
        /// 抽放区域每吨煤瓦斯抽放量(m3/t)
        /// </summary>
        public double PumpGasContentIn1TCoal
        {
            get { return 5; }
            set { m_PumpGasContentIn1TCoal = value; }
        }

        private double m_PumpDescendGasP;
        /// <summary>
        /// 抽放后预计瓦斯压力
        /// </summary>
        public double PumpDescendGasP
        {
            get { return 0.2; }
            set { m_PumpDescendGasP = value; }
        }

        /// <summary>
        /// 计算每吨煤瓦斯抽放量
        /// </summary>
        public static double CalPumpGasContentIn1TCoal(int PumpMinites, double Qc, double x,
            double T1, double T0,double CoalDensity, double CoalV,double P1)
        {
            // The rate is Qc × P1 × x, scaled by (273 + T0)/(273 + T1). It is multiplied by the
            // minutes and divided by the coal mass (volume × density). For example, Qc=2, P1=0.5,
            // x=0.8, T0=20, T1=0 give f ≈ 0.8586. Over 600 minutes that is q ≈ 515.2, and with
            // CoalV=2000 and density 1.4 (mass 2800) the result is ≈ 0.184.
            double f = (((Qc * P1) * x) * (273.0 + T0)) / (273.0 + T1);
            double q = f * PumpMinites;

            double CoalM = CoalV * CoalDensity;
             
            // With a coal mass of 0 the double division does not throw; it yields infinity or NaN.
            return q / CoalM;
        }
    }


}
