/*
 * Snaps map points to existing vertices. EditorSnappingUIControl owns one SnapAgentEnvironment for
 * a map control. SnapPoint converts a 10-pixel tolerance to map units and searches every feature
 * layer for features meeting a circle of that radius around the point. It keeps the nearest vertex
 * within the tolerance via CompareVertex and returns a copy of it wrapped in
 * GeometrySnapEventArgs.
 */
using System;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.EditorFramework
{
    /// <summary>
    /// 捕捉设置
    /// </summary>
    public interface ISnappingUIControl
    {
        /// <summary>
        /// 默认捕捉环境
        /// </summary>
        SnapAgentEnvironment CurDefaultSnapAgentEnvironment { get; }
    }

    /// <summary>
    /// 编辑总线的捕捉设置: 在地图控件上捕捉
    /// </summary>
    public class EditorSnappingUIControl : ISnappingUIControl
    {
        private SnapAgentEnvironment m_pSnapAgentEnvironment = null;

        public EditorSnappingUIControl(AxMapControl pAxMapControl)
        {
            m_pSnapAgentEnvironment = new SnapAgentEnvironment(pAxMapControl);
        }

        public SnapAgentEnvironment CurDefaultSnapAgentEnvironment
        {
            get { return m_pSnapAgentEnvironment; }
        }
    }

    /// <summary>
    /// 捕捉结果
    /// </summary>
    public class GeometrySnapEventArgs : EventArgs
    {
        private IPoint m_pHitPoint = null;

        public GeometrySnapEventArgs(IPoint pHitPoint)
        {
            m_pHitPoint = pHitPoint;
        }

        /// <summary>
        /// 捕捉到的点
        /// </summary>
        public IPoint HitPoint
        {
            get { return m_pHitPoint; }
        }
    }

    /// <summary>
    /// 捕捉环境: 把点捕捉到地图上(即已打开煤层的)可见要素图层中容差范围内最近的结点
    /// </summary>
    public class SnapAgentEnvironment
    {
        /// <summary>
        /// 捕捉容差(像素)
        /// </summary>
        private const int SnapTolerancePixels = 10;

        private AxMapControl m_pAxMapControl = null;

        public SnapAgentEnvironment(AxMapControl pAxMapControl)
        {
            m_pAxMapControl = pAxMapControl;
        }

        /// <summary>
        /// 捕捉点
        /// </summary>
        /// <param name="pPoint">地图点</param>
        /// <param name="pSnapEventArgs">捕捉到时为捕捉结果, 否则为null</param>
        /// <returns>是否捕捉到结点</returns>
        public bool SnapPoint(IPoint pPoint, out GeometrySnapEventArgs pSnapEventArgs)
        {
            pSnapEventArgs = null;
            // The Width check also keeps the tolerance calculation below from dividing by zero.
            if (pPoint == null || pPoint.IsEmpty || m_pAxMapControl == null || m_pAxMapControl.Width <= 0)
                return false;

            IMap pMap = m_pAxMapControl.Map;
            IActiveView pActiveView = pMap as IActiveView;
            // Map units per pixel times 10: an extent 1000 units wide on a 500-pixel-wide control
            // gives 10 × 1000 / 500 = 20 units.
            double dblTolerance = SnapTolerancePixels * pActiveView.Extent.Width / m_pAxMapControl.Width;
            IGeometry pSearchGeometry = (pPoint as ITopologicalOperator).Buffer(dblTolerance);

            IPoint pNearestVertex = null;
            // Starting at the tolerance means only vertices within it are accepted, even when a
            // feature meets the circle along an edge with no vertex inside.
            double dblMinDistance = dblTolerance;
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                IFeatureLayer pFeatureLayer = pMap.get_Layer(i) as IFeatureLayer;
                // Layers that are not feature layers, or have no feature class, are skipped.
                if (pFeatureLayer == null || pFeatureLayer.FeatureClass == null)
                    continue;

                ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                pSpatialFilter.Geometry = pSearchGeometry;
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                // A non-recycling cursor returns separate feature objects, so a vertex kept from
                // one feature stays valid after the next is fetched.
                IFeatureCursor pFeatureCursor = pFeatureLayer.FeatureClass.Search(pSpatialFilter, false);
                IFeature pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null)
                {
                    IGeometry pShape = pFeature.Shape;
                    if (pShape is IPoint)
                    {
                        CompareVertex(pPoint, pShape as IPoint, ref pNearestVertex, ref dblMinDistance);
                    }
                    else if (pShape is IPointCollection)
                    {
                        // Polylines, polygons and multipoints all expose their vertices here;
                        // edges between vertices are not snapped to.
                        IPointCollection pPointCollection = pShape as IPointCollection;
                        for (int j = 0; j < pPointCollection.PointCount; j++)
                            CompareVertex(pPoint, pPointCollection.get_Point(j), ref pNearestVertex, ref dblMinDistance);
                    }
                    pFeature = pFeatureCursor.NextFeature();
                }
            }
            if (pNearestVertex == null)
                return false;

            // A fresh point is built, so the caller can move the result without touching the
            // source feature's shape.
            IPoint pHitPoint = new PointClass();
            pHitPoint.X = pNearestVertex.X;
            pHitPoint.Y = pNearestVertex.Y;
            // Z is copied only when the vertex has one; otherwise the result stays a 2D point.
            if (!double.IsNaN(pNearestVertex.Z))
            {
                (pHitPoint as IZAware).ZAware = true;
                pHitPoint.Z = pNearestVertex.Z;
            }
            pSnapEventArgs = new GeometrySnapEventArgs(pHitPoint);
            return true;
        }

        /// <summary>
        /// 结点比已找到的更近(且在容差内)时记下
        /// </summary>
        private static void CompareVertex(IPoint pPoint, IPoint pVertex, ref IPoint pNearestVertex, ref double dblMinDistance)
        {
            if (pVertex == null || pVertex.IsEmpty)
                return;
            double dx = pVertex.X - pPoint.X;
            double dy = pVertex.Y - pPoint.Y;
            // Planar distance from X and Y only; Z does not affect which vertex wins.
            double dblDistance = Math.Sqrt(dx * dx + dy * dy);
            // With <=, the last of several equally distant vertices wins, and a vertex exactly at
            // the tolerance still counts.
            if (dblDistance <= dblMinDistance)
            {
                dblMinDistance = dblDistance;
                pNearestVertex = pVertex;
            }
        }
    }
}
