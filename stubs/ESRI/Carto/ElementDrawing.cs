// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto): how the map control stand-in draws an element, simply:
// lines and polygon outlines in the colour of the element's symbol, text in its colour, no fills
// (not an ArcGIS type).
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Carto
{
    internal static class ElementDrawing
    {
        /// <summary>
        /// Map units per text point for text that scales with the map (ITextElement.ScaleText): the
        /// stand-in draws such text as if the map's reference scale made one point 0.15 map units, so a
        /// symbol text of size 60 is 9 map units high.
        /// </summary>
        internal const double ScaledTextMapUnitsPerPoint = 0.15;

        internal static void Draw(Graphics g, MapDisplayTransformation pTransformation, IElement pElement)
        {
            if (pElement == null) return;
            GroupElementClass pGroup = pElement as GroupElementClass;
            if (pGroup != null)
            {
                foreach (IElement pMember in pGroup.Elements) Draw(g, pTransformation, pMember);
                return;
            }
            ITextElement pTextElement = pElement as ITextElement;
            if (pTextElement != null)
            {
                DrawText(g, pTransformation, pElement, pTextElement);
                return;
            }
            NtsGeometry pGeometry = MapDrawing.ToNts(pElement.Geometry);
            if (pGeometry == null) return;
            Color pColor = Color.Black;
            double dblWidth = 1.0;
            ILineElement pLineElement = pElement as ILineElement;
            IFillShapeElement pFillElement = pElement as IFillShapeElement;
            if (pLineElement != null && pLineElement.Symbol != null)
            {
                pColor = RgbColorClass.ToDrawingColor(pLineElement.Symbol.Color);
                dblWidth = pLineElement.Symbol.Width;
            }
            else if (pFillElement != null && pFillElement.Symbol != null)
            {
                IFillSymbol pFillSymbol = pFillElement.Symbol;
                if (pFillSymbol.Outline != null)
                {
                    pColor = RgbColorClass.ToDrawingColor(pFillSymbol.Outline.Color);
                    dblWidth = pFillSymbol.Outline.Width;
                }
                else
                {
                    pColor = RgbColorClass.ToDrawingColor(pFillSymbol.Color);
                }
            }
            using (Pen pPen = MapDrawing.CreatePen(pColor, dblWidth))
            {
                MapDrawing.DrawShape(g, pTransformation, pGeometry, pPen);
            }
        }

        private static void DrawText(Graphics g, MapDisplayTransformation pTransformation, IElement pElement, ITextElement pTextElement)
        {
            NtsGeometry pGeometry = MapDrawing.ToNts(pElement.Geometry);
            if (pGeometry == null) return;
            NetTopologySuite.Geometries.Point pAnchor = pGeometry as NetTopologySuite.Geometries.Point;
            if (pAnchor == null) pAnchor = pGeometry.Centroid;
            ITextSymbol pSymbol = pTextElement.Symbol;
            double dblSize = pSymbol != null ? pSymbol.Size : 8.0;
            float fHeight;
            if (pTextElement.ScaleText)
                fHeight = (float)(dblSize * ScaledTextMapUnitsPerPoint / pTransformation.Resolution);
            else
                fHeight = (float)(dblSize * 96.0 / 72.0);
            string strFontName = null;
            bool bBold = false;
            if (pSymbol != null && pSymbol.Font != null)
            {
                strFontName = pSymbol.Font.Name;
                bBold = pSymbol.Font.Bold;
            }
            Color pColor = pSymbol != null ? RgbColorClass.ToDrawingColor(pSymbol.Color) : Color.Black;
            MapDrawing.DrawText(g, pTransformation, pTextElement.Text, pAnchor.X, pAnchor.Y, fHeight, strFontName, bBold, pColor);
        }
    }
}
