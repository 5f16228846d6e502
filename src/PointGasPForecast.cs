/*
 * Estimates coal seam methane (gas) pressure at a map point from geology cell polygons, forecast
 * parameter points, tectonic lines and two raster surfaces, all found in the map by names built
 * from a coal seam code. A public call finds the geology cell under the point and works out the
 * point's burial depth, either from the rasters or from the point's Z. GetFPointP then picks a
 * method: points inside the cell, then neighbouring cells reached through relation tables in SQL
 * Server, then a default gradient. The two sampling methods run this forecast across a cell's
 * envelope to fit a linear pressure-versus-depth model.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using IXVOTEC.MSRP.ZipName;
namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// Holds the layers and rule settings for one coal seam, so every forecast made by an instance
    /// uses the layers and rules it resolved at construction.
    /// </summary>
    public class PointGasPForecast
    {
        IPoint m_pForecastPoint = null;
        /// <summary>
        /// Supplies GasRegolithDepth, GasRegolithPressure and DefaultGrads; every pressure formula
        /// in the class reads them from here.
        /// </summary>
        GAPForecastRuleSettingInfo m_pGAPForecastRuleSettingInfo = null;
        IMap m_pMap = null;
        string m_CoalSeamCode = "";
        /// <summary>
        /// The same object as m_pMap, viewed as an active view; its current extent width sets the
        /// search tolerance used to find the geology cell under a point.
        /// </summary>
        IActiveView m_pActiveView = null;
        /// <summary>
        /// Forecast parameter points whose CH4PRESSURE and RELIABILITY attributes feed every
        /// point-based estimate.
        /// </summary>
        IFeatureLayer m_pForecastParaPointFeatuerLayer = null;
        /// <summary>
        /// Geology cell polygons; relation table rows refer to them by OID and are turned back into
        /// features through this layer.
        /// </summary>
        IFeatureLayer m_pGeoCellFeatureLayer = null;
        IFeatureLayer m_pTectonicFeatureLayer = null;
        /// <summary>
        /// The ground surface raster, which SpatialOpUtil.GetPointDepth reads together with the
        /// coal seam raster to give a point's depth.
        /// </summary>
        IRasterLayer m_pGroundRasterLayer = null;
        IRasterLayer m_pCoalSeamRasterLayer = null;


        //构造 不仅限于计算当前采面甲烷压力
        public PointGasPForecast(IMap pMap, string CoalSeamCode)
        {
            // If any lookup throws, the exception is swallowed and the fields not yet assigned
            // stay null, so a failed setup only shows up later as a null reference during a
            // forecast.
            try
            {
                m_pMap = pMap;
                m_pActiveView = pMap as IActiveView;
                m_CoalSeamCode = CoalSeamCode;
                // Rule settings are built from the coal seam code here; the other constructor
                // takes them from the caller instead.
                m_pGAPForecastRuleSettingInfo = new GAPForecastRuleSettingInfo(CoalSeamCode);
                // Each layer name comes from a layer kind, the coal seam code, a geometry type and
                // the dynamic dataset type; a layer missing from the map gives whatever the finder
                // returns for no match.
                m_pGeoCellFeatureLayer = SdeGDBManager.FindFeatureLayerByNameFromMap(pMap, ZipClassName.GetLayerFullName(EnumLayerName.GeologyUnit, CoalSeamCode,
                                                                                                       EnumGeometryType.POLYGON, EnumLayerDataSetType.dynamic));
                m_pForecastParaPointFeatuerLayer = SdeGDBManager.FindFeatureLayerByNameFromMap(pMap, ZipClassName.GetLayerFullName(EnumLayerName.ForecastPotint, CoalSeamCode,
                                                                                                       EnumGeometryType.POINT, EnumLayerDataSetType.dynamic));
                m_pTectonicFeatureLayer = SdeGDBManager.FindFeatureLayerByNameFromMap(pMap, ZipClassName.GetLayerFullName(EnumLayerName.Tectonic, CoalSeamCode,
                                                                                                      EnumGeometryType.POLYLINE, EnumLayerDataSetType.dynamic));
                m_pCoalSeamRasterLayer = SdeGDBManager.FindRasterLayerByNameFromMap(pMap, ZipClassName.GetLayerFullName(EnumLayerName.GeologyRaster, CoalSeamCode,
                                                                                                         EnumGeometryType.RASTER, EnumLayerDataSetType.dynamic));
                m_pGroundRasterLayer = SdeGDBManager.FindRasterLayerByNameFromMap(pMap, ZipClassName.GetLayerFullName(EnumLayerName.GroundRaster, CoalSeamCode,
                                                                                                         EnumGeometryType.RASTER, EnumLayerDataSetType.dynamic));
            }
            catch (Exception pe)
            {
                return;
            }
        }
        //用于面向工作面的工作面滞后计算煤层突出危险性提前量
        public PointGasPForecast(IMap pMap, string CoalSeamCode, GAPForecastRuleSettingInfo pGAPForecastRuleSettingInfo)
        {
            // Same as the first constructor, except for where the rule settings come from and how
            // the ground raster is named.
            try
            {
                m_pMap = pMap;
                m_pActiveView = pMap as IActiveView;
                m_CoalSeamCode = CoalSeamCode;
                m_pGAPForecastRuleSettingInfo = pGAPForecastRuleSettingInfo;
                m_pGeoCellFeatureLayer = SdeGDBManager.FindFeatureLayerByNameFromMap(pMap, ZipClassName.GetLayerFullName(EnumLayerName.GeologyUnit, CoalSeamCode,
                                                                                                       EnumGeometryType.POLYGON, EnumLayerDataSetType.dynamic));
                m_pForecastParaPointFeatuerLayer = SdeGDBManager.FindFeatureLayerByNameFromMap(pMap, ZipClassName.GetLayerFullName(EnumLayerName.ForecastPotint, CoalSeamCode,
                                                                                                       EnumGeometryType.POINT, EnumLayerDataSetType.dynamic));
                m_pTectonicFeatureLayer = SdeGDBManager.FindFeatureLayerByNameFromMap(pMap, ZipClassName.GetLayerFullName(EnumLayerName.Tectonic, CoalSeamCode,
                                                                                                      EnumGeometryType.POLYLINE, EnumLayerDataSetType.dynamic));
                m_pCoalSeamRasterLayer = SdeGDBManager.FindRasterLayerByNameFromMap(pMap, ZipClassName.GetLayerFullName(EnumLayerName.GeologyRaster, CoalSeamCode,
                                                                                                         EnumGeometryType.RASTER, EnumLayerDataSetType.dynamic));
                // The ground raster name is built with the code "00" instead of the coal seam
                // code, so this constructor resolves a different ground layer than the first one
                // does.
                m_pGroundRasterLayer = SdeGDBManager.FindRasterLayerByNameFromMap(pMap, ZipClassName.GetLayerFullName(EnumLayerName.GroundRaster, "00",
                                                                                                         EnumGeometryType.RASTER, EnumLayerDataSetType.dynamic)); ;
            }
            catch (Exception pe)
            {
                return;
            }
        }
        //根据位置计算甲烷压力
        public double ExcuteGasPForecast(IPoint pPoint)
        {
            // The search tolerance is 1/200 of the visible extent width, so it changes with zoom:
            // an extent 2000 units wide gives a tolerance of 10 units.
            IFeature pGeoCellFeature = SpatialOpUtil.FindFeatureFromFeatureLayer(m_pActiveView.Extent.Width / 200.0, pPoint, m_pGeoCellFeatureLayer) as IFeature;
            // A return of 0 means no cell was found; the sampling methods below treat a near-zero
            // pressure the same way and skip it.
            if (pGeoCellFeature == null)
                return 0;
            // Depth comes from the two rasters at the point's location, and GetFPointP then turns
            // it into a pressure.
            double pDepth = SpatialOpUtil.GetPointDepth(pPoint, m_pGroundRasterLayer, m_pCoalSeamRasterLayer);

            return GetFPointP(pGeoCellFeature, pDepth);
        }
        /// <summary>
        /// When PointHasZ is true, the caller has already put the depth into pPoint.Z; the sampling
        /// methods do this so the rasters are not read again.
        /// </summary>
        public double ExcuteGasPForecast(IPoint pPoint, bool PointHasZ)
        {
            IFeature pGeoCellFeature = SpatialOpUtil.FindFeatureFromFeatureLayer(m_pActiveView.Extent.Width / 200.0, pPoint, m_pGeoCellFeatureLayer) as IFeature;
            ////找到预测点所在的地质单元
            if (pGeoCellFeature == null)
                return 0;
            ////计算预测点的埋深
            double pDepth = 0;
            if (PointHasZ)
            {
                pDepth = pPoint.Z;
            }
            else
            {
                pDepth = SpatialOpUtil.GetPointDepth(pPoint, m_pGroundRasterLayer, m_pCoalSeamRasterLayer);
            }

            ////根据预测点的埋深计算预测点的甲烷瓦斯压力
            return GetFPointP(pGeoCellFeature, pDepth);
        }

        /// <summary>
        /// Inverts the cell's pressure model to find the depth where a given pressure occurs. It
        /// samples a grid over the cell, forecasts two inside points with different depths and fits
        /// a line through them. It returns 0 when no such pair is found.
        /// </summary>
        public double GetPointDepthFromPointGasP(double GasP,IFeature pGeoCellFeature)
        {
            //先算地质单元的适当大小的包络矩形框,以确保能够搜索的到足够数量的预测点
            IEnvelope pEnvelop = pGeoCellFeature.ShapeCopy.Envelope;

            // Grid density factor; it doubles after each failed pass (1, 2, 4, 8, 16), and the
            // pass that would use 32 is never run, so at most five passes happen.
            int numN = 1;
            bool pfind = false;

            // dN0/dN0_IN0 are the first sample's pressure and depth, and dN1/dN1_IN1 are the
            // second's; a near-zero dN0 is what marks the first sample as not yet taken.
            double dN0 = 0;
            double dN1 = 0;
            double dN0_IN0 = 0;
            double dN1_IN1 = 0;


            do
            {    //Env以左下角点为原点，向右上方逐步加密采样点
                // The step is the envelope size divided by 2*numN, so the columns at XMin +
                // xInter*i, for i up to 2*numN, span the envelope more densely on each pass.
                // Points outside the cell are dropped by the Within test below.
                double xInter = pEnvelop.Width / (2 * numN);
                double yInter = pEnvelop.Height / (2 * numN);

                for (int i = 0; i <= 2 * numN; i++)
                {
                    double dx = pEnvelop.XMin + xInter * i;

                    // One vertical line at column dx is sampled every yInter along each raster,
                    // giving points that carry the ground Z and, in the second collection, the
                    // seam Z.
                    IPointCollection pN0PointColl = GAPCommonUtil.LinkToPointsToHasZPolyline(dx, pEnvelop.YMin, dx, pEnvelop.YMax, yInter,m_pGroundRasterLayer) as IPointCollection;
                    // Both collections are read with the same index j below, so the ground and
                    // seam lines must give points in matching order and number.
                    IPointCollection pIN0PointColl = GAPCommonUtil.LinkToPointsToHasZPolyline(dx, pEnvelop.YMin, dx, pEnvelop.YMax, yInter, m_pCoalSeamRasterLayer) as IPointCollection;


                    if (pN0PointColl != null)
                    {
                        for (int j = 0; j < pN0PointColl.PointCount; j++)
                        {
                            IPoint pPoint = pN0PointColl.get_Point(j);

                            IRelationalOperator pRelationOp = pPoint as IRelationalOperator;

                            // Grid points outside the cell polygon are ignored, so for a thin or
                            // oddly shaped cell the coarse passes may find nothing inside.
                            if (pRelationOp.Within(pGeoCellFeature.ShapeCopy))
                            {
                                // While the first sample is unset (or its forecast came back as
                                // 0), every inside point overwrites it; this way a point whose
                                // forecast fails cannot serve as the first sample.
                                if (Math.Abs(dN0) <= 0.00001)
                                {
                                    // Depth here is ground Z minus seam Z, the vertical distance
                                    // from the surface down to the seam at this grid point.
                                    dN0_IN0 = pN0PointColl.get_Point(j).Z - pIN0PointColl.get_Point(j).Z;//该点地面与煤层的垂直距离

                                    pPoint.Z = dN0_IN0;
                                    // Putting the depth into Z and passing true sends it straight
                                    // to GetFPointP, skipping a second raster lookup.
                                    dN0 = ExcuteGasPForecast(pPoint, true);
                                }
                                else
                                {
                                    dN1_IN1 = pN0PointColl.get_Point(j).Z - pIN0PointColl.get_Point(j).Z;//该点地面与煤层的垂直距离

                                    pPoint.Z = dN1_IN1;
                                    dN1 = ExcuteGasPForecast(pPoint, true);

                                    // The second sample is accepted only if its forecast is
                                    // non-zero and its depth differs from the first by more than
                                    // 0.00001; otherwise the next inside point is tried.
                                    if (Math.Abs(dN1) > 0.00001)
                                    {
                                        if (Math.Abs(dN0_IN0 - dN1_IN1) > 0.00001)
                                        {
                                            pfind = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (pfind)
                        break;
                }
                // A failed pass discards both samples, so each denser pass starts from scratch
                // rather than keeping a first sample from the coarser grid.
                if (!pfind)
                {
                    dN1 = 0;
                    dN0 = 0;
                    dN0_IN0 = 0;
                    dN1_IN1 = 0;

                    numN = numN * 2;

                    // Passes with numN 1, 2, 4, 8 and 16 have 3, 5, 9, 17 and 33 columns; when the
                    // next doubling gives 32, the search stops.
                    if (numN > 20)
                    {
                        pfind = false;
                        break;
                    }
                }
            }
            while (!pfind);

            if (pfind)
            {
                //计算瓦斯梯度 和 压力基础值
                double dGasM = (dN1 - dN0) / (dN1_IN1 - dN0_IN0);
                // Base pressure is the mean of the two intercepts (p − depth·m): (1.0 + 1.5 −
                // 1000·0.0025)/2 = 0 in the example above.
                double dBaseP = (dN0 + dN1 - (dN0_IN0 + dN1_IN1) * dGasM) / 2;

                // Solves GasP = base + m·depth for depth: GasP 1.25 gives (1.25 − 0)/0.0025 = 500.
                // If both sampled pressures were equal, dGasM is 0 and this double division gives
                // an infinite or NaN result instead of throwing.
                return (GasP - dBaseP) / dGasM;
            }
            else
                return 0;
        }

        /// <summary>
        /// Runs the same two-sample grid search as GetPointDepthFromPointGasP, but returns the
        /// fitted gradient and base pressure through out parameters. The return value is true only
        /// when a valid pair was found; on failure both outputs are set to 0.
        /// </summary>
        public bool GetMAndBaseGasPOfCurrentGeoCell(IFeature pGeoCellFeature,out double dblGasM,out double dblBaseP)
        {
            //先算地质单元的适当大小的包络矩形框,以确保能够搜索的到足够数量的预测点
            IEnvelope pEnvelop = pGeoCellFeature.ShapeCopy.Envelope;

            int numN = 1;
            bool pfind = false;


            double dN0 = 0;
            double dN1 = 0;
            double dN0_IN0 = 0;
            double dN1_IN1 = 0;


            do
            {    //Env以左下角点为原点，向右上方逐步加密采样点
                // The grid steps, sample gating and five-pass limit match
                // GetPointDepthFromPointGasP exactly, so a change to one search should be mirrored
                // in the other.
                double xInter = pEnvelop.Width / (2 * numN);
                double yInter = pEnvelop.Height / (2 * numN);

                for (int i = 0; i <= 2 * numN; i++)
                {
                    double dx = pEnvelop.XMin + xInter * i;

                    IPointCollection pN0PointColl = GAPCommonUtil.LinkToPointsToHasZPolyline(dx, pEnvelop.YMin, dx, pEnvelop.YMax, yInter, m_pGroundRasterLayer) as IPointCollection;
                    IPointCollection pIN0PointColl = GAPCommonUtil.LinkToPointsToHasZPolyline(dx, pEnvelop.YMin, dx, pEnvelop.YMax, yInter, m_pCoalSeamRasterLayer) as IPointCollection;


                    if (pN0PointColl != null)
                    {
                        for (int j = 0; j < pN0PointColl.PointCount; j++)
                        {
                            IPoint pPoint = pN0PointColl.get_Point(j);

                            IRelationalOperator pRelationOp = pPoint as IRelationalOperator;

                            if (pRelationOp.Within(pGeoCellFeature.ShapeCopy))
                            {
                                if (Math.Abs(dN0) <= 0.00001)
                                {
                                    dN0_IN0 = pN0PointColl.get_Point(j).Z - pIN0PointColl.get_Point(j).Z;//该点地面与煤层的垂直距离

                                    pPoint.Z = dN0_IN0;
                                    dN0 = ExcuteGasPForecast(pPoint, true);
                                }
                                else
                                {
                                    dN1_IN1 = pN0PointColl.get_Point(j).Z - pIN0PointColl.get_Point(j).Z;//该点地面与煤层的垂直距离

                                    pPoint.Z = dN1_IN1;
                                    dN1 = ExcuteGasPForecast(pPoint, true);

                                    if (Math.Abs(dN1) > 0.00001)
                                    {
                                        if (Math.Abs(dN0_IN0 - dN1_IN1) > 0.00001)
                                        {
                                            pfind = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (pfind)
                        break;
                }
                if (!pfind)
                {
                    dN1 = 0;
                    dN0 = 0;
                    dN0_IN0 = 0;
                    dN1_IN1 = 0;

                    numN = numN * 2;

                    if (numN > 20)
                    {
                        pfind = false;
                        break;
                    }
                }
            }
            while (!pfind);

            if (pfind)
            {
                //计算瓦斯梯度 和 压力基础值
                dblGasM = (dN1 - dN0) / (dN1_IN1 - dN0_IN0);
                dblBaseP = (dN0 + dN1 - (dN0_IN0 + dN1_IN1) * dblGasM) / 2;

                return true;
            }
            else
            {
                dblGasM = 0;
                dblBaseP = 0;
                return false;
            }
        }

        //根据预测点计算GasP
        private double GetFPointP(IFeature pGeoCellFeature, double dblPointDepth)
        {
            IArray pArrayFParaPointsGeoCell = GetFParaPointsInCurentGeoCell(pGeoCellFeature);

            // Cells with no deep or low tectonic relation row use their own points if they have
            // any, and otherwise search neighbouring cells outward.
            if (!IsTectonicDisappearInCurentGeocell(pGeoCellFeature))
            {
                if (pArrayFParaPointsGeoCell.Count > 0)
                {
                    return GasPCalculateUtil.GetTectonicNoDisappearGeoCellP(m_pCoalSeamRasterLayer,m_pGroundRasterLayer, pArrayFParaPointsGeoCell, dblPointDepth, m_pGAPForecastRuleSettingInfo.GasRegolithDepth);
                }
                else
                {
                    return GetTectonicNoDisappearNoFParaPointGeoCellP(pGeoCellFeature, dblPointDepth);
                }
            }
            else
            {
                // The location query runs again in the else-if below, so a deep-location cell
                // costs two database round trips here.
                if (GetTectonicDisappearGeoCellLocation(pGeoCellFeature) == enumGAPTectonicToGeoCellRelation.enumLowLocation)
                {
                    if (pArrayFParaPointsGeoCell.Count > 0)
                    {
                        return GasPCalculateUtil.GetTectonicNoDisappearGeoCellP(m_pCoalSeamRasterLayer,m_pGroundRasterLayer, pArrayFParaPointsGeoCell, dblPointDepth, m_pGAPForecastRuleSettingInfo.GasRegolithDepth);
                    }
                    else
                    {
                        return GetTectonicDisappearNoFParaPointGeoCellP(pGeoCellFeature, pArrayFParaPointsGeoCell, dblPointDepth, enumGAPTectonicToGeoCellRelation.enumLowLocation);
                    }
                }
                else if (GetTectonicDisappearGeoCellLocation(pGeoCellFeature) == enumGAPTectonicToGeoCellRelation.enumDeepLoacation)
                {
                    // A deep-location cell needs at least two of its own points to use them
                    // directly; with one or none it goes to the tectonic-specific routine, which
                    // can combine that single point with points across the tectonic.
                    if (pArrayFParaPointsGeoCell.Count > 1)
                    {
                        return GasPCalculateUtil.GetTectonicNoDisappearGeoCellP(m_pCoalSeamRasterLayer,m_pGroundRasterLayer, pArrayFParaPointsGeoCell, dblPointDepth, m_pGAPForecastRuleSettingInfo.GasRegolithDepth);
                    }
                    else
                    {
                        return GetTectonicDisappearNoFParaPointGeoCellP(pGeoCellFeature, pArrayFParaPointsGeoCell, dblPointDepth, enumGAPTectonicToGeoCellRelation.enumDeepLoacation);
                    }
                }
            }
            // Reached only if the cell has a deep or low relation row but the location lookup
            // returns some other relation, for example if the rows change between the two queries.
            return 0;

        }

        /// <summary>
        /// 判断当前地质单元中是否有构造尖灭
        /// </summary>
        /// <param name="pGeoCellFeature"> 当前地质单元 </param>
        /// <returns>有构造尖灭时返回true</returns>
        private bool IsTectonicDisappearInCurentGeocell(IFeature pGeoCellFeature)
        {
            // The OID is read from the OBJECTID field and joined into the SQL text, while the coal
            // seam code is passed as a parameter.
            int num = (int)pGeoCellFeature.get_Value(pGeoCellFeature.Fields.FindField("OBJECTID"));
            string strSQL = "Select TectonicOID From " + ZipClassName.GetLayerFullName( EnumLayerName.TectonicGeoCellRelation) + " Where GeoCellOID=" + num.ToString() +
                              " And CoalSeamCode=@CoalSeamCode AND (Relation=" + Convert.ToInt32(enumGAPTectonicToGeoCellRelation.enumDeepLoacation) +
                              " OR Relation=" + Convert.ToInt32(enumGAPTectonicToGeoCellRelation.enumLowLocation) + ")";
            using (SqlConnection pConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
            {
                pConnection.Open();
                SqlCommand pSelectCommand = new SqlCommand(strSQL, pConnection);
                pSelectCommand.Parameters.AddWithValue("@CoalSeamCode", m_CoalSeamCode ?? "");

                SqlDataReader pReader = pSelectCommand.ExecuteReader();
                // Any single matching row is enough; its TectonicOID value is not read.
                if (pReader.Read())
                {
                    return true;
                }
            }
            return false;
        }

        //得到地质单元内所有的预测点
        private IArray GetFParaPointsInCurentGeoCell(IFeature pGeoCellFeature)
        {
            try
            {
                IArray pArrayFParaPointsGeoCell = new ArrayClass();

                ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                // With Contains as the relation, the cell shape must contain each returned point,
                // so points lying exactly on the cell boundary may be left out.
                pSpatialFilter.Geometry = pGeoCellFeature.ShapeCopy;
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelContains;

                IFeatureCursor pFeatureCursor = m_pForecastParaPointFeatuerLayer.FeatureClass.Search(pSpatialFilter as IQueryFilter, false);

                IFeature pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null)
                {
                    // Only points with both CH4PRESSURE and RELIABILITY filled in, and RELIABILITY
                    // equal to 1, are kept; an unmatched point is simply skipped.
                    if (pFeature.get_Value(pFeature.Fields.FindField("CH4PRESSURE")) != DBNull.Value && pFeature.get_Value(pFeature.Fields.FindField("RELIABILITY")) != DBNull.Value)
                    {
                        if (Convert.ToInt32(pFeature.get_Value(pFeature.Fields.FindField("RELIABILITY"))) == 1)
                        {
                            pArrayFParaPointsGeoCell.Add(pFeature);
                        }
                    }
                    pFeature = pFeatureCursor.NextFeature();
                }

                return pArrayFParaPointsGeoCell;
            }
            catch (Exception pe)
            {
                // On any exception, null is returned instead of an empty array, and callers that
                // read .Count on the result will then throw.
                return null;
            }
        }
        //得到构造未尖灭且无预测点的地质单元的GasP
        private double GetTectonicNoDisappearNoFParaPointGeoCellP(IFeature pGeoCellFeature, double FPointDepth)
        {
            IArray pCurrentGeoCells = new ArrayClass();
            pCurrentGeoCells.Add(pGeoCellFeature);
            IArray pVUsedGeoCells = new ArrayClass();
            pVUsedGeoCells.Add(pGeoCellFeature);
            IArray pHUsedGeoCells = new ArrayClass();
            // The one visited set is shared by horizontal and vertical lookups and is grown by
            // GetRelationGeoCellsOfCurentGeoCell, so no cell is returned twice during the whole
            // search.
            pHUsedGeoCells.Add(pGeoCellFeature);
            IArray pAllGeoCellHaveFParaPoints = new ArrayClass();

            // Each lookup returns only unvisited cells and the visited set only grows, so both
            // frontiers eventually empty and the loop ends over a finite set of cells.
            while (pCurrentGeoCells.Count > 0 || pVUsedGeoCells.Count > 0)
            {
                IArray tempArrayGeoCell = new ArrayClass();
                IArray pAllVerticalUsedGeoCells = new ArrayClass();

                //水平方向搜索与当前地质单元相连的地质单元，并获得地质单元上的预测点
                for (int i = 0; i < pCurrentGeoCells.Count; i++)
                {
                    IArray pRelationGeoCells = GetRelationGeoCellsOfCurentGeoCell(pCurrentGeoCells.get_Element(i) as IFeature, enumGAPGeoCellToGeoCellRelation.enumHorizontal, pHUsedGeoCells);
                    tempArrayGeoCell = GAPCommonUtil.UnionTwoArray(pRelationGeoCells, tempArrayGeoCell);

                    for (int j = 0; j < pRelationGeoCells.Count; j++)
                    {
                        IArray pArrayFParaPointsVerticalGeoCell = GetFParaPointsInCurentGeoCell(pRelationGeoCells.get_Element(j) as IFeature);

                        GAPCommonUtil.UnionTwoArray(pArrayFParaPointsVerticalGeoCell, pAllGeoCellHaveFParaPoints);
                    }
                }

                // Horizontal neighbours are pooled: any points found across all of them end the
                // search here.
                if (pAllGeoCellHaveFParaPoints.Count > 0)
                {
                    return GasPCalculateUtil.GetTectonicNoDisappearGeoCellP(m_pCoalSeamRasterLayer,m_pGroundRasterLayer, pAllGeoCellHaveFParaPoints, FPointDepth, m_pGAPForecastRuleSettingInfo.GasRegolithDepth);
                }

                //垂直方向搜索与当前地质单元相连的地质单元，取预测点最多的地质单元
                IArray pArrayFParaPointsRelationGeoCell = new ArrayClass();
                for (int i = 0; i < pCurrentGeoCells.Count; i++)
                {
                    IArray pRelationGeoCells = GetRelationGeoCellsOfCurentGeoCell(pCurrentGeoCells.get_Element(i) as IFeature, enumGAPGeoCellToGeoCellRelation.enumVertical, pHUsedGeoCells);
                    pAllVerticalUsedGeoCells = GAPCommonUtil.UnionTwoArray(pRelationGeoCells, pAllVerticalUsedGeoCells);

                    for (int j = 0; j < pRelationGeoCells.Count; j++)
                    {
                        IArray pArrayFParaPointsVerticalGeoCell = GetFParaPointsInCurentGeoCell(pRelationGeoCells.get_Element(j) as IFeature);

                        // Vertical neighbours are not pooled; only the single neighbour with the
                        // most reliable points is used, and on a tie the first one found is kept.
                        if (pArrayFParaPointsRelationGeoCell.Count < pArrayFParaPointsVerticalGeoCell.Count)
                            pArrayFParaPointsRelationGeoCell = pArrayFParaPointsVerticalGeoCell;
                    }
                }
                if (pArrayFParaPointsRelationGeoCell.Count > 0)
                {
                    return GasPCalculateUtil.GetTectonicNoDisappearGeoCellP(m_pCoalSeamRasterLayer,m_pGroundRasterLayer, pArrayFParaPointsRelationGeoCell, FPointDepth, m_pGAPForecastRuleSettingInfo.GasRegolithDepth);
                }

                //水平方向搜索与垂直方向地质单元相连的地质单元，并获得地质单元上的预测点
                for (int i = 0; i < pVUsedGeoCells.Count; i++)
                {
                    IArray pRelationGeoCells = GetRelationGeoCellsOfCurentGeoCell(pVUsedGeoCells.get_Element(i) as IFeature, enumGAPGeoCellToGeoCellRelation.enumHorizontal, pHUsedGeoCells);
                    tempArrayGeoCell = GAPCommonUtil.UnionTwoArray(pRelationGeoCells, tempArrayGeoCell);

                    for (int j = 0; j < pRelationGeoCells.Count; j++)
                    {
                        IArray pArrayFParaPointsVerticalGeoCell = GetFParaPointsInCurentGeoCell(pRelationGeoCells.get_Element(j) as IFeature);

                        GAPCommonUtil.UnionTwoArray(pArrayFParaPointsVerticalGeoCell, pAllGeoCellHaveFParaPoints);
                    }
                }
                if (pAllGeoCellHaveFParaPoints.Count > 0)
                {
                    return GasPCalculateUtil.GetTectonicNoDisappearGeoCellP(m_pCoalSeamRasterLayer,m_pGroundRasterLayer, pAllGeoCellHaveFParaPoints, FPointDepth, m_pGAPForecastRuleSettingInfo.GasRegolithDepth);
                }

                //垂直方向搜索与垂直方向地质单元相连的地质单元，取预测点最多的地质单元
                for (int i = 0; i < pVUsedGeoCells.Count; i++)
                {
                    IArray pRelationGeoCells = GetRelationGeoCellsOfCurentGeoCell(pVUsedGeoCells.get_Element(i) as IFeature, enumGAPGeoCellToGeoCellRelation.enumVertical, pHUsedGeoCells);
                    pAllVerticalUsedGeoCells = GAPCommonUtil.UnionTwoArray(pRelationGeoCells, pAllVerticalUsedGeoCells);

                    for (int j = 0; j < pRelationGeoCells.Count; j++)
                    {
                        IArray pArrayFParaPointsVerticalGeoCell = GetFParaPointsInCurentGeoCell(pRelationGeoCells.get_Element(j) as IFeature);

                        if (pArrayFParaPointsRelationGeoCell.Count < pArrayFParaPointsVerticalGeoCell.Count)
                            pArrayFParaPointsRelationGeoCell = pArrayFParaPointsVerticalGeoCell;
                    }
                }
                if (pArrayFParaPointsRelationGeoCell.Count > 0)
                {
                    return GasPCalculateUtil.GetTectonicNoDisappearGeoCellP(m_pCoalSeamRasterLayer,m_pGroundRasterLayer, pArrayFParaPointsRelationGeoCell, FPointDepth, m_pGAPForecastRuleSettingInfo.GasRegolithDepth);
                }
                // The next ring's horizontal frontier is every horizontal neighbour found in this
                // ring, and its vertical frontier is every vertical neighbour found in this ring.
                pCurrentGeoCells = tempArrayGeoCell;
                pVUsedGeoCells = pAllVerticalUsedGeoCells;
            }
            // Default linear profile from the rule settings: with depth 600, regolith depth 200,
            // DefaultGrads 0.01 and regolith pressure 0.2, the result is 400·0.01 + 0.2 = 4.2.
            return (FPointDepth - m_pGAPForecastRuleSettingInfo.GasRegolithDepth) * m_pGAPForecastRuleSettingInfo.DefaultGrads + m_pGAPForecastRuleSettingInfo.GasRegolithPressure;
        }

        //获得地质单元关系地质单元
        private IArray GetRelationGeoCellsOfCurentGeoCell(IFeature pGeoCell, enumGAPGeoCellToGeoCellRelation enumGtoGRelation, IArray pArrayUsedGeoCells)
        {
            try
            {
                int num = (int)pGeoCell.get_Value(pGeoCell.Fields.FindField("OBJECTID"));
                string strSQL = "Select OtherGeoCellOID from " + ZipClassName.GetLayerFullName(EnumLayerName.GeoCellToGeoCellRelation) +
                                " Where GeoCellOID=" + num.ToString() + " And Relation=" + Convert.ToInt32(enumGtoGRelation) +
                                " And CoalSeamCode=@CoalSeamCode";
                IArray pArray = new ArrayClass();
                using (SqlConnection pConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
                {
                    pConnection.Open();
                    SqlCommand pSelectCommand = new SqlCommand(strSQL, pConnection);
                    pSelectCommand.Parameters.AddWithValue("@CoalSeamCode", m_CoalSeamCode ?? "");

                    SqlDataReader pReader = pSelectCommand.ExecuteReader();

                    while (pReader.Read())
                    {
                        int intFID = pReader.GetInt32(0);
                        if (!IsGeoCellUsed(intFID, pArrayUsedGeoCells))
                        {
                            IFeature pFeature = GAPCommonUtil.GetFeatureByOID(m_pGeoCellFeatureLayer, intFID);
                            pArray.Add(pFeature);
                            // This is where the visited set grows; without it, the ring search in
                            // GetTectonicNoDisappearNoFParaPointGeoCellP would return cells again
                            // and might never end.
                            pArrayUsedGeoCells.Add(pFeature);
                        }
                    }
                }
                return pArray;
            }
            catch (Exception pe)
            {
                // Returns null on any failure, including a failed connection or a non-integer
                // OtherGeoCellOID.
                return null;
            }
        }
        /// <summary>
        /// Unlike the overload above, this query has no CoalSeamCode filter and no visited set, so
        /// rows for every coal seam that match the OID and relation are returned.
        /// </summary>
        private IArray GetRelationGeoCellsOfCurentGeoCell(IFeature pGeoCell, enumGAPGeoCellToGeoCellRelation enumGtoGRelation)
        {
            try
            {
                int num = (int)pGeoCell.get_Value(pGeoCell.Fields.FindField("OBJECTID"));
                string strSQL = "Select OtherGeoCellOID from " + ZipClassName.GetLayerFullName(EnumLayerName.GeoCellToGeoCellRelation) +
                                " Where GeoCellOID=" + num.ToString() + " And Relation=" + Convert.ToInt32(enumGtoGRelation);
                IArray pArray = new ArrayClass();
                using (SqlConnection pConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
                {
                    pConnection.Open();
                    SqlCommand pSelectCommand = new SqlCommand(strSQL, pConnection);

                    SqlDataReader pReader = pSelectCommand.ExecuteReader();

                    while (pReader.Read())
                    {
                        int intFID = pReader.GetInt32(0);
                        IFeature pFeature = GAPCommonUtil.GetFeatureByOID(m_pGeoCellFeatureLayer, intFID);
                        pArray.Add(pFeature);
                    }
                }
                return pArray;
            }
            catch (Exception pe)
            {
                return null;
            }
        }
        /// <summary>
        /// Linear scan by OID, so each check costs time in proportion to the number of cells
        /// visited so far.
        /// </summary>
        private bool IsGeoCellUsed(int pGeoCellFeatureOID, IArray pArrayUsedGeoCells)
        {
            for (int i = 0; i < pArrayUsedGeoCells.Count; i++)
            {
                IFeature pFeature = pArrayUsedGeoCells.get_Element(i) as IFeature;
                if (pFeature.OID == pGeoCellFeatureOID)
                {
                    return true;
                }
            }
            return false;
        }

        //获得断尖的地质单元位置
        private enumGAPTectonicToGeoCellRelation GetTectonicDisappearGeoCellLocation(IFeature pFeature)
        {
            // The first row's relation is returned.
            string strSQL = "Select Relation From " + ZipClassName.GetLayerFullName(EnumLayerName.TectonicGeoCellRelation) +
                              " Where GeoCellOID=" + pFeature.OID + " And CoalSeamCode=@CoalSeamCode" +
                              " And (Relation=" + Convert.ToInt32(enumGAPTectonicToGeoCellRelation.enumDeepLoacation) +
                              " Or Relation =" + Convert.ToInt32(enumGAPTectonicToGeoCellRelation.enumLowLocation) + ")";
            using (SqlConnection pConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
            {
                pConnection.Open();
                SqlCommand pSelectCommand = new SqlCommand(strSQL, pConnection);
                pSelectCommand.Parameters.AddWithValue("@CoalSeamCode", m_CoalSeamCode ?? "");
                SqlDataReader pReader = pSelectCommand.ExecuteReader();

                if (pReader.Read())
                {
                    return (enumGAPTectonicToGeoCellRelation)pReader.GetInt32(0);
                }
            }
            return enumGAPTectonicToGeoCellRelation.enumTouchLocation;
        }

        /******************前提是该地质单元是断尖地质单元***********************/
        //得到断尖方向的邻接地质单元
        private IArray GetTectonicDisappearGeoCellTouchGeoCells(IFeature pGeoCellFeature, enumGAPTectonicToGeoCellRelation enumTtoG)
        {
            //获得断尖构造方向的邻接构造
            IArray pArrayTectonicDisappearInGeoCell = GetTectonicsDisappearInCurrentGeoCell(pGeoCellFeature, enumTtoG);
            //得到断尖方向邻接构造接触的地质单元
            IArray pArrayGeoCells = GetTectonicTouchGeoCells(pArrayTectonicDisappearInGeoCell.get_Element(0) as IFeature);
            //得到已知数据的上方地质单元
            IArray pHorizontalGeoCellUp = GetRelationGeoCellsOfCurentGeoCell(pGeoCellFeature, enumGAPGeoCellToGeoCellRelation.enumVertical);
            IArray pGeoCellsHasF = new ArrayClass();
            for (int i = 0; i < pArrayGeoCells.Count; i++)
            {
                IFeature pFeature = pArrayGeoCells.get_Element(i) as IFeature;
                // Matching is by OID across the two lists, so a cell appears once per matching
                // entry in the neighbour list.
                for (int j = 0; j < pHorizontalGeoCellUp.Count; j++)
                {
                    IFeature pTempFeature = pHorizontalGeoCellUp.get_Element(j) as IFeature;
                    if (pFeature.OID == pTempFeature.OID)
                    {
                        pGeoCellsHasF.Add(pFeature);
                    }
                }
            }
            return pGeoCellsHasF;
        }

        //获得断尖构造方向邻接构造接触的地质单元
        private IArray GetTectonicTouchGeoCells(IFeature pTectonicFeature)
        {
            string strSQL = " Select GeoCellOID from " + ZipClassName.GetLayerFullName(EnumLayerName.TectonicGeoCellRelation) +
                            " Where TectonicOID=" + pTectonicFeature.OID + " And Relation=" + Convert.ToInt32(enumGAPTectonicToGeoCellRelation.enumTouchLocation) +
                            " And CoalSeamCode=@CoalSeamCode";
            IArray pArrayGeoCells = new ArrayClass();
            using (SqlConnection pConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString))
            {
                pConnection.Open();
                SqlCommand pSelectCommand = new SqlCommand(strSQL, pConnection);
                pSelectCommand.Parameters.AddWithValue("@CoalSeamCode", m_CoalSeamCode ?? "");
                SqlDataReader pReader = pSelectCommand.ExecuteReader();

                while (pReader.Read())
                {
                    int intFeatureOID = pReader.GetInt32(0);
                    IFeature pFeature = GAPCommonUtil.GetFeatureByOID(m_pGeoCellFeatureLayer, intFeatureOID);
                    // Rows whose OID has no feature in the geology cell layer are skipped instead
                    // of being added as null.
                    if (pFeature != null) pArrayGeoCells.Add(pFeature);
                }
            }
            return pArrayGeoCells;
        }

        //获得当前地质单元中断尖构造
        private IArray GetTectonicsDisappearInCurrentGeoCell(IFeature pGeoCellFeature, enumGAPTectonicToGeoCellRelation enumTtoGRelation)
        {
            string strSQL = " Select TectonicOID From " + ZipClassName.GetLayerFullName(EnumLayerName.TectonicGeoCellRelation) +
                            " Where GeoCellOID=" + pGeoCellFeature.OID + " And CoalSeamCode=@CoalSeamCode And Relation=" + Convert.ToInt32(enumTtoGRelation);
            IArray pArrayTectonics = new ArrayClass();
            using (SqlConnection pConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString) )
            {
                pConnection.Open();
                SqlCommand pSelectCommand = new SqlCommand(strSQL, pConnection);
                pSelectCommand.Parameters.AddWithValue("@CoalSeamCode", m_CoalSeamCode ?? "");

                SqlDataReader pReader = pSelectCommand.ExecuteReader();

                while (pReader.Read())
                {
                    int intOID = pReader.GetInt32(0);
                    IFeature pFeature = GAPCommonUtil.GetFeatureByOID(m_pTectonicFeatureLayer, intOID);
                    // Features are added as returned, without a null check, unlike
                    // GetTectonicTouchGeoCells.
                    pArrayTectonics.Add(pFeature);
                }
            }
            return pArrayTectonics;
        }

        //得到断尖地质单元内无足够预测点时的GasP
        private double GetTectonicDisappearNoFParaPointGeoCellP(IFeature pGeoCellFeature, IArray pArrayFParaPointsGeoCell, double FPointDepth, enumGAPTectonicToGeoCellRelation enumTtoG)
        {
            //获得与断尖构造接触的地质单元
            IArray pArrayTouchGeoCells = GetTectonicDisappearGeoCellTouchGeoCells(pGeoCellFeature, enumTtoG); 
            IArray pArrayFParaPoints = new ArrayClass();
            for (int i = 0; i < pArrayTouchGeoCells.Count; i++)
            {
                IArray pArrayTemp = GetFParaPointsInCurentGeoCell(pArrayTouchGeoCells.get_Element(i) as IFeature);
                pArrayFParaPoints = GAPCommonUtil.UnionTwoArray(pArrayFParaPoints, pArrayTemp);
            }

            // On the low side, the cell's own points are not used here, because GetFPointP sends a
            // low-location cell here only when it has none.
            if (enumTtoG == enumGAPTectonicToGeoCellRelation.enumLowLocation)
            {
                // A single pooled point goes through the same standard routine used for points
                // inside a cell.
                if (pArrayFParaPoints.Count == 1)
                {
                    return GasPCalculateUtil.GetTectonicNoDisappearGeoCellP(m_pCoalSeamRasterLayer,m_pGroundRasterLayer, pArrayFParaPoints, FPointDepth, m_pGAPForecastRuleSettingInfo.GasRegolithDepth);
                }
                else if (pArrayFParaPoints.Count > 1)
                {
                    double[] pArrayPointDis = new double[pArrayFParaPoints.Count];
                    double[] pArrayPointPressure = new double[pArrayFParaPoints.Count];
                    for (int i = 0; i < pArrayFParaPoints.Count; i++)
                    {
                        IFeature pFeature = pArrayFParaPoints.get_Element(i) as IFeature;
                        // Each pooled point's depth is read from the rasters at its location; its
                        // pressure comes from its ch4Pressure attribute, and the two arrays are
                        // filled index by index.
                        pArrayPointDis[i] = SpatialOpUtil.GetPointDepth(pFeature.ShapeCopy as IPoint, m_pGroundRasterLayer, m_pCoalSeamRasterLayer);
                        pArrayPointPressure[i] = (double)pFeature.get_Value(pFeature.Fields.FindField("ch4Pressure"));
                    }
                    return GasPCalculateUtil.OterP(pArrayPointPressure, pArrayPointDis, FPointDepth, pArrayFParaPoints.Count);
                }
                else
                {
                    // With no pooled points, the neighbour search runs from the first touching cell,
                    // or from this cell when none touches it.
                    return GetTectonicNoDisappearNoFParaPointGeoCellP(pArrayTouchGeoCells.Count > 0 ? pArrayTouchGeoCells.get_Element(0) as IFeature : pGeoCellFeature, FPointDepth);
                }
            }
            else if (enumTtoG == enumGAPTectonicToGeoCellRelation.enumDeepLoacation)
            {
                // GetFPointP sends deep-location cells here only with zero or one own points, so
                // the final else branch is not reached from that path.
                if (pArrayFParaPointsGeoCell.Count == 0)
                {
                    if (pArrayFParaPoints.Count == 1)
                    {
                        return GasPCalculateUtil.GetTectonicNoDisappearGeoCellP(m_pCoalSeamRasterLayer,m_pGroundRasterLayer, pArrayFParaPoints, FPointDepth, m_pGAPForecastRuleSettingInfo.GasRegolithDepth);
                    }
                    else if (pArrayFParaPoints.Count > 1)
                    {
                        double[] pArrayPointDis = new double[pArrayFParaPoints.Count];
                        double[] pArrayPointPressure = new double[pArrayFParaPoints.Count];
                        for (int i = 0; i < pArrayFParaPoints.Count; i++)
                        {
                            IFeature pFeature = pArrayFParaPoints.get_Element(i) as IFeature;
                            pArrayPointDis[i] = SpatialOpUtil.GetPointDepth(pFeature.ShapeCopy as IPoint, m_pGroundRasterLayer, m_pCoalSeamRasterLayer);
                            pArrayPointPressure[i] = (double)pFeature.get_Value(pFeature.Fields.FindField("ch4Pressure"));
                        }
                        return Convert.ToDouble(GasPCalculateUtil.GetTectonicDisappearGeoCellDeepP(pArrayPointPressure, pArrayPointDis, FPointDepth, pArrayFParaPoints.Count));
                    }
                    else
                    {
                        // Falls back in the same way as the low side when the touching cells give
                        // no points.
                        return GetTectonicNoDisappearNoFParaPointGeoCellP(pArrayTouchGeoCells.Count > 0 ? pArrayTouchGeoCells.get_Element(0) as IFeature : pGeoCellFeature, FPointDepth);
                    }
                }
                else if (pArrayFParaPointsGeoCell.Count == 1)
                {
                    if (pArrayFParaPoints.Count == 0)
                    {
                        // With no pooled points, the cell's single own point is used on its own.
                        return GasPCalculateUtil.GetTectonicNoDisappearGeoCellP(m_pCoalSeamRasterLayer,m_pGroundRasterLayer, pArrayFParaPointsGeoCell, FPointDepth, m_pGAPForecastRuleSettingInfo.GasRegolithDepth);
                    }
                    else if (pArrayFParaPoints.Count > 0)
                    {
                        // Both arrays are one slot longer than the pooled count, and the extra
                        // slot stays 0; the count passed on is the pooled count, and the cell's
                        // own point is passed as separate pressure and depth arguments.
                        double[] pArrayPointDis = new double[pArrayFParaPoints.Count + 1];
                        double[] pArrayPointPressure = new double[pArrayFParaPoints.Count + 1];
                        for (int i = 0; i < pArrayFParaPoints.Count; i++)
                        {
                            IFeature pFeature = pArrayFParaPoints.get_Element(i) as IFeature;
                            pArrayPointDis[i] = SpatialOpUtil.GetPointDepth(pFeature.ShapeCopy as IPoint, m_pGroundRasterLayer, m_pCoalSeamRasterLayer);
                            pArrayPointPressure[i] = (double)pFeature.get_Value(pFeature.Fields.FindField("ch4Pressure"));
                        }
                        IFeature pTempFeature = pArrayFParaPointsGeoCell.get_Element(0) as IFeature;
                        double dblTempPointDis = SpatialOpUtil.GetPointDepth(pTempFeature.ShapeCopy as IPoint, m_pGroundRasterLayer, m_pCoalSeamRasterLayer);
                        return GasPCalculateUtil.GetTectonicDisappearGeoCellDeepP(pArrayPointPressure, pArrayPointDis, FPointDepth, pArrayFParaPoints.Count,
                                                                                  (double)pTempFeature.get_Value(pTempFeature.Fields.FindField("ch4Pressure")), dblTempPointDis);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                // Any relation other than deep or low gives 0, the same value used elsewhere to
                // mean no estimate.
                return 0;
            }
        }
    }
}
