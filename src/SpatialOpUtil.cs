/*
 * Answers two point-based queries against map layers. FindFeatureFromFeatureLayer first asks the
 * feature class for a feature that intersects the point. If none is found, it searches a buffer
 * around the point and keeps the closest candidate. GetPointDepth samples a ground raster and a
 * seam raster through GetRasterElevation, which uses NaN to mean no value, and turns that case
 * into 0.
 */
using System;

using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 空间查询操作: 按点查找要素, 由地面标高栅格与煤层底板标高栅格计算点的埋深
    /// </summary>
    public static class SpatialOpUtil
    {
        /// <summary>
        /// 查找点所在的要素: 先找与点相交的要素(多个时取OID最小者); 没有时在容差范围内取离点最近的要素; 都没有时返回null
        /// </summary>
        /// <param name="dblTolerance">查找容差(地图单位)</param>
        /// <param name="pPoint">查找点</param>
        /// <param name="pFeatureLayer">要素图层</param>
        /// <returns>要素, 或null</returns>
        public static IFeature FindFeatureFromFeatureLayer(double dblTolerance, IPoint pPoint, IFeatureLayer pFeatureLayer)
        {
            if (pPoint == null || pPoint.IsEmpty || pFeatureLayer == null || pFeatureLayer.FeatureClass == null)
                return null;

            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            pSpatialFilter.Geometry = pPoint;
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            IFeature pFeature = pFeatureLayer.FeatureClass.Search(pSpatialFilter, false).NextFeature();
            // A hit is returned at once. A tolerance of zero, a negative tolerance or NaN also
            // ends here, since !(x > 0) is true for NaN, and yields null without a buffered
            // search.
            if (pFeature != null || !(dblTolerance > 0))
                return pFeature;

            //容差范围内最近的要素
            ITopologicalOperator pTopologicalOperator = pPoint as ITopologicalOperator;
            // Candidates are features whose shapes intersect a polygon of radius dblTolerance
            // around the point.
            pSpatialFilter.Geometry = pTopologicalOperator.Buffer(dblTolerance);
            IFeatureCursor pFeatureCursor = pFeatureLayer.FeatureClass.Search(pSpatialFilter, false);
            IProximityOperator pProximityOperator = pPoint as IProximityOperator;
            IFeature pNearestFeature = null;
            double dblNearestDistance = double.MaxValue;
            pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                double dblDistance = pProximityOperator.ReturnDistance(pFeature.Shape);
                // The strict comparison keeps the first of several equally close features in
                // cursor order. For distances 2, 1, 1, the second feature wins.
                if (dblDistance < dblNearestDistance)
                {
                    dblNearestDistance = dblDistance;
                    pNearestFeature = pFeature;
                }
                pFeature = pFeatureCursor.NextFeature();
            }
            // The result is still null when nothing lies within the buffer.
            return pNearestFeature;
        }

        /// <summary>
        /// 点的煤层埋深 = 该点地面标高 - 煤层底板标高(两栅格双线性插值); 任一栅格在该点无值或栅格为空时返回0(埋深未知)
        /// </summary>
        /// <param name="pPoint">计算点</param>
        /// <param name="pRasterLayerGround">地面标高栅格</param>
        /// <param name="pRasterLayerCoalSeam">煤层底板标高栅格</param>
        /// <returns>埋深, 未知时为0</returns>
        public static double GetPointDepth(IPoint pPoint, IRasterLayer pRasterLayerGround, IRasterLayer pRasterLayerCoalSeam)
        {
            if (pPoint == null || pPoint.IsEmpty)
                return 0;
            double dblGroundElevation = GetRasterElevation(pPoint, pRasterLayerGround);
            double dblCoalSeamElevation = GetRasterElevation(pPoint, pRasterLayerCoalSeam);
            // For example, ground 520 and seam floor 180 give 340. Because unknown also returns 0,
            // callers cannot tell a true zero depth from missing data.
            if (double.IsNaN(dblGroundElevation) || double.IsNaN(dblCoalSeamElevation))
                return 0;
            return dblGroundElevation - dblCoalSeamElevation;
        }

        /// <summary>
        /// 栅格在点上的值; 栅格为空或点在栅格外(无值)时为NaN
        /// </summary>
        private static double GetRasterElevation(IPoint pPoint, IRasterLayer pRasterLayer)
        {
            if (pRasterLayer == null || pRasterLayer.Raster == null)
                return double.NaN;
            // A new surface is built on each call, so each GetPointDepth call builds two;
            // PutRaster's 0 selects the raster's first band.
            IRasterSurface pRasterSurface = new RasterSurfaceClass();
            pRasterSurface.PutRaster(pRasterLayer.Raster, 0);
            ISurface pSurface = pRasterSurface as ISurface;
            return pSurface.GetElevation(pPoint);
        }
    }
}
