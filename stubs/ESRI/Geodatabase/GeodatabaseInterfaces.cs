// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase): the geodatabase interfaces the program calls, with the
// members it calls, shaped as in the interop assembly (get_X/set_X methods, X_2 setters). The classes behind
// them keep a workspace in one SQLite database file (see GdbWorkspace).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A workspace: lists its datasets.</summary>
    public interface IWorkspace
    {
        IEnumDataset get_Datasets(esriDatasetType DatasetType);
    }

    /// <summary>Opens and creates feature classes of a workspace.</summary>
    public interface IFeatureWorkspace
    {
        IFeatureClass OpenFeatureClass(string Name);
        IFeatureClass CreateFeatureClass(string Name, IFields Fields, ESRI.ArcGIS.esriSystem.UID CLSID, ESRI.ArcGIS.esriSystem.UID EXTCLSID, esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword);
    }

    /// <summary>Edit session and edit operations of a workspace; an edit operation is one transaction.</summary>
    public interface IWorkspaceEdit
    {
        void StartEditing(bool withUndoRedo);
        void StopEditing(bool saveEdits);
        void StartEditOperation();
        void StopEditOperation();
        void AbortEditOperation();
        bool IsBeingEdited();
    }

    /// <summary>Creates and opens workspaces.</summary>
    public interface IWorkspaceFactory
    {
        IWorkspaceName Create(string parentDirectory, string Name, ESRI.ArcGIS.esriSystem.IPropertySet ConnectionProperties, int hWnd);
        IWorkspace OpenFromFile(string fileName, int hWnd);
    }

    /// <summary>The name object of a workspace (opened through IName).</summary>
    public interface IWorkspaceName
    {
    }

    /// <summary>A dataset: a workspace, a feature class, a TIN.</summary>
    public interface IDataset
    {
        string Name { get; }
    }

    /// <summary>An enumeration of datasets; Next returns null at the end.</summary>
    public interface IEnumDataset
    {
        IDataset Next();
    }

    /// <summary>A dataset with an extent.</summary>
    public interface IGeoDataset
    {
        IEnvelope Extent { get; }
    }

    /// <summary>A class of rows: its fields.</summary>
    public interface IClass
    {
        IFields Fields { get; }
        int FindField(string Name);
        void AddField(IField Field);
    }

    /// <summary>A class of objects.</summary>
    public interface IObjectClass : IClass
    {
        string AliasName { get; }
    }

    /// <summary>A feature class.</summary>
    public interface IFeatureClass : IObjectClass
    {
        esriGeometryType ShapeType { get; }
        esriFeatureType FeatureType { get; }
        IFeatureCursor Search(IQueryFilter filter, bool Recycling);
        IFeature CreateFeature();
        IFeature GetFeature(int ID);
    }

    /// <summary>The values of a row.</summary>
    public interface IRowBuffer
    {
        IFields Fields { get; }
        object get_Value(int Index);
        void set_Value(int Index, object Value);
    }

    /// <summary>A stored row.</summary>
    public interface IRow : IRowBuffer
    {
        int OID { get; }
        void Store();
        void Delete();
    }

    /// <summary>A feature: a row with a shape.</summary>
    public interface IFeature : IRow
    {
        IGeometry Shape { get; set; }
        IGeometry ShapeCopy { get; }
        IEnvelope Extent { get; }
    }

    /// <summary>A cursor over features; NextFeature returns null at the end.</summary>
    public interface IFeatureCursor
    {
        IFeature NextFeature();
    }

    /// <summary>A list of fields.</summary>
    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int Index);
        int FindField(string Name);
    }

    /// <summary>Builds a list of fields.</summary>
    public interface IFieldsEdit : IFields
    {
        void AddField(IField Field);
    }

    /// <summary>A field.</summary>
    public interface IField
    {
        string Name { get; }
        string AliasName { get; }
        esriFieldType Type { get; }
        IGeometryDef GeometryDef { get; }
    }

    /// <summary>Sets up a field.</summary>
    public interface IFieldEdit : IField
    {
        string Name_2 { set; }
        string AliasName_2 { set; }
        esriFieldType Type_2 { set; }
        IGeometryDef GeometryDef_2 { set; }
    }

    /// <summary>The geometry definition of a geometry field.</summary>
    public interface IGeometryDef
    {
        esriGeometryType GeometryType { get; }
        bool HasZ { get; }
        ISpatialReference SpatialReference { get; }
    }

    /// <summary>Sets up a geometry definition.</summary>
    public interface IGeometryDefEdit : IGeometryDef
    {
        esriGeometryType GeometryType_2 { set; }
        bool HasZ_2 { set; }
        bool HasM_2 { set; }
        ISpatialReference SpatialReference_2 { set; }
    }

    /// <summary>An attribute query; the where clause goes to SQLite as it is.</summary>
    public interface IQueryFilter
    {
        string WhereClause { get; set; }
    }

    /// <summary>An attribute query plus a spatial relation to a geometry.</summary>
    public interface ISpatialFilter : IQueryFilter
    {
        IGeometry Geometry { get; set; }
        esriSpatialRelEnum SpatialRel { get; set; }
    }
}
