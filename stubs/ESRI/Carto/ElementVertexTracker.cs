// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto): the selection tracker of a line or polygon element
// (IElementEditVertices.GetMoveVerticesSelectionTracker). A left-button drag that starts within a few
// pixels of a vertex moves that vertex (both ends of a ring together); a drag that starts elsewhere on
// the shape (near its outline, or inside a polygon) moves the whole shape. When the button is released
// the element takes the new shape. While a display is set, the tracker draws its handles (ShowHandles)
// and the shape being dragged over the map (not an ArcGIS type; ArcGIS's trackers are internal too).
using System;
using System.Collections.Generic;
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.Geometries;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Lets the user drag an element's vertex or the whole shape on a MapScreenDisplay, through the
    /// overlay it registers there. OnMouseDown looks for the nearest vertex of Geometry.Coordinates
    /// within 5 pixels. If none is found, it accepts a press on the outline (5 pixels times the
    /// resolution, so 10 map units at 2 units per pixel) or inside a surface. It then keeps the
    /// start shape and the start point. OnMouseMove and OnMouseUp always rebuild the shape from
    /// that start copy through Moved, so moves never add up. Only OnMouseUp writes the result into
    /// the element.
    /// </summary>
    internal class ElementVertexTracker : ISelectionTracker, IScreenOverlay
    {
        /// <summary>How near (pixels) the mouse must be to a vertex or the outline to grab it.</summary>
        private const double HitTolerancePixels = 5.0;

        private readonly IElement m_pElement;
        private IScreenDisplay m_pDisplay = null;
        private bool m_bShowHandles = false;

        private bool m_bDragging = false;
        private int m_nDragVertex = -1;
        private NtsGeometry m_pDragStart = null;
        private NtsGeometry m_pDragGeometry = null;
        private double m_dblStartX, m_dblStartY;

        internal ElementVertexTracker(IElement pElement)
        {
            m_pElement = pElement;
        }

        /// <summary>The element whose shape the tracker edits.</summary>
        internal IElement Element
        {
            get { return m_pElement; }
        }

        public IScreenDisplay Display
        {
            get { return m_pDisplay; }
            set
            {
                MapScreenDisplay pOld = m_pDisplay as MapScreenDisplay;
                if (pOld != null) pOld.RemoveOverlay(this);
                m_pDisplay = value;
                MapScreenDisplay pNew = m_pDisplay as MapScreenDisplay;
                if (pNew != null) pNew.AddOverlay(this);
            }
        }

        public bool ShowHandles
        {
            get { return m_bShowHandles; }
            set
            {
                m_bShowHandles = value;
                Redraw();
            }
        }

        public IGeometry Geometry
        {
            get
            {
                if (m_bDragging && m_pDragGeometry != null) return NtsBridge.FromNts(m_pDragGeometry);
                return m_pElement.Geometry;
            }
        }

        public void OnMouseDown(int button, int shift, int x, int y)
        {
            m_bDragging = false;
            if ((button & 1) == 0) return;
            MapDisplayTransformation pTransformation = Transformation;
            if (pTransformation == null) return;
            NtsGeometry pGeometry = MapDrawing.ToNts(m_pElement.Geometry);
            if (pGeometry == null) return;

            // 先找鼠标附近的结点, 找不到再看是否在图形上
            int nVertex = -1;
            double dblNearest = HitTolerancePixels;
            Coordinate[] pCoordinates = pGeometry.Coordinates;
            for (int i = 0; i < pCoordinates.Length; i++)
            {
                PointF pScreen = pTransformation.ToScreen(pCoordinates[i].X, pCoordinates[i].Y);
                double dblDistance = Math.Sqrt((pScreen.X - x) * (pScreen.X - x) + (pScreen.Y - y) * (pScreen.Y - y));
                if (dblDistance <= dblNearest)
                {
                    dblNearest = dblDistance;
                    nVertex = i;
                }
            }
            double dblMapX, dblMapY;
            pTransformation.ToMap(x, y, out dblMapX, out dblMapY);
            if (nVertex < 0)
            {
                NetTopologySuite.Geometries.Point pMouse = new NetTopologySuite.Geometries.Point(dblMapX, dblMapY);
                bool bOnShape = pGeometry.Distance(pMouse) <= HitTolerancePixels * pTransformation.Resolution;
                if (!bOnShape && pGeometry.Dimension == Dimension.Surface) bOnShape = pGeometry.Contains(pMouse);
                if (!bOnShape) return;
            }
            m_nDragVertex = nVertex;
            m_pDragStart = pGeometry;
            m_pDragGeometry = pGeometry.Copy();
            m_dblStartX = dblMapX;
            m_dblStartY = dblMapY;
            m_bDragging = true;
            Redraw();
        }

        public void OnMouseMove(int button, int shift, int x, int y)
        {
            if (!m_bDragging || (button & 1) == 0) return;
            MapDisplayTransformation pTransformation = Transformation;
            if (pTransformation == null) return;
            double dblMapX, dblMapY;
            pTransformation.ToMap(x, y, out dblMapX, out dblMapY);
            m_pDragGeometry = Moved(dblMapX, dblMapY);
            Redraw();
        }

        public void OnMouseUp(int button, int shift, int x, int y)
        {
            if (!m_bDragging) return;
            MapDisplayTransformation pTransformation = Transformation;
            if (pTransformation != null)
            {
                double dblMapX, dblMapY;
                pTransformation.ToMap(x, y, out dblMapX, out dblMapY);
                m_pDragGeometry = Moved(dblMapX, dblMapY);
            }
            m_bDragging = false;
            m_pElement.Geometry = NtsBridge.FromNts(m_pDragGeometry);
            m_pDragStart = null;
            m_pDragGeometry = null;
            Redraw();
        }

        /// <summary>
        /// Registers the overlay without a redraw and ignores hDC and Style. ArcGIS's tracker draws
        /// itself on the given display instead.
        /// </summary>
        public void Draw(IDisplay Display, int hDC, esriTrackerStyle Style)
        {
            // 加入显示的覆盖层(不请求重绘: 本方法在绘制过程中调用); 之后每次绘制都画出结点
            MapScreenDisplay pDisplay = Display as MapScreenDisplay;
            if (pDisplay == null) return;
            if (m_pDisplay != pDisplay)
            {
                MapScreenDisplay pOld = m_pDisplay as MapScreenDisplay;
                if (pOld != null) pOld.Overlays.Remove(this);
                m_pDisplay = pDisplay;
            }
            if (!pDisplay.Overlays.Contains(this)) pDisplay.Overlays.Add(this);
        }

        /// <summary>The start shape with the grabbed vertex (or the whole shape) moved to the mouse.</summary>
        private NtsGeometry Moved(double dblMapX, double dblMapY)
        {
            NtsGeometry pResult = m_pDragStart.Copy();
            List<CoordinateSequence> lstSequences = new List<CoordinateSequence>();
            List<bool> lstIsRing = new List<bool>();
            CollectSequences(pResult, lstSequences, lstIsRing);
            if (m_nDragVertex < 0)
            {
                double dblDX = dblMapX - m_dblStartX;
                double dblDY = dblMapY - m_dblStartY;
                foreach (CoordinateSequence pSequence in lstSequences)
                {
                    for (int i = 0; i < pSequence.Count; i++)
                    {
                        pSequence.SetX(i, pSequence.GetX(i) + dblDX);
                        pSequence.SetY(i, pSequence.GetY(i) + dblDY);
                    }
                }
            }
            else
            {
                int nOffset = 0;
                for (int k = 0; k < lstSequences.Count; k++)
                {
                    CoordinateSequence pSequence = lstSequences[k];
                    if (m_nDragVertex < nOffset + pSequence.Count)
                    {
                        int i = m_nDragVertex - nOffset;
                        pSequence.SetX(i, dblMapX);
                        pSequence.SetY(i, dblMapY);
                        // 闭合环的首尾是同一个结点
                        if (lstIsRing[k] && pSequence.Count > 1)
                        {
                            int nOther = -1;
                            if (i == 0) nOther = pSequence.Count - 1;
                            else if (i == pSequence.Count - 1) nOther = 0;
                            if (nOther >= 0)
                            {
                                pSequence.SetX(nOther, dblMapX);
                                pSequence.SetY(nOther, dblMapY);
                            }
                        }
                        break;
                    }
                    nOffset += pSequence.Count;
                }
            }
            pResult.GeometryChanged();
            return pResult;
        }

        /// <summary>The coordinate sequences of the geometry in the order of Geometry.Coordinates.</summary>
        private static void CollectSequences(NtsGeometry pGeometry, List<CoordinateSequence> lstSequences, List<bool> lstIsRing)
        {
            if (pGeometry is NetTopologySuite.Geometries.Point)
            {
                lstSequences.Add(((NetTopologySuite.Geometries.Point)pGeometry).CoordinateSequence);
                lstIsRing.Add(false);
            }
            else if (pGeometry is LineString)
            {
                LineString pLine = (LineString)pGeometry;
                lstSequences.Add(pLine.CoordinateSequence);
                lstIsRing.Add(pLine is LinearRing || (pLine.NumPoints > 2 && pLine.IsClosed));
            }
            else if (pGeometry is Polygon)
            {
                Polygon pPolygon = (Polygon)pGeometry;
                lstSequences.Add(pPolygon.ExteriorRing.CoordinateSequence);
                lstIsRing.Add(true);
                for (int i = 0; i < pPolygon.NumInteriorRings; i++)
                {
                    lstSequences.Add(pPolygon.GetInteriorRingN(i).CoordinateSequence);
                    lstIsRing.Add(true);
                }
            }
            else
            {
                for (int i = 0; i < pGeometry.NumGeometries; i++)
                {
                    NtsGeometry pPart = pGeometry.GetGeometryN(i);
                    if (pPart != pGeometry) CollectSequences(pPart, lstSequences, lstIsRing);
                }
            }
        }

        private MapDisplayTransformation Transformation
        {
            get
            {
                MapScreenDisplay pDisplay = m_pDisplay as MapScreenDisplay;
                return pDisplay == null ? null : pDisplay.Transformation;
            }
        }

        private void Redraw()
        {
            MapScreenDisplay pDisplay = m_pDisplay as MapScreenDisplay;
            if (pDisplay != null) pDisplay.RedrawOverlays();
        }

        /// <summary>Draws the dragged shape and the handles (only while the element is on the map).</summary>
        public void DrawOverlay(Graphics g, MapDisplayTransformation pTransformation)
        {
            MapScreenDisplay pDisplay = m_pDisplay as MapScreenDisplay;
            if (pDisplay == null || !pDisplay.IsElementShown(m_pElement)) return;
            NtsGeometry pGeometry = m_bDragging ? m_pDragGeometry : MapDrawing.ToNts(m_pElement.Geometry);
            if (pGeometry == null) return;
            if (m_bDragging)
            {
                using (Pen pPen = MapDrawing.CreateDashPen(Color.Blue))
                {
                    MapDrawing.DrawShape(g, pTransformation, pGeometry, pPen);
                }
            }
            if (m_bShowHandles) MapDrawing.DrawHandles(g, pTransformation, pGeometry, Color.Green);
        }
    }
}
