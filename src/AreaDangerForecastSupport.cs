/*
 * Splits a mine boundary polygon along the contour lines of one depth taken from a depth raster,
 * then sorts the pieces into those at or above that depth and those below it.
 * CutAndClassCoalSeamByDepth runs the three steps in order. BuildDepthIsoLine extracts contour
 * polylines, CutPolygonToSomePolygonsByPolylines cuts the polygon with them, and
 * ClassPolygonByDepth samples the raster once per piece. The same raster layer is read twice, once
 * for contouring and once as a surface for sampling, and the class keeps no state between calls.
 */
using System;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.GeoAnalyst;
using ESRI.ArcGIS.Analyst3D;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 煤层底板突水危险性预测的几何操作支持
    /// </summary>
    public class AreaDangerForecastSupport
    {
        /// <summary>
        /// 用一系列折线分割一个多边形
        /// </summary>
        /// <param name="pPolygon"></param>
        /// <param name="pArrayPolylines"></param>
        /// <returns></returns>
        private IArray CutPolygonToSomePolygonsByPolylines(IPolygon pPolygon, IArray pArrayPolylines)
        {
            // pArrayPolygons collects the pieces from closed lines, pArrayClosePolygons holds the
            // closed-line areas clipped to the polygon, and pArrayInvalidPolylines holds the open
            // lines kept for cutting.
            IArray pArrayPolygons = new ArrayClass();
            IArray pArrayClosePolygons = new ArrayClass();
            IArray pArrayInvalidPolylines = new ArrayClass();

            GAPCommonUtil.MakePolygonTopoValid(pPolygon);
            ITopologicalOperator pTopo = pPolygon as ITopologicalOperator;
            IPolyline pPolylineBorder = pTopo.Boundary as IPolyline;//拷贝边界多边形的框架
            for (int i = 0; i < pArrayPolylines.Count; i++)//对这些折线循环操作
            {
                IPolyline pPolyline = pArrayPolylines.get_Element(i) as IPolyline;//取出一条折线
                ITopologicalOperator pTopoPolyline = pPolyline as ITopologicalOperator;
                // Giving each line the boundary's spatial reference and snapping it puts both
                // geometries on the same coordinate grid before they are intersected or cut.
                pPolyline.SpatialReference = pPolylineBorder.SpatialReference;//拷贝空间参考到当前折线
                pPolyline.SnapToSpatialReference();

                pTopo = pPolylineBorder as ITopologicalOperator;//然后用此折线切分边界多边形的框架 
                if (pPolyline.IsClosed)//如果此折线形成的环
                {
                    // A closed contour encloses an area, so it is turned into a polygon and
                    // intersected in 2D with the mine polygon, keeping only the part inside the
                    // boundary.
                    IPolygon pClosePolygon = GAPCommonUtil.ConvertClosedPolylineToPolygon(pPolyline, true);//把封闭线变为多边形
                    if (pClosePolygon != null)
                    {
                        pTopo = pClosePolygon as ITopologicalOperator;
                        pClosePolygon = pTopo.Intersect(pPolygon, esriGeometryDimension.esriGeometry2Dimension) as IPolygon;//两个polygon相交，维度2，得到交集，边界
                    }

                    if (pClosePolygon != null && !pClosePolygon.IsEmpty)
                    {
                        GAPCommonUtil.MakePolygonTopoValid(pClosePolygon);
                        pArrayClosePolygons.Add(pClosePolygon);
                    }
                }
                else//开放的折线
                {
                    pTopo = pPolylineBorder as ITopologicalOperator;
                    IPointCollection pPointCollection = pTopo.Intersect(pPolyline, esriGeometryDimension.esriGeometry0Dimension) as IPointCollection;//两个polyline相交，0维度，获得点
                    // An open line that crosses the boundary fewer than two times cannot divide
                    // the polygon. For example, a line that enters the boundary and ends inside it
                    // gives one point and is skipped.
                    if ((pPointCollection == null) || (pPointCollection.PointCount < 2))//保证至少和边界多边形有两个交点
                        continue;
                    pArrayInvalidPolylines.Add(pPolyline);
                }
            }

            IPolygon pPolygonLeft = pPolygon;//剩下的矿区多边形
            // Each clipped closed area becomes its own piece and is subtracted from the remainder,
            // so later cuts never overlap it. With areas A and B, the remainder becomes P − A − B.
            for (int i = 0; i < pArrayClosePolygons.Count; i++)
            {
                IPolygon pClosePolygon = pArrayClosePolygons.get_Element(i) as IPolygon;
                pArrayPolygons.Add(pClosePolygon);
                pTopo = pPolygonLeft as ITopologicalOperator;
                pPolygonLeft = pTopo.Difference(pClosePolygon) as IPolygon;
                GAPCommonUtil.MakePolygonTopoValid(pPolygonLeft);
            }
            IArray pArrayAllPolygons = new ArrayClass();
            pArrayAllPolygons.Add(pPolygonLeft);
            IArray pArray = new ArrayClass();
            // Each kept open line is applied to every current piece. The output of one pass
            // becomes the input of the next, so a piece can be split again by later lines.
            for (int i = 0; i < pArrayInvalidPolylines.Count; i++)
            {
                for (int j = 0; j < pArrayAllPolygons.Count; j++)
                {
                    IPolygon pPolygon1 = pArrayAllPolygons.get_Element(j) as IPolygon;
                    IPolyline pInvalidPolyline = pArrayInvalidPolylines.get_Element(i) as IPolyline;
                    pTopo = pPolygon1 as ITopologicalOperator;
                    IGeometry pPolygonLeft1 = new PolygonClass();//增加一个左面的多边形
                    IGeometry pPolygonRight1 = new PolygonClass();//增加一个右面的多边形
                    try
                    {
                        IRelationalOperator pRelation = pInvalidPolyline as IRelationalOperator;
                        // The cut is tried only where the line touches the piece. A piece passes
                        // through unchanged if either side of the cut is empty or the cut throws.
                        if (!pRelation.Disjoint(pPolygon1))
                        {
                            pTopo.Cut(pInvalidPolyline, out pPolygonRight1, out pPolygonLeft1);
                            if (pPolygonRight1 != null && !pPolygonRight1.IsEmpty && pPolygonLeft1 != null && !pPolygonLeft1.IsEmpty)
                            {
                                GAPCommonUtil.MakePolygonTopoValid(pPolygonRight1 as IPolygon);
                                GAPCommonUtil.MakePolygonTopoValid(pPolygonLeft1 as IPolygon);

                                pArray.Add(pPolygonRight1);
                                pArray.Add(pPolygonLeft1);
                            }
                            else
                            {
                                pArray.Add(pPolygon1);
                            }
                        }
                        else
                        {
                            pArray.Add(pPolygon1);
                        }
                    }
                    catch (Exception)
                    {
                        pArray.Add(pPolygon1);
                    }
                }
                pArrayAllPolygons = pArray; //赋值为新生成的多边形
                pArray = new ArrayClass();//创建新的数组
            }

            // The closed-area pieces and the cut remainder pieces are combined into one list
            // before the multipart pieces are split up.
            pArrayAllPolygons = GAPCommonUtil.UnionTwoArray(pArrayPolygons, pArrayAllPolygons);

            IArray pArrayPolygonFix = new ArrayClass();
            // Multipart results are split into one polygon per exterior ring, each keeping its
            // interior rings; a ring that is not a Ring geometry or is empty is dropped.
            for (int i = 0; i < pArrayAllPolygons.Count; i++)
            {
                IGeometryCollection pCollection = pArrayAllPolygons.get_Element(i) as IGeometryCollection;
                for (int j = 0; j < pCollection.GeometryCount; j++)
                {
                    if ((pCollection.get_Geometry(j) != null) && !pCollection.get_Geometry(j).IsEmpty && (pCollection.get_Geometry(j).GeometryType == esriGeometryType.esriGeometryRing) && ((IRing)pCollection.get_Geometry(j)).IsExterior)
                    {
                        IGeometryCollection pTargetCollection = new PolygonClass();
                        // Passing Type.Missing for the before and after index arguments appends
                        // the ring at the end.
                        object t1 = Type.Missing;
                        object t2 = Type.Missing;
                        pTargetCollection.AddGeometry(pCollection.get_Geometry(j), ref t1, ref t2);
                        // get_InteriorRingBag returns the holes that belong to this exterior ring,
                        // so each output polygon keeps its own holes.
                        IGeometryCollection pInteriorRings = ((IPolygon4)pCollection).get_InteriorRingBag((IRing)pCollection.get_Geometry(j)) as IGeometryCollection;
                        if (pInteriorRings != null)
                            pTargetCollection.AddGeometryCollection(pInteriorRings);
                        pArrayPolygonFix.Add(pTargetCollection);
                    }
                }
            }
            return pArrayPolygonFix;
        }

        /// <summary>
        /// 根据某个深度值，产生该深度值的等值线
        /// </summary>
        /// <param name="DepthValue">深度值</param>
        /// <param name="pDepthRasterLayer">带深度信息的栅格图层</param>
        /// <returns></returns>
        public IArray BuildDepthIsoLine(double DepthValue, IRasterLayer pDepthRasterLayer)
        {
            IArray pIsoLineArray = new ArrayClass();

            IGeoDataset pGeoDataSet = pDepthRasterLayer.Raster as IGeoDataset;
            ISurfaceOp pSurfaceOp = new RasterSurfaceOpClass();
            object zValue = null;
            zValue = DepthValue;
            // The contour interval is 10000 and the base is DepthValue, so lines appear only at
            // DepthValue plus multiples of 10000 that fall inside the raster's range. For example,
            // a depth of 500 on a raster spanning 200 to 900 yields only the 500 line.
            IGeoDataset pContourGeoDataSet = pSurfaceOp.Contour(pGeoDataSet, 10000, ref zValue);
            IFeatureClass pContourFeatureClass = pContourGeoDataSet as IFeatureClass;
            // A null filter reads every contour feature, and ShapeCopy gives each line its own
            // geometry, which can then be simplified and smoothed freely.
            IFeatureCursor pContourCursor = pContourFeatureClass.Search(null, false);
            IFeature pContourFeature = pContourCursor.NextFeature();
            while (pContourFeature != null)
            {
                IPolyline pLine = pContourFeature.ShapeCopy as IPolyline;
                if (pLine != null && !pLine.IsEmpty)
                {
                    ITopologicalOperator pTopo = pLine as ITopologicalOperator;
                    pTopo.Simplify();//等值线简化
                    // The argument to Smooth is the largest allowed offset from the original line,
                    // in map units.
                    pLine.Smooth(5);//等值线光滑
                    pIsoLineArray.Add(pLine);
                }
                pContourFeature = pContourCursor.NextFeature();
            }
            return pIsoLineArray;
        }

        /// <summary>
        /// Each piece is classed by one depth value compared with dblDepthValue. A tie, where the
        /// value equals the threshold, goes to the higher list.
        /// </summary>
        private void ClassPolygonByDepth(double dblDepthValue, IArray arrayPolygons, out IArray arrayHigherPolygons, out IArray arrayLowerPolygons, IRasterLayer pDepthRasterLayer)
        {
            arrayLowerPolygons = new ArrayClass();
            arrayHigherPolygons = new ArrayClass();

            IRasterSurface pRasterSurface = new RasterSurfaceClass();
            // Band index 0 means the surface reads the raster's first band.
            pRasterSurface.PutRaster(pDepthRasterLayer.Raster, 0); //将深度栅格加载到RasterSurface类中
            ISurface pSurface = pRasterSurface as ISurface;
            for (int i = 0; i < arrayPolygons.Count; i++)
            {
                IPolygon pPolygon = arrayPolygons.get_Element(i) as IPolygon;
                GAPCommonUtil.MakePolygonTopoValid(pPolygon);
                try
                {
                    IArea pArea = pPolygon as IArea;
                    // The label point lies inside the polygon, so the sample is taken on the piece
                    // itself.
                    IPoint pCenterPoint = pArea.LabelPoint;//多边形的标注点
                    double dblValue = pSurface.get_Z(pCenterPoint.X, pCenterPoint.Y);
                    if (dblValue >= dblDepthValue)
                    {
                        arrayHigherPolygons.Add(pPolygon);
                    }
                    else
                    {
                        arrayLowerPolygons.Add(pPolygon);
                    }
                }
                catch (Exception)
                {
                    // When sampling at the label point throws, this fallback runs instead. It
                    // buffers the first vertex by 200 units, clips the piece to that buffer,
                    // interpolates Z at the vertices and averages them. For example, Z values of
                    // 480, 500 and 520 give 500, which counts as higher for a threshold of 500. An
                    // exception raised in this block is not caught and leaves the method.
                    IPointCollection pPointCollection = pPolygon as IPointCollection;
                    IPoint pPoint = pPointCollection.get_Point(0);

                    ITopologicalOperator pTopo = pPoint as ITopologicalOperator;
                    IPolygon pExtentPolygon = pTopo.Buffer(200) as IPolygon;
                    pTopo = pExtentPolygon as ITopologicalOperator;
                    IPolygon pPolygon1 = pTopo.Intersect(pPolygon, esriGeometryDimension.esriGeometry2Dimension) as IPolygon;
                    GAPCommonUtil.MakePolygonTopoValid(pPolygon1);
                    IGeometry pRastersPolygon;
                    pSurface.InterpolateShapeVertices(pPolygon1, out pRastersPolygon);
                    pPointCollection = pRastersPolygon as IPointCollection;
                    double dblTotal = 0;
                    for (int j = 0; j < pPointCollection.PointCount; j++)
                    {
                        dblTotal += pPointCollection.get_Point(j).Z;
                    }
                    double dblValue = dblTotal / pPointCollection.PointCount;
                    if (dblValue >= dblDepthValue)
                    {
                        arrayHigherPolygons.Add(pPolygon);
                    }
                    else
                    {
                        arrayLowerPolygons.Add(pPolygon);
                    }
                }
            }
        }

        /// <summary>
        /// The public entry point. Both out arrays are always assigned by ClassPolygonByDepth, and
        /// they are empty if no pieces come through.
        /// </summary>
        public void CutAndClassCoalSeamByDepth(double dblDepthValue, IPolygon pMineBorder, out IArray arrayHigherPolygons, out IArray arrayLowerPolygons, IRasterLayer pDepthRasterLayer)
        {
            IArray arrayIsoLines = BuildDepthIsoLine(dblDepthValue, pDepthRasterLayer);
            IArray arrayPolygon = CutPolygonToSomePolygonsByPolylines(pMineBorder, arrayIsoLines);
            ClassPolygonByDepth(dblDepthValue, arrayPolygon, out arrayHigherPolygons, out arrayLowerPolygons, pDepthRasterLayer);
        }
    }
}
