/*
 * Map tool that turns a mouse click into a map point and hands it to subscribers through
 * OnGetPoint. Before that, it snaps the point when the snap environment finds a target and flashes
 * it on the map. SnappingUIControl must be set before the first click, because OnMouseDown uses it
 * without a null check.
 */
using IXVOTEC.MSRP.BaseCommandAndTool;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;
using System.Windows.Forms;
using IXVOTEC.MSRP.EditorFramework;

using IXVOTEC.MSRP.GGMS.GGMSSupport;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public delegate void GetOnePointFromMapDelegate(IPoint pPoint);

    public class SelectPointInMap:BaseTool
    {
        public event GetOnePointFromMapDelegate OnGetPoint;
        private ISnappingUIControl m_pSnappingUIControl = null;

        public SelectPointInMap()
        { }

        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            IActiveView pActiveV = m_pMap as IActiveView;
            AxMapControl pMapControl = m_pMapControl as AxMapControl;

            IPoint pPoint = pActiveV.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
            GeometrySnapEventArgs pSnapped = null;
            // If snapping succeeds, the hit point replaces the raw click location.
            if (m_pSnappingUIControl.CurDefaultSnapAgentEnvironment.SnapPoint(pPoint, out pSnapped))
            {
                pPoint = pSnapped.HitPoint;
            }
            // A NaN Z is replaced before flashing the point.
            if (double.IsNaN(pPoint.Z)) pPoint.Z = 0;

            pMapControl.FlashShape(pPoint, GGMSBaseSetting.FlashTimes, GGMSBaseSetting.FlashInterval, GGMSBaseSetting.objPointFlashSymbol);

            // The point is then made Z-aware with Z forced to 0, so listeners always receive a Z
            // of 0.
            IZAware pZAware = pPoint as IZAware;
            pZAware.ZAware = true;
            pPoint.Z = 0;
            
            if (OnGetPoint!=null)
                OnGetPoint(pPoint);
        }

        public override int Cursor
        {
            get 
            {
                return GAPClientRes.wsnormal.Handle.ToInt32();
            }
        }

        public ISnappingUIControl SnappingUIControl
        {
            set
            {
                m_pSnappingUIControl = value;
            }
        }
    }
}
