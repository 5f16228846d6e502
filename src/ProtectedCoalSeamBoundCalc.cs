/*
 * Computes, for one coal seam, the pressure-relief zones that golf polygons of the other seams
 * project onto it, and stores each zone with a predicted lowest gas pressure. The constructor
 * caches merged golf polygons and a border polygon for each seam. GetProtectedAreasOfCurCoalSeam
 * clips each other seam's golf polygon to the current seam's border and compares mean elevations.
 * It picks relief angles from the current seam's fitted dip, offsets the polygon four ways over a
 * temporary TIN through MoveGolfArea, and keeps the overlap of the four. CalAndSaveProtectedArea
 * runs this without a map and writes the results as features.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.DataSourcesGDB;

using IXVOTEC.MSRP.GGMS.GGMSSupport;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// Golf polygons and mine borders are read once, in the constructor, so edits made to those
    /// layers afterwards are not seen by an existing instance; a fresh instance is needed to pick
    /// them up.
    /// </summary>
    public class ProtectedCoalSeamBoundCalc
    {
        /// <summary>
        /// 采空区临时TIN文件目录
        /// </summary>
        private const string CGolfTinFileDir = @"Temp\GolfTin\";

        /// <summary>
        /// 地图容器
        /// </summary>
        IMap m_pMap = null;
        /// <summary>
        /// 地面栅格图
        /// </summary>
        IRasterLayer m_pGroundRasterLayer = null;
        /// <summary>
        /// 所有煤层栅格图列表
        /// </summary>
        Dictionary<string, IRasterLayer> m_DicCoalSeamRasterLayer = null;
        /// <summary>
        /// 采空区图层
        /// </summary>
        Dictionary<string, IFeatureLayer> m_DicGolfFeatureLayer = null;
        /// <summary>
        /// 所有采空区图形列表
        /// </summary>
        Dictionary<string, IArray> m_DicGoflGeomeryArray = null;
        /// <summary>
        /// 各煤层可预采区域边界
        /// </summary>
        Dictionary<string, IPolygon> m_DicForeseeableBorder = null;
        /// <summary>
        /// GeoCell 图
        /// </summary>
        Dictionary<string, IFeatureLayer> m_DicGeoCellFeatureLayer = null;
        /// <summary>
        /// 当前选中的煤层
        /// </summary>
        IRasterLayer m_pCoalSeamRasterLayer = null;
        /// <summary>
        /// 瓦斯参数预测
        /// </summary>
        PointGasValueForecast m_pPointGasValueForecast = null;
        /// <summary>
        /// 保存计算得到的应力角信息
        /// </summary>
        Dictionary<string, double> m_DicUpReducePressureAngleInfo = null;
        /// <summary>
        /// 保存计算得到的应力角信息
        /// </summary>
        Dictionary<string, double> m_DicDownReducePressureAngleInfo = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pMap"></param>
        /// <param name="pPointGasValueForecast"></param>
        public ProtectedCoalSeamBoundCalc(IMap pMap, PointGasValueForecast pPointGasValueForecast)
        {
            // pMap may be null, as CalAndSaveProtectedArea passes it; it is only used as the
            // active view for drawing results and for the geocell search tolerance.
            m_pMap = pMap;
            m_pPointGasValueForecast = pPointGasValueForecast;
            m_DicCoalSeamRasterLayer = MapLayersRefrence.DicCSBRRasterLayer;
            m_DicGolfFeatureLayer = MapLayersRefrence.DicGolfFeatureLayer;
            m_DicGoflGeomeryArray = new Dictionary<string, IArray>();
            m_DicForeseeableBorder = new Dictionary<string, IPolygon>();
            m_DicGeoCellFeatureLayer = MapLayersRefrence.DicGeoCellFeatureLayer;
            // Every seam code in AllCoalSeamInfo gets one entry in m_DicGoflGeomeryArray, null
            // when the seam has no golf layer, so later lookups by code find a key; a repeated
            // code would make Dictionary.Add throw.
            Array.ForEach(CoalSeamInfo.AllCoalSeamInfo, pCoalSeamInfo =>
            {
                string sCoalSeamCode = pCoalSeamInfo.CoalSeamCode;
                IFeatureLayer pGolfFeatureLayer = MapLayersRefrence.DicGolfFeatureLayer[sCoalSeamCode];
                if (pGolfFeatureLayer != null)
                {
                    m_DicGoflGeomeryArray.Add(sCoalSeamCode, GetAllGolfPolygonOfCoalSeam(pGolfFeatureLayer));
                }
                else
                {
                    m_DicGoflGeomeryArray.Add(sCoalSeamCode, null);
                }
                // The border is the shape of the first feature the unfiltered cursor returns, and
                // any further features are ignored; a seam whose border layer is null or has no
                // features gets no entry in m_DicForeseeableBorder.
                IFeatureLayer pMineBorderLayer = MapLayersRefrence.DicMineBorederFeaturelLayer[sCoalSeamCode];
                if (pMineBorderLayer != null)
                {
                    IQueryFilter pQueryFilter = new QueryFilterClass();
                    IFeatureCursor pGolfCursor = pMineBorderLayer.FeatureClass.Search(pQueryFilter, false);
                    IFeature pGolfFeature = pGolfCursor.NextFeature();
                    if (pGolfFeature != null)
                    {
                        m_DicForeseeableBorder.Add(sCoalSeamCode, pGolfFeature.ShapeCopy as IPolygon);
                    }
                }
            });
            // The ground raster is later passed as the upper layer when vertex depths are computed
            // in GetLowestGasPOfCurProtectedArea.
            m_pGroundRasterLayer = MapLayersRefrence.RSURFRasterLayer;
            m_DicUpReducePressureAngleInfo = new Dictionary<string, double>();
            m_DicDownReducePressureAngleInfo = new Dictionary<string, double>();
        }

        #region 核心函数

        /// <summary>
        /// 传入煤层code 返回指定横截面的降压范围列表
        /// </summary>
        /// <param name="CoalSeamCode"></param>
        /// <returns></returns>
        public List<ProtectedAreaResultInfo> GetProtectedAreasOfCurCoalSeam(string CoalSeamCode)
        {
            // Each result pairs one clipped and offset golf polygon from another seam with a gas
            // pressure. The list is empty when no other seam has golf polygons overlapping this
            // seam's border. The current seam needs entries in the border, raster and geocell
            // dictionaries before the loop starts.
            List<ProtectedAreaResultInfo> pAreaResultInfoList = new List<ProtectedAreaResultInfo>();
            IPolygon pForeseeableBorder = m_DicForeseeableBorder[CoalSeamCode];
            IRasterLayer pCurCoalSeamRasterLayer = m_DicCoalSeamRasterLayer[CoalSeamCode];
            IFeatureLayer pGeoCellFeatureLayer = m_DicGeoCellFeatureLayer[CoalSeamCode];
            // A return inside this lambda ends only the pass for the current sub-seam, acting like
            // continue over AllCoalSeamInfo.
            Array.ForEach<CoalSeamInfo>(CoalSeamInfo.AllCoalSeamInfo, pSubCoalSeamInfo =>
            {
                string pSubCoalSeamCode = pSubCoalSeamInfo.CoalSeamCode;
                // The current seam is skipped, so only golf polygons of other seams are projected
                // onto it.
                if (pSubCoalSeamCode != CoalSeamCode)
                {
                    IRasterLayer pSubCoalSeamRasterLayer = MapLayersRefrence.DicCSBRRasterLayer[pSubCoalSeamCode];
                    // A seam without a raster layer or without a golf layer contributes nothing.
                    if (pSubCoalSeamRasterLayer == null || m_DicGoflGeomeryArray[pSubCoalSeamCode] == null)
                    {
                        return;
                    }
                    for (int pIndex = 0; pIndex < m_DicGoflGeomeryArray[pSubCoalSeamCode].Count; pIndex++)
                    {
                        IPolygon pGolfPolygon = m_DicGoflGeomeryArray[pSubCoalSeamCode].get_Element(pIndex) as IPolygon;
                        // Clipping to the current seam's border keeps only the part of the golf
                        // polygon inside it; a geometry exception or an empty overlap drops this
                        // one polygon, not the whole seam.
                        ITopologicalOperator intersectOpt = pForeseeableBorder as ITopologicalOperator;
                        try
                        {
                            //取得煤炭可预采区域和采空区的交集
                            pGolfPolygon = intersectOpt.Intersect(pGolfPolygon, esriGeometryDimension.esriGeometry2Dimension) as IPolygon;
                        }
                        catch (Exception ex)
                        {
                            continue;
                        }
                        if (pGolfPolygon == null || pGolfPolygon.Length == 0 || pGolfPolygon.IsEmpty)
                        {
                            continue;
                        }
                        // The clipped polygon is repaired and given the border's spatial reference
                        // before it is sampled, so both raster samplings, the TIN and the later
                        // intersections work in one coordinate system.
                        GAPCommonUtil.MakePolygonTopoValid(pGolfPolygon);
                        pGolfPolygon.SpatialReference = pForeseeableBorder.SpatialReference;
                        pGolfPolygon.SnapToSpatialReference();
                        //求采空区的平均高程和非规则图框内的平均倾角
                        double dGolfAvgEle, dGolfAvgObli;
                        // For the golf seam only its mean elevation is needed, so the plane fit is
                        // skipped (IsOnlyElevation true).
                        GetAvgElevationAndAvgObliquity(pGolfPolygon, pSubCoalSeamRasterLayer, true, out dGolfAvgEle, out dGolfAvgObli);
                        //求当前煤层在采空区范围内的平均高程和平均倾角
                        double dCoalSeamAvgEle, dCoalSeamAvgObli;
                        // The current seam's dip over the same footprint selects the relief angles
                        // below; if sampling throws, both values come back as 0.
                        GetAvgElevationAndAvgObliquity(pGolfPolygon, pCurCoalSeamRasterLayer, false, out dCoalSeamAvgEle, out dCoalSeamAvgObli);
                        // Example: a golf seam with a mean elevation of 420 over a current seam at
                        // 390 gives a vertical distance of 30, whichever lies higher.
                        double dCoalSeamGolfEleDiff = Math.Abs(dGolfAvgEle - dCoalSeamAvgEle); //采空区和采掘层垂距
                        // The lateral distance divides that vertical distance by the tangent of a
                        // fixed angle given in radians; it is used for the two side offsets at
                        // right angles to the aspect.
                        double dGolfCoalSeamMinHorDis = dCoalSeamGolfEleDiff / Math.Tan(0.9773843811168246);//按默认煤岩角求得的水平距离
                        double dUpReduceHorDis, dDownReduceHorDis;                //采空区上绕区和下绕区水平距离
                        double dUpOffsetDis = 0, dDownOffsetDis = 0;              //上绕区和下绕区的偏移距离
                        double dUpReduceDepressionAngleDegree;  //上绕角
                        double dDownReduceDepressionAngleDegree;//下绕角
                        string pKeyCode = pSubCoalSeamCode + CoalSeamCode;
                        if (m_DicUpReducePressureAngleInfo.ContainsKey(pKeyCode) && m_DicDownReducePressureAngleInfo.ContainsKey(pKeyCode))
                        {
                            dUpReduceDepressionAngleDegree = m_DicDownReducePressureAngleInfo[pKeyCode];
                            dDownReduceHorDis = dUpReduceDepressionAngleDegree;
                            dDownReduceDepressionAngleDegree = m_DicUpReducePressureAngleInfo[pKeyCode];
                            dUpReduceHorDis = dDownReduceDepressionAngleDegree;
                        }
                        else
                        {
                            // Dip in degrees selects four angles, all in degrees; dUpReduceHorDis
                            // and dDownReduceHorDis are also used as angles, converted to radians
                            // and passed to Math.Tan below. Each band is closed at its upper end,
                            // so a dip of exactly 10 takes the 0–10 band and 10.01 the next.
                            if (dCoalSeamAvgObli == 0)
                            {
                                // Only an exactly zero dip lands here, which is also what a failed
                                // plane fit returns; any dip above 0, however small, falls into
                                // the next band.
                                dUpReduceDepressionAngleDegree = 80;
                                dDownReduceDepressionAngleDegree = 80;
                                dDownReduceHorDis = 75;
                                dUpReduceHorDis = 75;
                            }
                            else if (dCoalSeamAvgObli > 0 && dCoalSeamAvgObli <= 10)
                            {
                                dUpReduceDepressionAngleDegree = 77;
                                dDownReduceDepressionAngleDegree = 83;
                                dDownReduceHorDis = 75;
                                dUpReduceHorDis = 75;
                            }
                            else if (dCoalSeamAvgObli > 10 && dCoalSeamAvgObli <= 20)
                            {
                                dUpReduceDepressionAngleDegree = 73;
                                dDownReduceDepressionAngleDegree = 87;
                                dDownReduceHorDis = 75;
                                dUpReduceHorDis = 75;
                            }
                            else if (dCoalSeamAvgObli > 20 && dCoalSeamAvgObli <= 30)
                            {
                                dUpReduceDepressionAngleDegree = 69;
                                dDownReduceDepressionAngleDegree = 90;
                                dDownReduceHorDis = 77;
                                dUpReduceHorDis = 70;
                            }
                            else if (dCoalSeamAvgObli > 30 && dCoalSeamAvgObli <= 40)
                            {
                                dUpReduceDepressionAngleDegree = 65;
                                dDownReduceDepressionAngleDegree = 90;
                                dDownReduceHorDis = 80;
                                dUpReduceHorDis = 70;
                            }
                            else if (dCoalSeamAvgObli > 40 && dCoalSeamAvgObli <= 50)
                            {
                                dUpReduceDepressionAngleDegree = 70;
                                dDownReduceDepressionAngleDegree = 90;
                                dDownReduceHorDis = 80;
                                dUpReduceHorDis = 70;
                            }
                            else if (dCoalSeamAvgObli > 50 && dCoalSeamAvgObli <= 60)
                            {
                                dUpReduceDepressionAngleDegree = 72;
                                dDownReduceDepressionAngleDegree = 90;
                                dDownReduceHorDis = 80;
                                dUpReduceHorDis = 70;
                            }
                            else if (dCoalSeamAvgObli > 60 && dCoalSeamAvgObli <= 70)
                            {
                                dDownReduceHorDis = 80;
                                dUpReduceHorDis = 72;
                                dUpReduceDepressionAngleDegree = 72;
                                dDownReduceDepressionAngleDegree = 90;
                            }
                            else if (dCoalSeamAvgObli > 70 && dCoalSeamAvgObli <= 80)
                            {
                                dDownReduceHorDis = 78;
                                dUpReduceHorDis = 75;
                                dUpReduceDepressionAngleDegree = 73;
                                dDownReduceDepressionAngleDegree = 90;
                            }
                            else if (dCoalSeamAvgObli > 80 && dCoalSeamAvgObli <= 90)
                            {
                                dDownReduceHorDis = 75;
                                dUpReduceHorDis = 80;
                                dUpReduceDepressionAngleDegree = 75;
                                dDownReduceDepressionAngleDegree = 80;
                            }
                            else//未知情况（区域以外的各种问题）
                            {
                                // The fit yields values from 0 to 90 degrees, so this branch is
                                // reached only by a value that fails every comparison, such as
                                // NaN.
                                dDownReduceHorDis = 75;
                                dUpReduceHorDis = 80;
                                dUpReduceDepressionAngleDegree = 75;
                                dDownReduceDepressionAngleDegree = 80;
                            }
                        }

                        // When the golf seam lies higher, the two HorDis angles set the offsets;
                        // otherwise the depression angles are used crossed, the up offset taking
                        // the down angle and the down offset the up angle. With a distance of 30
                        // and a dip of 15 (73, 87, 75, 75), a higher golf seam gives 30 / tan 75°
                        // ≈ 8.04 for both offsets.
                        if (dGolfAvgEle - dCoalSeamAvgEle > 0)
                        {
                            dUpOffsetDis = dCoalSeamGolfEleDiff / Math.Tan(Math.PI / 180 * dUpReduceHorDis);
                            dDownOffsetDis = dCoalSeamGolfEleDiff / Math.Tan(Math.PI / 180 * dDownReduceHorDis);
                        }
                        else
                        {
                            // Same example with the golf seam lower: up offset 30 / tan 87° ≈
                            // 1.57, down offset 30 / tan 73° ≈ 9.17. At 90 degrees the tangent is
                            // huge and that offset comes out near zero, leaving the edges almost
                            // in place.
                            dUpOffsetDis = dCoalSeamGolfEleDiff / Math.Tan(Math.PI / 180 * dDownReduceDepressionAngleDegree);
                            dDownOffsetDis = dCoalSeamGolfEleDiff / Math.Tan(Math.PI / 180 * dUpReduceDepressionAngleDegree);
                        }
                        //移动采空区计算出降压区域范围
                        double dProtectedAreaGasP = 1000;
                        // The TIN is built from the golf seam's raster, so the aspect that steers
                        // each offset in MoveGolfArea is the slope direction of the golf seam, not
                        // of the current seam. The pressure cap of 1000 above is reset for every
                        // golf polygon.
                        IRasterSurface pRasterSurface = new RasterSurfaceClass();
                        pRasterSurface.PutRaster(pSubCoalSeamRasterLayer.Raster, 0);
                        ISurface pSurface = (ISurface)pRasterSurface;
                        IGeometry pInterpolatedGeom = new PolygonClass();
                        pSurface.InterpolateShapeVertices(pGolfPolygon, out pInterpolatedGeom);

                        // Make sure the new shape is in the same spatial reference as the selected golf area.
                        pInterpolatedGeom.SpatialReference = pGolfPolygon.SpatialReference;
                        pInterpolatedGeom.SnapToSpatialReference();

                        // Create a temporary tin
                        ITinEdit tin = new TinClass();
                        object Nothing = true;
                        IEnvelope pEnvelope = pInterpolatedGeom.Envelope;
                        // The TIN spans the interpolated polygon's envelope, and the polygon is
                        // added as a hard clip with its interpolated Z values, so the surface is
                        // limited to the golf polygon's footprint.
                        tin.InitNew(pEnvelope);
                        tin.StartEditing();
                        tin.AddShapeZ(pInterpolatedGeom, esriTinSurfaceType.esriTinHardClip, 0, ref Nothing);
                        tin.Refresh();

                        // Save temporary tin
                        string sTinTempFile = AppDomain.CurrentDomain.BaseDirectory + CGolfTinFileDir;
                        if (System.IO.Directory.Exists(sTinTempFile) == false)
                        {
                            System.IO.Directory.CreateDirectory(sTinTempFile);
                        }

                        tin.SaveAs(sTinTempFile + DateTime.Now.ToString("yy-MM-dd-hh-mm-ss"), ref Nothing);
                        // Editing is stopped with saving before the TIN is queried for aspects;
                        // after the four moves StopEditing(false) is called again and the
                        // reference is dropped.
                        tin.StopEditing(true);

                        // Move polygons in four directions
                        IPolygon pUpPolygon = MoveGolfArea((ITin)tin, pGolfPolygon, 0, dDownOffsetDis);
                        GAPCommonUtil.MakePolygonTopoValid(pUpPolygon);
                        IPolygon pDownPolygon = MoveGolfArea((ITin)tin, pGolfPolygon, Math.PI, dUpOffsetDis);
                        GAPCommonUtil.MakePolygonTopoValid(pDownPolygon);
                        IPolygon pLeftPolygon = MoveGolfArea((ITin)tin, pGolfPolygon, (Math.PI / 2), dGolfCoalSeamMinHorDis);
                        GAPCommonUtil.MakePolygonTopoValid(pLeftPolygon);
                        IPolygon pRightPolygon = MoveGolfArea((ITin)tin, pGolfPolygon, (Math.PI * 1.5), dGolfCoalSeamMinHorDis);
                        GAPCommonUtil.MakePolygonTopoValid(pRightPolygon);

                        tin.StopEditing(false);
                        tin = null;

                        // Intersect the 4 polygons
                        ITopologicalOperator pOperator = pUpPolygon as ITopologicalOperator;

                        // Intersecting pairwise keeps only the area covered by all four offset
                        // copies; an empty intermediate result or a topology exception skips this
                        // golf polygon.
                        try
                        {
                            pUpPolygon = pOperator.Intersect(pDownPolygon, esriGeometryDimension.esriGeometry2Dimension) as IPolygon;
                            if (pUpPolygon == null || pUpPolygon.IsEmpty || pUpPolygon.Length == 0)
                                continue;
                            pOperator = pUpPolygon as ITopologicalOperator;
                            pUpPolygon = pOperator.Intersect(pLeftPolygon, esriGeometryDimension.esriGeometry2Dimension) as IPolygon;
                            if (pUpPolygon == null || pUpPolygon.IsEmpty || pUpPolygon.Length == 0)
                                continue;
                            pOperator = pUpPolygon as ITopologicalOperator;
                            pUpPolygon = pOperator.Intersect(pRightPolygon, esriGeometryDimension.esriGeometry2Dimension) as IPolygon;
                        }
                        catch (Exception ex)
                        {
                            continue;
                        }

                        // The stored pressure is the smaller of 1000 and the lowest vertex
                        // pressure; when no vertex falls in a geocell,
                        // GetLowestGasPOfCurProtectedArea returns 1000 and that value is kept.
                        if (pUpPolygon != null && pUpPolygon.Length > 0 && !pUpPolygon.IsEmpty)
                        {//采空区降压范围内瓦斯压力值
                            double curGasPressure = 0;
                            curGasPressure = GetLowestGasPOfCurProtectedArea(m_pGroundRasterLayer,
                                pCurCoalSeamRasterLayer, pUpPolygon, pGeoCellFeatureLayer);
                            if (dProtectedAreaGasP > curGasPressure)
                            {//取最低压力作为当前区域的最低压力
                                dProtectedAreaGasP = curGasPressure;
                            }
                            ProtectedAreaResultInfo pAreaResultInfo = new ProtectedAreaResultInfo(pUpPolygon, dProtectedAreaGasP);
                            pAreaResultInfoList.Add(pAreaResultInfo);
                            // Each accepted zone is also drawn as a graphic on the map's active
                            // view.
                            IXVOTEC.MSRP.MSRPCommonSupportLib.MSRPAoMapUtil.DrawGraphic(m_pMap as IActiveView, pUpPolygon);
                        }
                    }
                }
            });
            return pAreaResultInfoList;
        }

        /// <summary>
        /// 传入采空区图层 返回此区域内所有采空区的几何图形
        /// </summary>
        /// <param name="pGolfFeatureLayer"></param>
        /// <returns></returns>
        private IArray GetAllGolfPolygonOfCoalSeam(IFeatureLayer pGolfFeatureLayer)
        {
            // Reads every feature through a null filter, unions the usable polygons into one, then
            // splits the union into one polygon per outer ring, so overlapping or touching golf
            // features become a single area. Missing fills the optional before/after arguments of
            // the COM AddGeometry calls.
            object Missing = System.Reflection.Missing.Value;
            ISpatialReference pSpatialReference = null;
            IGeometryCollection pGeometryBag = new GeometryBagClass();
            IFeatureCursor pGolfCursor = pGolfFeatureLayer.FeatureClass.Search(null, false);
            IFeature pGolfFeature = pGolfCursor.NextFeature();
            while (pGolfFeature != null)
            {
                IPolygon pPolygon = pGolfFeature.ShapeCopy as IPolygon;//投影和单位不一致
                // Null, empty and zero-length shapes are skipped; the spatial reference is read
                // before MakePolygonTopoValid and put back after it, then coordinates are snapped.
                if (pPolygon != null && !pPolygon.IsEmpty && pPolygon.Length > 0)
                {
                    // pSpatialReference ends as the reference of the last usable feature, and the
                    // union and every returned part take that reference.
                    pSpatialReference = pPolygon.SpatialReference;
                    GAPCommonUtil.MakePolygonTopoValid(pPolygon);
                    pPolygon.SpatialReference = pSpatialReference;
                    pPolygon.SnapToSpatialReference();

                    pGeometryBag.AddGeometry(pPolygon, ref Missing, ref Missing);
                }
                pGolfFeature = pGolfCursor.NextFeature();
            }
            IPolygon pLastPolygon = new PolygonClass();
            ITopologicalOperator pUnionTopOpeartor = pLastPolygon as ITopologicalOperator;
            // ConstructUnion fills pLastPolygon in place from all geometries collected in the bag.
            pUnionTopOpeartor.ConstructUnion(pGeometryBag as IEnumGeometry);
            //设置参考系
            pLastPolygon.SpatialReference = pSpatialReference;
            pLastPolygon.SnapToSpatialReference();

            IArray pGolfPolygonArray = new ArrayClass();
            pGeometryBag = pLastPolygon as IGeometryCollection;
            // Each outer ring of the union becomes its own polygon, keeping the unmined islands
            // inside it as holes, so every mined-out part is offset and evaluated separately.
            for (int iGeoIndex = 0; iGeoIndex < pGeometryBag.GeometryCount; iGeoIndex++)
            {
                IGeometryCollection pPolygon = new PolygonClass();
                IGeometry pPartGeometry = pGeometryBag.get_Geometry(iGeoIndex);
                // Holes are reached through the outer ring that contains them, so skipping
                // non-exterior rings here keeps any hole from being added twice or on its own.
                if (!((IRing)pPartGeometry).IsExterior) continue;
                pPolygon.AddGeometry(pPartGeometry, ref Missing, ref Missing);
                IGeometryCollection pInteriorRings = ((IPolygon4)pLastPolygon).get_InteriorRingBag((IRing)pPartGeometry) as IGeometryCollection;
                if (pInteriorRings != null)
                    pPolygon.AddGeometryCollection(pInteriorRings);
                IPolygon pGolfPolygon = pPolygon as IPolygon;
                //规避无效几何图形
                GAPCommonUtil.MakePolygonTopoValid(pGolfPolygon);
                // Parts left empty or with zero length after repair are dropped.
                if (pGolfPolygon != null && !pGolfPolygon.IsEmpty && pGolfPolygon.Length > 0)
                {
                    pGolfPolygon.SpatialReference = pSpatialReference;
                    pGolfPolygon.SnapToSpatialReference();
                    pGolfPolygonArray.Add(pGolfPolygon);
                }
            }
            return pGolfPolygonArray;
        }

        #endregion

        #region 接口存储数据库

        /// <summary>
        /// 计算单个煤层的降压区并且保存到数据库
        /// </summary>
        /// <param name="strCoalSeamCode"></param>
        public static void CalAndSaveProtectedArea(string strCoalSeamCode)
        {
            //卸压区的瓦斯压力由测压钻孔直接预测
            CalAndSaveProtectedArea(strCoalSeamCode, new PointGasValueForecast(strCoalSeamCode, EnumGasValueForecastMethod.GasPDirectForecast));
        }

        /// <summary>
        /// Results are computed before the layer is cleared, so an exception during calculation
        /// leaves the stored features in place. Once writing starts, a feature that fails to be
        /// created or filled is skipped silently and the rest are still written. The calculator
        /// gets a null map, so the geocell search tolerance is zero.
        /// </summary>
        public static void CalAndSaveProtectedArea(string strCoalSeamCode, PointGasValueForecast pPointGasValueForecast)
        {
            Dictionary<string, IFeatureLayer> pProtectedAreaFeatureLayerDic = MapLayersRefrence.DicProtectedAreaFeatureLayer;
            IFeatureLayer pCurCoalSeamProtectedLayer = pProtectedAreaFeatureLayerDic[strCoalSeamCode];
            ProtectedCoalSeamBoundCalc pProtectedCoalSeamClass = new ProtectedCoalSeamBoundCalc(null, pPointGasValueForecast);
            List<ProtectedAreaResultInfo> pProtectedAreaResultList = pProtectedCoalSeamClass.GetProtectedAreasOfCurCoalSeam(strCoalSeamCode);
            GAPCommonUtil.DeleteFeatuerFormFeatureClassByFilter(pCurCoalSeamProtectedLayer, "");
            for (int i = 0; i < pProtectedAreaResultList.Count; i++)
            {
                try
                {
                    IFeature pProtectedAreaFeature = pCurCoalSeamProtectedLayer.FeatureClass.CreateFeature();
                    pProtectedAreaFeature.Shape = pProtectedAreaResultList[i].ProtectedArea;
                    object pProtectedAreaValue = pProtectedAreaResultList[i].GasPressure;
                    // Field positions are looked up by name for each feature: the pressure goes to
                    // DepressedGasP, and the value GetGasCFromPByAdsorbConstant derives from that
                    // pressure goes to DepressedGasC.
                    pProtectedAreaFeature.set_Value(pProtectedAreaFeature.Fields.FindField("DepressedGasP"), pProtectedAreaValue);
                    pProtectedAreaValue = pPointGasValueForecast.GetGasCFromPByAdsorbConstant(pProtectedAreaResultList[i].GasPressure);
                    pProtectedAreaFeature.set_Value(pProtectedAreaFeature.Fields.FindField("DepressedGasC"), pProtectedAreaValue);
                    // Store writes the new feature with both values to the feature class.
                    pProtectedAreaFeature.Store();
                }
                catch
                {
                }
            }
        }


        #endregion

        #region 接口求操作函数

        /// <summary>
        /// 将采空区的各条边沿坡向加偏移角的方向平移指定距离，生成绕区多边形
        /// </summary>
        /// <param name="pTin">三角网</param>
        /// <param name="pPumpArea">采空区</param>
        /// <param name="AspectRadiansOffset">在坡向上附加的偏移角（弧度）</param>
        /// <param name="OffsetDis">平移距离</param>
        /// <returns></returns>
        private IPolygon MoveGolfArea(ITin pTin, IPolygon pPumpArea, double AspectRadiansOffset, double OffsetDis)
        {
            // Builds a new ring by shifting each edge of the polygon as a whole by OffsetDis, in a
            // direction taken from the TIN aspect at that edge's midpoint plus
            // AspectRadiansOffset. Consecutive edges can move in different directions, so the
            // vertex they share gets the midpoint of its two shifted copies. The result has one
            // point fewer than the input point collection.
            IPointCollection pOffsetReducePressurePoints = new PolygonClass();//用来存储绕区最外边的点
            ITinSurface pTinSurface = (ITinSurface)((ISurface)pTin);
            object Missing = System.Reflection.Missing.Value;
            IPointCollection pPumpAreaPoints = pPumpArea as IPointCollection;
            IPoint pOffsetLeftBottomPointOfBottomCenterPoint = new PointClass();
            IPoint pOffsetRightBottomPointOfBottomCenterPoint = new PointClass();

            #region 创建绕区

            // Each point is paired with the next, so on a closed ring, whose last point repeats
            // the first, every edge is visited once.
            for (int i = 0; i < pPumpAreaPoints.PointCount - 1; i++)
            {
                //求采空区左下方点
                IPoint pCurAreaBottomLeftPoint = pPumpAreaPoints.get_Point(i);
                //求采空区右下方点
                IPoint pCurAreaBottomRightPoint = pPumpAreaPoints.get_Point(i + 1);
                //以采空区底边创建一条线
                IPolyline pCurAreaBottomLine = new PolylineClass();
                pCurAreaBottomLine.FromPoint = pCurAreaBottomLeftPoint;
                pCurAreaBottomLine.ToPoint = pCurAreaBottomRightPoint;
                pCurAreaBottomLine.SpatialReference = pPumpArea.SpatialReference;
                pCurAreaBottomLine.SnapToSpatialReference();
                //取得底边的中心点
                IPoint pBottomCenterpoint = new PointClass();
                // With asRatio true, 0.5 means halfway along the edge rather than 0.5 map units.
                pCurAreaBottomLine.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, pBottomCenterpoint);//取得底边的中心
                //对pBottomCenterpoint稍微作点移动
                pBottomCenterpoint.X = pBottomCenterpoint.X + 0.5;
                //判断移动后的中心点是否在采空区内，不在则向反方向移动
                IRelationalOperator pRelationalOperator = pBottomCenterpoint as IRelationalOperator;
                // The midpoint lies on the boundary, so it is nudged 0.5 in +X and, when that is
                // not strictly within the polygon, moved to 0.5 in −X; the −X position is kept
                // without a further check.
                if (!pRelationalOperator.Within(pPumpArea))
                {
                    pBottomCenterpoint.X = pBottomCenterpoint.X - 1;
                }

                //求底边中心点的坡向并加上偏移角，得到平移方向
                double pBottomCenterPointXYPlaneandZAxisOffsetAngle = pTinSurface.GetAspectRadians(pBottomCenterpoint) + AspectRadiansOffset;
                // Sin gives the X shift and cos the Y shift, so a direction of 0 moves along +Y
                // and PI/2 along +X; for example OffsetDis 8 at PI/2 gives dx 8 and dy 0.
                double pBottomCenterPointXYPlaneandXAxisOffsetDis = OffsetDis * Math.Sin(pBottomCenterPointXYPlaneandZAxisOffsetAngle);
                double pBottomCenterPointXYPlaneandYAxisOffsetDis = OffsetDis * Math.Cos(pBottomCenterPointXYPlaneandZAxisOffsetAngle);
                //计算水平面上的X偏移值
                double pOffsetLeftBottomPointXOfBottomCenterPoint = pCurAreaBottomLeftPoint.X + pBottomCenterPointXYPlaneandXAxisOffsetDis;
                //计算水平面上的Y偏移值
                double pOffsetLeftBottomPointYOfBottomCenterPoint = (pCurAreaBottomLeftPoint.Y) + pBottomCenterPointXYPlaneandYAxisOffsetDis;
                //设置偏移点
                pOffsetLeftBottomPointOfBottomCenterPoint.X = pOffsetLeftBottomPointXOfBottomCenterPoint;
                pOffsetLeftBottomPointOfBottomCenterPoint.Y = pOffsetLeftBottomPointYOfBottomCenterPoint;
                //添加上一条边右端偏移点与本边左端偏移点的中点
                if (i > 0)
                {
                    // The shared vertex is the midpoint between the previous edge's shifted end
                    // and this edge's shifted start; ends shifted to (10,0) and (10,4) give
                    // (10,2).
                    IPoint pLeftPoint = new PointClass();
                    IPolyline pLeftLine = new PolylineClass();
                    pLeftLine.FromPoint = pOffsetRightBottomPointOfBottomCenterPoint;
                    pLeftLine.ToPoint = pOffsetLeftBottomPointOfBottomCenterPoint;
                    pLeftLine.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, pLeftPoint);
                    pOffsetReducePressurePoints.AddPoint(pLeftPoint, ref Missing, ref Missing);
                }

                //计算右下方点的偏移
                pOffsetLeftBottomPointXOfBottomCenterPoint = (pCurAreaBottomRightPoint.X) + pBottomCenterPointXYPlaneandXAxisOffsetDis;
                pOffsetLeftBottomPointYOfBottomCenterPoint = (pCurAreaBottomRightPoint.Y) + pBottomCenterPointXYPlaneandYAxisOffsetDis;
                //记录偏移结果
                pOffsetRightBottomPointOfBottomCenterPoint.X = pOffsetLeftBottomPointXOfBottomCenterPoint;
                pOffsetRightBottomPointOfBottomCenterPoint.Y = pOffsetLeftBottomPointYOfBottomCenterPoint;

                //第一条边添加左端偏移点
                if (i == 0)
                {
                    // Only the first edge contributes its shifted start unchanged; the last edge's
                    // shifted end is never added, and the ring closes back to this first point.
                    pOffsetReducePressurePoints.AddPoint(pOffsetLeftBottomPointOfBottomCenterPoint, ref Missing, ref Missing);
                }
            }

            // The point collection was created as a polygon, so it is used directly as the result
            // and given the input's spatial reference.
            IPolygon pAreaDepressurePolygon = pOffsetReducePressurePoints as IPolygon;
            pAreaDepressurePolygon.SpatialReference = pPumpArea.SpatialReference;
            pAreaDepressurePolygon.SnapToSpatialReference();
            return pAreaDepressurePolygon;

            #endregion
        }

        /// <summary>
        /// 传入pRasterLyaer得到pPolygon中Z值的范围，并取平均值
        /// </summary>
        /// <param name="pPolygon"></param>
        /// <param name="pRasterLyaer"></param>
        private void GetAvgElevationAndAvgObliquity(IPolygon pPolygon, IRasterLayer pRasterLyaer, bool IsOnlyElevation, out double AvgElevation, out double AvgObliquity)
        {
            // Averages raster Z at the polygon's vertices, not over its area; the point collection
            // repeats each ring's start point to close the ring, so that vertex counts twice. Any
            // exception sets both outputs to 0.
            try
            {
                IRasterSurface pRasterSurface = new RasterSurfaceClass();
                pRasterSurface.PutRaster(pRasterLyaer.Raster, 0);
                ISurface pSurface = (ISurface)pRasterSurface;
                IGeometry pInterpolatedGeom = new PolygonClass();
                pSurface.InterpolateShapeVertices(pPolygon, out pInterpolatedGeom);//取得Polygon的所有点及高度

                IPointCollection pointCollection = pInterpolatedGeom as IPointCollection;


                double sumZ = 0;//所有Z值加和
                double sumX = 0;
                double sumY = 0;
                double sumXY = 0;
                double sumX2 = 0;
                double sumY2 = 0;
                double sumXZ = 0;
                double sumYZ = 0;
                for (int iIndex = 0; iIndex < pointCollection.PointCount; iIndex++)
                {
                    sumZ += pointCollection.get_Point(iIndex).Z;
                    sumX += pointCollection.get_Point(iIndex).X;
                    sumY += pointCollection.get_Point(iIndex).Y;
                    sumXY += pointCollection.get_Point(iIndex).X * pointCollection.get_Point(iIndex).Y;
                    sumX2 += pointCollection.get_Point(iIndex).X * pointCollection.get_Point(iIndex).X;
                    sumY2 += pointCollection.get_Point(iIndex).Y * pointCollection.get_Point(iIndex).Y;
                    sumXZ += pointCollection.get_Point(iIndex).X * pointCollection.get_Point(iIndex).Z;
                    sumYZ += pointCollection.get_Point(iIndex).Y * pointCollection.get_Point(iIndex).Z;
                }

                // With no vertices, the division gives NaN instead of an exception.
                AvgElevation = sumZ / pointCollection.PointCount;
                if (IsOnlyElevation == true)
                {
                    AvgObliquity = 0;
                    return;
                }

                //平移坐标体系，避免原点数值较大时最小二乘法的方程组失稳
                double xbar = sumX / pointCollection.PointCount;
                double ybar = sumY / pointCollection.PointCount;
                double zbar = sumZ / pointCollection.PointCount;

                sumZ = 0;//所有Z值加和
                sumX = 0;
                sumY = 0;
                sumXY = 0;
                sumX2 = 0;
                sumY2 = 0;
                sumXZ = 0;
                sumYZ = 0;
                for (int i = 0; i < pointCollection.PointCount; i++)
                {
                    sumZ += pointCollection.get_Point(i).Z - zbar;
                    sumX += pointCollection.get_Point(i).X - xbar;
                    sumY += pointCollection.get_Point(i).Y - ybar;
                    sumXY += (pointCollection.get_Point(i).X - xbar) * (pointCollection.get_Point(i).Y - ybar);
                    sumX2 += (pointCollection.get_Point(i).X - xbar) * (pointCollection.get_Point(i).X - xbar);
                    sumY2 += (pointCollection.get_Point(i).Y - ybar) * (pointCollection.get_Point(i).Y - ybar);
                    sumXZ += (pointCollection.get_Point(i).X - xbar) * (pointCollection.get_Point(i).Z - zbar);
                    sumYZ += (pointCollection.get_Point(i).Y - ybar) * (pointCollection.get_Point(i).Z - zbar);
                }

                //拟合“a1*x+a2*y=a0(a=a0/a1)”的方程组(用LU分解法解方程组)
                double[,] newArray = {{sumX,sumY,pointCollection.PointCount-1,sumZ},
                                         {sumX2,sumXY,sumX,sumXZ},
                                         {sumXY,sumY2,sumY,sumYZ}
                                    };
                // The unknowns are (a1, a2, a3) for z = a1·x + a2·y + a3 in centered coordinates,
                // and each row lists three coefficients and then the right-hand side. ResultX
                // returns null for a singular system, and indexing that null throws into the
                // catch, zeroing both outputs.
                double[] whereK = ResultX(newArray);//求出这个方程组的解

                // The fitted plane's normal is (a1, a2, −1), and its angle with the vertical
                // equals the dip; a1 = 0.1 and a2 = 0 give acos(1/√1.01) ≈ 0.0997 rad ≈ 5.71°.
                AvgObliquity = SteepestOfSurface(whereK[0], whereK[1], -1) * 180 / Math.PI;    //把煤层看成一个二元函数求倾角(度)
            }
            catch (Exception ex)
            {
                AvgObliquity = 0;
                AvgElevation = 0;
            }
        }

        /// <summary>
        /// 获取pProtectedArea中的最低瓦斯压力
        /// </summary>
        /// <param name="pRasterLayerUp"></param>
        /// <param name="pRasterLayerDow"></param>
        /// <param name="pProtectedArea"></param>
        /// <param name="pGeoCellFeatureLayer"></param>
        /// <returns></returns>
        private double GetLowestGasPOfCurProtectedArea(IRasterLayer pRasterLayerUp, IRasterLayer pRasterLayerDow, IPolygon pProtectedArea, IFeatureLayer pGeoCellFeatureLayer)
        {
            // Samples only the zone's vertices: each gets a depth from the upper and lower
            // rasters, is matched to a geocell and gets a predicted pressure, and the smallest
            // pressure is returned. Vertices outside every geocell are skipped, and 1000 comes
            // back when none match.
            IActiveView pActiveView = m_pMap as IActiveView;
            IPointCollection pPointCollection = pProtectedArea as IPointCollection;
            double LowestGasP = 1000;
            for (int Index = 0; Index < pPointCollection.PointCount; Index++)
            {
                IPoint pGasPIPoint = pPointCollection.get_Point(Index);
                // The depth is written into the vertex's Z before the cell search and the
                // forecast, which both receive the point carrying it.
                double dCurPointDepth = SpatialOpUtil.GetPointDepth(pGasPIPoint, pRasterLayerUp, pRasterLayerDow);
                pGasPIPoint.Z = dCurPointDepth; //预测按点的Z值取埋深
                // The cell search tolerance is one two-hundredth of the current view width, so it
                // depends on the map view's extent; without a map the vertex must lie in a cell.
                IFeature pCurGeocell = SpatialOpUtil.FindFeatureFromFeatureLayer((pActiveView == null ? 0 : pActiveView.Extent.Width / 200), pGasPIPoint, pGeoCellFeatureLayer);
                if (pCurGeocell != null)
                {
                    // The forecast method is the one the PointGasValueForecast was built with; the
                    // single-argument CalAndSaveProtectedArea builds it with GasPDirectForecast.
                    double dCurPointGasP = m_pPointGasValueForecast.GetPointGasValue(pCurGeocell.OID, dCurPointDepth, pGasPIPoint, EnumGasValueType.GasPressure, m_pPointGasValueForecast.EnumGasValueForecastMethod);
                    if (LowestGasP > dCurPointGasP)
                    {
                        LowestGasP = dCurPointGasP;
                    }
                }
            }
            return LowestGasP;

        }
        #endregion

        #region 计算倾角要使用的函数
        #region 将计算煤层平均倾角转化为求解复杂的多元线式函数问题
        /// <summary>
        /// a1*x+a2*y+a3*(z=-1)=0,最小二乘法拟合参数，取值: 
        /// Xi：样本点的指定X轴坐标,Yi：样本点的指定Y轴坐标,Zi：样本点的指定Z轴坐标
        /// </summary>
        /// <param name="a">平面法向量的X分量</param>
        /// <param name="b">平面法向量的Y分量</param>
        /// <param name="c">平面法向量的Z分量</param>
        /// <returns>平面与水平面的夹角（弧度），法向量为0时返回-1</returns>
        public double SteepestOfSurface(double a, double b, double c)
        {
            // Takes the angle between the normal (a, b, c) and the vertical axis, which equals the
            // plane's tilt from horizontal; Abs(c) keeps the result between 0 and PI/2 whatever
            // the normal's sign. With c = −1, as the caller passes, the zero-vector case cannot
            // occur.
            double lsqrt = Math.Sqrt(a * a + b * b + c * c);
            if (lsqrt < 0.00000001) return -1;  //向量==0 

            double cosr = (Math.Abs(c)) / lsqrt;//求夹角cos值 
            double Degree = Math.Acos(cosr);    //求夹角 
            return Degree;
        }

        #endregion

        #region 模仿提供的VBA函数的方法，通过LU分解法求解复杂的方程组
        /// <summary>
        /// 返回最终方程的解
        /// </summary>
        /// <param name="A">已知的系数矩阵</param>
        /// <returns>方程式中的解Xn的值</returns>
        public double[] ResultX(double[,] A)
        {
            // Gaussian elimination with partial pivoting on an augmented matrix of n rows and n+1
            // columns, followed by back substitution in EvaluationOfX; A is changed in place.
            // Example: [[2,4,6],[1,3,4]] keeps row 0 as pivot, which becomes [1,2,3], and row 1
            // becomes [0,1,1].
            int UpperLimit = A.GetLength(0);  //取得矩阵A的行上限
            int MaxLimit = A.GetLength(1);  //取得矩阵A的列上限
            double[] Xn = new double[UpperLimit];//用于存储X矩阵的解
            for (int i = 0; i < UpperLimit - 1; i++)
            {
                // MaxArray holds column i from row i downward, so the index it yields is relative
                // and ModeL + i is the actual row to swap in.
                double[] MaxArray = new double[UpperLimit - i];  //定义一个绝对值的数组
                int ArrayIndex = 0;          //定义一个绝对值数组数组下标
                for (int j = i; j < UpperLimit; j++)
                {
                    MaxArray[ArrayIndex++] = A[j, i];    //把绝对值的放在一个数组中
                }
                int ModeL = IndexOfMaxValue(MaxArray);   //取得A矩阵中第一行的绝对值最大值的下标
                A = Commute2Rows(A, i, ModeL + i);      //第一行与KL行交换用于保证再以后初等交换时的稳定性
                A = AliminantOfA(A, i);     //计算A矩阵的各行变换
            }
            if (A == null) return null;//当矩阵为空时，说明方程组中有悖论（X+Y=2和-2X-2Y=3是悖论），退出
            // Elimination scales every pivot row to 1 on the diagonal, so this product mainly
            // reflects the last row's remaining diagonal and any pivot left at zero; below 1e−8 in
            // magnitude it returns null.
            double DetA = A[0, 0];  //新A矩阵的行列式值,主要用于判断是否有解
            for (int i = 1; i < UpperLimit; i++)
            {
                DetA *= A[i, i];    //累乘对角元素
            }
            if (Math.Abs(DetA) < 0.00000001) return null;//仅当DetA==0时，说明方程组无解

            Xn = EvaluationOfX(A);   //根据已求出的解答，求出方程组Xm的值
            return Xn;
        }

        /// <summary>
        /// 取得一个双精度数组中绝对值最大项的下标，相同时取靠前的下标
        /// </summary>
        /// <param name="A">被检测的数组</param>
        /// <returns>绝对值最大项的下标</returns>
        protected int IndexOfMaxValue(double[] A)
        {
            // Only a strictly larger magnitude replaces the current maximum, so ties keep the
            // earlier index; the array needs at least one element.
            int Upperlimit = A.GetLength(0);   //取得数组的上界
            int IndexOfMax;                   //相应数组的下标
            double MaxValue = Math.Abs(A[0]);  //缓存下第一个绝对值

            IndexOfMax = 0;
            for (int i = 1; i < Upperlimit; i++)
            {
                if (Math.Abs(A[i]) > MaxValue)
                {
                    MaxValue = Math.Abs(A[i]);
                    IndexOfMax = i;   //记录下标
                }
            }
            return IndexOfMax;  //返回相应的下角标
        }

        /// <summary>
        /// 交换矩阵中的两行值
        /// </summary>
        /// <param name="A">原始矩阵</param>
        /// <param name="Row1">第一行的下标(从0起始)</param>
        /// <param name="Row2">第二行的下标(从0起始)</param>
        /// <returns>完成一次交换后的矩阵</returns>
        protected double[,] Commute2Rows(double[,] A, int Row1, int Row2)
        {
            // Swaps in place and returns the same array; equal row indexes leave the matrix
            // unchanged.
            int ColumnUpperlimit = A.GetLength(1);  //取得矩阵A的列上限
            double TempValue;//缓存交换项
            for (int ColumnIndex = 0; ColumnIndex < ColumnUpperlimit; ColumnIndex++)
            {
                TempValue = A[Row1, ColumnIndex];
                A[Row1, ColumnIndex] = A[Row2, ColumnIndex];
                A[Row2, ColumnIndex] = TempValue;
            }
            return A;
        }

        /// <summary>
        /// 计算A矩阵经过初等变换的最简化矩阵
        /// </summary>
        /// <param name="A">原矩阵Am行n列</param>
        /// <param name="RowX">指定行V</param>
        /// <returns>变换后的矩阵</returns>
        protected double[,] AliminantOfA(double[,] A, int RowX)
        {
            // Scales the pivot row so its entry in column RowX is 1; each lower row with a
            // non-negligible entry there is divided by that entry and then has the pivot row
            // subtracted, which zeroes it. Only columns from RowX on are touched, as earlier ones
            // are already zero. A pivot below 1e−8 returns A unchanged, and the determinant check
            // in ResultX then rejects it.
            int UpperLimit = A.GetLength(0);    //取得矩阵A的上界，表示矩阵有多少行
            int MaxLimit = A.GetLength(1);   //取得矩阵A的最大上界，表示矩阵有多少列
            double Ratio;             //当前行的比例系数
            for (int i = RowX; i < UpperLimit; i++) //总行数
            {
                // In the example, the pivot row [2,4,6] is divided by 2 to give [1,2,3], and row
                // [1,3,4] is divided by 1 and reduced to [0,1,1].
                Ratio = A[i, RowX];
                if (i == RowX && Math.Abs(Ratio) < 0.00000001)//主元为0时直接返回
                {
                    return A;
                }
                else if (Math.Abs(Ratio) > 0.00000001)
                {
                    for (int j = RowX; j < MaxLimit; j++)//总列数
                    {
                        A[i, j] = A[i, j] / Ratio;
                        if (i > RowX)
                        {
                            A[i, j] = A[i, j] - A[RowX, j];
                        }
                    }
                }
            }
            return A;
        }

        /// <summary>
        /// 根据最简化矩阵求解对应的方程组
        /// </summary>
        /// <param name="A">方程式中的解Xn在矩阵A中的值</param>
        /// <returns></returns>
        protected double[] EvaluationOfX(double[,] A)
        {
            // Back substitution from the bottom row: j counts the unknowns already solved, and the
            // inner loop adds Xm[k]·A[i,k] over them, from the last unknown backwards. Continuing
            // the example, Xm[1] = 1/1 = 1, then Xm[0] = (3 − 1·2)/1 = 1. A diagonal below 1e−8
            // returns null.
            int UpperLimit = A.GetLength(0);   //从A矩阵获取行的上限
            int MaxLimit = A.GetLength(1);    //从A矩阵获取列的上限
            double[] Xm = new double[UpperLimit];//用来临时存储X1-Xm的值
            int j = 0;//求解系数
            for (int i = UpperLimit - 1; i >= 0; i--)
            {
                double Temp = 0;
                for (int k = UpperLimit - 1, l = 0; l < j; k--, l++)
                {
                    Temp = (Xm[k]) * A[i, UpperLimit - 1 - l] + Temp;//求解的核心方法
                }
                j++;
                if (Math.Abs(A[i, i]) > 0.00000001)
                {
                    Xm[i] = (A[i, MaxLimit - 1] - Temp) / A[i, i];
                }
                else { return null; }//对角元素为0时退出
            }
            return Xm;
        }
        #endregion
        #endregion
    }
}
