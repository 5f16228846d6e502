// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): the enumerations the code names, with the engine's values.
namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryType
    {
        esriGeometryPoint = 1,
        esriGeometryMultipoint = 2,
        esriGeometryPolyline = 3,
        esriGeometryPolygon = 4,
        esriGeometryEnvelope = 5,
        esriGeometryPath = 6,
        esriGeometryRing = 11,
        esriGeometryCircularArc = 14,
        esriGeometryBag = 17
    }

    public enum esriGeometryDimension
    {
        esriGeometryNoDimension = -1,
        esriGeometry0Dimension = 1,
        esriGeometry1Dimension = 2,
        esriGeometry2Dimension = 4
    }

    /// <summary>
    /// Only the vertex member is defined here; the ArcGIS enumeration also has boundary, midpoint
    /// and other hit part types.
    /// </summary>
    public enum esriGeometryHitPartType
    {
        esriGeometryPartVertex = 1
    }

    public enum esriSegmentExtension
    {
        esriNoExtension = 0
    }
}
