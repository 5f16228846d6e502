// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GeoAnalyst, Spatial Analyst): raster contouring (RasterSurfaceOpClass,
// ISurfaceOp.Contour into an in-memory feature class with the field "Contour"), natural-neighbour interpolation of
// point values (RasterInterpolationOpClass, IInterpolationOp2.NaturalNeighbor, Sibson's method), the analysis
// environment (cell size, extent, default environment), FeatureClassDescriptorClass and RasterRadiusClass.
// Output rasters are kept in memory, as Spatial Analyst keeps its temporary results.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.GeoAnalyst
{
    /// <summary>How an environment setting is taken (documented values).</summary>
    public enum esriRasterEnvSettingEnum
    {
        esriRasterEnvValue = 3
    }

    /// <summary>What happens when an output exists (documented values; outputs here are in memory).</summary>
    public enum esriRasterVerifyEnum
    {
        esriRasterVerifyOff = 1,
        esriRasterVerifyOn = 2
    }

    /// <summary>Surface operations on rasters.</summary>
    public interface ISurfaceOp
    {
        /// <summary>
        /// Contours of the raster at baseContour + k*interval (baseContour missing: 0), as a polyline feature class
        /// with the level in the field "Contour".
        /// </summary>
        IGeoDataset Contour(IGeoDataset geoDataset, double interval, ref object baseContour);
    }

    /// <summary>Interpolation of points onto a raster.</summary>
    public interface IInterpolationOp2
    {
        /// <summary>Natural-neighbour (Sibson) raster of the descriptor's values; no-data outside the points' convex hull.</summary>
        IGeoDataset NaturalNeighbor(IGeoDataset geoData);
    }

    /// <summary>The settings an analysis works with.</summary>
    public interface IRasterAnalysisEnvironment
    {
        /// <summary>Output cell size: a number or a raster giving it (esriRasterEnvValue).</summary>
        void SetCellSize(esriRasterEnvSettingEnum envType, ref object cellSizeProvider);

        /// <summary>Output extent: an envelope or a dataset giving it (esriRasterEnvValue); the snap raster is not used.</summary>
        void SetExtent(esriRasterEnvSettingEnum envType, ref object extentProvider, ref object snapRasterData);

        ISpatialReference OutSpatialReference { get; set; }

        esriRasterVerifyEnum VerifyType { get; set; }

        /// <summary>Makes these settings the ones new operations start with.</summary>
        void SetAsNewDefaultEnvironment();
    }

    /// <summary>Names a field of a feature class (and a filter) as the values to interpolate.</summary>
    public interface IFeatureClassDescriptor
    {
        void Create(IFeatureClass FeatureClass, IQueryFilter QueryFilter, string FieldName);
    }

    /// <summary>A search radius for interpolations that use one.</summary>
    public interface IRasterRadius
    {
        /// <summary>A variable radius: the nearest numPoints points, up to maxDistance when given.</summary>
        void SetVariable(int numPoints, ref object maxDistance);
    }

    /// <summary>
    /// 分析环境设置: 像元大小、范围、输出空间参考、校验方式; 可设为新建分析对象的默认设置.
    /// </summary>
    internal class RasterAnalysisSettings
    {
        /// <summary>The settings new operations start with (SetAsNewDefaultEnvironment replaces them).</summary>
        internal static RasterAnalysisSettings Default = new RasterAnalysisSettings();

        internal double CellSize = double.NaN;
        internal IEnvelope Extent = null;
        internal ISpatialReference OutSpatialReference = null;
        internal esriRasterVerifyEnum VerifyType = esriRasterVerifyEnum.esriRasterVerifyOff;

        internal RasterAnalysisSettings Copy()
        {
            RasterAnalysisSettings pCopy = new RasterAnalysisSettings();
            pCopy.CellSize = CellSize;
            pCopy.Extent = Extent;
            pCopy.OutSpatialReference = OutSpatialReference;
            pCopy.VerifyType = VerifyType;
            return pCopy;
        }
    }

    /// <summary>Raster surface operations: contouring.</summary>
    public class RasterSurfaceOpClass : ISurfaceOp
    {
        public IGeoDataset Contour(IGeoDataset geoDataset, double interval, ref object baseContour)
        {
            RasterGrid pGrid = RasterInterpolationOpClass.GridOf(geoDataset);
            if (pGrid == null) throw new ArgumentException("Contour takes a raster.", "geoDataset");
            double dblBase = 0;
            if (baseContour != null && !(baseContour is Missing) && !(baseContour is DBNull))
            {
                dblBase = Convert.ToDouble(baseContour, CultureInfo.InvariantCulture);
            }

            // the output: a polyline feature class in a new in-memory workspace
            IWorkspaceName pWorkspaceName = new InMemoryWorkspaceFactoryClass().Create("", "Contour", null, 0);
            IFeatureWorkspace pFeatureWorkspace = (IFeatureWorkspace)((IName)pWorkspaceName).Open();
            IFieldsEdit pFieldsEdit = new FieldsClass();
            IFieldEdit pFieldEdit = new FieldClass();
            pFieldEdit.Name_2 = "OBJECTID";
            pFieldEdit.Type_2 = esriFieldType.esriFieldTypeOID;
            pFieldsEdit.AddField(pFieldEdit);
            IGeometryDefEdit pGeometryDefEdit = new GeometryDefClass();
            pGeometryDefEdit.GeometryType_2 = esriGeometryType.esriGeometryPolyline;
            pGeometryDefEdit.HasZ_2 = false;
            pFieldEdit = new FieldClass();
            pFieldEdit.Name_2 = "Shape";
            pFieldEdit.Type_2 = esriFieldType.esriFieldTypeGeometry;
            pFieldEdit.GeometryDef_2 = pGeometryDefEdit;
            pFieldsEdit.AddField(pFieldEdit);
            pFieldEdit = new FieldClass();
            pFieldEdit.Name_2 = "Contour";
            pFieldEdit.Type_2 = esriFieldType.esriFieldTypeDouble;
            pFieldsEdit.AddField(pFieldEdit);
            IFeatureClass pFeatureClass = pFeatureWorkspace.CreateFeatureClass("Contour", pFieldsEdit, null, null, esriFeatureType.esriFTSimple, "Shape", "");

            SurfaceBase.WriteContours(pFeatureClass, "Contour", 15, pGrid.Contour(dblBase, interval));
            return (IGeoDataset)pFeatureClass;
        }
    }

    /// <summary>Raster interpolation operations with their analysis environment.</summary>
    public class RasterInterpolationOpClass : IInterpolationOp2, IRasterAnalysisEnvironment
    {
        /// <summary>The no-data value of interpolated rasters (the lowest single-precision value, as Spatial Analyst).</summary>
        private const double CNoData = -3.4028234663852886E+38;

        private RasterAnalysisSettings m_pSettings = RasterAnalysisSettings.Default.Copy();

        #region IRasterAnalysisEnvironment

        public void SetCellSize(esriRasterEnvSettingEnum envType, ref object cellSizeProvider)
        {
            RasterGrid pGrid = GridOf(cellSizeProvider);
            if (pGrid != null) m_pSettings.CellSize = pGrid.CellSize;
            else m_pSettings.CellSize = Convert.ToDouble(cellSizeProvider, CultureInfo.InvariantCulture);
            if (!(m_pSettings.CellSize > 0)) throw new ArgumentException("The cell size must be positive.", "cellSizeProvider");
        }

        public void SetExtent(esriRasterEnvSettingEnum envType, ref object extentProvider, ref object snapRasterData)
        {
            IEnvelope pEnvelope = extentProvider as IEnvelope;
            if (pEnvelope == null && extentProvider is IGeoDataset) pEnvelope = ((IGeoDataset)extentProvider).Extent;
            if (pEnvelope == null || pEnvelope.IsEmpty) throw new ArgumentException("The extent must be an envelope or a dataset.", "extentProvider");
            IEnvelope pCopy = new EnvelopeClass();
            pCopy.XMin = pEnvelope.XMin;
            pCopy.YMin = pEnvelope.YMin;
            pCopy.XMax = pEnvelope.XMax;
            pCopy.YMax = pEnvelope.YMax;
            m_pSettings.Extent = pCopy;
        }

        public ISpatialReference OutSpatialReference
        {
            get { return m_pSettings.OutSpatialReference; }
            set { m_pSettings.OutSpatialReference = value; }
        }

        public esriRasterVerifyEnum VerifyType
        {
            get { return m_pSettings.VerifyType; }
            set { m_pSettings.VerifyType = value; }
        }

        public void SetAsNewDefaultEnvironment()
        {
            RasterAnalysisSettings.Default = m_pSettings.Copy();
        }

        #endregion

        #region IInterpolationOp2

        public IGeoDataset NaturalNeighbor(IGeoDataset geoData)
        {
            FeatureClassDescriptorClass pDescriptor = geoData as FeatureClassDescriptorClass;
            if (pDescriptor == null) throw new ArgumentException("NaturalNeighbor takes a feature class descriptor.", "geoData");

            List<double> lstX = new List<double>(), lstY = new List<double>(), lstValue = new List<double>();
            pDescriptor.ReadPoints(lstX, lstY, lstValue);

            // extent: the environment's, else the points' envelope; cell size: the environment's, else the
            // shorter side of the extent / 250 (Spatial Analyst's default)
            double dblXMin, dblYMin, dblXMax, dblYMax;
            if (m_pSettings.Extent != null)
            {
                dblXMin = m_pSettings.Extent.XMin;
                dblYMin = m_pSettings.Extent.YMin;
                dblXMax = m_pSettings.Extent.XMax;
                dblYMax = m_pSettings.Extent.YMax;
            }
            else
            {
                if (lstX.Count == 0) throw new ArgumentException("The feature class has no points with values to interpolate.", "geoData");
                dblXMin = double.MaxValue; dblYMin = double.MaxValue; dblXMax = double.MinValue; dblYMax = double.MinValue;
                for (int i = 0; i < lstX.Count; i++)
                {
                    dblXMin = Math.Min(dblXMin, lstX[i]); dblXMax = Math.Max(dblXMax, lstX[i]);
                    dblYMin = Math.Min(dblYMin, lstY[i]); dblYMax = Math.Max(dblYMax, lstY[i]);
                }
            }
            double dblWidth = dblXMax - dblXMin, dblHeight = dblYMax - dblYMin;
            double dblCellSize = m_pSettings.CellSize;
            if (!(dblCellSize > 0))
            {
                dblCellSize = Math.Min(dblWidth, dblHeight) / 250;
                if (!(dblCellSize > 0)) dblCellSize = Math.Max(Math.Max(dblWidth, dblHeight) / 250, 1);
            }
            int nColumnCount = Math.Max(1, (int)Math.Ceiling(dblWidth / dblCellSize - 1e-9));
            int nRowCount = Math.Max(1, (int)Math.Ceiling(dblHeight / dblCellSize - 1e-9));
            double dblOriginY = dblYMax - nRowCount * dblCellSize;

            NaturalNeighbourInterpolator pInterpolator = new NaturalNeighbourInterpolator(lstX, lstY, lstValue);
            RasterGrid pGrid = pInterpolator.InterpolateGrid(dblXMin, dblOriginY, dblCellSize, nColumnCount, nRowCount, CNoData);
            return new GdbRasterDataset("NaturalNeighbor", pGrid).Raster;
        }

        #endregion

        /// <summary>The grid of a raster or raster dataset of the stand-in (null for anything else).</summary>
        internal static RasterGrid GridOf(object oRaster)
        {
            GdbRaster pRaster = oRaster as GdbRaster;
            if (pRaster != null) return pRaster.Grid;
            GdbRasterDataset pDataset = oRaster as GdbRasterDataset;
            if (pDataset != null) return pDataset.Raster.Grid;
            return null;
        }
    }

    /// <summary>A feature class with the field (and filter) whose values an interpolation uses.</summary>
    public class FeatureClassDescriptorClass : IFeatureClassDescriptor, IGeoDataset
    {
        private IFeatureClass m_pFeatureClass = null;
        private IQueryFilter m_pQueryFilter = null;
        private string m_strFieldName = null;

        public void Create(IFeatureClass FeatureClass, IQueryFilter QueryFilter, string FieldName)
        {
            if (FeatureClass == null) throw new ArgumentNullException("FeatureClass");
            if (FeatureClass.FindField(FieldName) < 0) throw new ArgumentException("The feature class has no field " + FieldName + ".", "FieldName");
            m_pFeatureClass = FeatureClass;
            m_pQueryFilter = QueryFilter;
            m_strFieldName = FieldName;
        }

        public IEnvelope Extent
        {
            get { return ((IGeoDataset)m_pFeatureClass).Extent; }
        }

        /// <summary>The points (the vertices of point and multipoint shapes) whose field value is not null.</summary>
        internal void ReadPoints(List<double> lstX, List<double> lstY, List<double> lstValue)
        {
            if (m_pFeatureClass == null) throw new InvalidOperationException("The feature class descriptor has not been created.");
            int nField = m_pFeatureClass.FindField(m_strFieldName);
            IFeatureCursor pCursor = m_pFeatureClass.Search(m_pQueryFilter, false);
            IFeature pFeature = pCursor.NextFeature();
            while (pFeature != null)
            {
                object oValue = pFeature.get_Value(nField);
                IGeometry pShape = pFeature.ShapeCopy;
                if (oValue != null && !(oValue is DBNull) && pShape != null && !pShape.IsEmpty)
                {
                    double dblValue = Convert.ToDouble(oValue, CultureInfo.InvariantCulture);
                    IPoint pPoint = pShape as IPoint;
                    IPointCollection pPoints = pShape as IPointCollection;
                    if (pPoint != null)
                    {
                        lstX.Add(pPoint.X); lstY.Add(pPoint.Y); lstValue.Add(dblValue);
                    }
                    else if (pPoints != null)
                    {
                        for (int i = 0; i < pPoints.PointCount; i++)
                        {
                            IPoint p = pPoints.get_Point(i);
                            lstX.Add(p.X); lstY.Add(p.Y); lstValue.Add(dblValue);
                        }
                    }
                }
                pFeature = pCursor.NextFeature();
            }
        }
    }

    /// <summary>
    /// A search radius. The only interpolation here, natural neighbour, takes no radius, so nothing reads it;
    /// SetVariable only checks its arguments.
    /// </summary>
    public class RasterRadiusClass : IRasterRadius
    {
        public void SetVariable(int numPoints, ref object maxDistance)
        {
            if (numPoints <= 0) throw new ArgumentOutOfRangeException("numPoints", "The number of points must be positive.");
            if (maxDistance != null && !(maxDistance is Missing) && !(maxDistance is DBNull)
                && !(Convert.ToDouble(maxDistance, CultureInfo.InvariantCulture) > 0))
            {
                throw new ArgumentOutOfRangeException("maxDistance", "The maximum distance must be positive.");
            }
        }
    }
}
