/*
 * Splits each polygon of the coal seam's cell layer into pieces along contour lines, then either
 * flags every piece as inside or outside a value range or gives it a running class number, and can
 * write the pieces to a fill layer. Contours come either from the gas value builder, which this
 * class creates once and keeps for its whole life, or from the depth raster through
 * BuildDepthIsoLine. ExectuIsoLineFill and ExecuteDepthIsoLineFill both walk every cell feature
 * and pass it to ExecuteGeoCellIsoLineFill. That method gathers the lines, cuts the cell with
 * CutPolygonToSomePolygonsByPolylines, splits multipart results into single outer-ring polygons
 * and votes over the builder's grid nodes. Because the builder and its contour list are cached on
 * the instance, the bounds used on the first cell decide the contours that every later cell sees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.GeoAnalyst;
using ESRI.ArcGIS.Geodatabase;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using IXVOTEC.MSRP.GGMS.IsolineBuilder;
using ESRI.ArcGIS.Display;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public class IsoLineFillExecutor
    {
        /// <summary>
        /// Fill settings read by every method: range type, the IsoValueFrom and IsoValueTo bounds,
        /// value type, forecast options, coal seam code and the classification flag.
        /// BuildDepthIsoLine replaces it with its argument.
        /// </summary>
        private IsoLineFillInitInfo m_pIsoLineFillInitInfo = null;

        /// <summary>
        /// Created on first use by CreateGasValueIsoLines and then reused. Its
        /// GridDataNodeValueInfos grid supplies the nodes for the in-range vote, so
        /// ExecuteGeoCellIsoLineFill makes sure it exists before it votes.
        /// </summary>
        private GasValuesDirectIsolineBuilder m_pGasValueIsolineBuilder = null;

        /// <summary>
        /// Contours keyed by contour value, each value holding one or more result lines. Filled
        /// only when the builder is first created.
        /// </summary>
        private SortedList<double, List<IsolineResultInfo>> m_pIsolineResultInfoCollection = null;

        /// <summary>
        /// Result list from the latest ExectuIsoLineFill or ExecuteDepthIsoLineFill run. It stays
        /// null until one of them has run.
        /// </summary>
        private List<IsoLineFillResultInfo> m_pListIsoLineFillResultInfo = null;

        /// <summary>
        /// Layer whose polygons are cut. Only the first constructor looks it up.
        /// </summary>
        private IFeatureLayer m_pGeoCellFatureLayer = null;

        private IFeatureLayer m_pIsoLineFeatureLayer = null;

        /// <summary>
        /// Target layer for saved fill polygons. Only the GasPFill case of the first constructor
        /// looks it up, and both the delete step and SaveIsoLineFillResultToFeatureLayer write to
        /// it.
        /// </summary>
        private IFeatureLayer m_pIsoLineFillFeatureLayer = null;

        /// <summary>
        /// Top-floor depth raster that ExecuteDepthIsoLineFill contours. Only the DepthFill case
        /// looks it up.
        /// </summary>
        private IRasterLayer m_pDepthRasterLayer = null;

        /// <summary>
        /// Used to find layers by name and, cast to IActiveView, as the surface on which lines are
        /// drawn as graphics.
        /// </summary>
        private IMap m_pMap = null;

        /// <summary>
        /// Written to the UserID field of saved features and used to delete this user's earlier
        /// rows. The second constructor leaves it empty.
        /// </summary>
        private string m_UserLoginID = "";

        private string m_MineCode = "";

        /// <summary>
        /// Stores the settings and resolves the layers by full name. Each name is built from the
        /// layer kind, the coal seam code, the geometry type and the dataset type.
        /// </summary>
        public IsoLineFillExecutor(IsoLineFillInitInfo pIsoLineFillInitInfo, string MineCode,IMap pMap, string UserLoginID)
        {
            m_UserLoginID = UserLoginID;

            m_pMap = pMap;

            m_MineCode = MineCode;

            m_pIsoLineFillInitInfo = pIsoLineFillInitInfo;

            m_pGeoCellFatureLayer = SdeGDBManager.FindFeatureLayerByNameFromMap(pMap, ZipClassName.GetLayerFullName(EnumLayerName.LayerNameGeoCell, pIsoLineFillInitInfo.CoalSeamCode, EnumGeometryType.Polygon, EnumLayerDataSetType.GeoDataBase));

            // Picks the extra layers per fill type. GasPFill gets the isoline and fill layers,
            // GasCFill gets only the isoline layer, GasRFill gets none, and DepthFill gets only
            // the depth raster.
            switch(m_pIsoLineFillInitInfo.FillValueType)
            {
                case EnumFillValueType.GasPFill:
                    m_pIsoLineFeatureLayer = SdeGDBManager.FindFeatureLayerByNameFromMap(pMap, ZipClassName.GetLayerFullName(EnumLayerName.LayerNameGasPressureIsoline, pIsoLineFillInitInfo.CoalSeamCode, EnumGeometryType.PolyLine, EnumLayerDataSetType.GeoDataBase));

                    m_pIsoLineFillFeatureLayer = SdeGDBManager.FindFeatureLayerByNameFromMap(pMap, ZipClassName.GetLayerFullName(EnumLayerName.LayerNameGasPressureIsoFill, pIsoLineFillInitInfo.CoalSeamCode, EnumGeometryType.Polygon, EnumLayerDataSetType.GeoDataBase));

                    break;
                case EnumFillValueType.GasCFill:
                     m_pIsoLineFeatureLayer = SdeGDBManager.FindFeatureLayerByNameFromMap(pMap, ZipClassName.GetLayerFullName(EnumLayerName.LayerNameGasContentIsoline, pIsoLineFillInitInfo.CoalSeamCode, EnumGeometryType.PolyLine, EnumLayerDataSetType.GeoDataBase));
                    break;
                case EnumFillValueType.GasRFill:                    
                    break;
                case EnumFillValueType.DepthFill:
                    m_pDepthRasterLayer = SdeGDBManager.FindRasterLayerByNameFromMap(pMap, ZipClassName.GetLayerFullName(EnumLayerName.LayerNameCoalSeamTopFloorDepth, pIsoLineFillInitInfo.CoalSeamCode, EnumGeometryType.RasterBand, EnumLayerDataSetType.GeoDataBase));
                    break;
            }
        }

        /// <summary>
        /// Lighter constructor that finds no layers. It builds default settings: zero bounds,
        /// MoreThanSomeValue, DepthFill, no forecast method and classification off. The cell layer
        /// and depth raster stay null, so with this instance only BuildDepthIsoLine, which takes
        /// its raster as an argument, has what it needs.
        /// </summary>
        public IsoLineFillExecutor(IMap pMap, string CoalSeamCode,string MineCode)
        {
            m_pMap = pMap;
            m_MineCode = MineCode;

            m_pIsoLineFillInitInfo = new IsoLineFillInitInfo(0, 0, EnumFillRangeType.MoreThanSomeValue, EnumFillValueType.DepthFill, EnumGasValueForecastMethod.None, EnumGAPGasValueForecastState.OriginalState, CoalSeamCode, false);
        }

        /// <summary>
        /// Runs the fill over every cell and returns all pieces in cell order. When
        /// IsSaveToFeatureLayer is true, it also replaces the user's rows in the fill layer inside
        /// an edit session.
        /// </summary>
        public List<IsoLineFillResultInfo> ExectuIsoLineFill(bool IsSaveToFeatureLayer)
        {
            List<IsoLineFillResultInfo> ReslutList = new List<IsoLineFillResultInfo>();
            // A null filter returns every cell. Passing false requests a non-recycling cursor, so
            // each feature handed to ExecuteGeoCellIsoLineFill and stored with its results is a
            // separate object.
            IFeatureCursor pFeatureCursor = m_pGeoCellFatureLayer.FeatureClass.Search(null,false);
            IFeature pGeoCellFeature = pFeatureCursor.NextFeature();
            // Counter shared across all cells, not reset per cell, so class numbers are unique
            // over the layer. For example, a first cell giving 3 pieces gets 0, 1 and 2, and a
            // second cell giving 2 pieces gets 3 and 4.
            int classification = 0;
            while (pGeoCellFeature != null)
            {
                IPolygon pGeoCellPolygon = pGeoCellFeature.ShapeCopy as IPolygon;

                // Passed with the force flag false. For gas fill types ExecuteGeoCellIsoLineFill
                // discards this array and builds gas contours instead. For a DepthFill setup the
                // empty array is used as is, so each cell comes back as one piece covering the
                // whole cell.
                IArray pTmpIsoLineArray = new ESRI.ArcGIS.esriSystem.ArrayClass();

                List<IsoLineFillResultInfo> lstIsoLineFillResultInfo = ExecuteGeoCellIsoLineFill(pGeoCellFeature, pTmpIsoLineArray,false);

                for (int i = 0; i < lstIsoLineFillResultInfo.Count; i++)
                {
                    // Overwrites the placeholder class 0 that ExecuteGeoCellIsoLineFill puts on
                    // every piece in classification mode.
                    if (m_pIsoLineFillInitInfo.IsClassification == true)
                    {
                        lstIsoLineFillResultInfo[i].FillClassification = classification;
                    }
                    ReslutList.Add(lstIsoLineFillResultInfo[i]);

                    classification ++;
                }

                pGeoCellFeature = pFeatureCursor.NextFeature();
            }

            // Stored before saving, so the property holds the results even if the save below
            // throws.
            m_pListIsoLineFillResultInfo = ReslutList;

            if (IsSaveToFeatureLayer == true)
            {
                // Editing is started without undo/redo only when no session is open. The closing
                // block checks only IsBeingEdited, so it also stops and saves a session that was
                // already open before this call.
                IWorkspaceEdit pWorkspaceEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;

                if (pWorkspaceEdit.IsBeingEdited() == false)
                {
                    pWorkspaceEdit.StartEditing(false);

                    pWorkspaceEdit.StartEditOperation();
                }

                // Doubles each single quote so the ID stays one SQL string literal; for example,
                // ab'c becomes USERID='ab''c'. A null ID is treated as empty.
                string whereUserNameStr = "USERID='" + (m_UserLoginID ?? "").Replace("'", "''") + "'";

                // Deleting this user's earlier rows first makes each saved run replace that user's
                // previous fill rather than add to it.
                GAPCommonUtil.DeleteFeatuerFormFeatureClassByFilter(m_pIsoLineFillFeatureLayer, whereUserNameStr);

                SaveIsoLineFillResultToFeatureLayer(ReslutList);

                if (pWorkspaceEdit.IsBeingEdited() == true)
                {
                    pWorkspaceEdit.StopEditOperation();

                    // Passing true to StopEditing saves the deletions and the new features.
                    pWorkspaceEdit.StopEditing(true);
                }           
            }

            return ReslutList;
        }

        /// <summary>
        /// Contours the depth raster at the range bound or bounds and returns the smoothed
        /// polylines. Each line is also drawn on the map. The settings argument becomes the
        /// instance's settings.
        /// </summary>
        public IArray BuildDepthIsoLine(IsoLineFillInitInfo pIsoLineFillInitInfo,IRasterLayer pDepthRasterLayer)
        {
            m_pIsoLineFillInitInfo = pIsoLineFillInitInfo;

            IArray ReslutList = new ESRI.ArcGIS.esriSystem.ArrayClass();

            IGeoDataset pGeoDataSet = pDepthRasterLayer.Raster as IGeoDataset;

            // ISurfaceOp.Contour returns a feature class of lines at the base value passed by
            // reference and at steps of the interval, here 1000, from it within the raster's
            // range. For example, a base of 350 gives 350, 1350 and so on.
            ISurfaceOp pISurfaceOp = new RasterSurfaceOpClass();

            switch (pIsoLineFillInitInfo.FillRangeType)
            {
                // LessThanSomeValue contours at IsoValueFrom. MoreThanSomeValue contours at
                // IsoValueTo. BetweenInSomeValue runs the same steps twice, at IsoValueFrom and
                // then at IsoValueTo, and appends both sets of lines to one array.
                case EnumFillRangeType.LessThanSomeValue:
                    object pFirstNull = null;

                    pFirstNull =  pIsoLineFillInitInfo.IsoValueFrom;

                    IGeoDataset pIsoLineGeoDataSet = pISurfaceOp.Contour(pGeoDataSet, 1000, ref pFirstNull);

                    IFeatureClass pIsoLineFeatureClass = pIsoLineGeoDataSet as IFeatureClass;

                    IFeatureCursor pIsoLineTempFeatureCursor = pIsoLineFeatureClass.Search(null,false);

                    IFeature pIsoLineTempPolylineFeature = pIsoLineTempFeatureCursor.NextFeature();

                    while (pIsoLineTempPolylineFeature != null)
                    {
                        // ShapeCopy gives a separate geometry, so simplifying and smoothing do not
                        // touch the contour feature class. Null or empty shapes are skipped.
                        IPolyline pIsoLinePolyline = pIsoLineTempPolylineFeature.ShapeCopy as IPolyline;

                        if (pIsoLinePolyline != null && !pIsoLinePolyline.IsEmpty)
                        {
                            ITopologicalOperator pISimply = pIsoLinePolyline as ITopologicalOperator;

                            // Simplify makes the line topologically correct before Smooth(0.1)
                            // turns it into curves that deviate from the original by at most 0.1
                            // map units.
                            pISimply.Simplify();

                            pIsoLinePolyline.Smooth(0.1);

                            // Shows the line on the map view. The line itself is added to the
                            // result unchanged by drawing.
                            MSRPAoMapUtil.DrawGraphic(m_pMap as IActiveView, pIsoLinePolyline);                           

                            ReslutList.Add(pIsoLinePolyline);
                        }

                        pIsoLineTempPolylineFeature = pIsoLineTempFeatureCursor.NextFeature();
                    }

                    break;
                case EnumFillRangeType.MoreThanSomeValue:
                    pFirstNull = null;

                    pFirstNull = pIsoLineFillInitInfo.IsoValueTo;

                    pIsoLineGeoDataSet = pISurfaceOp.Contour(pGeoDataSet, 1000, ref pFirstNull);

                    pIsoLineFeatureClass = pIsoLineGeoDataSet as IFeatureClass;

                    pIsoLineTempFeatureCursor = pIsoLineFeatureClass.Search(null, false);

                    pIsoLineTempPolylineFeature = pIsoLineTempFeatureCursor.NextFeature();

                    while (pIsoLineTempPolylineFeature != null)
                    {
                        IPolyline pIsoLinePolyline = pIsoLineTempPolylineFeature.ShapeCopy as IPolyline;

                        if (pIsoLinePolyline != null && !pIsoLinePolyline.IsEmpty)
                        {
                            ITopologicalOperator pISimply = pIsoLinePolyline as ITopologicalOperator;

                            pISimply.Simplify();

                            pIsoLinePolyline.Smooth(0.1);

                            MSRPAoMapUtil.DrawGraphic(m_pMap as IActiveView, pIsoLinePolyline);    

                            ReslutList.Add(pIsoLinePolyline);
                        }

                        pIsoLineTempPolylineFeature = pIsoLineTempFeatureCursor.NextFeature();
                    }                  

                    break;
                case EnumFillRangeType.BetweenInSomeValue:
                    pFirstNull = null;

                    pFirstNull = pIsoLineFillInitInfo.IsoValueFrom;

                    pIsoLineGeoDataSet = pISurfaceOp.Contour(pGeoDataSet, 1000, ref pFirstNull);

                    pIsoLineFeatureClass = pIsoLineGeoDataSet as IFeatureClass;

                    pIsoLineTempFeatureCursor = pIsoLineFeatureClass.Search(null, false);

                    pIsoLineTempPolylineFeature = pIsoLineTempFeatureCursor.NextFeature();

                    while (pIsoLineTempPolylineFeature != null)
                    {
                        IPolyline pIsoLinePolyline = pIsoLineTempPolylineFeature.ShapeCopy as IPolyline;

                        if (pIsoLinePolyline != null && !pIsoLinePolyline.IsEmpty)
                        {
                            ITopologicalOperator pISimply = pIsoLinePolyline as ITopologicalOperator;

                            pISimply.Simplify();

                            pIsoLinePolyline.Smooth(0.1);

                            MSRPAoMapUtil.DrawGraphic(m_pMap as IActiveView, pIsoLinePolyline);

                            ReslutList.Add(pIsoLinePolyline);
                        }

                        pIsoLineTempPolylineFeature = pIsoLineTempFeatureCursor.NextFeature();
                    }

                    // Second pass of the between case, reusing the same operator with the upper
                    // bound as base.
                    pFirstNull = pIsoLineFillInitInfo.IsoValueTo;

                    pIsoLineGeoDataSet = pISurfaceOp.Contour(pGeoDataSet, 1000, ref pFirstNull);

                    pIsoLineFeatureClass = pIsoLineGeoDataSet as IFeatureClass;

                    pIsoLineTempFeatureCursor = pIsoLineFeatureClass.Search(null, false);

                    pIsoLineTempPolylineFeature = pIsoLineTempFeatureCursor.NextFeature();

                    while (pIsoLineTempPolylineFeature != null)
                    {
                        IPolyline pIsoLinePolyline = pIsoLineTempPolylineFeature.ShapeCopy as IPolyline;

                        if (pIsoLinePolyline != null && !pIsoLinePolyline.IsEmpty)
                        {
                            ITopologicalOperator pISimply = pIsoLinePolyline as ITopologicalOperator;

                            pISimply.Simplify();

                            pIsoLinePolyline.Smooth(0.1);

                            MSRPAoMapUtil.DrawGraphic(m_pMap as IActiveView, pIsoLinePolyline);

                            ReslutList.Add(pIsoLinePolyline);
                        }

                        pIsoLineTempPolylineFeature = pIsoLineTempFeatureCursor.NextFeature();
                    }                 
                    break;
            }

            return ReslutList;
        }

        /// <summary>
        /// Depth path: contours the depth raster once, then cuts and votes every cell with those
        /// lines. It needs the first constructor with a DepthFill setup, since that is the only
        /// case that finds the raster. Unlike ExectuIsoLineFill, it assigns no class numbers.
        /// </summary>
        public List<IsoLineFillResultInfo> ExecuteDepthIsoLineFill()
        {
            List<IsoLineFillResultInfo> ReslutList = new List<IsoLineFillResultInfo>();

            IArray pArrayIsoline = BuildDepthIsoLine(m_pIsoLineFillInitInfo, m_pDepthRasterLayer);

            IFeatureCursor pFeatureCursor = m_pGeoCellFatureLayer.FeatureClass.Search(null, false);

            IFeature pGeoCellFeature = pFeatureCursor.NextFeature();

            while (pGeoCellFeature != null)
            {
                // The force flag true keeps the raster lines passed in and makes the vote compare
                // node Depth instead of node Value.
                List<IsoLineFillResultInfo> lstIsoLineFillResultInfo = ExecuteGeoCellIsoLineFill(pGeoCellFeature, pArrayIsoline,true);

                for (int i = 0; i < lstIsoLineFillResultInfo.Count; i++)
                {
                    ReslutList.Add(lstIsoLineFillResultInfo[i]);
                }

                pGeoCellFeature = pFeatureCursor.NextFeature();
            }

            m_pListIsoLineFillResultInfo = ReslutList;

            return ReslutList;
        }

        /// <summary>
        /// Results of the latest run, or null before any run.
        /// </summary>
        public List<IsoLineFillResultInfo> ListIsoLineFillResultInfo
        {
            get
            {
                return m_pListIsoLineFillResultInfo;
            }
        }

        /// <summary>
        /// The cached builder, or null until the first gas contour build or first vote.
        /// </summary>
        public GasValuesDirectIsolineBuilder GasValueIsolineBuilder
        {
            get
            {
                return m_pGasValueIsolineBuilder;
            }
        }

        /// <summary>
        /// The first call makes the builder, which samples the rule grid (depth and value at each node, kept for
        /// the node vote) and contours the whole seam at the bounds; later calls return the same contours.
        /// </summary>
        private SortedList<double, List<IsolineResultInfo>> CreateGasValueIsoLines(IsoLineBuildInitInfo pIsoLineBuildInitInfo)
        {
            // The build settings only matter on the first call, because every later call returns
            // the collection built then, whatever it is passed.
            if (m_pGasValueIsolineBuilder == null)
            {
                m_pGasValueIsolineBuilder = new GasValuesDirectIsolineBuilder(pIsoLineBuildInitInfo.CoalSeamCode, null);

                m_pIsolineResultInfoCollection = m_pGasValueIsolineBuilder.CreateIsoLine(pIsoLineBuildInitInfo);
            }

            return m_pIsolineResultInfoCollection;
        }

        /// <summary>
        /// Splits a polygon into pieces in three steps. First, each closed line becomes a region
        /// clipped to the polygon. Next, those regions are subtracted to get the remainder. Then
        /// open lines that cross the boundary at least twice cut the remainder repeatedly. The
        /// result is the regions plus the cut pieces.
        /// </summary>
        private IArray CutPolygonToSomePolygonsByPolylines(IPolygon pPolygon, IArray pArrayPolylines)
        {
            IArray pResultPolygonArray = new ESRI.ArcGIS.esriSystem.ArrayClass();

            IArray pTmpPolygonArray = new ESRI.ArcGIS.esriSystem.ArrayClass();       

            IArray pTmpIsolineArray = new ESRI.ArcGIS.esriSystem.ArrayClass(); ;  

            // Repairs the cell's topology before its boundary is taken and used in intersections
            // below.
            GAPCommonUtil.MakePolygonTopoValid(pPolygon);

            ITopologicalOperator pTopologicalOperator = pPolygon as ITopologicalOperator;

            IPolyline pPolygonBoundary = pTopologicalOperator.Boundary as IPolyline;

            for (int i = 0; i < pArrayPolylines.Count; i++)
            {
               IPolyline pCalculatePolyline = pArrayPolylines.get_Element(i) as IPolyline;

               // Draws every candidate line, including ones that are later dropped.
               MSRPAoMapUtil.DrawGraphic(m_pMap as IActiveView, pCalculatePolyline);

               ITopologicalOperator pITopo = pCalculatePolyline as ITopologicalOperator;

               // Gives the line the cell's spatial reference and snaps it to that grid, so
               // intersect and cut work on coordinates at the same precision as the cell.
               ISpatialReference pSpatialReference = pPolygonBoundary.SpatialReference;

               pCalculatePolyline.SpatialReference = pSpatialReference;

               pCalculatePolyline.SnapToSpatialReference();

                pTopologicalOperator = pPolygonBoundary as ITopologicalOperator;

                // A closed line encloses an area, so it becomes a polygon intersected with the
                // cell. The region is kept only if some of it lies inside the cell.
                if (pCalculatePolyline.IsClosed == true)
                {
                    IPolygon pTmpPolygon = GAPCommonUtil.ConvertClosedPolylineToPolygon(pCalculatePolyline, true);

                    if (pTmpPolygon != null)
                    {
                        pTopologicalOperator = pTmpPolygon as ITopologicalOperator;

                        pTmpPolygon = pTopologicalOperator.Intersect(pPolygon, esriGeometryDimension.esriGeometry2Dimension) as IPolygon;
                    }
                    
                    if (pTmpPolygon != null && !pTmpPolygon.IsEmpty)
                    {
                        GAPCommonUtil.MakePolygonTopoValid(pTmpPolygon);

                        pTmpPolygonArray.Add(pTmpPolygon);
                    }
                }
                else
                {
                    pTopologicalOperator = pPolygonBoundary as ITopologicalOperator;

                    // An open line meeting the boundary once or not at all cannot split the cell
                    // in two, so only lines with two or more boundary crossings are kept for
                    // cutting.
                    IPointCollection pIntersectPoints = pTopologicalOperator.Intersect(pCalculatePolyline, esriGeometryDimension.esriGeometry0Dimension) as IPointCollection;

                    if (pIntersectPoints != null &&pIntersectPoints.PointCount >= 2)
                    {
                        pTmpIsolineArray.Add(pCalculatePolyline);
                    }                
                }                
            }

            // Subtracts each closed-line region from the cell in turn. For example, two separate
            // rings A and B inside a cell give pieces A, B and the cell minus A minus B.
            IPolygon pCileperPolygon = pPolygon;          

            for (int i = 0; i < pTmpPolygonArray.Count; i++)
            {
                IPolygon pTmp = pTmpPolygonArray.get_Element(i) as IPolygon;
                
                pResultPolygonArray.Add(pTmp);

                pTopologicalOperator = pCileperPolygon as ITopologicalOperator;

                pCileperPolygon = pTopologicalOperator.Difference(pTmp) as IPolygon;

                GAPCommonUtil.MakePolygonTopoValid(pCileperPolygon);
            }

            // The working set starts as the remainder. Each open line is then applied to every
            // piece in the set, and the new set replaces the old one before the next line.
            IArray pTmpPolygonArraySec = new ESRI.ArcGIS.esriSystem.ArrayClass();

            pTmpPolygonArraySec .Add(pCileperPolygon);

            IArray pTmpPolygonArrayThi = new ESRI.ArcGIS.esriSystem.ArrayClass();

            for (int i = 0; i < pTmpIsolineArray.Count; i++)
            {
                for (int j = 0; j < pTmpPolygonArraySec.Count; j++)
                {
                    IPolygon pTmpPolygon = pTmpPolygonArraySec.get_Element(j) as IPolygon;

                    IPolyline pTmpPolyline = pTmpIsolineArray.get_Element(i) as IPolyline;

                    pTopologicalOperator = pTmpPolygon as ITopologicalOperator;

                    // Placeholders only. Cut replaces both through its out parameters.
                    IGeometry pTmpOutPutGeometry = new PolygonClass();

                    IGeometry pTmpOutPutGeometry2 = new PolygonClass();

                    try
                    {
                        IRelationalOperator pRelOpe = pTmpPolyline as IRelationalOperator;

                        if (pRelOpe.Disjoint(pTmpPolygon) == false)
                        {
                            pTopologicalOperator.Cut(pTmpPolyline, out pTmpOutPutGeometry2, out pTmpOutPutGeometry);

                            // Both sides must be non-empty for a real split. A line that only
                            // grazes the piece leaves it whole, and so does an exception from Cut,
                            // caught below.
                            if (pTmpOutPutGeometry2 != null && !pTmpOutPutGeometry2.IsEmpty && pTmpOutPutGeometry != null && !pTmpOutPutGeometry.IsEmpty)
                            {
                                GAPCommonUtil.MakePolygonTopoValid(pTmpOutPutGeometry2 as IPolygon);
                                GAPCommonUtil.MakePolygonTopoValid(pTmpOutPutGeometry as IPolygon);

                                pTmpPolygonArrayThi.Add(pTmpOutPutGeometry2);
                                pTmpPolygonArrayThi.Add(pTmpOutPutGeometry);
                            }
                            else
                            {
                                pTmpPolygonArrayThi.Add(pTmpPolygon);
                            }
                        }
                        else
                        {
                            pTmpPolygonArrayThi.Add(pTmpPolygon);
                        }
                    }
                    catch (Exception ex)
                    {
                        pTmpPolygonArrayThi.Add(pTmpPolygon);
                    }



                }

                // The pieces after this line become the input for the next line.
                pTmpPolygonArraySec = pTmpPolygonArrayThi;

                pTmpPolygonArrayThi = new ESRI.ArcGIS.esriSystem.ArrayClass();
            }

            // GAPCommonUtil.UnionTwoArray merges the closed-line regions with the pieces cut from
            // the remainder to form the final list.
            pResultPolygonArray = GAPCommonUtil.UnionTwoArray(pResultPolygonArray, pTmpPolygonArraySec);

            return pResultPolygonArray;
        }

        /// <summary>
        /// Splits one cell by contour lines and returns one result per outer-ring piece. When
        /// classifying, each piece is returned with class 0 and the caller numbers it. Otherwise
        /// each piece is flagged in or out of range by a majority vote of grid nodes. For non-depth
        /// fills, unless IsForceCreateDepthIsoline is true, the passed line array is ignored and
        /// rebuilt from gas contours at the range bounds.
        /// </summary>
        public List<IsoLineFillResultInfo> ExecuteGeoCellIsoLineFill(IFeature pGeoCellFeature, IArray pArrayIsoline, bool IsForceCreateDepthIsoline)
        {
            List<IsoLineFillResultInfo> ReslutList = new List<IsoLineFillResultInfo>();

            // A copy of the cell shape, so cutting never changes the stored feature.
            IPolygon pGeoCellPolygon = pGeoCellFeature.ShapeCopy as IPolygon;               

            // For gas fills without the force flag, the lines come from the cached gas builder.
            // Otherwise the passed lines are used as given.
            if (m_pIsoLineFillInitInfo.FillValueType != EnumFillValueType.DepthFill  && IsForceCreateDepthIsoline ==false )
            {
                pArrayIsoline = new ESRI.ArcGIS.esriSystem.ArrayClass();

                switch (m_pIsoLineFillInitInfo.FillRangeType)
                {
                    case EnumFillRangeType.LessThanSomeValue:
                        switch (m_pIsoLineFillInitInfo.FillValueType)
                        {
                            case EnumFillValueType.GasPFill:
                                // Asks for contours at IsoValueFrom only, with a step of 1000. The
                                // step only adds levels 1000 apart if the builder produces more
                                // than the bound itself.
                                IsoLineBuildInitInfo pIsoLineBuildInitInfoFrom = new IsoLineBuildInitInfo(m_pIsoLineFillInitInfo.IsoValueFrom, m_pIsoLineFillInitInfo.IsoValueFrom, 1000, EnumGasValueType.GasPressure, m_pIsoLineFillInitInfo.EnumGasValueForecastMethod, m_pIsoLineFillInitInfo.EnumGAPGasValueForecastState, m_pIsoLineFillInitInfo.CoalSeamCode,false);

                                SortedList<double, List<IXVOTEC.MSRP.GGMS.IsolineBuilder.IsolineResultInfo>> pIsolineResultInfoTmpCollection = CreateGasValueIsoLines(pIsoLineBuildInitInfoFrom);

                                // The SortedList indexer throws KeyNotFoundException if the cached
                                // collection has no contour at exactly IsoValueFrom. That can
                                // happen when the builder was first built for other bounds.
                                List<IsolineResultInfo> pIsolineResultInfoFromTmp = pIsolineResultInfoTmpCollection[m_pIsoLineFillInitInfo.IsoValueFrom];

                                for (int i = 0; i < pIsolineResultInfoFromTmp.Count; i++)
                                {
                                    IsolineResultInfo pTmpIsoLineResultInfo = pIsolineResultInfoFromTmp[i];

                                    pArrayIsoline.Add(pTmpIsoLineResultInfo.ResultLine);
                                }

                                break;
                            case EnumFillValueType.GasCFill:
                                IsoLineBuildInitInfo pIsoLineBuildInitInfoFromCc = new IsoLineBuildInitInfo(m_pIsoLineFillInitInfo.IsoValueFrom, m_pIsoLineFillInitInfo.IsoValueFrom, 1000, EnumGasValueType.GasContent, m_pIsoLineFillInitInfo.EnumGasValueForecastMethod, m_pIsoLineFillInitInfo.EnumGAPGasValueForecastState, m_pIsoLineFillInitInfo.CoalSeamCode, false);

                                List<IsolineResultInfo> pIsolineResultInfoFromTmpCc = CreateGasValueIsoLines(pIsoLineBuildInitInfoFromCc)[m_pIsoLineFillInitInfo.IsoValueFrom];

                                for (int i = 0; i < pIsolineResultInfoFromTmpCc.Count; i++)
                                {
                                    IsolineResultInfo pTmpIsoLineResultInfo = pIsolineResultInfoFromTmpCc[i];

                                    pArrayIsoline.Add(pTmpIsoLineResultInfo.ResultLine);
                                }

                                break;
                            case EnumFillValueType.GasRFill:
                                IsoLineBuildInitInfo pIsoLineBuildInitInfoFromRc = new IsoLineBuildInitInfo(m_pIsoLineFillInitInfo.IsoValueFrom, m_pIsoLineFillInitInfo.IsoValueFrom, 1000, EnumGasValueType.GasRush, m_pIsoLineFillInitInfo.EnumGasValueForecastMethod, m_pIsoLineFillInitInfo.EnumGAPGasValueForecastState, m_pIsoLineFillInitInfo.CoalSeamCode, false);

                                List<IsolineResultInfo> pIsolineResultInfoFromTmpRc = CreateGasValueIsoLines(pIsoLineBuildInitInfoFromRc)[m_pIsoLineFillInitInfo.IsoValueFrom];

                                for (int i = 0; i < pIsolineResultInfoFromTmpRc.Count; i++)
                                {
                                    IsolineResultInfo pTmpIsoLineResultInfo = pIsolineResultInfoFromTmpRc[i];

                                    pArrayIsoline.Add(pTmpIsoLineResultInfo.ResultLine);
                                }

                                break;
                        }
                        break;
                    case EnumFillRangeType.MoreThanSomeValue:
                        switch (m_pIsoLineFillInitInfo.FillValueType)
                        {
                            case EnumFillValueType.GasPFill:
                                // MoreThanSomeValue uses IsoValueTo as its single contour level,
                                // matching the MoreThan test in the vote below.
                                IsoLineBuildInitInfo pIsoLineBuildInitInfoTo = new IsoLineBuildInitInfo(m_pIsoLineFillInitInfo.IsoValueTo, m_pIsoLineFillInitInfo.IsoValueTo, 1000, EnumGasValueType.GasPressure, m_pIsoLineFillInitInfo.EnumGasValueForecastMethod, m_pIsoLineFillInitInfo.EnumGAPGasValueForecastState, m_pIsoLineFillInitInfo.CoalSeamCode, false);

                                List<IsolineResultInfo> pIsolineResultInfoFromTmp = CreateGasValueIsoLines(pIsoLineBuildInitInfoTo)[m_pIsoLineFillInitInfo.IsoValueTo];

                                for (int i = 0; i < pIsolineResultInfoFromTmp.Count; i++)
                                {
                                    IsolineResultInfo pTmpIsoLineResultInfo = pIsolineResultInfoFromTmp[i];

                                    pArrayIsoline.Add(pTmpIsoLineResultInfo.ResultLine);
                                }

                                break;
                            case EnumFillValueType.GasCFill:
                                IsoLineBuildInitInfo pIsoLineBuildInitInfoToCc = new IsoLineBuildInitInfo(m_pIsoLineFillInitInfo.IsoValueTo, m_pIsoLineFillInitInfo.IsoValueTo, 1000, EnumGasValueType.GasContent, m_pIsoLineFillInitInfo.EnumGasValueForecastMethod, m_pIsoLineFillInitInfo.EnumGAPGasValueForecastState, m_pIsoLineFillInitInfo.CoalSeamCode, false);

                                List<IsolineResultInfo> pIsolineResultInfoToTmpCc = CreateGasValueIsoLines(pIsoLineBuildInitInfoToCc)[m_pIsoLineFillInitInfo.IsoValueTo];

                                for (int i = 0; i < pIsolineResultInfoToTmpCc.Count; i++)
                                {
                                    IsolineResultInfo pTmpIsoLineResultInfo = pIsolineResultInfoToTmpCc[i];

                                    pArrayIsoline.Add(pTmpIsoLineResultInfo.ResultLine);
                                }


                                break;
                            case EnumFillValueType.GasRFill:
                                IsoLineBuildInitInfo pIsoLineBuildInitInfoToRc = new IsoLineBuildInitInfo(m_pIsoLineFillInitInfo.IsoValueTo, m_pIsoLineFillInitInfo.IsoValueTo, 1000, EnumGasValueType.GasRush, m_pIsoLineFillInitInfo.EnumGasValueForecastMethod, m_pIsoLineFillInitInfo.EnumGAPGasValueForecastState, m_pIsoLineFillInitInfo.CoalSeamCode, false);

                                List<IsolineResultInfo> pIsolineResultInfoToTmpRc = CreateGasValueIsoLines(pIsoLineBuildInitInfoToRc)[m_pIsoLineFillInitInfo.IsoValueTo];

                                for (int i = 0; i < pIsolineResultInfoToTmpRc.Count; i++)
                                {
                                    IsolineResultInfo pTmpIsoLineResultInfo = pIsolineResultInfoToTmpRc[i];

                                    pArrayIsoline.Add(pTmpIsoLineResultInfo.ResultLine);
                                }

                                break;
                        }
                        break;
                    case EnumFillRangeType.BetweenInSomeValue:
                        switch (m_pIsoLineFillInitInfo.FillValueType)
                        {
                            case EnumFillValueType.GasPFill:
                                // The step is the range width, so a build from From to To yields
                                // levels at both bounds. For example, bounds 0.74 and 2.0 give a
                                // step of 1.26. Every level in the collection is used, not looked
                                // up by key, and each line is also drawn.
                                IsoLineBuildInitInfo pIsoLineBuildInitInfoFromTo = new IsoLineBuildInitInfo(m_pIsoLineFillInitInfo.IsoValueFrom, m_pIsoLineFillInitInfo.IsoValueTo, m_pIsoLineFillInitInfo.IsoValueTo - m_pIsoLineFillInitInfo.IsoValueFrom, EnumGasValueType.GasPressure, m_pIsoLineFillInitInfo.EnumGasValueForecastMethod, m_pIsoLineFillInitInfo.EnumGAPGasValueForecastState, m_pIsoLineFillInitInfo.CoalSeamCode, false);

                                SortedList<double, List<IXVOTEC.MSRP.GGMS.IsolineBuilder.IsolineResultInfo>> pIsolineResultInfoFromToTmp = CreateGasValueIsoLines(pIsoLineBuildInitInfoFromTo);

                                IList<List<IsolineResultInfo>> pValues = pIsolineResultInfoFromToTmp.Values;

                                for (int i = 0; i < pValues.Count; i++)
                                {
                                    List<IsolineResultInfo> pValueList = pValues[i];

                                    for (int j = 0; j < pValueList.Count; j++)
                                    {
                                        IsolineResultInfo pTmpIsoLineResultInfo = pValueList[j];

                                        MSRPAoMapUtil.DrawGraphic(m_pMap as IActiveView, pTmpIsoLineResultInfo.ResultLine);

                                        pArrayIsoline.Add(pTmpIsoLineResultInfo.ResultLine);
                                    }
                                }

                                break;
                            case EnumFillValueType.GasCFill:
                                IsoLineBuildInitInfo pIsoLineBuildInitInfoFromToCc = new IsoLineBuildInitInfo(m_pIsoLineFillInitInfo.IsoValueFrom, m_pIsoLineFillInitInfo.IsoValueTo, m_pIsoLineFillInitInfo.IsoValueTo - m_pIsoLineFillInitInfo.IsoValueFrom, EnumGasValueType.GasContent, m_pIsoLineFillInitInfo.EnumGasValueForecastMethod, m_pIsoLineFillInitInfo.EnumGAPGasValueForecastState, m_pIsoLineFillInitInfo.CoalSeamCode, false);

                                SortedList<double, List<IXVOTEC.MSRP.GGMS.IsolineBuilder.IsolineResultInfo>> pIsolineResultInfoFromToTmpCc = CreateGasValueIsoLines(pIsoLineBuildInitInfoFromToCc);

                                IList<List<IsolineResultInfo>> pValuesCc = pIsolineResultInfoFromToTmpCc.Values;

                                for (int i = 0; i < pValuesCc.Count; i++)
                                {
                                    List<IsolineResultInfo> pValueList = pValuesCc[i];

                                    for (int j = 0; j < pValueList.Count; j++)
                                    {
                                        IsolineResultInfo pTmpIsoLineResultInfo = pValueList[j];

                                        MSRPAoMapUtil.DrawGraphic(m_pMap as IActiveView, pTmpIsoLineResultInfo.ResultLine);

                                        pArrayIsoline.Add(pTmpIsoLineResultInfo.ResultLine);
                                    }
                                }

                                break;
                            case EnumFillValueType.GasRFill:
                                IsoLineBuildInitInfo pIsoLineBuildInitInfoFromToRc = new IsoLineBuildInitInfo(m_pIsoLineFillInitInfo.IsoValueFrom, m_pIsoLineFillInitInfo.IsoValueTo, m_pIsoLineFillInitInfo.IsoValueTo - m_pIsoLineFillInitInfo.IsoValueFrom, EnumGasValueType.GasRush, m_pIsoLineFillInitInfo.EnumGasValueForecastMethod, m_pIsoLineFillInitInfo.EnumGAPGasValueForecastState, m_pIsoLineFillInitInfo.CoalSeamCode, false);

                                SortedList<double, List<IXVOTEC.MSRP.GGMS.IsolineBuilder.IsolineResultInfo>> pIsolineResultInfoFromToTmpRc = CreateGasValueIsoLines(pIsoLineBuildInitInfoFromToRc);

                                IList<List<IsolineResultInfo>> pValuesRc = pIsolineResultInfoFromToTmpRc.Values;

                                for (int i = 0; i < pValuesRc.Count; i++)
                                {
                                    List<IsolineResultInfo> pValueList = pValuesRc[i];

                                    for (int j = 0; j < pValueList.Count; j++)
                                    {
                                        IsolineResultInfo pTmpIsoLineResultInfo = pValueList[j];

                                        MSRPAoMapUtil.DrawGraphic(m_pMap as IActiveView, pTmpIsoLineResultInfo.ResultLine);

                                        pArrayIsoline.Add(pTmpIsoLineResultInfo.ResultLine);
                                    }
                                }

                                break;
                        }

                        break;
                }
            }
            else if (m_pGasValueIsolineBuilder == null)
            {
                // Depth fills and forced calls still need the builder for its node grid in the
                // vote. It is built once with zero bounds and step, and its contour result is not
                // used here.
                IsoLineBuildInitInfo pIsoLineBuildInitInfo = new IsoLineBuildInitInfo(0, 0, 0, EnumGasValueType.GasPressure, m_pIsoLineFillInitInfo.EnumGasValueForecastMethod, m_pIsoLineFillInitInfo.EnumGAPGasValueForecastState, m_pIsoLineFillInitInfo.CoalSeamCode, false);

                CreateGasValueIsoLines(pIsoLineBuildInitInfo);
            }

          
            // Splits the cell with the gathered lines. An empty line array returns the whole cell
            // as one piece.
            IArray pIsolineCliperedArray =  CutPolygonToSomePolygonsByPolylines(pGeoCellPolygon, pArrayIsoline);

            IArray pTmpIsolineCliperedArray = new ESRI.ArcGIS.esriSystem.ArrayClass();

            // Multipart results from cutting are exploded into one polygon per outer ring, which
            // keeps the interior rings that lie inside it. Each part then gets its own
            // classification and its own saved feature.
            for (int i = 0; i < pIsolineCliperedArray.Count; i++)
            {
                IPolygon pTmpIsolineCliperedPolygon = pIsolineCliperedArray.get_Element(i) as IPolygon;

                // IPolygon4 groups rings per outer ring. ExteriorRingBag lists the outer rings,
                // and get_InteriorRingBag returns the holes belonging to one of them.
                IPolygon4 pTmpIsolineCliperedPolygon4 = pTmpIsolineCliperedPolygon as IPolygon4;

                IGeometryCollection pTmpIsolineCliperedPolygonPointCollection = pTmpIsolineCliperedPolygon4.ExteriorRingBag as IGeometryCollection;

                for (int j = 0; j < pTmpIsolineCliperedPolygonPointCollection.GeometryCount; j++)
                {
                    IGeometry pGeometry = pTmpIsolineCliperedPolygonPointCollection.get_Geometry(j);

                    IGeometryCollection pTmpGeometry = new PolygonClass();

                    // Type.Missing for the before and after arguments makes AddGeometry append
                    // each ring in order, outer ring first.
                    object o = Type.Missing;

                    pTmpGeometry.AddGeometry(pGeometry,ref o,ref o);

                    IGeometryCollection pInteriorRingBag = pTmpIsolineCliperedPolygon4.get_InteriorRingBag(pGeometry as IRing) as IGeometryCollection;

                    for (int k = 0; k < pInteriorRingBag.GeometryCount; k++)
                    {
                        pTmpGeometry.AddGeometry(pInteriorRingBag.get_Geometry(k), ref o, ref o);
                    }

                    pTmpIsolineCliperedArray.Add(pTmpGeometry);
                }
            }

            // In classification mode there is no vote. Every piece gets class 0 here, and
            // ExectuIsoLineFill later replaces it with its running number.
            if (m_pIsoLineFillInitInfo.IsClassification == true)
            {
                for (int i = 0; i < pTmpIsolineCliperedArray.Count; i++)
                {
                    IGeometry pTmpIsolineCliperedPolygon = pTmpIsolineCliperedArray.get_Element(i) as IGeometry;

                    // Pieces are new PolygonClass objects without a spatial reference, so each
                    // takes the cell's reference and is snapped to it.
                    pTmpIsolineCliperedPolygon.SpatialReference = pGeoCellFeature.ShapeCopy.SpatialReference;

                    pTmpIsolineCliperedPolygon.SnapToSpatialReference();

                    IsoLineFillResultInfo pIsoLineFillResultInfo = new IsoLineFillResultInfo(pTmpIsolineCliperedPolygon as IPolygon, 0, pGeoCellFeature);

                    ReslutList.Add(pIsoLineFillResultInfo);
                }
            }
            else
            {
                // Per piece, the first map counts grid nodes that meet the range test and the
                // second counts those that fail. Keys are the piece objects themselves, one new
                // object per piece, so Add never meets a duplicate.
                Dictionary<IPolygon, int> pPolygonCountFromValueDic = new Dictionary<IPolygon, int>();

                Dictionary<IPolygon, int> pPolygonCountToValueDic = new Dictionary<IPolygon, int>();

                SimpleFillSymbol pTmpSFS = new ESRI.ArcGIS.Display.SimpleFillSymbolClass();

                ESRI.ArcGIS.Display.RgbColor pTmpColor = new ESRI.ArcGIS.Display.RgbColorClass();

                for (int i = 0; i < pTmpIsolineCliperedArray.Count; i++)
                {
                    IGeometry pTmpIsolineCliperedPolygon = pTmpIsolineCliperedArray.get_Element(i) as IGeometry;

                    pTmpIsolineCliperedPolygon.SpatialReference = pGeoCellFeature.ShapeCopy.SpatialReference;

                    pTmpIsolineCliperedPolygon.SnapToSpatialReference();

                    pTmpColor.RGB = pTmpColor.RGB + 10000;

                    pTmpSFS.Color = pTmpColor as IColor;

                    pPolygonCountFromValueDic.Add(pTmpIsolineCliperedPolygon as IPolygon, 0);
                    pPolygonCountToValueDic.Add(pTmpIsolineCliperedPolygon as IPolygon, 0);
                }

                // The builder's sampled grid, with depth and value at each node. Nodes outside the
                // valid area are skipped. The loops stop before the last index in each dimension.
                GridDataNodeValueInfo[,]  pTmpRanPtArray  = m_pGasValueIsolineBuilder.GridDataNodeValueInfos;

                for (int i = 0; i < pTmpRanPtArray.GetLength(0)-1; i++)
                {
                    for (int j = 0; j < pTmpRanPtArray.GetLength(1)-1; j++)
                    {
                        GridDataNodeValueInfo pTmpRanPtInfo = pTmpRanPtArray[i, j];

                        if (pTmpRanPtInfo.IsWithinValidArea == false)
                        {
                            continue;
                        }

                        for (int p = 0; p < pTmpIsolineCliperedArray.Count; p++)
                        {
                            IPolygon pTmpIsolineCliperedPolygon = pTmpIsolineCliperedArray.get_Element(p) as IPolygon;

                            IRelationalOperator pITmpPoint = pTmpRanPtInfo.esriPoint as IRelationalOperator;

                            // A node lying exactly on a piece boundary is not Within that piece,
                            // so it counts for no piece. A node inside counts for each piece it
                            // falls within.
                            if (pITmpPoint.Within(pTmpIsolineCliperedPolygon) == true)
                            {
                                // The range tests are inclusive. LessThan checks value <=
                                // IsoValueFrom, MoreThan checks value >= IsoValueTo, and Between
                                // checks From <= value <= To. Node Depth is tested for depth fills
                                // or forced calls, and node Value is tested otherwise.
                                switch (m_pIsoLineFillInitInfo.FillRangeType)
                                {
                                    case EnumFillRangeType.LessThanSomeValue:
                                        if (m_pIsoLineFillInitInfo.FillValueType == EnumFillValueType.DepthFill || IsForceCreateDepthIsoline == true)
                                        {
                                            if (pTmpRanPtInfo.Depth <= m_pIsoLineFillInitInfo.IsoValueFrom)
                                            {
                                                pPolygonCountFromValueDic[pTmpIsolineCliperedPolygon]++;
                                            }
                                            else
                                            {
                                                pPolygonCountToValueDic[pTmpIsolineCliperedPolygon]++;
                                            }
                                        }
                                        else
                                        {
                                            if (pTmpRanPtInfo.Value <= m_pIsoLineFillInitInfo.IsoValueFrom)
                                            {
                                                pPolygonCountFromValueDic[pTmpIsolineCliperedPolygon]++;
                                            }
                                            else
                                            {
                                                pPolygonCountToValueDic[pTmpIsolineCliperedPolygon]++;
                                            }
                                        }                                                                              
                                        break;
                                    case EnumFillRangeType.MoreThanSomeValue:
                                        if (m_pIsoLineFillInitInfo.FillValueType == EnumFillValueType.DepthFill || IsForceCreateDepthIsoline == true)
                                        {
                                            if (pTmpRanPtInfo.Depth >= m_pIsoLineFillInitInfo.IsoValueTo)
                                            {
                                                pPolygonCountFromValueDic[pTmpIsolineCliperedPolygon]++;
                                            }
                                            else
                                            {
                                                pPolygonCountToValueDic[pTmpIsolineCliperedPolygon]++;
                                            }
                                        }
                                        else
                                        {
                                            if (pTmpRanPtInfo.Value >= m_pIsoLineFillInitInfo.IsoValueTo)
                                            {
                                                pPolygonCountFromValueDic[pTmpIsolineCliperedPolygon]++;
                                            }
                                            else
                                            {
                                                pPolygonCountToValueDic[pTmpIsolineCliperedPolygon]++;
                                            }
                                        }                                                                              
                                        break;
                                    case EnumFillRangeType.BetweenInSomeValue:
                                        if (m_pIsoLineFillInitInfo.FillValueType == EnumFillValueType.DepthFill || IsForceCreateDepthIsoline == true)
                                        {
                                            if (pTmpRanPtInfo.Depth <= m_pIsoLineFillInitInfo.IsoValueTo && pTmpRanPtInfo.Depth >= m_pIsoLineFillInitInfo.IsoValueFrom)
                                            {
                                                pPolygonCountFromValueDic[pTmpIsolineCliperedPolygon]++;
                                            }
                                            else
                                            {
                                                pPolygonCountToValueDic[pTmpIsolineCliperedPolygon]++;
                                            }
                                        }
                                        else
                                        {
                                            if (pTmpRanPtInfo.Value <= m_pIsoLineFillInitInfo.IsoValueTo && pTmpRanPtInfo.Value >= m_pIsoLineFillInitInfo.IsoValueFrom)
                                            {
                                                pPolygonCountFromValueDic[pTmpIsolineCliperedPolygon]++;
                                            }
                                            else
                                            {
                                                pPolygonCountToValueDic[pTmpIsolineCliperedPolygon]++;
                                            }
                                        }                                        
                                        break;
                                }
                            }
                        }
                    }
                }

                for (int i = 0; i < pTmpIsolineCliperedArray.Count; i++)
                {
                    IPolygon pTmpIsolineCliperedPolygon = pTmpIsolineCliperedArray.get_Element(i) as IPolygon;

                    // Repairs each piece's topology before it is put into a result.
                    GAPCommonUtil.MakePolygonTopoValid(pTmpIsolineCliperedPolygon);
                    
                    IsoLineFillResultInfo pIsoLineFillResultInfo = null;

                    // Majority vote, with ties going to in range. For example, 4 passing and 3
                    // failing nodes is in, 3 and 3 is in, and a piece with no nodes at all, 0 and
                    // 0, is also in.
                    if (pPolygonCountFromValueDic[pTmpIsolineCliperedPolygon] >= pPolygonCountToValueDic[pTmpIsolineCliperedPolygon])
                    {                    
                        pIsoLineFillResultInfo = new IsoLineFillResultInfo(pTmpIsolineCliperedPolygon, true, pGeoCellFeature);                   
                    }
                    else
                    {                    
                        pIsoLineFillResultInfo = new IsoLineFillResultInfo(pTmpIsolineCliperedPolygon, false, pGeoCellFeature);
                    }

                    ReslutList.Add(pIsoLineFillResultInfo);
                }

            }

            return ReslutList;
        }

        /// <summary>
        /// Inserts one fill feature per result. Existing rows are not touched here.
        /// ExectuIsoLineFill calls this inside its edit session after deleting the user's old rows.
        /// </summary>
        private void SaveIsoLineFillResultToFeatureLayer(List<IsoLineFillResultInfo> lstIsoLineFillResultInfo)
        {
            for (int i = 0; i < lstIsoLineFillResultInfo.Count; i++)
            {
                IsoLineFillResultInfo pIsoLineFillResultInfo = lstIsoLineFillResultInfo[i];

                IFeature pTmpFeature = m_pIsoLineFillFeatureLayer.FeatureClass.CreateFeature();

                // Fields are found by name on every feature, so the fill layer must have UserID
                // and ISFILLED fields.
                pTmpFeature.set_Value(pTmpFeature.Fields.FindField("UserID"), m_UserLoginID);

                // In classification mode ISFILLED holds the class number. Otherwise it holds 1 for
                // in range and 0 for out.
                if (m_pIsoLineFillInitInfo.IsClassification == true)
                {
                    pTmpFeature.set_Value(pTmpFeature.Fields.FindField("ISFILLED"), pIsoLineFillResultInfo.FillClassification);
                }
                else 
                {
                    if (pIsoLineFillResultInfo.IsInFillRange == true)
                    {
                        pTmpFeature.set_Value(pTmpFeature.Fields.FindField("ISFILLED"), 1);
                    }
                    else
                    {
                         pTmpFeature.set_Value(pTmpFeature.Fields.FindField("ISFILLED"), 0);
                    }
                }                              

                pTmpFeature.Shape = pIsoLineFillResultInfo.FillPolygon;
                
                // Store writes the new feature with its shape and field values into the fill
                // feature class.
                pTmpFeature.Store();
            }
        }
    }
}
