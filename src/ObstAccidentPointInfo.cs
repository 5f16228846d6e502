/*
 * Declares an empty class with no fields, whose only member is a parameterless constructor.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public class ObstAccidentPointInfo
    {
        
        public ObstAccidentPointInfo()
        {
        }
    }
}
