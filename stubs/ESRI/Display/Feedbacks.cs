// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display): the new-line and new-polygon feedbacks, the rubber
// band a sketch tool shows while the user clicks vertices. Start puts the first vertex, AddPoint the
// next ones, MoveTo follows the mouse, and Stop ends the feedback and returns the shape of the vertices
// put so far. While running, the feedback is drawn over the map by its screen display.
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Display
{
    public interface IDisplayFeedback
    {
        IScreenDisplay Display { get; set; }
        /// <summary>Moves the free end of the feedback to the map point (the mouse position).</summary>
        void MoveTo(IPoint Point);
    }

    public interface INewLineFeedback : IDisplayFeedback
    {
        void Start(IPoint Point);
        void AddPoint(IPoint Point);
        /// <summary>Ends the feedback; the polyline of the vertices put (empty with fewer than two).</summary>
        IPolyline Stop();
    }

    public interface INewPolygonFeedback : IDisplayFeedback
    {
        void Start(IPoint Point);
        void AddPoint(IPoint Point);
        /// <summary>Ends the feedback; the closed polygon of the vertices put (empty with fewer than three).</summary>
        IPolygon Stop();
    }

    /// <summary>The state and drawing of a sketch feedback (not an ArcGIS type).</summary>
    internal class SketchFeedback : IScreenOverlay
    {
        private readonly bool m_bClosesToStart;
        private readonly List<Coordinate> m_lstVertices = new List<Coordinate>();
        private IScreenDisplay m_pDisplay;
        private Coordinate m_pMousePosition;
        private bool m_bStarted = false;

        /// <param name="bClosesToStart">true for a polygon: the rubber band returns to the first vertex</param>
        internal SketchFeedback(bool bClosesToStart)
        {
            m_bClosesToStart = bClosesToStart;
        }

        internal IScreenDisplay Display
        {
            get { return m_pDisplay; }
            set
            {
                MapScreenDisplay pOld = m_pDisplay as MapScreenDisplay;
                if (pOld != null) pOld.RemoveOverlay(this);
                m_pDisplay = value;
                MapScreenDisplay pNew = m_pDisplay as MapScreenDisplay;
                if (pNew != null && m_bStarted) pNew.AddOverlay(this);
            }
        }

        internal void Start(IPoint pPoint)
        {
            m_lstVertices.Clear();
            m_lstVertices.Add(ToCoordinate(pPoint));
            m_pMousePosition = null;
            m_bStarted = true;
            MapScreenDisplay pDisplay = m_pDisplay as MapScreenDisplay;
            if (pDisplay != null) pDisplay.AddOverlay(this);
        }

        internal void AddPoint(IPoint pPoint)
        {
            if (!m_bStarted)
            {
                Start(pPoint);
                return;
            }
            m_lstVertices.Add(ToCoordinate(pPoint));
            m_pMousePosition = null;
            Redraw();
        }

        internal void MoveTo(IPoint pPoint)
        {
            if (!m_bStarted || pPoint == null) return;
            m_pMousePosition = ToCoordinate(pPoint);
            Redraw();
        }

        /// <summary>Ends the feedback and hands back its vertices.</summary>
        internal Coordinate[] Stop()
        {
            Coordinate[] pVertices = m_lstVertices.ToArray();
            m_lstVertices.Clear();
            m_pMousePosition = null;
            m_bStarted = false;
            MapScreenDisplay pDisplay = m_pDisplay as MapScreenDisplay;
            if (pDisplay != null) pDisplay.RemoveOverlay(this);
            return pVertices;
        }

        private void Redraw()
        {
            MapScreenDisplay pDisplay = m_pDisplay as MapScreenDisplay;
            if (pDisplay != null) pDisplay.RedrawOverlays();
        }

        private static Coordinate ToCoordinate(IPoint pPoint)
        {
            return new CoordinateZ(pPoint.X, pPoint.Y, pPoint.Z);
        }

        /// <summary>Draws the vertices, then the mouse position, then (for a polygon) the first vertex again.</summary>
        public void DrawOverlay(Graphics g, MapDisplayTransformation pTransformation)
        {
            if (!m_bStarted || m_lstVertices.Count == 0) return;
            List<PointF> lstScreen = new List<PointF>();
            foreach (Coordinate pCoordinate in m_lstVertices)
                lstScreen.Add(pTransformation.ToScreen(pCoordinate.X, pCoordinate.Y));
            if (m_pMousePosition != null)
                lstScreen.Add(pTransformation.ToScreen(m_pMousePosition.X, m_pMousePosition.Y));
            if (m_bClosesToStart && lstScreen.Count > 2)
                lstScreen.Add(lstScreen[0]);
            if (lstScreen.Count < 2) return;
            using (Pen pPen = MapDrawing.CreateDashPen(Color.Black))
            {
                g.DrawLines(pPen, lstScreen.ToArray());
            }
        }
    }

    public class NewLineFeedbackClass : INewLineFeedback, IDisplayFeedback
    {
        private readonly SketchFeedback m_pSketch = new SketchFeedback(false);

        public IScreenDisplay Display
        {
            get { return m_pSketch.Display; }
            set { m_pSketch.Display = value; }
        }

        public void Start(IPoint Point)
        {
            m_pSketch.Start(Point);
        }

        public void AddPoint(IPoint Point)
        {
            m_pSketch.AddPoint(Point);
        }

        public void MoveTo(IPoint Point)
        {
            m_pSketch.MoveTo(Point);
        }

        public IPolyline Stop()
        {
            Coordinate[] pVertices = m_pSketch.Stop();
            if (pVertices.Length < 2) return new PolylineClass();
            LineString pLine = GeometryFactory.Default.CreateLineString(pVertices);
            return NtsBridge.FromNts(pLine) as IPolyline;
        }
    }

    /// <summary>Coclass interface of NewPolygonFeedbackClass (as in the interop assembly).</summary>
    [ComImport, Guid("3E5B12C4-8E0E-4E55-9A0B-6D1D3C1E7F21"), CoClass(typeof(NewPolygonFeedbackClass))]
    public interface NewPolygonFeedback : INewPolygonFeedback
    {
    }

    public class NewPolygonFeedbackClass : NewPolygonFeedback, INewPolygonFeedback, IDisplayFeedback
    {
        private readonly SketchFeedback m_pSketch = new SketchFeedback(true);

        public IScreenDisplay Display
        {
            get { return m_pSketch.Display; }
            set { m_pSketch.Display = value; }
        }

        public void Start(IPoint Point)
        {
            m_pSketch.Start(Point);
        }

        public void AddPoint(IPoint Point)
        {
            m_pSketch.AddPoint(Point);
        }

        public void MoveTo(IPoint Point)
        {
            m_pSketch.MoveTo(Point);
        }

        public IPolygon Stop()
        {
            Coordinate[] pVertices = m_pSketch.Stop();
            if (pVertices.Length < 3) return new PolygonClass();
            Coordinate[] pRing = new Coordinate[pVertices.Length + 1];
            pVertices.CopyTo(pRing, 0);
            pRing[pVertices.Length] = pVertices[0].Copy();
            Polygon pPolygon = GeometryFactory.Default.CreatePolygon(pRing);
            return NtsBridge.FromNts(pPolygon) as IPolygon;
        }
    }
}
