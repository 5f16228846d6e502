/*
 * Builds, for one coal seam, a linear model of gas pressure or gas content against depth for each
 * geo cell, using measured bore points, and then answers point and cell queries from those models.
 * The constructor looks up every layer by coal-seam code and picks the pressure or content bore
 * layer by forecast method. When content is the input, it first copies raw gas content into the
 * amended field, then runs InitGeoCellGrade, which creates one MiningZoneGasParaInfo per geo cell
 * and stores it in both a list and an OID-keyed dictionary. Point queries take depth from the
 * ground and coal-seam rasters and use the single zone that touches the point; cell queries go
 * straight through the dictionary. Static helpers convert between pressure and content from
 * coal-sample parameters, and build the buffered zone of influence around tectonic lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.SystemUI;

using ESRI.ArcGIS.Geodatabase;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using IXVOTEC.MSRP.GGMS.GGMSSupport;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 瓦斯含量预测值计算，实例化类
    /// </summary>
   public  class PointGasValueForecast
    {
       #region 定义变量
        /// <summary>
        /// Rule settings for the seam; they supply the regolith depth, pressure and content used by
        /// the single-point line, and are attached to every zone built in InitGeoCellGrade.
        /// </summary>
        private GAPForecastRuleSettingInfo m_pGAPForecastRuleSettingInfo = null;
       /// <summary>
       /// Averaged coal-sample parameters read once in the constructor; the instance conversion
       /// overloads pass these to the static versions.
       /// </summary>
       private GAPParamAvgValueInfo m_pGAPParamAvgValueInfo = null;
       private CoalSeamInfo m_pCoalSeamInfo = null;
       /// <summary>
       /// Fixed at construction; it chooses the point layer, the field read from each bore and the
       /// form of the single-point line.
       /// </summary>
       private EnumGasValueForecastMethod m_pEnumGasValueForecastMethod;
       private IMap m_pMap = null;
       private string m_CoalSeamCode = "";
       private IActiveView m_pActiveView = null;
       /// <summary>
       /// Bore layer whose points feed the fit; the constructor's switch sets it, and it must be
       /// set before AmendGeoBoreGasContent and InitGeoCellGrade run.
       /// </summary>
       private IFeatureLayer m_pForecastParaPointFeatuerLayer = null;
       private IFeatureLayer m_pGeoCellFeatureLayer = null;
       private IFeatureLayer m_pTectonicFeatureLayer = null;
       /// <summary>
       /// This raster and the coal-seam raster are passed together to SpatialOpUtil.GetPointDepth
       /// to derive the depth written into Z and used by point queries.
       /// </summary>
       private IRasterLayer m_pGroundRasterLayer = null;
       private IRasterLayer m_pCoalSeamRasterLayer = null;
       /// <summary>
       /// Read through an IRasterSurface; its elevation is the depth used by the regression, the
       /// single-point line and the per-cell coefficient, which is a different source from the
       /// GetPointDepth value put into Z.
       /// </summary>
       private IRasterLayer m_pDepthRasterLayer = null;
       private enumFParaPointCountGasPType m_enumFParaPointCountGasPType;
       private bool m_IsInputEfflorescentZone = false;
       /// <summary>
       /// Only the first feature of this layer is read; it is the outline that gathers all points
       /// for the seam-wide fit and that clips the tectonic zone.
       /// </summary>
       private IFeatureLayer m_pPgMineBorederFeatureLayer = null;
       private Dictionary<int, GAPKeyPointInfo> m_DicKeyPoints = null;
       /// <summary>
       /// 预测瓦斯含量1时，存储瓦斯压力计算点，OID与之是否修正
       /// </summary>
       private Dictionary<int, GeoCellMAndFParaPoints> m_DicGeoCellMAndFParaPoints = null;
       private GeoCellMAndFParaPoints m_pPublicGeoCellMAndFParaPoints = null;
       private ProtectedCoalSeamBoundCalc m_pProtectedCoalSeamBoundCalc = null;
       private List<ProtectedAreaResultInfo> m_lstProtectedAreaResultInfo = null;

       /// <summary>
       /// Zones in geo-cell cursor order. Order has no effect on point results, because a point
       /// matching more than one zone yields NaN.
       /// </summary>
       private List<MiningZoneGasParaInfo> m_DicMiningZoneGasParaInfo = null;
       /// <summary>
       /// The same zone objects keyed by geo-cell OID; OIDs are unique within the cell feature
       /// class, so Add never meets a duplicate key.
       /// </summary>
       private Dictionary<int, MiningZoneGasParaInfo> m_DicOIDMiningZoneGasParaInfo = null;
       #endregion
      #region 构造函数
       /// <summary>
       /// Layer lookups by coal-seam code must succeed for the fields that follow. Any exception is
       /// passed on to the caller.
       /// </summary>
       public PointGasValueForecast(string CoalSeamCode, EnumGasValueForecastMethod eEnumGasValueForecastMethod)
       {
           try
           {
               //初始化,各类间共享的参数
               m_CoalSeamCode = CoalSeamCode;
               //预测方法
               m_pEnumGasValueForecastMethod = eEnumGasValueForecastMethod;
               // Each lookup below indexes a dictionary by seam code, so a seam missing from any
               // of them throws KeyNotFoundException out of the constructor.
               m_pGAPForecastRuleSettingInfo = new GAPForecastRuleSettingInfo(CoalSeamCode);
               m_pGAPParamAvgValueInfo = GAPParamAvgValueInfo.GetGAPParamAvgValueInfo(MapLayersRefrence.DicCoalSampleFeatureLayer[CoalSeamCode], null);
               m_pCoalSeamInfo = CoalSeamInfo.DicAllCoalSeamInfo[CoalSeamCode];
               m_pGeoCellFeatureLayer = MapLayersRefrence.DicGeoCellTopFeatureLayer[CoalSeamCode];
               //构造线
               m_pTectonicFeatureLayer = MapLayersRefrence.DicTetocLineFeatureLayer[CoalSeamCode];
               m_pCoalSeamRasterLayer = MapLayersRefrence.DicCSBRRasterLayer[CoalSeamCode];
               m_pGroundRasterLayer = MapLayersRefrence.RSURFRasterLayer;
               m_pDepthRasterLayer = MapLayersRefrence.DicDepthRaterLayer[CoalSeamCode];
               m_pPgMineBorederFeatureLayer = MapLayersRefrence.DicMineBorederFeaturelLayer[CoalSeamCode];
               //初始化预测参数，如测点
               //初始化预测参数计算网格
               switch (eEnumGasValueForecastMethod)
               {
                   // Pressure-based methods read the pressure bores and content-based methods read
                   // the content bores; any other value, such as None, leaves the point layer
                   // unset.
                   case EnumGasValueForecastMethod.GasPDirectForecast:
                   case EnumGasValueForecastMethod.GasCFromPByCoalSampleParameter:
                   case EnumGasValueForecastMethod.GasCFromPByAdsorbConstant://计算点为瓦斯压力
                       m_pForecastParaPointFeatuerLayer = MapLayersRefrence.DicPressureBoreFeatureLayer[CoalSeamCode];
                       break;
                   case EnumGasValueForecastMethod.GasPFromCByAdsorbConstant:
                   case EnumGasValueForecastMethod.GasCDirectForecast://计算点为瓦斯含量
                       m_pForecastParaPointFeatuerLayer = MapLayersRefrence.DicContentBoreFeatureLayer[CoalSeamCode];
                       // This has to run before InitGeoCellGrade, because both the point filter
                       // and the regression read AMENDGASCONTENT.
                       AmendGeoBoreGasContent();
                       break;
               }
               // Runs last because it needs the point layer, all rasters, the rule settings and
               // the amended content.
               InitGeoCellGrade();
           }
           catch (Exception)
           {
               throw;
           }
       }
      #endregion
       #region 计算相关计算点
       //根据煤层坐标位置，预测数据，预测参数，预测算法，计算计算值
       //如果为直接计算瓦斯压力/瓦斯含量，需要根据计算点位置和坐标系来，不需要考虑CoalSeamCode，来源与字符比较
       public double GetPointGasValue(int intGeoCellOID, double dblPointDepth, IPoint pPoint, EnumGasValueType pEnumGasValueType, EnumGasValueForecastMethod pEnumGasValueForecastMethod)
       {
           // The OID, value type and method arguments play no part; the result depends only on the
           // depth and on the zone containing the point.
           return CalPointGasValueFromGeoCellGrade(dblPointDepth, pPoint);
       }
       //根据采动影响区域计算当前垂深的点的瓦斯压力
       public double GetAreaDangerForecastGasP(int nGeoCellOID, double dblDepth)
       {
           // An OID that was not read from the geo-cell layer at construction throws
           // KeyNotFoundException; the zone's CalGasP turns the depth into the value.
           MiningZoneGasParaInfo pMiningZoneGasParaInfo = m_DicOIDMiningZoneGasParaInfo[nGeoCellOID];
           return pMiningZoneGasParaInfo.CalGasP(dblDepth);
       }

       /// <summary>
       /// Depth comes from the rasters, not from any Z the caller set. A depth of exactly 0 returns
       /// 0 without a zone lookup; otherwise OID 0 is passed on, and the delegate ignores it.
       /// </summary>
       public double GetPointGasValue(IPoint pPoint)
       {
           double dblDepth = SpatialOpUtil.GetPointDepth(pPoint, m_pGroundRasterLayer, m_pCoalSeamRasterLayer);
           // Z is written back onto the caller's point, and the same depth is passed on to the
           // zone lookup.
           pPoint.Z = dblDepth;
           //深度不存在
           if (dblDepth == 0)
               return 0;
           //直接计算
           return GetPointGasValue(0, pPoint, dblDepth, m_pEnumGasValueForecastMethod);
       }
       /// <summary>
       /// 由点接影响煤层，查找对应网格中的瓦斯含量，再查找比表面积TOC,瓦斯含量后，计算瓦斯压力
       /// </summary>
       /// <param name="dblDepth"></param>
       /// <param name="pPoint"></param>
       /// <returns></returns>
       private double CalPointGasValueFromGeoCellGrade(double dblDepth, IPoint pPoint)
       {
           // Counts the zones whose polygon is not disjoint from the point, so a point inside a
           // cell and a point on its edge both count. Only exactly one match returns a value: a
           // point outside every cell gives 0 matches and a point on an edge shared by two cells
           // gives 2, and both return NaN.
           int nFitCount = 0;
           double dblGasValue = 0;
           int nLoop;
           //点找到最近邻块体
           for (nLoop = 0; nLoop < m_DicMiningZoneGasParaInfo.Count; ++nLoop)
           {
               ESRI.ArcGIS.Geometry.IRelationalOperator pRelationalOperator = (ESRI.ArcGIS.Geometry.IRelationalOperator)m_DicMiningZoneGasParaInfo[nLoop].MiningZonePolygon;
               bool IsDisjoint = pRelationalOperator.Disjoint(pPoint);
               if (!IsDisjoint)
               {
                   nFitCount++;
                   // The depth comes from dblDepth as passed by the caller.
                   dblGasValue = m_DicMiningZoneGasParaInfo[nLoop].CalGasP(dblDepth);
               }
           }
           if (nFitCount == 1)
               return dblGasValue;
           return double.NaN;
       }

       /// <summary>
       /// Private overload used by the IPoint query; its OID and method arguments are ignored in
       /// the same way.
       /// </summary>
       private double GetPointGasValue(int intGeoCellOID, IPoint pPoint, double dblPointDepth, EnumGasValueForecastMethod pEnumGasValueForecastMethod)
       {
           return CalPointGasValueFromGeoCellGrade(dblPointDepth, pPoint);
       }

       /// <summary>
       /// Returns the features of the point layer that lie inside the given feature's shape and
       /// pass the method's attribute filter, each with Z set to the depth from the two rasters;
       /// any exception yields null instead of an array.
       /// </summary>
       public static IArray GetFParaPointsInCurentGeoCell(IFeature pGeoCellFeature, IFeatureLayer pForecastParaPointFeatuerLayer, IRasterLayer pRasterLayerUp, IRasterLayer pRasterLayerLow, EnumGasValueForecastMethod pEnumGasValueForecastMethod)
       {
           try
           {
               IArray pPublicArray = new ArrayClass();
               ISpatialFilter pSpatialFilter = new SpatialFilterClass();
               pSpatialFilter.Geometry = pGeoCellFeature.ShapeCopy;
               // Contains means the cell polygon must contain the point, so a point lying exactly
               // on the cell boundary is not returned.
               pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelContains;
               switch (pEnumGasValueForecastMethod)
               {
                   case EnumGasValueForecastMethod.GasPDirectForecast:
                   case EnumGasValueForecastMethod.GasCFromPByCoalSampleParameter:
                   case EnumGasValueForecastMethod.GasCFromPByAdsorbConstant:
                       // Pressure methods need a measured pressure and an elevation, and content
                       // methods need an amended content and a coal-appearance depth; every method
                       // keeps only RELIABILITY=1 rows.
                       pSpatialFilter.WhereClause = "CH4PRESSURE is Not Null And RELIABILITY=1 And Elevation is not null";
                       break;
                   case EnumGasValueForecastMethod.GasPFromCByAdsorbConstant:
                   case EnumGasValueForecastMethod.GasCDirectForecast:
                       pSpatialFilter.WhereClause = "AMENDGASCONTENT is Not Null And RELIABILITY=1 And appearcoaldepth is not null";
                       break;
                   case EnumGasValueForecastMethod.None:
                       pSpatialFilter.WhereClause = "RELIABILITY=1";
                       break;
               }

               // The non-recycling cursor (false) returns a new feature object for each row; this
               // matters because every feature is kept in the array, and with recycling all
               // entries would be one object.
               IFeatureCursor pFeatureCursor = pForecastParaPointFeatuerLayer.FeatureClass.Search(pSpatialFilter, false);
               IFeature pFeature = pFeatureCursor.NextFeature();
               while (pFeature != null)
               {
                   IPoint pPoint = pFeature.ShapeCopy as IPoint;
                   double dblDepth = SpatialOpUtil.GetPointDepth(pPoint, pRasterLayerUp, pRasterLayerLow);
                   IZAware pZAware = pPoint as IZAware;
                   // The point must be Z-aware before its Z is kept. This method never calls
                   // Store, so the new Z lives only on the feature object handed back.
                   pZAware.ZAware = true;
                   pPoint.Z = dblDepth;
                   pFeature.Shape = pPoint;
                   pPublicArray.Add(pFeature);
                   pFeature = pFeatureCursor.NextFeature();
               }
               return pPublicArray;
           }
           catch (Exception)
           {
               return null;
           }
       }

       #region 属性信息
       /// <summary>
       /// False for no points, for one point, or for several points in one cell; true for several
       /// points spread across cells and for any other value.
       /// </summary>
       public bool IsNeedInputGeoCell
       {
           get
           {
               switch (m_enumFParaPointCountGasPType)
               {
                   case enumFParaPointCountGasPType.NoFPPoint:
                   case enumFParaPointCountGasPType.OneFPPoint:
                   case enumFParaPointCountGasPType.MultiPointsInSameGeoCell:
                       return false;
                   case enumFParaPointCountGasPType.MultiPointsNotInSameGeoCell:
                       return true;
                   default:
                       return true;
               }
           }
       }
       public EnumGasValueForecastMethod EnumGasValueForecastMethod
       {
           get
           {
               return m_pEnumGasValueForecastMethod;
           }
       }
       public List<ProtectedAreaResultInfo> lstProtectedAreaResultInfo
       {
           get { return m_lstProtectedAreaResultInfo; }
       }
       #endregion
       #endregion
       #region 计算块体值并存储于Doc的块体中
       //网格指按格子网格
       private void InitGeoCellGrade()
       {
           // Both collections are recreated here, so a call replaces every zone built before.
           m_DicMiningZoneGasParaInfo = new List<MiningZoneGasParaInfo>();
           m_DicOIDMiningZoneGasParaInfo = new Dictionary<int, MiningZoneGasParaInfo>();
           //处理总的图层，取一个图斑，求斑内预测点
           IFeature pMineBorderFeature = m_pPgMineBorederFeatureLayer.FeatureClass.Search(null, false).NextFeature();
           IArray pPublicArray = GetFParaPointsInCurentGeoCell(pMineBorderFeature, m_pForecastParaPointFeatuerLayer, m_pGroundRasterLayer, m_pCoalSeamRasterLayer, m_pEnumGasValueForecastMethod);
           // With exactly one reliable point inside the whole outline, every cell gets the same
           // straight line through the surface (regolith) value and that point.
           if (pPublicArray.Count == 1)//移动边界内无均衡块体，也只有一个预测点
           {
               //计算块体源CellClass
               IQueryFilter pQueryFilterGasP = new QueryFilterClass();
               IFeatureCursor pSearchCusorCellLine = m_pGeoCellFeatureLayer.FeatureClass.Search(pQueryFilterGasP, false);
               IFeature pFeatureCellLine = pSearchCusorCellLine.NextFeature();
               while (pFeatureCellLine != null)
               {
                   IFeature pFeatureGasPPointFitIn = pPublicArray.get_Element(0) as IFeature;
                   double dblPressure = 0;
                   double dblK = 0;
                   double dblB = 0;
                   // A raster surface is rebuilt for each cell, though the point and its depth are
                   // the same for every cell.
                   IRasterSurface pRasterSurfaceDepth = new RasterSurfaceClass();
                   pRasterSurfaceDepth.PutRaster(m_pDepthRasterLayer.Raster, 0);
                   ISurface pSurfaceDepth = pRasterSurfaceDepth as ISurface;
                   IFeature pFeature = pPublicArray.get_Element(0) as IFeature;
                   // Despite its name, this holds the point's depth taken from the depth raster
                   // surface.
                   double dblFPointCount = pSurfaceDepth.GetElevation(pFeature.ShapeCopy as IPoint);
                   switch (m_pEnumGasValueForecastMethod)
                   {
                       case EnumGasValueForecastMethod.GasPDirectForecast:
                       case EnumGasValueForecastMethod.GasCFromPByCoalSampleParameter:
                       case EnumGasValueForecastMethod.GasCFromPByAdsorbConstant:
                           dblPressure = (double)pFeatureGasPPointFitIn.get_Value(pFeatureGasPPointFitIn.Fields.FindField("Ch4Pressure"));
                           //为了保持正常数据，不小于0.3,如果垂深不等，计算K值,过地表计算点
                           dblK = (m_pGAPForecastRuleSettingInfo.GasRegolithPressure - dblPressure) / (m_pGAPForecastRuleSettingInfo.GasRegolithDepth - dblFPointCount);
                           dblB = m_pGAPForecastRuleSettingInfo.GasRegolithPressure;
                           break;
                       case EnumGasValueForecastMethod.GasPFromCByAdsorbConstant:
                       case EnumGasValueForecastMethod.GasCDirectForecast:
                           dblPressure = (double)pFeatureGasPPointFitIn.get_Value(pFeatureGasPPointFitIn.Fields.FindField("AMENDGASCONTENT"));
                           // The same slope form, using the regolith content and the amended
                           // content; B is the regolith content.
                           dblK = (m_pGAPForecastRuleSettingInfo.GasRegolithContent - dblPressure) / (m_pGAPForecastRuleSettingInfo.GasRegolithDepth - dblFPointCount);
                           dblB = m_pGAPForecastRuleSettingInfo.GasRegolithContent;
                           break;
                   }
                   MiningZoneGasParaInfo pMiningZoneGasParaInfo = new MiningZoneGasParaInfo(pFeatureCellLine.ShapeCopy as IPolygon, dblK, dblB,MapLayersRefrence.DicCoalSampleFeatureLayer[m_CoalSeamCode],m_pEnumGasValueForecastMethod);
                   pMiningZoneGasParaInfo.GAPForecastRuleSettingInfo = m_pGAPForecastRuleSettingInfo;
                   // Marks every zone built on this path as coming from the seam's single point.
                   pMiningZoneGasParaInfo.IsOnlyOnePointInCoalSeam = true;
                   m_DicMiningZoneGasParaInfo.Add(pMiningZoneGasParaInfo);
                   m_DicOIDMiningZoneGasParaInfo.Add(pFeatureCellLine.OID, pMiningZoneGasParaInfo);
                   pFeatureCellLine = pSearchCusorCellLine.NextFeature();
               }
               // Returning here keeps the regression path below from running on a single point.
               return;
           }
           //计算块体源CellClass
           IQueryFilter pQueryFilter = null;
           IFeatureCursor pSearchCusorCell = m_pGeoCellFeatureLayer.FeatureClass.Search(pQueryFilter, false);
           IFeature pFeatureCell = pSearchCusorCell.NextFeature();
           //如果散点片区无点，获得整个散点图斑拟合值
           double dblK0 = 0;
           double dblB0 = 0;
           // Seam-wide least-squares line over every point in the outline; cells with zero or one
           // point reuse it.
           RegressionAnalysis(pPublicArray, pPublicArray.Count, out dblK0, out dblB0);
           while (pFeatureCell != null)
           {
               //得到块体中包含的预测点集
               pPublicArray = GetFParaPointsInCurentGeoCell(pFeatureCell, m_pForecastParaPointFeatuerLayer, m_pGroundRasterLayer, m_pCoalSeamRasterLayer, m_pEnumGasValueForecastMethod);
               // With no point inside, the cell uses the seam-wide line unchanged, with
               // coefficient 1 and no M calculation.
               if (pPublicArray.Count == 0)
               {
                   MiningZoneGasParaInfo pMiningZoneGasParaInfo = new MiningZoneGasParaInfo(pFeatureCell.ShapeCopy as IPolygon, dblK0, dblB0, MapLayersRefrence.DicCoalSampleFeatureLayer[m_CoalSeamCode], m_pEnumGasValueForecastMethod);
                   pMiningZoneGasParaInfo.IsNeedCalM = false;
                   pMiningZoneGasParaInfo.AmendingCoefficient = 1;
                   pMiningZoneGasParaInfo.GAPForecastRuleSettingInfo = m_pGAPForecastRuleSettingInfo;
                   m_DicMiningZoneGasParaInfo.Add(pMiningZoneGasParaInfo);

                   m_DicOIDMiningZoneGasParaInfo.Add(pFeatureCell.OID, pMiningZoneGasParaInfo);
               }
               else if (pPublicArray.Count == 1)
               {
                   // With one point inside, the cell keeps the seam-wide line but scales it by the
                   // measured value over the fitted value at the point's depth-raster depth.
                   IRasterSurface pRasterSurfaceDepth = new RasterSurfaceClass();
                   pRasterSurfaceDepth.PutRaster(m_pDepthRasterLayer.Raster, 0);
                   ISurface pSurfaceDepth = pRasterSurfaceDepth as ISurface;
                   IFeature pFeature = pPublicArray.get_Element(0) as IFeature;
                   double dblFPointCount = pSurfaceDepth.GetElevation(pFeature.ShapeCopy as IPoint);
                   //得到曲线的参数
                   double dblValueLower = 0;
                   switch (m_pEnumGasValueForecastMethod)
                   {
                       case EnumGasValueForecastMethod.GasPDirectForecast:
                       case EnumGasValueForecastMethod.GasCFromPByCoalSampleParameter:
                       case EnumGasValueForecastMethod.GasCFromPByAdsorbConstant:
                           dblValueLower = (double)pFeature.get_Value(pFeature.Fields.FindField("Ch4Pressure"));
                           break;
                       case EnumGasValueForecastMethod.GasPFromCByAdsorbConstant:
                       case EnumGasValueForecastMethod.GasCDirectForecast:
                           dblValueLower = (double)pFeature.get_Value(pFeature.Fields.FindField("AMENDGASCONTENT"));
                           break;
                   }

                   double dblValue = dblK0 * dblFPointCount + dblB0;
                   // Example: K0 = 0.004, B0 = 0.1 and a point at depth 500 give a fitted value of
                   // 2.1, and a measured 2.52 gives a coefficient of 1.2. A fitted value of 0
                   // makes the coefficient infinite or NaN rather than throwing.
                   double dblAmendingCoefficient = dblValueLower / dblValue;
                   
                   MiningZoneGasParaInfo pMiningZoneGasParaInfo = new MiningZoneGasParaInfo(pFeatureCell.ShapeCopy as IPolygon, dblK0, dblB0, MapLayersRefrence.DicCoalSampleFeatureLayer[m_CoalSeamCode], m_pEnumGasValueForecastMethod);
                   pMiningZoneGasParaInfo.IsNeedCalM = false;
                   pMiningZoneGasParaInfo.AmendingCoefficient = dblAmendingCoefficient;
                   pMiningZoneGasParaInfo.GAPForecastRuleSettingInfo = m_pGAPForecastRuleSettingInfo;
                   m_DicMiningZoneGasParaInfo.Add(pMiningZoneGasParaInfo);

                   m_DicOIDMiningZoneGasParaInfo.Add(pFeatureCell.OID, pMiningZoneGasParaInfo);
               }
               else if (pPublicArray.Count > 1)
               {
                   // With several points, the line coefficients stay 0 and the cell is flagged
                   // IsNeedCalM; its points and the rasters go to GeoCellMAndFParaPoints instead.
                   MiningZoneGasParaInfo pMiningZoneGasParaInfo = new MiningZoneGasParaInfo(pFeatureCell.ShapeCopy as IPolygon, 0, 0, MapLayersRefrence.DicCoalSampleFeatureLayer[m_CoalSeamCode], m_pEnumGasValueForecastMethod);
                   pMiningZoneGasParaInfo.IsNeedCalM = true;
                   pMiningZoneGasParaInfo.AmendingCoefficient = 1;
                   GeoCellMAndFParaPoints pGeoCellMAndFParaPoints = new GeoCellMAndFParaPoints( pFeatureCell, pPublicArray, m_pGAPForecastRuleSettingInfo, m_pEnumGasValueForecastMethod, m_pGroundRasterLayer, m_pCoalSeamRasterLayer, m_pDepthRasterLayer);
                   pMiningZoneGasParaInfo.GeoCellMAndFParaPoints = pGeoCellMAndFParaPoints;
                   pMiningZoneGasParaInfo.GAPForecastRuleSettingInfo = m_pGAPForecastRuleSettingInfo;
                   m_DicMiningZoneGasParaInfo.Add(pMiningZoneGasParaInfo);

                   m_DicOIDMiningZoneGasParaInfo.Add(pFeatureCell.OID, pMiningZoneGasParaInfo);
               }
               pFeatureCell = pSearchCusorCell.NextFeature();
           }
       }
          #endregion
       /// <summary>
        /// 处理预测瓦斯含量时，点图层中存在与修正含量相同字段的点，以备后面处理
       /// </summary>
       private void AmendGeoBoreGasContent()
       {
           // All stores happen inside one edit operation, so AbortEditOperation on any exception
           // reverts every copied value together; the exception is not passed on.
           IWorkspaceEdit pWorkspaceEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
           pWorkspaceEdit.StartEditOperation();
           try
           {
               IQueryFilter pQueryFilterGasP = new QueryFilterClass();
               IFeatureCursor pSearchCusorForecastBore = m_pForecastParaPointFeatuerLayer.FeatureClass.Search(pQueryFilterGasP, false);
               IFeature pFeatureForecastBore = pSearchCusorForecastBore.NextFeature();
               while (pFeatureForecastBore != null)
               {
                   // The empty filter matches every feature, so AmendGasContent is overwritten
                   // with the raw GasContent on each feature of the point layer.
                   pFeatureForecastBore.set_Value(pFeatureForecastBore.Fields.FindField("AmendGasContent"), pFeatureForecastBore.get_Value(pFeatureForecastBore.Fields.FindField("GasContent")));
                   pFeatureForecastBore.Store();
                   pFeatureForecastBore = pSearchCusorForecastBore.NextFeature();
               }
               pWorkspaceEdit.StopEditOperation();
           }
           catch (Exception)
           {
               pWorkspaceEdit.AbortEditOperation();
           }
       }

       /// <summary>
       /// 图上计算构造影响区的IGeometry
       /// 计算保护区的波及率时需要
       /// </summary>
       /// <returns></returns>
       public static IPolygon GetTetocAffectZone(string strCoalSeamCode)
       {
           try
           {
               IGeometryCollection pGeometryCollection = new GeometryBagClass();
               object missing = Type.Missing;
               IQueryFilter pQueryFilter = new QueryFilterClass();
               IPolygon pPolygon = MapLayersRefrence.DicMineBorederFeaturelLayer[strCoalSeamCode].FeatureClass.Search(pQueryFilter, false).NextFeature().ShapeCopy as IPolygon;
               IEnvelope pEnvelope = pPolygon.Envelope;
               IFeatureLayer pFeatureLayerOBRT = MapLayersRefrence.DicObrtAcidFeatureLayer[strCoalSeamCode];
               IQueryFilter pQueryFilterOBRT = new QueryFilterClass();
               IFeatureCursor pSearchCusorOBRT = MapLayersRefrence.DicTetocLineFeatureLayer[strCoalSeamCode].FeatureClass.Search(pQueryFilterOBRT, false);
               IFeature pFeatureOBRT = pSearchCusorOBRT.NextFeature();
               while (pFeatureOBRT != null)
               {
                   // Lines with no TYPE value are skipped.
                   if (pFeatureOBRT.get_Value(pFeatureOBRT.Fields.FindField("TYPE")) == null || ((pFeatureOBRT.get_Value(pFeatureOBRT.Fields.FindField("TYPE"))).ToString()) == "")
                   {
                       pFeatureOBRT = pSearchCusorOBRT.NextFeature();
                       continue;
                   }
                   int nTYPE = Convert.ToInt32(pFeatureOBRT.get_Value(pFeatureOBRT.Fields.FindField("TYPE")));
                   double dblBufferTocDis = 0;//影响距离
                   //先判断影响范围
                   if (nTYPE == 1 || nTYPE == 3 || nTYPE == 4)
                   {
                       if (pFeatureOBRT.get_Value(pFeatureOBRT.Fields.FindField("SProperty")) == null || ((pFeatureOBRT.get_Value(pFeatureOBRT.Fields.FindField("SProperty"))).ToString()) == "")
                       {
                           if (pFeatureOBRT.get_Value(pFeatureOBRT.Fields.FindField("Fall")) == null || ((pFeatureOBRT.get_Value(pFeatureOBRT.Fields.FindField("Fall"))).ToString()) == "")
                           {
                               pFeatureOBRT = pSearchCusorOBRT.NextFeature();
                               continue;
                           }
                           else
                           {
                               double dblFall = (double)(pFeatureOBRT.get_Value(pFeatureOBRT.Fields.FindField("Fall")));
                               // Example: Fall below 0.5 gives 10, Fall 0.8 gives 20, and Fall 1
                               // or more gives 30.
                               if (dblFall < 0.5)
                                   dblBufferTocDis = 10;
                               else if (dblFall >= 0.5 && dblFall < 1)
                                   dblBufferTocDis = 20;
                               else if (dblFall >= 1)
                                   dblBufferTocDis = 30;
                           }
                       }
                       else
                       {
                           // An SProperty of 2 gives 40; any other value gives 20.
                           int intSProperty = (int)(pFeatureOBRT.get_Value(pFeatureOBRT.Fields.FindField("SProperty")));
                           if (intSProperty == 2)//压性
                               dblBufferTocDis = 40;//压性
                           else
                               dblBufferTocDis = 20;
                       }
                   }
                   //影响范围，先只考虑构造线
                   try
                   {
                       // Errors while buffering one line are swallowed, so the remaining lines
                       // still contribute.
                       ITopologicalOperator pTopoLineFeature = pFeatureOBRT.ShapeCopy as ITopologicalOperator;
                       //采取断层与勘探区边界求交
                       IPolyline pLineIntersect = pTopoLineFeature.Intersect(pPolygon, esriGeometryDimension.esriGeometry1Dimension) as IPolyline;
                       // The buffer is made topologically valid and snapped to the source line's
                       // spatial reference before it joins the bag for the union.
                       IPolygon pPolygonBufferLine = pTopoLineFeature.Buffer(dblBufferTocDis) as IPolygon;
                       GAPCommonUtil.MakePolygonTopoValid(pPolygonBufferLine);
                       pPolygonBufferLine.SpatialReference = pFeatureOBRT.ShapeCopy.SpatialReference;
                       pPolygonBufferLine.SnapToSpatialReference();
                       pGeometryCollection.AddGeometry(pPolygonBufferLine, ref missing, ref missing);
                   }
                   catch (Exception exp)
                   {

                   }
                   pFeatureOBRT = pSearchCusorOBRT.NextFeature();
               }
               //求出所有构造影响区的并区
               IPolygon pPolygonUnion = new PolygonClass();
               ITopologicalOperator pTopo = pPolygonUnion as ITopologicalOperator;
               // ConstructUnion merges every collected buffer in one step.
               pTopo.ConstructUnion(pGeometryCollection as IEnumGeometry);
               GAPCommonUtil.MakePolygonTopoValid(pPolygonUnion);
               pTopo = pPolygon as ITopologicalOperator;
               // Clipping to the outline keeps only the affected area inside the mine border.
               pPolygonUnion = pTopo.Intersect(pPolygonUnion, esriGeometryDimension.esriGeometry2Dimension) as IPolygon;
               return pPolygonUnion;
           }
           catch (Exception)
           {
               return new PolygonClass();
           }
       }
       //回归计算各块体系数，预测点为瓦斯压力/瓦斯含量
       /// <summary>
       /// 用最小二乘法计算各块体预测方程的系数
       /// </summary>
       /// <param name="pArrayPoints">参数点集合</param>
       /// <param name="count">参数点数目</param>
       /// <param name="a">斜率</param>
       /// <param name="b">截距</param>
       private void RegressionAnalysis(IArray pArrayPoints, int count, out double a, out double b)
       {
           double dblDepthTotal = 0;
           double dblPressureTotal = 0;

           double dblDepthAverage = 0;
           double dblPressureAverage = 0;

           double dblAverageSquareErrorMultiply = 0;
           double dblDepthSquareErrorTotal = 0;
           double dblPressureSquareErrorTotal = 0;

           IRasterSurface pRasterSurfaceDepth = new RasterSurfaceClass();
           pRasterSurfaceDepth.PutRaster(m_pDepthRasterLayer.Raster, 0);
           ISurface pSurfaceDepth = pRasterSurfaceDepth as ISurface;
           // The first pass sums depth and value for the means; count is the divisor, so it must
           // equal the array size.
           for (int nCount = 0; nCount < pArrayPoints.Count; nCount++)
           {
               IFeature pFeature = pArrayPoints.get_Element(nCount) as IFeature;
               double dblPressure = 0;
               switch (m_pEnumGasValueForecastMethod)
               {
                   case EnumGasValueForecastMethod.GasPDirectForecast:
                   case EnumGasValueForecastMethod.GasCFromPByCoalSampleParameter:
                   case EnumGasValueForecastMethod.GasCFromPByAdsorbConstant:
                       dblPressure = (double)pFeature.get_Value(pFeature.Fields.FindField("CH4PRESSURE"));
                       break;
                   case EnumGasValueForecastMethod.GasPFromCByAdsorbConstant:
                   case EnumGasValueForecastMethod.GasCDirectForecast:
                       dblPressure = (double)pFeature.get_Value(pFeature.Fields.FindField("AMENDGASCONTENT"));
                       break;
               }

               IFeature pFeatureFitInPoint = pArrayPoints.get_Element(0) as IFeature;
               double dblDepth = pSurfaceDepth.GetElevation(pFeature.ShapeCopy as IPoint);
               dblDepthTotal = dblDepthTotal + dblDepth;
               dblPressureTotal = dblPressureTotal + dblPressure;
           }
           dblDepthAverage = dblDepthTotal / count;
           dblPressureAverage = dblPressureTotal / count;

           // The second pass accumulates deviation products and squared depth deviations around
           // those means.
           for (int nCount = 0; nCount < pArrayPoints.Count; nCount++)
           {
               IFeature pFeature = pArrayPoints.get_Element(nCount) as IFeature;
               double dblPressure = 0;
               switch (m_pEnumGasValueForecastMethod)
               {
                   case EnumGasValueForecastMethod.GasPDirectForecast:
                   case EnumGasValueForecastMethod.GasCFromPByCoalSampleParameter:
                   case EnumGasValueForecastMethod.GasCFromPByAdsorbConstant:
                       dblPressure = (double)pFeature.get_Value(pFeature.Fields.FindField("CH4PRESSURE"));
                       break;
                   case EnumGasValueForecastMethod.GasPFromCByAdsorbConstant:
                   case EnumGasValueForecastMethod.GasCDirectForecast:
                       dblPressure = (double)pFeature.get_Value(pFeature.Fields.FindField("AMENDGASCONTENT"));
                       break;
               }
               double dblDepth = pSurfaceDepth.GetElevation(pFeature.ShapeCopy as IPoint);
               
               dblAverageSquareErrorMultiply = dblAverageSquareErrorMultiply + (dblPressure - dblPressureAverage) * (dblDepth - dblDepthAverage);
               dblDepthSquareErrorTotal = dblDepthSquareErrorTotal + (dblDepth - dblDepthAverage) * (dblDepth - dblDepthAverage);
               dblPressureSquareErrorTotal = dblPressureSquareErrorTotal + (dblPressure - dblPressureAverage) * (dblPressure - dblPressureAverage);
           }
           // Example: points (400, 1.0) and (600, 2.0) give means 500 and 1.5, sum(dx*dy) = 100
           // and sum(dx^2) = 20000, so a = 0.005 and b = -1.0. Points all at one depth make
           // sum(dx^2) zero, so a comes out infinite or NaN.
           a = dblAverageSquareErrorMultiply / dblDepthSquareErrorTotal;
           b = dblPressureAverage - a * dblDepthAverage;
       }
       //预测瓦斯含量
       /// <summary>
       /// gasP -直接预测/厚度预测模型
       /// </summary>
       /// <param name="GasP"></param>
       /// <returns></returns>
       public static double GetGasCFromPByCoalSampleParameter(double GasP, GAPParamAvgValueInfo pGAPParamAvgValueInfo)
       {
           double dblValue = 0;
           double dblValue2 = 0;
           //修正吸附常数
           dblValue = 10 * GasP * pGAPParamAvgValueInfo.f0;
           double dblValueTempa = 2.4 + 0.21 * pGAPParamAvgValueInfo.Vdaf;
           double dblValueTempb = 1 - 0.004 * pGAPParamAvgValueInfo.Vdaf;
           double dblValueArg0 = 0;
           // A temperature within 0.0001 of zero is treated as 25, since 0.02*25 gives the 0.5
           // used in its place.
           if (System.Math.Abs(pGAPParamAvgValueInfo.T - 0) < 0.0001)
               dblValueArg0 = 0.5 / (0.993 + 0.007 * GasP);
           else
               dblValueArg0 = 0.02 * pGAPParamAvgValueInfo.T / (0.993 + 0.007 * GasP);
           dblValue2 = 65.5 * (100 - pGAPParamAvgValueInfo.Aad - pGAPParamAvgValueInfo.Mad) / ((dblValueTempa / 10 * GasP + dblValueTempb) * 
               Math.Pow(pGAPParamAvgValueInfo.Vdaf, 0.146) * Math.Exp(dblValueArg0) * (1 + 0.31 * pGAPParamAvgValueInfo.Mad) * 100);
           return (dblValue + dblValue2) ;
       }
       /// <summary>
       /// Uses the averaged coal-sample parameters read in the constructor.
       /// </summary>
       public double GetGasCFromPByAdsorbConstant(double GasP)
       {
           return GetGasCFromPByAdsorbConstant(GasP, m_pGAPParamAvgValueInfo);
       }
       /// <summary>
       /// Langmuir adsorbed term a*b*P/(1+b*P), corrected for moisture and ash, plus a free-gas
       /// term 10*f0*P/(ARD*100).
       /// </summary>
       public static double GetGasCFromPByAdsorbConstant(double GasP, GAPParamAvgValueInfo pGAPParamAvgValueInfo)
       {
           //考虑地表瓦斯含量不能为0
           GasP += 0.1;
           // Because 0.1 is added to P first, P = 0 still yields a positive content; the shift is
           // local to this call.
           double dblValue = 0;
           dblValue = pGAPParamAvgValueInfo.a * pGAPParamAvgValueInfo.b * GasP / (1 + pGAPParamAvgValueInfo.b * GasP) * 1 / (1 + 0.31 * pGAPParamAvgValueInfo.Mad) * (100 - pGAPParamAvgValueInfo.Aad - pGAPParamAvgValueInfo.Mad) / 100 + 10 * pGAPParamAvgValueInfo.f0 * GasP / (pGAPParamAvgValueInfo.ARD * 100);
           return dblValue;
       }
       //由瓦斯含量计算瓦斯压力
       public double GetGasPFromCByAdsorbConstant(double GasC)
       {
           return GetGasPFromCByAdsorbConstant(GasC, m_pGAPParamAvgValueInfo);
       }
       /// <summary>
       /// Solves GetGasCFromPByAdsorbConstant(P) = GasC for P by bisection on [-500, 500], so the
       /// result round-trips through the forward function, including its 0.1 shift.
       /// </summary>
       public static double GetGasPFromCByAdsorbConstant(double GasC, GAPParamAvgValueInfo pGAPParamAvgValueInfo)
       {
           //初始化上限和下限 
           double lowerBound = -500;
           double highBound = 500;
           double accuracy = 0.000001;//控制精度

           // The loop stops when the residual at the lower bound is within 1e-6, not when the
           // interval becomes small.
           while (Math.Abs(Temp(lowerBound, pGAPParamAvgValueInfo, GasC)) > accuracy)
           {
               // When both ends have the same sign, no root is bracketed and 0 is returned, which
               // a caller cannot tell apart from a true root at 0.
               if (Temp(lowerBound, pGAPParamAvgValueInfo, GasC) * Temp(highBound, pGAPParamAvgValueInfo, GasC) > 0)
               {
                   return 0;
               }
               double center = (lowerBound + highBound) / 2;
               // The half whose ends differ in sign is kept; each step halves the interval, which
               // starts 1000 wide.
               if (Temp(lowerBound, pGAPParamAvgValueInfo, GasC) * Temp(center, pGAPParamAvgValueInfo, GasC) > 0)
               {
                   if (Temp(center, pGAPParamAvgValueInfo, GasC) * Temp(highBound, pGAPParamAvgValueInfo, GasC) > 0)
                   {
                       return 0;
                   }
                   else
                   {
                       lowerBound = center;
                   }
               }
               else
               {
                   if (Temp(center, pGAPParamAvgValueInfo, GasC) * Temp(highBound, pGAPParamAvgValueInfo, GasC) < 0)
                   {
                       return 0;
                   }
                   else
                   {
                       highBound = center;
                   }
               }
           }
           return lowerBound;
       }
       /// <summary>
       /// Residual of the forward conversion against the target content; its zero is the pressure
       /// being sought.
       /// </summary>
       public static double Temp(double GasP, GAPParamAvgValueInfo pGAPParamAvgValueInfo, double GasC)
       {
           return GetGasCFromPByAdsorbConstant(GasP, pGAPParamAvgValueInfo) - GasC;
       }
    }
}
