/*
 * Builds a static outburst-danger zoning for one coal seam and writes it as graded polygons into
 * the seam's area-danger result layer. The constructor looks up the seam's layers, rasters and
 * parameters in shared dictionaries by seam code. ExecuteStaictAreaDangerForecast then does four
 * things in order. It rewrites the seam's effect-area zone. It derives grade 1 to 3 polygons from
 * drilling phenomena recorded on sample points. It runs a per-cell grid forecast whose depth
 * searches bisect over 0 to 2000, using the point gas forecaster and cell averages held in a
 * shared field. Finally it merges results per grade, carves them from the mine border by
 * precedence, stores them in one edit operation and refreshes the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Analyst3D;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using IXVOTEC.MSRP.GGMS.GGMSSupport;
using IXVOTEC.MSRP.EditorFramework;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 静态区域危险预测类
    /// </summary>
    public class StaticAreaDangerForecast
    {
        /// <summary>
        /// Set from the first argument of ExecuteStaictAreaDangerForecast; passed to the point
        /// forecaster and to every depth isoline fill in DoBorePowerPhenomenaForecast.
        /// </summary>
        private EnumGasValueForecastMethod m_eEnumGasValueForecastMethod;                   //预测方法
        /// <summary>
        /// Set from the second argument of ExecuteStaictAreaDangerForecast; only
        /// ProtectedCoalSeamMiningState changes behaviour, by adding the stored protected areas to
        /// the non-danger set before carving.
        /// </summary>
        private EnumGAPGasValueForecastState m_eEnumGAPGasValueForecastState;               //预测状态

        /// <summary>
        /// Key for every dictionary lookup in the constructor and for the seam-specific queries and
        /// layers used later in a run.
        /// </summary>
        private string m_strCoalSeamCode = "";                                              //当前煤层
        /// <summary>
        /// Passed to each IsoLineFillExecutor built in the phenomena forecast.
        /// </summary>
        private IMap m_pMap = null;                                                         //煤层所在地图
        private IActiveView m_pActiveView = null;                                           //煤层所在地图的活动视图
        /// <summary>
        /// Reset to 0 at the start of every run and assigned nowhere else in this class; the
        /// phenomena and grid forecasts branch on it, and the grid loop adds per-cell results only
        /// while it is 0.
        /// </summary>
        private int m_intCoalDngLevel = 0;                                                  //煤层危险等级，0无突出危险性1有突出危险性2有严重突出危险

        /// <summary>
        /// 静态区域危险预测规则设置信息类
        /// </summary>
        private GAPForecastRuleSettingInfo m_pGAPForecastRuleSettingInfo = null;
        /// <summary>
        /// 煤层单点瓦斯压力预测类
        /// </summary>
        private PointGasValueForecast m_pPointGasValueForecast = null;
        /// <summary>
        /// 煤层CoalSeamInfo
        /// </summary>
        private CoalSeamInfo m_pGAPCoalSeamParamInfo = null;
        /// <summary>
        /// 煤层均值信息
        /// </summary>
        private GAPParamAvgValueInfo m_pGAPParamAvgValueInfo = null;
        /// <summary>
        /// 已知点矢量图层
        /// </summary>
        private IFeatureLayer m_pForecastParaPointFeatureLayer = null;
        /// <summary>
        /// 卸压带图层
        /// </summary>
        private IFeatureLayer m_pObrtAcidPointFeatureLayer = null;
        /// <summary>
        /// 危险区域计算结果区
        /// </summary>
        private IFeatureLayer m_pAreaDngResultFeatureLayer = null;
        /// <summary>
        /// 边界图层
        /// </summary>
        private IFeatureLayer m_pMineBorderLayer = null;
        /// <summary>
        /// 当前煤层地质统计区域图层
        /// </summary>
        private IFeatureLayer m_pGeoCellFeatureLayer = null;
        /// <summary>
        /// 构造线图层
        /// </summary>
        private IFeatureLayer m_pTectonicFeatureLayer = null;
        /// <summary>
        /// 地表标高数据
        /// </summary>
        private IRasterLayer m_pGroundRasterLayer = null;
        /// <summary>
        /// 当前煤层煤层双比值数据
        /// </summary>
        private IRasterLayer m_pCoalSeamRasterLayer = null;
        /// <summary>
        /// 当前煤层深度信息
        /// </summary>
        private IRasterLayer m_pDepthRasterLayer = null;
        /// <summary>
        /// 御载地图主窗口
        /// </summary>
        private Form m_pfrmGGMSMapMain = null;

        /// <summary>
        /// 静态区域危险预测类的构造函数
        /// </summary>
        /// <param name="pMap">地图视图</param>
        /// <param name="strCoalSeamCode">煤层编码</param>
        /// <param name="pfrmGGMSMapMain">系统主窗体</param>
        public StaticAreaDangerForecast(IMap pMap, string strCoalSeamCode, Form pfrmGGMSMapMain)
        {
            // The assignments run in order inside one try, and each indexes a dictionary by the
            // seam code. A missing key throws at that line, the empty catch swallows it, and every
            // field assigned after it keeps its null initializer. Later methods that read those
            // fields then throw, and the error surfaces in Execute's message box.
            try
            {
                this.m_pMap = pMap;
                this.m_pActiveView = pMap as IActiveView;

                this.m_strCoalSeamCode = strCoalSeamCode;
                this.m_pfrmGGMSMapMain = pfrmGGMSMapMain;

                m_pGAPForecastRuleSettingInfo = new GAPForecastRuleSettingInfo(strCoalSeamCode);

                // The seam parameters supply Toward for the depth correction in the phenomena
                // forecast and CoalType for the grade threshold in the grid forecast.
                this.m_pGAPCoalSeamParamInfo = CoalSeamInfo.DicAllCoalSeamInfo[strCoalSeamCode];
                this.m_pGeoCellFeatureLayer = MapLayersRefrence.DicGeoCellTopFeatureLayer[strCoalSeamCode];

                this.m_pForecastParaPointFeatureLayer = MapLayersRefrence.DicCoalSampleFeatureLayer[strCoalSeamCode];
                this.m_pObrtAcidPointFeatureLayer = MapLayersRefrence.DicObrtAcidFeatureLayer[strCoalSeamCode];
                this.m_pMineBorderLayer = MapLayersRefrence.DicMineBorederFeaturelLayer[strCoalSeamCode];
                this.m_pAreaDngResultFeatureLayer = MapLayersRefrence.DicAreaDngRsltFeaturelLayer[strCoalSeamCode];
                this.m_pTectonicFeatureLayer = MapLayersRefrence.DicTetocLineFeatureLayer[strCoalSeamCode];
                this.m_pCoalSeamRasterLayer = MapLayersRefrence.DicCSBRRasterLayer[strCoalSeamCode];
                // The ground-surface raster is one shared layer, not keyed by seam; it is passed
                // to the sample-point lookup together with the seam's own ratio raster.
                this.m_pGroundRasterLayer = MapLayersRefrence.RSURFRasterLayer;
                this.m_pDepthRasterLayer = MapLayersRefrence.DicDepthRaterLayer[strCoalSeamCode];

                // Averages are first computed with a null polygon; DoGridForecastUpgrade
                // overwrites this field for each statistics cell, and Temp reads whichever value
                // was stored last.
                this.m_pGAPParamAvgValueInfo = GAPParamAvgValueInfo.GetGAPParamAvgValueInfo(this.m_pForecastParaPointFeatureLayer, null);

            }
            catch (Exception)
            {



            }
        }


        /// <summary>
        /// 静态区域危险预测类
        /// </summary>
        /// <param name="pEnumGasValueForecastMethod">瓦斯压力预测方法</param>
        /// <param name="pEnumGAPGasValueForecastState">瓦斯压力预测状态</param>
        public void ExecuteStaictAreaDangerForecast(EnumGasValueForecastMethod pEnumGasValueForecastMethod, EnumGAPGasValueForecastState pEnumGAPGasValueForecastState)
        {
            // The dialog advances 25 per PerformStep out of a maximum of 100; the three steps
            // below bring it to 75 before it is set to the maximum and closed.
            frmProgress frmProgressDlg = new frmProgress();
            frmProgressDlg.ProgressBar.Step = 25;
            frmProgressDlg.ProgressBar.Minimum = 0;
            // The workspace editor and the open flag live outside the try so the catch can abort
            // the result-writing edit operation only when it was actually started.
            IWorkspaceEdit pSDEWorkspaceEdit = null;
            bool blnEditOperationOpen = false;
            #region
            try
            {
                this.m_eEnumGasValueForecastMethod = pEnumGasValueForecastMethod;
                this.m_eEnumGAPGasValueForecastState = pEnumGAPGasValueForecastState;

                // The point forecaster must exist before the grid forecast runs, because Temp and
                // TempDepth ask it for the forecast gas pressure at every trial depth.
                this.m_pPointGasValueForecast = new PointGasValueForecast(this.m_strCoalSeamCode, this.m_eEnumGasValueForecastMethod);

                frmProgressDlg.Text = "正在处理后台数据,请稍后...";
                frmProgressDlg.ProgressBar.Maximum = 100;
                frmProgressDlg.Show();
                // DoEvents processes pending window messages so the dialog can paint between the
                // long synchronous steps; the same call follows each progress step.
                Application.DoEvents();

                // Cleared on every run, so the level-dependent branches in the phenomena and grid
                // forecasts take their level-0 path here.
                this.m_intCoalDngLevel = 0;

                //锁定突出孔位置，优先使用最低点处的突出孔
                IPoint pOperateDrillPoint = this.GetLowestObrtAcidPoint();
                frmProgressDlg.ProgressBar.PerformStep();
                Application.DoEvents();

                //进行断层预测
                DoGeologyForecast();

                //进行钻孔动力现象预测
                List<StaticAreaDangerFResultInfo> pStaticAreaDangerFResultInfoList =
                    this.DoBorePowerPhenomenaForecast();
                frmProgressDlg.ProgressBar.PerformStep();
                Application.DoEvents();
                //计算立方体危险区域
                List<StaticAreaDangerFResultInfo> pStaticAreaDangerFResultInfoList3 =
                    this.DoGridForecastUpgrade(pOperateDrillPoint);
                // At this point the grid list holds grade 0 pieces of the border and per-cell
                // grade 1 or 2 polygons, and the phenomena list holds grade 1 to 3 fill polygons.
                frmProgressDlg.ProgressBar.PerformStep();
                Application.DoEvents();

                //计算所有多边形与最终系统将准备写入数据库的多边形的数据结构
                List<StaticAreaDangerFResultInfo> pReInitStaticAreaDangerFResultInfoList1 =
                    new List<StaticAreaDangerFResultInfo>();

                // Receives at most one merged polygon per grade plus the leftover; it is the only
                // list written to the result layer.
                List<StaticAreaDangerFResultInfo> pStaticAreaDangerFResultInfoList4 =
                    new List<StaticAreaDangerFResultInfo>();

                //相似危险等级区域多边形加入结果容器中
                IGeometryCollection pNoDngGeometryCollectionBag =
                    new GeometryBagClass();
                // Each bag gathers the polygons of one grade so that grade can be merged in a
                // single ConstructUnion call; the non-danger bag is the one created just above.
                IGeometryCollection pDng1GeometryCollectionBag =
                    new GeometryBagClass();
                IGeometryCollection pDng2GeometryCollectionBag =
                    new GeometryBagClass();
                IGeometryCollection pDng3GeometryCollectionBag =
                    new GeometryBagClass();

                //遍历所有的结果
                object pMissingObj = Missing.Value;

                // In protected-seam mining state the protected boundary is first recalculated and
                // saved. Every feature of the seam's protected-area layer is then read back and
                // treated as non-danger, so it outranks all danger grades in the carving below.
                if (this.m_eEnumGAPGasValueForecastState == EnumGAPGasValueForecastState.ProtectedCoalSeamMiningState)
                {
                    ProtectedCoalSeamBoundCalc.CalAndSaveProtectedArea(this.m_strCoalSeamCode);
                    //读取计算并保存好的保护区域
                    IFeatureLayer pProtectedAreaLayer = MapLayersRefrence.DicProtectedAreaFeatureLayer[this.m_strCoalSeamCode];
                    IFeatureCursor pProtectedAreaFeatureCursor =
                        pProtectedAreaLayer.FeatureClass.Search(null, false);
                    IFeature pProtectedAreaFeature = pProtectedAreaFeatureCursor.NextFeature();
                    while (pProtectedAreaFeature != null)
                    {
                        // ShapeCopy yields a separate geometry, so the topology repair and the
                        // later union do not alter the stored feature.
                        IPolygon pProtectedAreaPolygon = pProtectedAreaFeature.ShapeCopy as IPolygon;
                        GAPCommonUtil.MakePolygonTopoValid(pProtectedAreaPolygon);
                        pNoDngGeometryCollectionBag.
                             AddGeometry(pProtectedAreaPolygon, ref pMissingObj, ref pMissingObj);
                        pProtectedAreaFeature = pProtectedAreaFeatureCursor.NextFeature();
                    }

                }
                // Each grid polygon is repaired and then replaced by its 0.1 buffer. Pieces of one
                // grade that are less than 0.2 apart therefore overlap and merge in the union.
                // Grades outside 0 to 3 match no branch and are dropped.
                for (int i = 0; i < pStaticAreaDangerFResultInfoList3.Count; i++)
                {
                    GAPCommonUtil.MakePolygonTopoValid(pStaticAreaDangerFResultInfoList3[i].AreaPolygon);
                    ITopologicalOperator pITopologicalOperator =
                        pStaticAreaDangerFResultInfoList3[i].AreaPolygon as ITopologicalOperator;
                    pStaticAreaDangerFResultInfoList3[i].AreaPolygon =
                        pITopologicalOperator.Buffer(0.1) as IPolygon;
                    // Only grid results can carry grade 0 here; they are the border pieces cut off
                    // at the lowest depth in DoGridForecastUpgrade.
                    if (pStaticAreaDangerFResultInfoList3[i].AreaDangerGrade == 0)
                    {
                        pNoDngGeometryCollectionBag.
                                AddGeometry(pStaticAreaDangerFResultInfoList3[i].AreaPolygon, ref pMissingObj, ref pMissingObj);
                    }
                    else if (pStaticAreaDangerFResultInfoList3[i].AreaDangerGrade == 1)
                    {
                        pDng1GeometryCollectionBag.
                                   AddGeometry(pStaticAreaDangerFResultInfoList3[i].AreaPolygon, ref pMissingObj, ref pMissingObj);
                    }
                    else if (pStaticAreaDangerFResultInfoList3[i].AreaDangerGrade == 2)
                    {
                        pDng2GeometryCollectionBag.
                                     AddGeometry(pStaticAreaDangerFResultInfoList3[i].AreaPolygon, ref pMissingObj, ref pMissingObj);
                    }
                    else if (pStaticAreaDangerFResultInfoList3[i].AreaDangerGrade == 3)
                    {
                        pDng3GeometryCollectionBag.
                                  AddGeometry(pStaticAreaDangerFResultInfoList3[i].AreaPolygon, ref pMissingObj, ref pMissingObj);
                    }
                }
                // Phenomena results get the same repair and 0.1 buffer, but only grades 1 to 3 are
                // routed, so a grade 0 entry would be dropped.
                for (int i = 0; i < pStaticAreaDangerFResultInfoList.Count; i++)
                {
                    GAPCommonUtil.MakePolygonTopoValid(pStaticAreaDangerFResultInfoList[i].AreaPolygon);
                    ITopologicalOperator pITopologicalOperator =
                        pStaticAreaDangerFResultInfoList[i].AreaPolygon as ITopologicalOperator;
                    pStaticAreaDangerFResultInfoList[i].AreaPolygon =
                        pITopologicalOperator.Buffer(0.1) as IPolygon;
                    if (pStaticAreaDangerFResultInfoList[i].AreaDangerGrade == 1)
                    {
                        pDng1GeometryCollectionBag.
                                   AddGeometry(pStaticAreaDangerFResultInfoList[i].AreaPolygon, ref pMissingObj, ref pMissingObj);
                    }
                    else if (pStaticAreaDangerFResultInfoList[i].AreaDangerGrade == 2)
                    {
                        pDng2GeometryCollectionBag.
                                     AddGeometry(pStaticAreaDangerFResultInfoList[i].AreaPolygon, ref pMissingObj, ref pMissingObj);
                    }
                    else if (pStaticAreaDangerFResultInfoList[i].AreaDangerGrade == 3)
                    {
                        pDng3GeometryCollectionBag.
                                  AddGeometry(pStaticAreaDangerFResultInfoList[i].AreaPolygon, ref pMissingObj, ref pMissingObj);
                    }
                }

                // Entries here would be routed like the phenomena results, grades 1 to 3 only.
                for (int i = 0; i < pReInitStaticAreaDangerFResultInfoList1.Count; i++)
                {
                    GAPCommonUtil.MakePolygonTopoValid(pReInitStaticAreaDangerFResultInfoList1[i].AreaPolygon);
                    ITopologicalOperator pITopologicalOperator =
                        pReInitStaticAreaDangerFResultInfoList1[i].AreaPolygon as ITopologicalOperator;
                    pReInitStaticAreaDangerFResultInfoList1[i].AreaPolygon =
                        pITopologicalOperator.Buffer(0.1) as IPolygon;
                    if (pReInitStaticAreaDangerFResultInfoList1[i].AreaDangerGrade == 1)
                    {
                        pDng1GeometryCollectionBag.
                                   AddGeometry(pReInitStaticAreaDangerFResultInfoList1[i].AreaPolygon, ref pMissingObj, ref pMissingObj);
                    }
                    else if (pReInitStaticAreaDangerFResultInfoList1[i].AreaDangerGrade == 2)
                    {
                        pDng2GeometryCollectionBag.
                                     AddGeometry(pReInitStaticAreaDangerFResultInfoList1[i].AreaPolygon, ref pMissingObj, ref pMissingObj);
                    }
                    else if (pReInitStaticAreaDangerFResultInfoList1[i].AreaDangerGrade == 3)
                    {
                        pDng3GeometryCollectionBag.
                                  AddGeometry(pReInitStaticAreaDangerFResultInfoList1[i].AreaPolygon, ref pMissingObj, ref pMissingObj);
                    }

                }

                //建立整个的区域
                IQueryFilter pMineBorderLayerQueryFilter = new QueryFilterClass();
                // The first feature returned by a query filter with no clause set is taken as the
                // whole border. An empty border layer makes NextFeature return null, and the
                // ShapeCopy access throws into the outer catch.
                IGeometry pMineBorderGeometry = this.m_pMineBorderLayer.FeatureClass.Search(pMineBorderLayerQueryFilter, false).NextFeature().ShapeCopy;
                // pRestGeometry holds the part of the border not yet assigned. Each grade block
                // below takes its share out of it, in the order non-danger, grade 3, grade 2, and
                // whatever is left becomes grade 1.
                IGeometry pRestGeometry = pMineBorderGeometry;

                //无危险性区域初始化
                if (pNoDngGeometryCollectionBag.GeometryCount > 0)
                {
                    IGeometry pResultNoDngGeometry = new PolygonClass();
                    ITopologicalOperator pResultNoDngGeometryITopologicalOperator =
                        pResultNoDngGeometry as ITopologicalOperator;
                    // ConstructUnion merges every bag member into the new empty polygon in one
                    // call.
                    pResultNoDngGeometryITopologicalOperator.ConstructUnion(pNoDngGeometryCollectionBag as IEnumGeometry);

                    GAPCommonUtil.MakePolygonTopoValid(pResultNoDngGeometry as IPolygon);
                    // Each derived geometry takes the border's spatial reference and is snapped to
                    // it, so the following Difference and Intersect calls work on matching
                    // coordinates.
                    pResultNoDngGeometry.SpatialReference = pMineBorderGeometry.SpatialReference;
                    pResultNoDngGeometry.SnapToSpatialReference();

                    StaticAreaDangerFResultInfo pStaticAreaDangerFResultInfo =
                        new StaticAreaDangerFResultInfo(pResultNoDngGeometry as IPolygon, 0);
                    pStaticAreaDangerFResultInfoList4.Add(pStaticAreaDangerFResultInfo);

                    // Subtracting the non-danger union leaves only the border area still open for
                    // the danger grades.
                    pResultNoDngGeometryITopologicalOperator = pRestGeometry as ITopologicalOperator;
                    pRestGeometry = pResultNoDngGeometryITopologicalOperator.Difference(pResultNoDngGeometry);
                    GAPCommonUtil.MakePolygonTopoValid(pRestGeometry as IPolygon);
                    pRestGeometry.SpatialReference = pMineBorderGeometry.SpatialReference;
                    pRestGeometry.SnapToSpatialReference();
                }

                //I级区初始化
                if (pDng3GeometryCollectionBag.GeometryCount > 0)
                {
                    IGeometry pResultDng3Geometry = new PolygonClass();
                    ITopologicalOperator pResultDng3GeometryITopologicalOperator =
                        pResultDng3Geometry as ITopologicalOperator;
                    pResultDng3GeometryITopologicalOperator.ConstructUnion(pDng3GeometryCollectionBag as IEnumGeometry);
                    GAPCommonUtil.MakePolygonTopoValid(pResultDng3Geometry as IPolygon);
                    pResultDng3Geometry.SpatialReference = pMineBorderGeometry.SpatialReference;
                    pResultDng3Geometry.SnapToSpatialReference();
                    pResultDng3GeometryITopologicalOperator =
                        pResultDng3Geometry as ITopologicalOperator;
                    // Intersecting with the remainder rather than the full border keeps grade 3
                    // out of the non-danger area already taken.
                    pResultDng3Geometry = pResultDng3GeometryITopologicalOperator.Intersect(pRestGeometry, esriGeometryDimension.esriGeometry2Dimension);
                    GAPCommonUtil.MakePolygonTopoValid(pResultDng3Geometry as IPolygon);
                    pResultDng3Geometry.SpatialReference = pMineBorderGeometry.SpatialReference;
                    pResultDng3Geometry.SnapToSpatialReference();

                    StaticAreaDangerFResultInfo pStaticAreaDangerFResultInfo =
                        new StaticAreaDangerFResultInfo(pResultDng3Geometry as IPolygon, 3);
                    pStaticAreaDangerFResultInfoList4.Add(pStaticAreaDangerFResultInfo);

                    pResultDng3GeometryITopologicalOperator = pRestGeometry as ITopologicalOperator;
                    pRestGeometry = pResultDng3GeometryITopologicalOperator.Difference(pResultDng3Geometry);
                    GAPCommonUtil.MakePolygonTopoValid(pRestGeometry as IPolygon);
                    pRestGeometry.SpatialReference = pMineBorderGeometry.SpatialReference;
                    pRestGeometry.SnapToSpatialReference();
                }

                //II级区初始化
                if (pDng2GeometryCollectionBag.GeometryCount > 0)
                {
                    IGeometry pResultDng2Geometry = new PolygonClass();

                    ITopologicalOperator pResultDng2GeometryITopologicalOperator =
                        pResultDng2Geometry as ITopologicalOperator;
                    pResultDng2GeometryITopologicalOperator.Simplify();
                    pResultDng2GeometryITopologicalOperator.ConstructUnion(pDng2GeometryCollectionBag as IEnumGeometry);
                    GAPCommonUtil.MakePolygonTopoValid(pResultDng2Geometry as IPolygon);
                    pResultDng2Geometry.SpatialReference = pMineBorderGeometry.SpatialReference;
                    pResultDng2Geometry.SnapToSpatialReference();
                    pResultDng2GeometryITopologicalOperator =
                        pResultDng2Geometry as ITopologicalOperator;
                    // Only the buffer, clip and add are guarded. If Buffer throws, no grade 2
                    // result is added and the Difference below subtracts the unbuffered union. If
                    // Intersect throws, it subtracts the buffered one.
                    try
                    {
                        // This buffer comes on top of the 0.1 already added to each member, so
                        // grade 2 reaches about 0.2 past its source polygons before clipping.
                        pResultDng2Geometry = pResultDng2GeometryITopologicalOperator.Buffer(0.1);
                        pResultDng2GeometryITopologicalOperator =
                            pResultDng2Geometry as ITopologicalOperator;
                        pResultDng2Geometry = pResultDng2GeometryITopologicalOperator.Intersect(pRestGeometry, esriGeometryDimension.esriGeometry2Dimension);
                        GAPCommonUtil.MakePolygonTopoValid(pResultDng2Geometry as IPolygon);
                        pResultDng2Geometry.SpatialReference = pMineBorderGeometry.SpatialReference;
                        pResultDng2Geometry.SnapToSpatialReference();

                        StaticAreaDangerFResultInfo pStaticAreaDangerFResultInfo =
                            new StaticAreaDangerFResultInfo(pResultDng2Geometry as IPolygon, 2);
                        pStaticAreaDangerFResultInfoList4.Add(pStaticAreaDangerFResultInfo);
                    }
                    catch (Exception)
                    {

                    }

                    // Removing grade 2 from the remainder leaves only area that no non-danger,
                    // grade 3 or grade 2 polygon covers.
                    pResultDng2GeometryITopologicalOperator = pRestGeometry as ITopologicalOperator;
                    pRestGeometry = pResultDng2GeometryITopologicalOperator.Difference(pResultDng2Geometry);
                    GAPCommonUtil.MakePolygonTopoValid(pRestGeometry as IPolygon);

                    pRestGeometry.SpatialReference = pMineBorderGeometry.SpatialReference;
                    pRestGeometry.SnapToSpatialReference();
                }



                // The leftover is stored as grade 1, and when nothing is left no grade 1 polygon
                // is written. Example: a border with a non-danger union and a grade 3 union and an
                // empty grade 2 bag gives one grade 1 piece covering everything else.
                if (pRestGeometry != null && !pRestGeometry.IsEmpty)
                {
                    StaticAreaDangerFResultInfo pStaticAreaDangerFResultInfo =
                        new StaticAreaDangerFResultInfo(pRestGeometry as IPolygon, 1);
                    pStaticAreaDangerFResultInfoList4.Add(pStaticAreaDangerFResultInfo);
                }

                // The result rewrite runs in its own edit operation on the shared SDE workspace.
                // It opens after DoGeologyForecast has closed its own operation, so the two never
                // nest.
                pSDEWorkspaceEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
                pSDEWorkspaceEdit.StartEditOperation();
                blnEditOperationOpen = true;

                //先写实际的区域计算结果
                string strDeleteWherecaluse = "";
                // The helper call runs inside the open edit operation. If a later step throws,
                // AbortEditOperation in the catch undoes it together with every feature created
                // below.
                GAPCommonUtil.DeleteFeatuerFormFeatureClassByFilter(this.m_pAreaDngResultFeatureLayer,
                    strDeleteWherecaluse);

                #region 写计算好的危险区域多边形
                //设计线性符号
                IRgbColor pRGBColor = new RgbColorClass();
                pRGBColor.Red = 255;
                pRGBColor.Green = 0;
                pRGBColor.Blue = 0;
                ISimpleFillSymbol pReforeseeableDngSimpleLineSymbol = new SimpleFillSymbolClass();
                pReforeseeableDngSimpleLineSymbol.Color = pRGBColor;

                pRGBColor.Red = 0;
                pRGBColor.Green = 255;
                pRGBColor.Blue = 0;
                ISimpleFillSymbol pSuddenDngSimpleLineSymbol = new SimpleFillSymbolClass();
                pSuddenDngSimpleLineSymbol.Color = pRGBColor;

                pRGBColor.Red = 0;
                pRGBColor.Green = 0;
                pRGBColor.Blue = 255;
                ISimpleFillSymbol pPowerfulSuddenDngSimpleLineSymbol = new SimpleFillSymbolClass();
                pPowerfulSuddenDngSimpleLineSymbol.Color = pRGBColor;

                // Internal grades are stored one higher in DNGGRADE: 0 becomes 1 (non-outburst), 1
                // becomes 2 (threat), 2 becomes 3 (danger) and 3 becomes 4 (severe). Example: the
                // leftover remainder, grade 1, is stored with DNGGRADE 2.
                for (int i = 0; i < pStaticAreaDangerFResultInfoList4.Count; i++)
                {
                    IFeature pResultFeature = this.m_pAreaDngResultFeatureLayer.FeatureClass.CreateFeature();
                    if (pStaticAreaDangerFResultInfoList4[i].AreaDangerGrade == 0)
                    {
                        //非突出危险区
                        pResultFeature.set_Value(pResultFeature.Fields.FindField("DNGGRADE"), 1);
                        pResultFeature.set_Value(pResultFeature.Fields.FindField("NAME"), "非突出危险区");
                        pResultFeature.Shape = pStaticAreaDangerFResultInfoList4[i].AreaPolygon;
                    }
                    else if (pStaticAreaDangerFResultInfoList4[i].AreaDangerGrade == 1)
                    {
                        //突出威胁区区
                        pResultFeature.set_Value(pResultFeature.Fields.FindField("DNGGRADE"), 2);
                        pResultFeature.set_Value(pResultFeature.Fields.FindField("NAME"), "突出威胁区");
                        pResultFeature.Shape = pStaticAreaDangerFResultInfoList4[i].AreaPolygon;
                    }
                    else if (pStaticAreaDangerFResultInfoList4[i].AreaDangerGrade == 2)
                    {
                        //突出危险区
                        pResultFeature.set_Value(pResultFeature.Fields.FindField("DNGGRADE"), 3);
                        pResultFeature.set_Value(pResultFeature.Fields.FindField("NAME"), "突出危险区");
                        pResultFeature.Shape = pStaticAreaDangerFResultInfoList4[i].AreaPolygon;
                    }
                    else if (pStaticAreaDangerFResultInfoList4[i].AreaDangerGrade == 3)
                    {
                        //严重突出危险区区
                        pResultFeature.set_Value(pResultFeature.Fields.FindField("DNGGRADE"), 4);
                        pResultFeature.set_Value(pResultFeature.Fields.FindField("NAME"), "严重突出危险区");
                        pResultFeature.Shape = pStaticAreaDangerFResultInfoList4[i].AreaPolygon;
                    }
                    // The list only holds grades 0 to 3, so every created feature has its shape
                    // and both attributes set before Store.
                    pResultFeature.Store();
                }
                #endregion

                Application.DoEvents();
                //关闭窗体
                frmProgressDlg.ProgressBar.Value = frmProgressDlg.ProgressBar.Maximum;
                frmProgressDlg.Close();
                // The operation is closed only after all features are stored; clearing the flag
                // keeps the catch from aborting a finished operation.
                pSDEWorkspaceEdit.StopEditOperation();
                blnEditOperationOpen = false;

                //通知更新
                this.NotifyAppMapUpdate();
            }
            catch (Exception ex)
            {
                // Any exception from the steps above lands here. The message includes the
                // exception text, the dialog is closed, and the result edit operation is rolled
                // back only if it was opened. DoGeologyForecast's own operation was already
                // stopped or aborted before this point.
                MessageBox.Show("可能是由于数据的完整性问题或者操作系统环境问题，" +
                    "操作失败!请您在检查数据的完整性后重试" + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                frmProgressDlg.Close();
                if (blnEditOperationOpen)
                {
                    pSDEWorkspaceEdit.AbortEditOperation();
                }
            }
        }
        #endregion
        #region 私有方法

        /// <summary>
        /// 静态判断煤层危险等级
        /// </summary>
        private int StaticCoalSeamDangerGrade()
        {
            #region
            IQueryFilter pObrtAcidPointQueryFilter = new QueryFilterClass();
            // Single quotes in the seam code are doubled so the code stays inside one SQL string
            // literal; a null code is replaced before Replace runs, so Replace is never called on
            // null.
            string strWhereCalause = "ToCoal='" + (this.m_strCoalSeamCode ?? "").Replace("'", "''") + "'";
            pObrtAcidPointQueryFilter.WhereClause = strWhereCalause;
            IFeatureCursor pObrtAcidPointFeatureCursor =
                this.m_pObrtAcidPointFeatureLayer.FeatureClass.Search(pObrtAcidPointQueryFilter, false);
            IFeature pObrtAcidPointFeature = pObrtAcidPointFeatureCursor.NextFeature();

            return 0;
            #endregion
        }

        /// <summary>
        /// 获取煤层最深的卸压孔对象
        /// </summary>
        /// <returns>最深的卸压孔点对象</returns>
        private IPoint GetLowestObrtAcidPoint()
        {
            #region
            // Only features with a non-null DepthValue are considered, but the depth compared
            // below is read from the depth raster at the point, not from that field.
            IQueryFilter pHavgPOQueryFilter = new QueryFilterClass();
            pHavgPOQueryFilter.WhereClause = "DepthValue Is Not Null";

            IFeatureCursor pHavgPOFeatureCursor = this.m_pObrtAcidPointFeatureLayer.FeatureClass.Search(pHavgPOQueryFilter, false);
            IFeature pHavgPOFeature = pHavgPOFeatureCursor.NextFeature();
            // Starting from 10000, the loop keeps the point with the smallest raster value seen so
            // far. Points whose value is 10000 or more are never chosen, and if none is below
            // 10000 the method returns null. Example: raster values 620, 480 and 530 select the
            // 480 point.
            double dblDepePo = 10000;
            IPoint pGasHurlPoint = null;

            if (pHavgPOFeature != null)
            {
                while (pHavgPOFeature != null)
                {
                    IPoint pQueryPoint = pHavgPOFeature.ShapeCopy as IPoint;

                    // A new raster surface over the seam's depth raster is built for each feature,
                    // and GetElevation reads the raster value under the point.
                    IRasterSurface pRasterSurface = new RasterSurfaceClass();
                    pRasterSurface.PutRaster(this.m_pDepthRasterLayer.Raster, 0);
                    ISurface pSurface = pRasterSurface as ISurface;
                    double dblDepth = pSurface.GetElevation(pQueryPoint);


                    // Strict greater-than keeps the first of several points with equal values, and
                    // a NaN value is never selected because the comparison is false.
                    if (dblDepePo > dblDepth)
                    {
                        pGasHurlPoint = pQueryPoint;
                        dblDepePo = dblDepth;
                    }
                    pHavgPOFeature = pHavgPOFeatureCursor.NextFeature();

                }
                if (pGasHurlPoint != null)
                {
                    // The chosen copy is made Z-aware and its Z set to the raster value;
                    // DoGridForecastUpgrade reads that Z as the lowest depth.
                    IZAware pIZAware = pGasHurlPoint as IZAware;
                    pIZAware.ZAware = true;

                    pGasHurlPoint.Z = dblDepePo;
                }
            }
            else
            {
                pGasHurlPoint = null;
            }
            return pGasHurlPoint;
            #endregion
        }

        /// <summary>
        /// 进行断层预测
        /// </summary>
        private void DoGeologyForecast()
        {
            // Runs in its own edit operation, which is stopped before Execute opens the one for
            // results. Any failure aborts this operation and is swallowed, so the caller goes on
            // with the phenomena forecast.
            IWorkspaceEdit pSDEWorkspaceEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
            try
            {
                pSDEWorkspaceEdit.StartEditOperation();
                // The zone polygon is computed before anything is deleted, so an exception here
                // aborts with the existing effect-area features untouched.
                IPolygon pAreaTetocPolygon = PointGasValueForecast.GetTetocAffectZone(this.m_strCoalSeamCode);


                IFeatureLayer pAreaTetocFeatureLayer =
                    MapLayersRefrence.DicEffectAreaFeatureLayer[this.m_strCoalSeamCode];
                IFeatureCursor pAreaTetocFeatureCursor =
                    pAreaTetocFeatureLayer.FeatureClass.Search(null, false);

                IFeature pAreaTetocFeature = pAreaTetocFeatureCursor.NextFeature();
                // Every feature of the seam's effect-area layer is deleted before one new feature
                // holding the computed zone is created and stored, leaving a single zone feature
                // after a successful run.
                while (pAreaTetocFeature != null)
                {
                    pAreaTetocFeature.Delete();
                    pAreaTetocFeature = pAreaTetocFeatureCursor.NextFeature();
                }

                pAreaTetocFeature = pAreaTetocFeatureLayer.FeatureClass.CreateFeature();
                pAreaTetocFeature.Shape = pAreaTetocPolygon;
                pAreaTetocFeature.Store();
                pSDEWorkspaceEdit.StopEditOperation();

                // The refresh runs only after StopEditOperation succeeds; the catch skips it.
                this.NotifyAppMapUpdate();
            }
            catch (Exception)
            {
                pSDEWorkspaceEdit.AbortEditOperation();
            }
        }

        /// <summary>
        /// 钻孔动力现象预测
        /// </summary>
        /// <returns>返回结果集</returns>
        private List<StaticAreaDangerFResultInfo> DoBorePowerPhenomenaForecast()
        {
            #region
            List<StaticAreaDangerFResultInfo> pStaticAreaDangerFResultInfoList =
                new List<StaticAreaDangerFResultInfo>();
            //取得可采边界多边形
            IQueryFilter pQueryFilter = new QueryFilterClass();
            // The border used is the first feature whose PurposeType equals the integer value of
            // ForeseeableBorder; with no match a null feature is passed on to the sample-point
            // lookup.
            pQueryFilter.WhereClause = "PurposeType=" + Convert.ToInt32(EnumMineBorderPurposeType.ForeseeableBorder);
            IFeature pAreaBorderFeature = this.m_pMineBorderLayer.FeatureClass.Search(pQueryFilter, false).NextFeature();

            //获取当前地质统计区域内的所有的预测参数点对象
            IArray pCoalSamplePointArray = PointGasValueForecast.GetFParaPointsInCurentGeoCell(pAreaBorderFeature,
                MapLayersRefrence.DicPressureBoreFeatureLayer[this.m_strCoalSeamCode],
                this.m_pGroundRasterLayer, this.m_pCoalSeamRasterLayer, EnumGasValueForecastMethod.None);

            // The three minima start at 1000, which also serves as the not-found marker: a value
            // still within 0.00001 of 1000 after the loop skips its fill. dblABValue feeds grade
            // 1, dblABAValue grade 2 and dblABAdlAValue grade 3. A sample with Z of 1000 or more
            // never lowers a minimum.
            double dblABValue = 1000;
            double dblABAValue = 1000;
            double dblABAdlAValue = 1000;

            // Each sample lowers at most one minimum, the highest class it qualifies for, because
            // the tests form an else-if chain.
            for (int i = 0; i < pCoalSamplePointArray.Count; i++)
            {
                IFeature pCoalSamplePointFeature = pCoalSamplePointArray.get_Element(i) as IFeature;
                IPoint pCoalSamplePoint = pCoalSamplePointFeature.ShapeCopy as IPoint;

                //动力现象危险区根据不同煤层危险等级会发生变化
                if (this.m_intCoalDngLevel == 0)
                {
                    if (((pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("STOPDRILL")) != DBNull.Value &&
                        Convert.ToInt32(pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("STOPDRILL"))) == 2) ||
                        (pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("BLOCKPIPE")) != DBNull.Value &&
                        Convert.ToInt32(pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("BLOCKPIPE"))) == 2) ||
                        (pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("GASGUSH")) != DBNull.Value &&
                        Convert.ToInt32(pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("GASGUSH"))) == 2))
                        )
                    {
                        if (dblABAValue > pCoalSamplePoint.Z)
                        {
                            dblABAValue = pCoalSamplePoint.Z;
                        }
                    }
                    else if (pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("STOPDRILL")) != DBNull.Value ||
                        pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("BLOCKPIPE")) != DBNull.Value ||
                        pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("GASGUSH")) != DBNull.Value)
                    {
                        if (dblABValue > pCoalSamplePoint.Z)
                        {
                            dblABValue = pCoalSamplePoint.Z;
                        }
                    }
                }
                else if (this.m_intCoalDngLevel == 1)
                {
                    if (((pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("STOPDRILL")) != DBNull.Value &&
                        Convert.ToInt32(pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("STOPDRILL"))) == 2) ||
                        (pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("BLOCKPIPE")) != DBNull.Value &&
                        Convert.ToInt32(pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("BLOCKPIPE"))) == 2) ||
                        (pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("GASGUSH")) != DBNull.Value &&
                        Convert.ToInt32(pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("GASGUSH"))) == 2))
                        )
                    {
                        if (dblABAdlAValue > pCoalSamplePoint.Z)
                        {
                            dblABAdlAValue = pCoalSamplePoint.Z;
                        }
                    }
                    else if (((pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("STOPDRILL")) != DBNull.Value &&
                        Convert.ToInt32(pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("STOPDRILL"))) == 1) ||
                        (pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("BLOCKPIPE")) != DBNull.Value &&
                        Convert.ToInt32(pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("BLOCKPIPE"))) == 1) ||
                        (pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("GASGUSH")) != DBNull.Value &&
                        Convert.ToInt32(pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("GASGUSH"))) == 1))
                        )
                    {
                        if (dblABAValue > pCoalSamplePoint.Z)
                        {
                            dblABAValue = pCoalSamplePoint.Z;
                        }
                    }
                    else if (pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("STOPDRILL")) != DBNull.Value ||
                         pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("BLOCKPIPE")) != DBNull.Value ||
                         pCoalSamplePointFeature.get_Value(pCoalSamplePointFeature.Fields.FindField("GASGUSH")) != DBNull.Value)
                    {
                        if (dblABValue > pCoalSamplePoint.Z)
                        {
                            dblABValue = pCoalSamplePoint.Z;
                        }
                    }
                }
            }

            // The minimum is lowered by sin(Toward) times cos(Toward), with Toward in degrees,
            // times 10 below 45 or times 30 from 45 up. Example: Toward 30 gives 0.5 times 0.866
            // times 10, about 4.33, so 500 becomes about 495.67; Toward 60 gives about 0.433 times
            // 30, about 12.99.
            if (Math.Abs(dblABValue - 1000) > 0.00001)
            {
                //计算瞬变深度加一定的修正值对应的压力
                if (this.m_pGAPCoalSeamParamInfo.Toward < 45)
                {
                    dblABValue -= Math.Sin(Math.PI / 180.0 * this.m_pGAPCoalSeamParamInfo.Toward) *
                        Math.Cos(Math.PI / 180.0 * this.m_pGAPCoalSeamParamInfo.Toward) * 10;
                }
                else
                {
                    dblABValue -= Math.Sin(Math.PI / 180.0 * this.m_pGAPCoalSeamParamInfo.Toward) *
                        Math.Cos(Math.PI / 180.0 * this.m_pGAPCoalSeamParamInfo.Toward) * 30;
                }
                // Both fill bounds are the corrected value, with MoreThanSomeValue, DepthFill and
                // OriginalState passed whatever the run's state. Each polygon flagged
                // IsInFillRange becomes a result of this block's grade.
                IsoLineFillInitInfo pIsoLineFillInitInfo = new IsoLineFillInitInfo(dblABValue, dblABValue,
                    EnumFillRangeType.MoreThanSomeValue, EnumFillValueType.DepthFill, this.m_eEnumGasValueForecastMethod,
                    EnumGAPGasValueForecastState.OriginalState, this.m_strCoalSeamCode, false);

                IsoLineFillExecutor pIsoLineFillExecutor = new IsoLineFillExecutor(pIsoLineFillInitInfo, "", this.m_pMap, "");
                List<IsoLineFillResultInfo> pIsoLineFillResultInfoList =
                    pIsoLineFillExecutor.ExecuteDepthIsoLineFill();

                for (int i = 0; i < pIsoLineFillResultInfoList.Count; i++)
                {
                    IsoLineFillResultInfo pIsoLineFillResultInfo = pIsoLineFillResultInfoList[i];
                    if (pIsoLineFillResultInfo.IsInFillRange)
                    {
                        StaticAreaDangerFResultInfo pStaticAreaDangerFResultInfo =
                            new StaticAreaDangerFResultInfo(pIsoLineFillResultInfo.FillPolygon, 1);
                        pStaticAreaDangerFResultInfoList.Add(pStaticAreaDangerFResultInfo);
                    }
                }
            }

            // Same correction and fill as the block above, applied to the grade 2 minimum.
            if (Math.Abs(dblABAValue - 1000) > 0.00001)
            {
                //计算瞬变深度加一定的修正值对应的压力
                if (this.m_pGAPCoalSeamParamInfo.Toward < 45)
                {
                    dblABAValue -= Math.Sin(Math.PI / 180.0 * this.m_pGAPCoalSeamParamInfo.Toward) *
                        Math.Cos(Math.PI / 180.0 * this.m_pGAPCoalSeamParamInfo.Toward) * 10;
                }
                else
                {
                    dblABAValue -= Math.Sin(Math.PI / 180.0 * this.m_pGAPCoalSeamParamInfo.Toward) *
                        Math.Cos(Math.PI / 180.0 * this.m_pGAPCoalSeamParamInfo.Toward) * 30;
                }
                IsoLineFillInitInfo pIsoLineFillInitInfo = new IsoLineFillInitInfo(dblABAValue, dblABAValue,
                    EnumFillRangeType.MoreThanSomeValue, EnumFillValueType.DepthFill, this.m_eEnumGasValueForecastMethod,
                    EnumGAPGasValueForecastState.OriginalState, this.m_strCoalSeamCode, false);

                IsoLineFillExecutor pIsoLineFillExecutor = new IsoLineFillExecutor(pIsoLineFillInitInfo, "", this.m_pMap, "");
                List<IsoLineFillResultInfo> pIsoLineFillResultInfoList =
                    pIsoLineFillExecutor.ExecuteDepthIsoLineFill();
                for (int i = 0; i < pIsoLineFillResultInfoList.Count; i++)
                {
                    IsoLineFillResultInfo pIsoLineFillResultInfo = pIsoLineFillResultInfoList[i];
                    if (pIsoLineFillResultInfo.IsInFillRange)
                    {
                        StaticAreaDangerFResultInfo pStaticAreaDangerFResultInfo =
                            new StaticAreaDangerFResultInfo(pIsoLineFillResultInfo.FillPolygon, 2);
                        pStaticAreaDangerFResultInfoList.Add(pStaticAreaDangerFResultInfo);
                    }
                }
            }

            // Same again for the grade 3 minimum, which only the level-1 branch can set.
            if (Math.Abs(dblABAdlAValue - 1000) > 0.00001)
            {
                //计算瞬变深度加一定的修正值对应的压力
                if (this.m_pGAPCoalSeamParamInfo.Toward < 45)
                {
                    dblABAdlAValue -= Math.Sin(Math.PI / 180.0 * this.m_pGAPCoalSeamParamInfo.Toward) *
                        Math.Cos(Math.PI / 180.0 * this.m_pGAPCoalSeamParamInfo.Toward) * 10;
                }
                else
                {
                    dblABAdlAValue -= Math.Sin(Math.PI / 180.0 * this.m_pGAPCoalSeamParamInfo.Toward) *
                        Math.Cos(Math.PI / 180.0 * this.m_pGAPCoalSeamParamInfo.Toward) * 30;
                }
                IsoLineFillInitInfo pIsoLineFillInitInfo = new IsoLineFillInitInfo(dblABAdlAValue, dblABAdlAValue,
                    EnumFillRangeType.MoreThanSomeValue, EnumFillValueType.DepthFill, this.m_eEnumGasValueForecastMethod,
                    EnumGAPGasValueForecastState.OriginalState, this.m_strCoalSeamCode, false);

                IsoLineFillExecutor pIsoLineFillExecutor = new IsoLineFillExecutor(pIsoLineFillInitInfo, "", this.m_pMap, "");
                List<IsoLineFillResultInfo> pIsoLineFillResultInfoList =
                    pIsoLineFillExecutor.ExecuteDepthIsoLineFill();
                for (int i = 0; i < pIsoLineFillResultInfoList.Count; i++)
                {
                    IsoLineFillResultInfo pIsoLineFillResultInfo = pIsoLineFillResultInfoList[i];
                    if (pIsoLineFillResultInfo.IsInFillRange)
                    {
                        StaticAreaDangerFResultInfo pStaticAreaDangerFResultInfo =
                            new StaticAreaDangerFResultInfo(pIsoLineFillResultInfo.FillPolygon, 3);
                        pStaticAreaDangerFResultInfoList.Add(pStaticAreaDangerFResultInfo);
                    }
                }
            }
            // Results come out as grade 1 fills, then 2, then 3; the caller sorts them into bags
            // by grade, so this order does not change the output.
            return pStaticAreaDangerFResultInfoList;
            #endregion
        }

        /// <summary>
        /// 其他的一般现象预测
        /// </summary>
        /// <returns>返回结果集</returns>
        private List<StaticAreaDangerFResultInfo> DoOtherGeneralPhenomenaForecast()
        {
            return null;
        }

        /// <summary>
        /// 格地质统计区域下升级的网格计算
        /// </summary>
        /// <returns>返回结果集</returns>
        private List<StaticAreaDangerFResultInfo> DoGridForecastUpgrade(IPoint pLowestObrtAcidPoint)
        {
            #region
            AreaDangerForecastSupport pAreaDangerForecastSupport = new AreaDangerForecastSupport();

            // Cells are read into a list because they are used twice, for the fallback depth and
            // for the per-cell loop, and a cursor can only be walked once.
            IFeatureCursor pGeoCellFeatureCursor = this.m_pGeoCellFeatureLayer.FeatureClass.Search(null, false);
            IFeature pGeoCellFeature = pGeoCellFeatureCursor.NextFeature();
            List<IFeature> pGeoCellFeatureList = new List<IFeature>();
            while (pGeoCellFeature != null)
            {
                pGeoCellFeatureList.Add(pGeoCellFeature);
                pGeoCellFeature = pGeoCellFeatureCursor.NextFeature();
            }

            List<StaticAreaDangerFResultInfo> pStaticAreaDangerFResultInfoList =
                new List<StaticAreaDangerFResultInfo>();
            double dblLowestDepth = 0;
            // A point from GetLowestObrtAcidPoint supplies its Z directly. With no point and no
            // cells, Min on the empty list throws InvalidOperationException, which reaches the
            // catch in Execute.
            if (pLowestObrtAcidPoint != null)
            {
                dblLowestDepth = pLowestObrtAcidPoint.Z;
            }
            else
            {
                // With no usable point, the lowest depth is the shallowest depth at which the
                // forecast pressure of a cell reaches 0.74. The search returns 0 if no sign change
                // is found in 0 to 2000.
                dblLowestDepth = pGeoCellFeatureList.Min(pCellFeature => this.GetGasPByDepth(0.74, pCellFeature.OID));
            }

            //添加普通情况下初始化危险区域
            IArray pCutSubPolygonArray = null;
            IArray pOriPolygonArray = null;
            // The first border feature from an unfiltered search is cut at the lowest depth. Every
            // polygon returned in the last out array is added as grade 0, which the caller merges
            // as non-danger.
            IPolygon pMineBorderPolygon =
                this.m_pMineBorderLayer.FeatureClass.Search(null, false).NextFeature().ShapeCopy as IPolygon;
            pAreaDangerForecastSupport.CutAndClassCoalSeamByDepth(dblLowestDepth, pMineBorderPolygon, out pOriPolygonArray, out pCutSubPolygonArray,
                this.m_pDepthRasterLayer);
            for (int i = 0; i < pCutSubPolygonArray.Count; i++)
            {
                StaticAreaDangerFResultInfo pStaticAreaDangerFResultInfo =
                    new StaticAreaDangerFResultInfo(pCutSubPolygonArray.get_Element(i) as IPolygon, 0);
                pStaticAreaDangerFResultInfoList.Add(pStaticAreaDangerFResultInfo);
            }

            // For each cell the averages are recomputed over that cell's polygon and stored in the
            // shared field. GetDetpThByD reads them through Temp, so this assignment must come
            // before the depth search.
            for (int i = 0; i < pGeoCellFeatureList.Count; i++)
            {
                IFeature pCurGeoCellFeature = pGeoCellFeatureList[i];
                this.m_pGAPParamAvgValueInfo = GAPParamAvgValueInfo.GetGAPParamAvgValueInfo(this.m_pForecastParaPointFeatureLayer,
                    pCurGeoCellFeature.ShapeCopy as IPolygon);
                // DeltaP over LooseFirm sets the cell grade: at least 20 for CoalType 7, or at
                // least 15 otherwise, gives grade 2, and anything else gives grade 1. Example:
                // DeltaP 9 with LooseFirm 0.5 gives 18, grade 2 unless CoalType is 7. A LooseFirm
                // of 0 gives an infinite ratio for positive DeltaP, which is grade 2, or NaN for
                // zero DeltaP, which is grade 1.
                double dblDelUnCoe = this.m_pGAPParamAvgValueInfo.DeltaP / this.m_pGAPParamAvgValueInfo.LooseFirm;
                //计算强度
                int intCoalDngGrade = 0;
                if (this.m_pGAPCoalSeamParamInfo.CoalType == 7)
                {
                    if (dblDelUnCoe >= 20)
                    {
                        intCoalDngGrade = 2;
                    }
                    else
                    {
                        intCoalDngGrade = 1;
                    }
                }
                else
                {
                    if (dblDelUnCoe >= 15)
                    {
                        intCoalDngGrade = 2;
                    }
                    else
                    {
                        intCoalDngGrade = 1;
                    }
                }

                // dblP holds a depth: the point in 0 to 2000 where the cell's forecast pressure
                // meets 0.74 according to GetGasPByDepth, or 0 when no crossing is found.
                double dblP = GetGasPByDepth(0.74, pCurGeoCellFeature.OID);
                // 3 times LooseFirm over 0.0075 is 400 times LooseFirm, the depth at which the
                // first factor inside Temp becomes zero. Example: LooseFirm 0.5 gives 200.
                double dblOPG = 3 * this.m_pGAPParamAvgValueInfo.LooseFirm / 0.0075;

                double dblUPGP;
                // The search starts at the smaller of the two depths. Example: dblOPG 200 and dblP
                // 350 start at 200, and a dblP of 0 starts at 0.
                if (dblOPG < dblP)
                {
                    dblUPGP = dblOPG;
                }
                else
                {
                    dblUPGP = dblP;
                }

                //这边主要为了锁定突出孔，在恒压带系数的控制下(一般恒压带U取0.74为控制值)
                //根据地质统计区域情况，找出等效恒压带下煤层深度，选择深度下方恒压带设计一圈
                //头一排突出区域,并与统计划分的区域加以组合，由此多边形向上做第一圈突出区域
                //这样的好处是确定这一行的突出点绝对在突出范围内，避免了一定的风险
                if (this.m_intCoalDngLevel == 0)
                {
                    // Only grade 2 cells produce their own polygons, found by searching for the
                    // depth where Temp equals 0.25.
                    if (intCoalDngGrade == 2)
                    {
                        double dblEDepByDA =
                                GetDetpThByD(dblUPGP, 0.25, pCurGeoCellFeature.OID);
                        // A found depth smaller than the lowest depth, or within 50 of it, marks
                        // the whole cell grade 2; otherwise the cell is cut at that depth.
                        // Example: with lowest depth 600, 560 or 640 takes the whole cell and 700
                        // cuts it. A search returning 0 takes the whole cell whenever the lowest
                        // depth is above 0.
                        if (dblEDepByDA < dblLowestDepth || Math.Abs(dblEDepByDA - dblLowestDepth) < 50)
                        {
                            StaticAreaDangerFResultInfo pStaticAreaDangerFResultInfo =
                                new StaticAreaDangerFResultInfo(pCurGeoCellFeature.ShapeCopy as IPolygon, 2);
                            pStaticAreaDangerFResultInfoList.Add(pStaticAreaDangerFResultInfo);
                        }
                        else
                        {
                            IArray pResultOriPolygonArray = null;
                            IArray pResultCutSubPolygonArray = null;
                            pAreaDangerForecastSupport.CutAndClassCoalSeamByDepth(dblEDepByDA,
                                pCurGeoCellFeature.ShapeCopy as IPolygon, out pResultCutSubPolygonArray, out pResultOriPolygonArray,
                                this.m_pDepthRasterLayer);
                            // Polygons returned in the third argument position of the cut are
                            // added as grade 2, limited to this cell.
                            for (int j = 0; j < pResultCutSubPolygonArray.Count; j++)
                            {
                                StaticAreaDangerFResultInfo pStaticAreaDangerFResultInfo =
                                    new StaticAreaDangerFResultInfo(pResultCutSubPolygonArray.get_Element(j) as IPolygon, 2);
                                pStaticAreaDangerFResultInfoList.Add(pStaticAreaDangerFResultInfo);
                            }
                        }
                    }
                    else if (intCoalDngGrade == 1)
                    {
                        // Each grade 1 cell adds the whole mine border polygon as a grade 1
                        // result.
                        StaticAreaDangerFResultInfo pStaticAreaDangerFResultInfo =
                            new StaticAreaDangerFResultInfo(pMineBorderPolygon, 1);
                        pStaticAreaDangerFResultInfoList.Add(pStaticAreaDangerFResultInfo);
                    }
                }
            }
            return pStaticAreaDangerFResultInfoList;
            #endregion
        }

        /// <summary>
        /// 依照突出系数反推动力现象发生的深度
        /// </summary>
        /// <param name="FromDepth">起始深度</param>
        /// <param name="dblD">突出系数定值</param>
        /// <param name="intGeoCellOID">当前地质统计区域OID</param>
        /// <returns>动力现象发生的深度</returns>
        private double GetDetpThByD(double FromDepth, double dblD, int intGeoCellOID)
        {
            // Bisects Temp over FromDepth to 2000 until Temp at the left end x1 is within 0.001 of
            // zero, then returns x1. It returns 0 when both ends give the same sign. Example: Temp
            // -2 at 200 and +3 at 2000, with +1 at the midpoint 1100, moves x2 to 1100.
            double x1 = FromDepth;
            double x2 = 2000;
            //精确到0.001
            double upperLimit = 0.001;
            // If Temp at the start depth is already within 0.001, the loop never runs and
            // FromDepth comes back unchanged.
            while (Math.Abs(Temp(x1, dblD, intGeoCellOID)) > upperLimit)
            {
                // Temp is evaluated afresh at every test rather than cached, so each pass makes
                // several forecast pressure queries.
                if (Temp(x1, dblD, intGeoCellOID) * Temp(x2, dblD, intGeoCellOID) > 0)
                {
                    return 0;
                }

                // The bracket halves each pass, so from a width of 2000 it falls below 1 after 11
                // passes.
                double pointx = (x1 + x2) / 2;

                if (Temp(x1, dblD, intGeoCellOID) * Temp(pointx, dblD, intGeoCellOID) > 0)
                {
                    if (Temp(pointx, dblD, intGeoCellOID) * Temp(x2, dblD, intGeoCellOID) > 0)
                    {
                        return 0;
                    }
                    else
                    {
                        // Temp at x1 and at the midpoint share a sign, so the crossing lies to the
                        // right and the left end moves up.
                        x1 = pointx;
                    }
                }
                else
                {
                    if (Temp(pointx, dblD, intGeoCellOID) * Temp(x2, dblD, intGeoCellOID) < 0)
                        return 0;
                    else
                        x2 = pointx;
                }

            }
            return x1;

        }

        /// <summary>
        /// 动力现象深度求值函数
        /// </summary>
        /// <param name="Depth">区域深度值</param>
        /// <param name="dblD">突出系数定值</param>
        /// <param name="intGeoCellOID">当前地质统计区域OID</param>
        /// <returns>求值结果</returns>
        private double Temp(double Depth, double dblD, int intGeoCellOID)
        {
            // Temp is (0.0075 times Depth over LooseFirm minus 3) times (forecast pressure minus
            // 0.74) minus dblD, using the averages last stored by the grid loop. Example:
            // LooseFirm 0.5, Depth 300, pressure 1.24 and dblD 0.25 give 1.5 times 0.5 minus 0.25,
            // which is 0.5.
            double dblP = m_pPointGasValueForecast.GetAreaDangerForecastGasP(intGeoCellOID, Depth);
            double dblTemp = (0.0075 * (Depth) / m_pGAPParamAvgValueInfo.LooseFirm - 3) * (dblP - 0.74) - dblD;
            return dblTemp;

        }

        #region 迭代求准确压力值
        /// <summary>
        /// Returns a depth, not a pressure. It bisects TempDepth over 0 to 2000 with the same
        /// bracketing and 0.001 tolerance as GetDetpThByD, and returns 0 when both ends lie on the
        /// same side of the target. Example: pressure 0.3 at depth 0 and 2.1 at depth 2000 bracket
        /// the target 0.74, and the search narrows toward that crossing.
        /// </summary>
        private double GetGasPByDepth(double GasP, int intGeoCellOID)
        {
            double x1 = 0;
            double x2 = 2000;
            //精确到0.001
            double upperLimit = 0.001;
            // If the pressure at depth 0 is already within 0.001 of the target, the loop does not
            // run and 0 is returned, the same value as the no-crossing case.
            while (Math.Abs(TempDepth(x1, GasP, intGeoCellOID)) > upperLimit)
            {
                if (TempDepth(x1, GasP, intGeoCellOID) * TempDepth(x2, GasP, intGeoCellOID) > 0)
                {
                    return 0;
                }

                double pointx = (x1 + x2) / 2;

                if (TempDepth(x1, GasP, intGeoCellOID) * TempDepth(pointx, GasP, intGeoCellOID) > 0)
                {
                    if (TempDepth(pointx, GasP, intGeoCellOID) * TempDepth(x2, GasP, intGeoCellOID) > 0)
                    {
                        return 0;
                    }
                    else
                    {
                        x1 = pointx;
                    }
                }
                else
                {
                    if (TempDepth(pointx, GasP, intGeoCellOID) * TempDepth(x2, GasP, intGeoCellOID) < 0)
                        return 0;
                    else
                        x2 = pointx;
                }
            }
            return x1;
        }

        /// <summary>
        /// Signed gap between the forecast pressure at a depth and the target; the bisection looks
        /// for a sign change in it. It needs the forecaster that Execute creates.
        /// </summary>
        private double TempDepth(double Depth, double GasP, int intGeoCellOID)
        {
            double dblP = this.m_pPointGasValueForecast.GetAreaDangerForecastGasP(intGeoCellOID, Depth);
            double dblTemp = dblP - GasP;

            return dblTemp;
        }
        #endregion
        #endregion
        #region 其他方法

        /// <summary>
        /// 通知Editor Bus 主界面更新地图区域
        /// </summary>
        private bool NotifyAppMapUpdate()
        {
            try
            {
                // The main form's EditorBus property is read by reflection. If the form has no
                // such property, GetValue is called on a null PropertyInfo, and the resulting
                // exception makes the method return false.
                Type bcType = m_pfrmGGMSMapMain.GetType();
                PropertyInfo pi = bcType.GetProperty("EditorBus");
                IEditorBus pEditorBus = (IEditorBus)pi.GetValue(m_pfrmGGMSMapMain, null);

                // Asks the current editor controller to refresh the active view; neither caller
                // reads the returned flag.
                pEditorBus.CurEditorControllerUI.DoEitorControl(EnumEditorControlOperation.UpDateActiveView);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
