/*
 * Static ArcObjects helpers that keep no state between calls: polygon topology repair, turning
 * closed polylines into polygons (which can call the repair step), union of arrays by reference,
 * deleting features that match a where clause, fetching a feature by OID, and sampling a raster
 * surface along a straight line into a Z-aware polyline. The repair and the union change the
 * objects passed in, and the deletion changes the feature class. The conversion and the sampling
 * build new geometry, and the sampling uses a private point builder that reads elevations from the
 * surface.
 */
using System;

using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 瓦斯地质公共操作: 多边形拓扑修正, 封闭线转多边形, 数组合并, 按条件删除要素, 按OID取要素, 沿直线取栅格高程
    /// </summary>
    public static class GAPCommonUtil
    {
        /// <summary>
        /// 修正多边形的拓扑(自相交、重复点、环的方向), 直接修改传入的多边形; 空引用或空多边形不处理
        /// </summary>
        /// <param name="pPolygon">要修正的多边形</param>
        public static void MakePolygonTopoValid(IPolygon pPolygon)
        {
            if (pPolygon == null || pPolygon.IsEmpty)
                return;
            // A geometry that does not implement ITopologicalOperator2 is left unchanged with no
            // error.
            ITopologicalOperator2 pTopologicalOperator = pPolygon as ITopologicalOperator2;
            if (pTopologicalOperator == null)
                return;
            // 先声明未知是否简单, 否则已标记为简单的图形不会重新检查
            pTopologicalOperator.IsKnownSimple = false;
            // Simplify changes the polygon in place, so every caller that holds this reference
            // sees the repaired shape.
            pTopologicalOperator.Simplify();
        }

        /// <summary>
        /// 把封闭折线变为多边形: 折线的每一部分成为多边形的一个环(首尾不重合时补上首点).
        /// 少于3个点的部分舍弃; 没有可用部分时返回null
        /// </summary>
        /// <param name="pPolyline">封闭折线</param>
        /// <param name="bIsMakeTopoValid">是否同时修正多边形拓扑</param>
        /// <returns>多边形, 或null</returns>
        public static IPolygon ConvertClosedPolylineToPolygon(IPolyline pPolyline, bool bIsMakeTopoValid)
        {
            if (pPolyline == null || pPolyline.IsEmpty)
                return null;

            // Passing Type.Missing by reference for the before/after arguments appends each point
            // or ring at the end.
            object pMissing = Type.Missing;
            IPolygon pPolygon = new PolygonClass();
            IGeometryCollection pPolygonRings = pPolygon as IGeometryCollection;
            IGeometryCollection pPolylineParts = pPolyline as IGeometryCollection;
            // Each part (path) of the polyline becomes at most one ring, in the same order as the
            // parts.
            for (int i = 0; i < pPolylineParts.GeometryCount; i++)
            {
                IPointCollection pPathPoints = pPolylineParts.get_Geometry(i) as IPointCollection;
                // A part with fewer than 3 points cannot enclose an area, so it is skipped. For
                // example, a polyline whose parts have 2 and 5 points yields a polygon with one
                // ring.
                if (pPathPoints == null || pPathPoints.PointCount < 3)
                    continue;

                IPointCollection pRingPoints = new PolygonClass();
                pRingPoints.AddPointCollection(pPathPoints);
                IPoint pFromPoint = pPathPoints.get_Point(0);
                IPoint pToPoint = pPathPoints.get_Point(pPathPoints.PointCount - 1);
                //首尾不重合时闭合
                if (pFromPoint.X != pToPoint.X || pFromPoint.Y != pToPoint.Y)
                {
                    pRingPoints.AddPoint(pFromPoint, ref pMissing, ref pMissing);
                }
                pPolygonRings.AddGeometry(pRingPoints as IGeometry, ref pMissing, ref pMissing);
            }
            // When every part was skipped, the method returns null rather than an empty polygon.
            if (pPolygonRings.GeometryCount == 0)
                return null;

            // The Z-awareness and the spatial reference are copied so that the polygon keeps the
            // vertex Z values and the coordinate system of the source line.
            IZAware pPolylineZAware = pPolyline as IZAware;
            IZAware pPolygonZAware = pPolygon as IZAware;
            if (pPolylineZAware != null && pPolygonZAware != null)
                pPolygonZAware.ZAware = pPolylineZAware.ZAware;
            pPolygon.SpatialReference = pPolyline.SpatialReference;

            if (bIsMakeTopoValid)
                MakePolygonTopoValid(pPolygon);
            return pPolygon;
        }

        /// <summary>
        /// 合并两个数组: 第一个数组中第二个数组还没有的元素(按对象引用)加到第二个数组的末尾, 返回第二个数组.
        /// 调用者可以不取返回值而直接使用第二个数组
        /// </summary>
        /// <param name="pArrayFirst">要并入的数组(可为null)</param>
        /// <param name="pArraySecond">接收元素的数组(为null时新建)</param>
        /// <returns>第二个数组</returns>
        public static IArray UnionTwoArray(IArray pArrayFirst, IArray pArraySecond)
        {
            // When the second array is null, a new array is created, so the caller must use the
            // return value in that case.
            if (pArraySecond == null)
                pArraySecond = new ArrayClass();
            // Merging an array into itself would add nothing, so it returns early.
            if (pArrayFirst == null || object.ReferenceEquals(pArrayFirst, pArraySecond))
                return pArraySecond;

            int nFirstCount = pArrayFirst.Count;
            for (int i = 0; i < nFirstCount; i++)
            {
                object pElement = pArrayFirst.get_Element(i);
                // The lookup is a linear scan of the growing second array. As a result, an object
                // repeated inside the first array is added only once, and the cost grows with the
                // product of the two sizes.
                if (!IsElementInArray(pElement, pArraySecond))
                {
                    pArraySecond.Add(pElement);
                }
            }
            return pArraySecond;
        }

        /// <summary>
        /// 删除图层中满足条件的要素; 条件为空串时删除全部要素.
        /// 不开启编辑操作, 由调用者决定是否放在编辑操作中
        /// </summary>
        /// <param name="pFeatureLayer">要素图层</param>
        /// <param name="strWhereClause">属性条件</param>
        public static void DeleteFeatuerFormFeatureClassByFilter(IFeatureLayer pFeatureLayer, string strWhereClause)
        {
            if (pFeatureLayer == null || pFeatureLayer.FeatureClass == null)
                return;

            IQueryFilter pQueryFilter = new QueryFilterClass();
            // A null clause becomes "", which applies no attribute filter, so every feature in the
            // class is deleted.
            pQueryFilter.WhereClause = strWhereClause ?? "";
            IFeatureCursor pFeatureCursor = pFeatureLayer.FeatureClass.Search(pQueryFilter, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                // Each feature is deleted one at a time through the search cursor. No edit
                // operation is started here.
                pFeature.Delete();
                pFeature = pFeatureCursor.NextFeature();
            }
        }

        /// <summary>
        /// 按OID取图层中的要素; 没有该要素时返回null
        /// </summary>
        /// <param name="pFeatureLayer">要素图层</param>
        /// <param name="nOID">要素OID</param>
        /// <returns>要素, 或null</returns>
        public static IFeature GetFeatureByOID(IFeatureLayer pFeatureLayer, int nOID)
        {
            if (pFeatureLayer == null || pFeatureLayer.FeatureClass == null)
                return null;
            try
            {
                // GetFeature throws when the OID does not exist. The catch turns that, and any
                // other failure of the call, into null.
                return pFeatureLayer.FeatureClass.GetFeature(nOID);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 连接两点的直线, 从起点起每隔dblStep取一点(终点总在其中), 各点的Z为栅格在该点的值(栅格外为NaN).
        /// 只由坐标决定点数, 同一直线在不同栅格上取得的点一一对应. 栅格图层为空时返回null
        /// </summary>
        /// <param name="dblX1">起点X</param>
        /// <param name="dblY1">起点Y</param>
        /// <param name="dblX2">终点X</param>
        /// <param name="dblY2">终点Y</param>
        /// <param name="dblStep">取点间隔(不大于0时只取两端点)</param>
        /// <param name="pRasterLayer">取值的栅格图层</param>
        /// <returns>带Z值的折线</returns>
        public static IPolyline LinkToPointsToHasZPolyline(double dblX1, double dblY1, double dblX2, double dblY2, double dblStep, IRasterLayer pRasterLayer)
        {
            if (pRasterLayer == null || pRasterLayer.Raster == null)
                return null;

            // Band 0 of the layer's raster supplies the elevations.
            IRasterSurface pRasterSurface = new RasterSurfaceClass();
            pRasterSurface.PutRaster(pRasterLayer.Raster, 0);
            ISurface pSurface = pRasterSurface as ISurface;

            IPolyline pPolyline = new PolylineClass();
            IZAware pPolylineZAware = pPolyline as IZAware;
            // The polyline must be Z-aware so that the Z values of the added points are kept.
            pPolylineZAware.ZAware = true;
            IPointCollection pPointCollection = pPolyline as IPointCollection;
            object pMissing = Type.Missing;

            double dblDx = dblX2 - dblX1;
            double dblDy = dblY2 - dblY1;
            double dblLength = Math.Sqrt(dblDx * dblDx + dblDy * dblDy);
            int nStepCount = 0;
            // When the step is not positive or the two ends coincide, nStepCount stays 0 and only
            // the start point is sampled, before the end check below.
            if (dblStep > 0 && dblLength > 0)
            {
                // 加一个小量, 使恰好整除时不因舍入少取一点
                nStepCount = (int)Math.Floor(dblLength / dblStep + 1e-9);
            }
            for (int i = 0; i <= nStepCount; i++)
            {
                // Math.Min caps the ratio at 1, so the epsilon added above can never place a point
                // beyond the end point.
                double dblRatio = (dblLength > 0) ? Math.Min(1.0, dblStep * i / dblLength) : 0;
                pPointCollection.AddPoint(CreateHasZPoint(dblX1 + dblDx * dblRatio, dblY1 + dblDy * dblRatio, pSurface), ref pMissing, ref pMissing);
            }
            //终点
            IPoint pLastPoint = pPointCollection.get_Point(pPointCollection.PointCount - 1);
            // This is an exact comparison. The end point is appended only when the last sampled
            // point does not land exactly on it.
            if (pLastPoint.X != dblX2 || pLastPoint.Y != dblY2)
            {
                pPointCollection.AddPoint(CreateHasZPoint(dblX2, dblY2, pSurface), ref pMissing, ref pMissing);
            }
            return pPolyline;
        }

        /// <summary>
        /// 新建带Z值的点, Z取表面在该点的高程
        /// </summary>
        private static IPoint CreateHasZPoint(double dblX, double dblY, ISurface pSurface)
        {
            IPoint pPoint = new PointClass();
            IZAware pZAware = pPoint as IZAware;
            pZAware.ZAware = true;
            pPoint.X = dblX;
            pPoint.Y = dblY;
            // The Z value is the surface elevation at X/Y. Outside the raster, GetElevation gives
            // NaN, which is stored as the point's Z.
            pPoint.Z = pSurface.GetElevation(pPoint);
            return pPoint;
        }

        /// <summary>
        /// 数组中是否已有该对象(按引用)
        /// </summary>
        private static bool IsElementInArray(object pElement, IArray pArray)
        {
            for (int i = 0; i < pArray.Count; i++)
            {
                // Two distinct objects that hold equal values both count as absent, because only
                // identity is compared.
                if (object.ReferenceEquals(pArray.get_Element(i), pElement))
                    return true;
            }
            return false;
        }
    }
}
