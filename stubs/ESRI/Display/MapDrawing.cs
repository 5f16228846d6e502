// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display): the simple drawing the map control stand-in does:
// outlines of lines and polygons, a small mark for each point, vertex handles and text, in pixels of
// the control for the display's current extent. No symbol rendering (not an ArcGIS type).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Geometry;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;
using NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Display
{
    internal static class MapDrawing
    {
        /// <summary>Half the side of a point mark and of a vertex handle, in pixels.</summary>
        internal const float PointMarkHalfSize = 3f;

        /// <summary>
        /// The geometry as a NetTopologySuite geometry (an envelope as its rectangle), or null when it is
        /// missing, empty or cannot be read.
        /// </summary>
        internal static NtsGeometry ToNts(IGeometry pGeometry)
        {
            if (pGeometry == null) return null;
            try
            {
                if (pGeometry.IsEmpty) return null;
                IEnvelope pEnvelope = pGeometry as IEnvelope;
                if (pEnvelope != null)
                {
                    Envelope pNtsEnvelope = new Envelope(pEnvelope.XMin, pEnvelope.XMax, pEnvelope.YMin, pEnvelope.YMax);
                    return GeometryFactory.Default.ToGeometry(pNtsEnvelope);
                }
                NtsGeometry pNts = NtsBridge.ToNts(pGeometry);
                if (pNts == null || pNts.IsEmpty) return null;
                return pNts;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>A pen of the given colour and width in points (at least one pixel).</summary>
        internal static Pen CreatePen(Color pColor, double dblWidthPoints)
        {
            float fWidth = (float)Math.Max(1.0, dblWidthPoints * 96.0 / 72.0);
            if (double.IsNaN(dblWidthPoints)) fWidth = 1f;
            return new Pen(pColor, Math.Min(fWidth, 20f));
        }

        /// <summary>Draws lines and polygon outlines with the pen and a square mark at each point.</summary>
        internal static void DrawShape(Graphics g, MapDisplayTransformation pTransformation, NtsGeometry pGeometry, Pen pPen)
        {
            if (pGeometry == null || pGeometry.IsEmpty) return;
            if (pGeometry is NetTopologySuite.Geometries.Point)
            {
                NetTopologySuite.Geometries.Point pPoint = (NetTopologySuite.Geometries.Point)pGeometry;
                PointF pScreen = pTransformation.ToScreen(pPoint.X, pPoint.Y);
                g.DrawRectangle(pPen, pScreen.X - PointMarkHalfSize, pScreen.Y - PointMarkHalfSize, PointMarkHalfSize * 2, PointMarkHalfSize * 2);
                return;
            }
            if (pGeometry is LineString)
            {
                DrawCoordinates(g, pTransformation, ((LineString)pGeometry).Coordinates, pPen);
                return;
            }
            if (pGeometry is Polygon)
            {
                Polygon pPolygon = (Polygon)pGeometry;
                DrawCoordinates(g, pTransformation, pPolygon.ExteriorRing.Coordinates, pPen);
                for (int i = 0; i < pPolygon.NumInteriorRings; i++)
                    DrawCoordinates(g, pTransformation, pPolygon.GetInteriorRingN(i).Coordinates, pPen);
                return;
            }
            for (int i = 0; i < pGeometry.NumGeometries; i++)
            {
                NtsGeometry pPart = pGeometry.GetGeometryN(i);
                if (pPart != pGeometry) DrawShape(g, pTransformation, pPart, pPen);
            }
        }

        private static void DrawCoordinates(Graphics g, MapDisplayTransformation pTransformation, Coordinate[] pCoordinates, Pen pPen)
        {
            if (pCoordinates.Length == 0) return;
            PointF[] pScreens = new PointF[pCoordinates.Length];
            for (int i = 0; i < pCoordinates.Length; i++)
                pScreens[i] = pTransformation.ToScreen(pCoordinates[i].X, pCoordinates[i].Y);
            if (pScreens.Length == 1)
                g.DrawRectangle(pPen, pScreens[0].X - 1, pScreens[0].Y - 1, 2, 2);
            else
                g.DrawLines(pPen, pScreens);
        }

        /// <summary>Draws a small filled square at every vertex (the handles of a selection tracker).</summary>
        internal static void DrawHandles(Graphics g, MapDisplayTransformation pTransformation, NtsGeometry pGeometry, Color pColor)
        {
            if (pGeometry == null) return;
            using (SolidBrush pBrush = new SolidBrush(pColor))
            {
                foreach (Coordinate pCoordinate in pGeometry.Coordinates)
                {
                    PointF pScreen = pTransformation.ToScreen(pCoordinate.X, pCoordinate.Y);
                    g.FillRectangle(pBrush, pScreen.X - PointMarkHalfSize, pScreen.Y - PointMarkHalfSize, PointMarkHalfSize * 2, PointMarkHalfSize * 2);
                }
            }
        }

        /// <summary>Draws text centred on a map position, with a font height in pixels.</summary>
        internal static void DrawText(Graphics g, MapDisplayTransformation pTransformation, string strText, double dblMapX, double dblMapY,
            float fHeightPixels, string strFontName, bool bBold, Color pColor)
        {
            if (string.IsNullOrEmpty(strText)) return;
            if (fHeightPixels < 1f || float.IsNaN(fHeightPixels)) return;
            if (fHeightPixels > 400f) fHeightPixels = 400f;
            PointF pScreen = pTransformation.ToScreen(dblMapX, dblMapY);
            Font pFont;
            try
            {
                pFont = new Font(string.IsNullOrEmpty(strFontName) ? "Arial" : strFontName, fHeightPixels, bBold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel);
            }
            catch (ArgumentException)
            {
                pFont = new Font(FontFamily.GenericSansSerif, fHeightPixels, bBold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel);
            }
            using (pFont)
            using (SolidBrush pBrush = new SolidBrush(pColor))
            using (StringFormat pFormat = new StringFormat())
            {
                pFormat.Alignment = StringAlignment.Center;
                pFormat.LineAlignment = StringAlignment.Center;
                g.DrawString(strText, pFont, pBrush, pScreen, pFormat);
            }
        }

        /// <summary>A dashed pen for shapes being drawn or dragged.</summary>
        internal static Pen CreateDashPen(Color pColor)
        {
            Pen pPen = new Pen(pColor, 1f);
            pPen.DashStyle = DashStyle.Dash;
            return pPen;
        }
    }
}
