/*
 * Static helper class with one drawing method that takes an ArcGIS active view.
 */
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    internal static class GeometryOpUtil
    {
        public static void DrawGeometryGraphic(IActiveView pActiveView)
        {
        }
    }
}
