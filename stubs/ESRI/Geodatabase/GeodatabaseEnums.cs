// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase): the enumerations of the geodatabase that the program
// names, with the documented values.
namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// Field types. A feature class table maps its SQLite column types onto these: INTEGER → Integer,
    /// REAL → Double, TEXT → String, DATETIME → Date, BLOB → Blob; OBJECTID is the OID field and SHAPE the
    /// geometry field.
    /// </summary>
    public enum esriFieldType
    {
        esriFieldTypeInteger = 1,
        esriFieldTypeDouble = 3,
        esriFieldTypeString = 4,
        esriFieldTypeDate = 5,
        esriFieldTypeOID = 6,
        esriFieldTypeGeometry = 7,
        esriFieldTypeBlob = 8
    }

    /// <summary>
    /// Feature types; kept in GDB_Items.FeatureType (1 simple, 11 annotation).
    /// </summary>
    public enum esriFeatureType
    {
        esriFTSimple = 1,
        esriFTAnnotation = 11
    }

    /// <summary>
    /// Spatial relations of a spatial filter: "query geometry REL feature geometry".
    /// </summary>
    public enum esriSpatialRelEnum
    {
        esriSpatialRelUndefined = 0,
        esriSpatialRelIntersects = 1,
        esriSpatialRelEnvelopeIntersects = 2,
        esriSpatialRelIndexIntersects = 3,
        esriSpatialRelTouches = 4,
        esriSpatialRelOverlaps = 5,
        esriSpatialRelCrosses = 6,
        esriSpatialRelWithin = 7,
        esriSpatialRelContains = 8
    }

    /// <summary>
    /// Dataset types that a workspace lists with get_Datasets.
    /// </summary>
    public enum esriDatasetType
    {
        esriDTFeatureClass = 5,
        esriDTTin = 14
    }
}
