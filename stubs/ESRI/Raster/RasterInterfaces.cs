// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase, raster and surface part): the raster, surface and TIN
// interfaces the program calls, with the members it calls, shaped as in the interop assembly (get_Z is a method).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A workspace that holds raster datasets (the geodatabase workspace: table GDB_Rasters).</summary>
    public interface IRasterWorkspaceEx
    {
        /// <summary>Opens the raster dataset of that name; throws when there is none.</summary>
        IRasterDataset OpenRasterDataset(string Name);
    }

    /// <summary>A stored raster dataset.</summary>
    public interface IRasterDataset
    {
    }

    /// <summary>A raster: a grid of values with its origin and cell size.</summary>
    public interface IRaster
    {
    }

    /// <summary>
    /// A surface (a raster surface or a TIN): heights, draping of shapes, contours and aspect.
    /// </summary>
    public interface ISurface
    {
        /// <summary>Height at the point; NaN off the surface.</summary>
        double GetElevation(IPoint pPoint);

        /// <summary>Height at (X, Y); NaN off the surface.</summary>
        double get_Z(double X, double Y);

        /// <summary>
        /// The shape with heights from the surface: lines and polygons densified by the step size first (default:
        /// the raster cell size), parts off the surface clipped; null when the shape lies wholly off the surface.
        /// </summary>
        void InterpolateShape(IGeometry pShape, out IGeometry ppOutShape, ref object pStepSize);

        /// <summary>The shape with heights from the surface at its vertices; null when any vertex is off the surface.</summary>
        void InterpolateShapeVertices(IGeometry pShape, out IGeometry ppOutShape);

        /// <summary>
        /// Writes contour polylines at referenceContourHeight + k*interval into the feature class, with the height
        /// (rounded to digitsAfterDecimalPoint) in the field FieldName, which is added when missing.
        /// </summary>
        void Contour(double referenceContourHeight, double interval, IFeatureClass pFeatureClass, string FieldName, int digitsAfterDecimalPoint);

        /// <summary>Aspect at the point in radians clockwise from north (0..2π); -1 where flat, NaN off the surface.</summary>
        double GetAspectRadians(IPoint pPoint);
    }

    /// <summary>The surface of a TIN.</summary>
    public interface ITinSurface : ISurface
    {
    }

    /// <summary>A triangulated irregular network.</summary>
    public interface ITin
    {
    }

    /// <summary>Builds and saves a TIN.</summary>
    public interface ITinEdit
    {
        /// <summary>Starts a new, empty TIN over the given extent.</summary>
        void InitNew(IEnvelope pExtent);

        void StartEditing();

        /// <summary>Ends editing; with saveEdits a TIN that was saved before is written again.</summary>
        void StopEditing(bool saveEdits);

        void SetSpatialReference(ISpatialReference pSpatialReference);

        /// <summary>Adds a mass point with its Z.</summary>
        void AddPointZ(IPoint pPoint, int TagValue);

        /// <summary>Adds a 2D shape; its heights are pZ when given, otherwise taken from the surface.</summary>
        void AddShape(IGeometry pShape, esriTinSurfaceType Type, int TagValue, ref object pZ);

        /// <summary>Adds a shape with its own Z values.</summary>
        void AddShapeZ(IGeometry pShape, esriTinSurfaceType Type, int TagValue, ref object pbUseShapeZ);

        /// <summary>
        /// Adds the features of a feature class: heights from pHeightField when given, else from the shapes' Z
        /// when pbUseShapeZ is true, else from the surface.
        /// </summary>
        void AddFromFeatureClass(IFeatureClass pFeatureClass, IQueryFilter pFilter, IField pHeightField, IField pTagValueField, esriTinSurfaceType Type, ref object pbUseShapeZ);

        /// <summary>Brings the triangulation up to date.</summary>
        void Refresh();

        /// <summary>Saves the TIN as a file in the folder the name's path gives.</summary>
        void SaveAs(string newName, ref object pbOverwrite);
    }

    /// <summary>How a shape takes part in a TIN (documented values).</summary>
    public enum esriTinSurfaceType
    {
        esriTinHardLine = 1,
        esriTinHardClip = 2,
        esriTinSoftLine = 9
    }
}
