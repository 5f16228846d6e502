// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display): the selection tracker interface. An element's
// vertex tracker (IElementEditVertices.GetMoveVerticesSelectionTracker, ESRI.ArcGIS.Carto) implements it:
// a drag that starts on a vertex moves that vertex, a drag that starts elsewhere on the shape moves the
// whole shape; the mouse positions are pixels of the map control.
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    /// <summary>How a tracker is highlighted (the stand-in draws every style alike).</summary>
    public enum esriTrackerStyle
    {
        esriTrackerDominant = 2
    }

    public interface ISelectionTracker
    {
        /// <summary>The display the tracker draws its handles on and reads pixel positions with.</summary>
        IScreenDisplay Display { get; set; }
        /// <summary>Whether the vertex handles are shown.</summary>
        bool ShowHandles { get; set; }
        /// <summary>The tracked shape (during a drag, the shape as dragged so far).</summary>
        IGeometry Geometry { get; }
        void OnMouseDown(int button, int shift, int x, int y);
        void OnMouseMove(int button, int shift, int x, int y);
        void OnMouseUp(int button, int shift, int x, int y);
        /// <summary>
        /// Draws the tracker (its handles while ShowHandles) on the display. The stand-in's display
        /// draws its trackers over every painted picture, so this makes the display draw it.
        /// </summary>
        void Draw(IDisplay Display, int hDC, esriTrackerStyle Style);
    }
}
