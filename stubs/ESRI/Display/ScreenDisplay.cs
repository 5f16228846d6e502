// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display): the screen display of a map and its display
// transformation, which turns pixels of the map control into map coordinates and back for the current
// extent. The visible extent is the requested extent fitted into the control, centred, with the same
// scale in x and y (as ArcGIS fits an extent to the window).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public interface IDisplay
    {
        IDisplayTransformation DisplayTransformation { get; }
    }

    public interface IScreenDisplay : IDisplay
    {
    }

    public interface IDisplayTransformation
    {
        /// <summary>The map point under pixel (x, y) of the control.</summary>
        IPoint ToMapPoint(int x, int y);
        /// <summary>The pixel of the control that shows the map point.</summary>
        void FromMapPoint(IPoint mapPoint, out int x, out int y);
    }

    /// <summary>
    /// Something the screen display draws over the map each time the control is painted: a feedback or a
    /// selection tracker (not an ArcGIS type).
    /// </summary>
    internal interface IScreenOverlay
    {
        void DrawOverlay(Graphics g, MapDisplayTransformation pTransformation);
    }

    /// <summary>The screen display of one map (not created by the program; the map owns it).</summary>
    internal class MapScreenDisplay : IScreenDisplay, IDisplay
    {
        private readonly MapDisplayTransformation m_pTransformation;
        private readonly List<IScreenOverlay> m_lstOverlays = new List<IScreenOverlay>();
        private Control m_pHostControl;

        public MapScreenDisplay()
        {
            m_pTransformation = new MapDisplayTransformation(this);
        }

        public IDisplayTransformation DisplayTransformation
        {
            get { return m_pTransformation; }
        }

        internal MapDisplayTransformation Transformation
        {
            get { return m_pTransformation; }
        }

        /// <summary>The control the display draws on (the map control), or null.</summary>
        internal Control HostControl
        {
            get { return m_pHostControl; }
            set { m_pHostControl = value; }
        }

        /// <summary>Size of the drawing area in pixels (800 x 600 while no control shows the map).</summary>
        internal Size DeviceSize
        {
            get
            {
                if (m_pHostControl == null) return new Size(800, 600);
                Size pSize = m_pHostControl.ClientSize;
                return new Size(Math.Max(1, pSize.Width), Math.Max(1, pSize.Height));
            }
        }

        internal void AddOverlay(IScreenOverlay pOverlay)
        {
            if (!m_lstOverlays.Contains(pOverlay)) m_lstOverlays.Add(pOverlay);
            RedrawOverlays();
        }

        internal void RemoveOverlay(IScreenOverlay pOverlay)
        {
            if (m_lstOverlays.Remove(pOverlay)) RedrawOverlays();
        }

        internal List<IScreenOverlay> Overlays
        {
            get { return m_lstOverlays; }
        }

        /// <summary>
        /// Tells whether an element is on the map (set by the map that owns the display); trackers draw
        /// only for elements that are.
        /// </summary>
        internal Predicate<object> ElementShownTest = null;

        internal bool IsElementShown(object pElement)
        {
            return ElementShownTest == null || ElementShownTest(pElement);
        }

        /// <summary>Repaints the control with the map as it was last drawn plus the overlays.</summary>
        internal void RedrawOverlays()
        {
            if (m_pHostControl != null && !m_pHostControl.IsDisposed) m_pHostControl.Invalidate();
        }
    }

    /// <summary>Pixel / map transformation for the current extent of a screen display.</summary>
    internal class MapDisplayTransformation : IDisplayTransformation
    {
        private readonly MapScreenDisplay m_pDisplay;
        private bool m_bHasExtent = false;
        private double m_dblXMin, m_dblYMin, m_dblXMax, m_dblYMax;
        /// <summary>Map units per pixel kept for an extent without size (a single point).</summary>
        private double m_dblLastResolution = 1.0;

        internal MapDisplayTransformation(MapScreenDisplay pDisplay)
        {
            m_pDisplay = pDisplay;
        }

        /// <summary>Whether an extent has been set (the map sets its full extent when first drawn).</summary>
        internal bool HasExtent
        {
            get { return m_bHasExtent; }
        }

        /// <summary>Sets the extent to show; it is fitted into the control when drawn.</summary>
        internal void SetExtent(double dblXMin, double dblYMin, double dblXMax, double dblYMax)
        {
            if (double.IsNaN(dblXMin) || double.IsNaN(dblYMin) || double.IsNaN(dblXMax) || double.IsNaN(dblYMax)) return;
            if (m_bHasExtent) m_dblLastResolution = Resolution;
            m_dblXMin = Math.Min(dblXMin, dblXMax);
            m_dblXMax = Math.Max(dblXMin, dblXMax);
            m_dblYMin = Math.Min(dblYMin, dblYMax);
            m_dblYMax = Math.Max(dblYMin, dblYMax);
            m_bHasExtent = true;
        }

        /// <summary>Map units per pixel.</summary>
        internal double Resolution
        {
            get
            {
                if (!m_bHasExtent) return m_dblLastResolution;
                Size pSize = m_pDisplay.DeviceSize;
                double dblResolution = Math.Max((m_dblXMax - m_dblXMin) / pSize.Width, (m_dblYMax - m_dblYMin) / pSize.Height);
                if (dblResolution <= 0 || double.IsNaN(dblResolution) || double.IsInfinity(dblResolution))
                    dblResolution = m_dblLastResolution;
                return dblResolution;
            }
        }

        internal double CenterX
        {
            get { return m_bHasExtent ? (m_dblXMin + m_dblXMax) / 2.0 : 0.0; }
        }

        internal double CenterY
        {
            get { return m_bHasExtent ? (m_dblYMin + m_dblYMax) / 2.0 : 0.0; }
        }

        /// <summary>The extent the control shows (the requested extent widened to the control's shape).</summary>
        internal void GetVisibleBounds(out double dblXMin, out double dblYMin, out double dblXMax, out double dblYMax)
        {
            Size pSize = m_pDisplay.DeviceSize;
            double dblResolution = Resolution;
            dblXMin = CenterX - pSize.Width * dblResolution / 2.0;
            dblXMax = CenterX + pSize.Width * dblResolution / 2.0;
            dblYMin = CenterY - pSize.Height * dblResolution / 2.0;
            dblYMax = CenterY + pSize.Height * dblResolution / 2.0;
        }

        internal void ToMap(double dblPixelX, double dblPixelY, out double dblMapX, out double dblMapY)
        {
            Size pSize = m_pDisplay.DeviceSize;
            double dblResolution = Resolution;
            dblMapX = CenterX + (dblPixelX - pSize.Width / 2.0) * dblResolution;
            dblMapY = CenterY - (dblPixelY - pSize.Height / 2.0) * dblResolution;
        }

        /// <summary>The pixel position of a map position (limited to a range GDI+ can draw).</summary>
        internal PointF ToScreen(double dblMapX, double dblMapY)
        {
            Size pSize = m_pDisplay.DeviceSize;
            double dblResolution = Resolution;
            double dblX = (dblMapX - CenterX) / dblResolution + pSize.Width / 2.0;
            double dblY = pSize.Height / 2.0 - (dblMapY - CenterY) / dblResolution;
            return new PointF(LimitPixel(dblX), LimitPixel(dblY));
        }

        private static float LimitPixel(double dblValue)
        {
            if (double.IsNaN(dblValue)) return 0f;
            if (dblValue > 100000.0) return 100000f;
            if (dblValue < -100000.0) return -100000f;
            return (float)dblValue;
        }

        public IPoint ToMapPoint(int x, int y)
        {
            double dblMapX, dblMapY;
            ToMap(x, y, out dblMapX, out dblMapY);
            IPoint pPoint = new PointClass();
            pPoint.PutCoords(dblMapX, dblMapY);
            return pPoint;
        }

        public void FromMapPoint(IPoint mapPoint, out int x, out int y)
        {
            Size pSize = m_pDisplay.DeviceSize;
            double dblResolution = Resolution;
            double dblX = (mapPoint.X - CenterX) / dblResolution + pSize.Width / 2.0;
            double dblY = pSize.Height / 2.0 - (mapPoint.Y - CenterY) / dblResolution;
            x = (int)Math.Round(Math.Max(int.MinValue / 2.0, Math.Min(int.MaxValue / 2.0, dblX)));
            y = (int)Math.Round(Math.Max(int.MinValue / 2.0, Math.Min(int.MaxValue / 2.0, dblY)));
        }
    }
}
