/*
 * Builds composite point symbols for gas-survey points as ArcObjects group elements and stores
 * them as annotation features in the annotation layer passed in. Each Draw method takes a position
 * from a point feature's shape or from a record's PosX and PosY, then assembles a filled circle
 * (often clipped into a rounded box), divider lines or bands, and text labels formatted from
 * attribute values. It then runs a replace step: it searches the layer for annotations whose
 * RelateFeatureUID equals the source key (GlobalID, or WorkFaceName for the gas-rush records),
 * deletes every match, and creates one new annotation holding the group. Three of the Draw methods
 * create the new annotation only when the source's Reliability field is 1, so for other values the
 * call just removes the old symbol. The DeleteParaPointSymbol overloads run the delete step alone,
 * and no state is kept between calls because every symbol, color and font object is created inside
 * the call that uses it.
 */
using System;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

using stdole;
using IXVOTEC.MSRP.GGMS.GAPClient;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// Holds no fields and only static methods, so callers need no instance and calls do not affect
    /// each other except through the annotation rows they delete and create in the layer.
    /// </summary>
    public class GGMSSymbolManage
    {
        /// <summary>
        /// Draws the pressure-bore symbol: a yellow rounded box with the red letter "P" on the left
        /// and CH4Pressure over Elevation on the right, stored in annotation class 0.
        /// Preconditions: pFeature's shape must be a point, its class must have CH4Pressure,
        /// Elevation, GlobalID and Reliability fields, and pFeatureLayer's class must be an
        /// annotation class with a RelateFeatureUID field. A missing field makes FindField return
        /// -1, and the get_Value or set_Value call that uses it then fails. A new annotation is
        /// stored only when Reliability is 1.
        /// </summary>
        public static void DrawPressBoreSysmbol(IFeatureLayer pFeatureLayer, IFeature pFeature)
        {
            // Bold is the only font property set; each text symbol below sets its own Size, so
            // this one font object serves every label in the symbol.
            stdole.IFontDisp labelFont = new stdole.StdFontClass() as stdole.IFontDisp;
            labelFont.Bold = true;

            // Fill color is yellow (R 255, G 255, B 0); pRgbColor is then pointed at a new color
            // object each time a different color is needed rather than being edited in place.
            IRgbColor pRgbColor = new RgbColorClass();
            pRgbColor.Green = 255;
            pRgbColor.Red = 255;
            pRgbColor.Blue = 0;

            // Solid fill for the clipped circle; its outline is the blue line symbol built next.
            ISimpleFillSymbol pFillSymbol = new SimpleFillSymbolClass();
            pFillSymbol.Style = esriSimpleFillStyle.esriSFSSolid;
            pFillSymbol.Color = (IColor)pRgbColor;

            // Blue (R 0, G 92, B 230) at width 0.5 for the circle outline; the same line symbol
            // object is used again further down for the dividers with its width changed to 0.3.
            ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 92;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 230;
            pLineSymbol.Color = (IColor)pRgbColor;
            pLineSymbol.Width = 0.5;
            pFillSymbol.Outline = pLineSymbol;

            // pElement and pGroupElement are two interfaces on the same group element: the
            // children go in through pGroupElement, and pElement is what becomes the annotation at
            // the end.
            IElement pElement = new GroupElementClass();
            IGroupElement pGroupElement = pElement as IGroupElement;

            // Every offset below is in map units relative to this point, so the symbol's size is
            // fixed in map space, not on screen. If the shape is not a point, the cast gives null
            // and ConstructCircle fails.
            IPoint pPoint = pFeature.ShapeCopy as IPoint;

            IConstructCircularArc pConstructCircularArc = new CircularArcClass();
            // false builds a clockwise full circle of radius 27.5 around the point; adding that
            // single arc to an empty polygon gives a closed one-segment ring that the four cuts
            // below trim.
            pConstructCircularArc.ConstructCircle(pPoint, 27.5, false);
            ISegmentCollection pSegmentCollection = new PolygonClass();
            // Type.Missing fills the optional before/after arguments of AddSegment and AddPoint,
            // which appends the segment or vertex at the end; it has to be a variable because
            // those parameters are passed by ref.
            object Missing = Type.Missing;
            pSegmentCollection.AddSegment((ISegment)pConstructCircularArc, ref Missing, ref Missing);
            IPolygon pNewPolygon = pSegmentCollection as IPolygon;


            // First cut: a band from Y+16 to Y+27.5 across the full width X-27.5 to X+27.5. Taking
            // it away flattens the circle's top at Y+16, where the circle's half-width is
            // sqrt(27.5² - 16²) ≈ 22.37, so the flat edge runs from about X-22.37 to X+22.37.
            IPolygon pPolygon1 = new PolygonClass();
            IPointCollection pPointCollection = pPolygon1 as IPointCollection;
            IPoint p1 = new PointClass();
            p1.X = pPoint.X - 27.5;
            p1.Y = pPoint.Y + 16;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            IPoint p2 = new PointClass();
            p2.X = pPoint.X - 27.5;
            p2.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            IPoint p3 = new PointClass();
            p3.X = pPoint.X + 27.5;
            p3.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            IPoint p4 = new PointClass();
            p4.X = pPoint.X + 27.5;
            p4.Y = pPoint.Y + 16; ;

            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            // The four vertices form an open ring until Simplify closes and orients it; Difference
            // works on simple geometries, which is why both operands are simplified before every
            // cut.
            ITopologicalOperator pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            // Difference returns a new polygon, and pNewPolygon is replaced with it so each cut
            // trims what the previous cuts left.
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

            // Second cut mirrors the first below the centre: the band from Y-16 to Y-27.5 flattens
            // the bottom at Y-16.
            pPolygon1 = new PolygonClass();
            pPointCollection = pPolygon1 as IPointCollection;
            p1 = new PointClass();
            p1.X = pPoint.X - 27.5;
            p1.Y = pPoint.Y - 16;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            p2 = new PointClass();
            p2.X = pPoint.X - 27.5;
            p2.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            p3 = new PointClass();
            p3.X = pPoint.X + 27.5;
            p3.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            p4 = new PointClass();
            p4.X = pPoint.X + 27.5;
            p4.Y = pPoint.Y - 16;
            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

            // Third cut is a thin strip X-27.5 to X-26.35 over the full height, flattening the
            // left side at X-26.35. There the circle's half-height is sqrt(27.5² - 26.35²) ≈ 7.87,
            // so the flat side spans about Y-7.87 to Y+7.87.
            pPolygon1 = new PolygonClass();
            pPointCollection = pPolygon1 as IPointCollection;
            p1 = new PointClass();
            p1.X = pPoint.X - 27.5;
            p1.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            p2 = new PointClass();
            p2.X = pPoint.X - 27.5;
            p2.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            p3 = new PointClass();
            p3.X = pPoint.X - 26.35;
            p3.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            p4 = new PointClass();
            p4.X = pPoint.X - 26.35;
            p4.Y = pPoint.Y - 27.5; ;
            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

            // Fourth cut mirrors the third on the right. After it the shape is the circle limited
            // to |dy| ≤ 16 and |dx| ≤ 26.35, which are the edges the divider lines below are sized
            // to meet.
            pPolygon1 = new PolygonClass();
            pPointCollection = pPolygon1 as IPointCollection;
            p1 = new PointClass();
            p1.X = pPoint.X + 27.5;
            p1.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            p2 = new PointClass();
            p2.X = pPoint.X + 27.5;
            p2.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            p3 = new PointClass();
            p3.X = pPoint.X + 26.35;
            p3.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            p4 = new PointClass();
            p4.X = pPoint.X + 26.35;
            p4.Y = pPoint.Y - 27.5; ;
            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;


            // The filled box is the first child of the group; the dividers and labels are added
            // after it.
            IElement pPolygonEl = new PolygonElementClass();
            pPolygonEl.Geometry = pNewPolygon as IGeometry;

            IFillShapeElement pFillShapeElement = pPolygonEl as IFillShapeElement;
            pFillShapeElement.Symbol = pFillSymbol as IFillSymbol;

            pGroupElement.AddElement((IElement)pPolygonEl);

            // Vertical divider at X-8.25 from Y+16 to Y-16, ending exactly on the flat top and
            // bottom; it splits off a left cell for the letter from a right cell for the two
            // values.
            IPolyline pPolyline = new PolylineClass();
            IPoint pPoint1 = new PointClass(); pPoint1.X = pPoint.X - 8.25; pPoint1.Y = pPoint.Y + 16;
            IPoint pPoint2 = new PointClass(); pPoint2.X = pPoint.X - 8.25; pPoint2.Y = pPoint.Y - 16;
            pPolyline.FromPoint = pPoint1;
            pPolyline.ToPoint = pPoint2;
            ILineElement pLineElement = new LineElementClass();
            // The width is changed on the shared line symbol after that symbol was already given
            // to the fill as its outline.
            pLineSymbol.Width = 0.3;
            pLineElement.Symbol = (ILineSymbol)pLineSymbol;
            pPolygonEl = pLineElement as IElement;
            pPolygonEl.Geometry = pPolyline as IGeometry;
            pGroupElement.AddElement(pLineElement as IElement);

            // Horizontal divider along Y from the vertical divider at X-8.25 to the right flat
            // side at X+26.35, so only the right cell is split into an upper and a lower half.
            pPolyline = new PolylineClass();
            pPoint1 = new PointClass(); pPoint1.X = pPoint.X - 8.25; pPoint1.Y = pPoint.Y;
            pPoint2 = new PointClass(); pPoint2.X = pPoint.X + 26.35; pPoint2.Y = pPoint.Y;
            pPolyline.FromPoint = pPoint1;
            pPolyline.ToPoint = pPoint2;
            pLineElement = new LineElementClass();
            pLineSymbol.Width = 0.3;
            pLineElement.Symbol = (ILineSymbol)pLineSymbol;
            pPolygonEl = pLineElement as IElement;
            pPolygonEl.Geometry = pPolyline as IGeometry;
            pGroupElement.AddElement(pLineElement as IElement);

            // Key letter "P" in red at size 80, anchored at (X-16, Y-4.58) inside the left cell.
            // ScaleText makes the text scale with the map, in line with the geometry, which is in
            // map units.
            ITextElement pTextElement = new TextElementClass();
            pTextElement.Text = "P";
            pTextElement.ScaleText = true;
            ITextSymbol pTextSymbol = new TextSymbolClass();
            pTextSymbol.Font = labelFont;
            pTextSymbol.Size = 80;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 0;
            pRgbColor.Red = 255;
            pRgbColor.Blue = 0;
            pTextSymbol.Color = (IColor)pRgbColor;
            pTextElement.Symbol = pTextSymbol;
            pPolygonEl = pTextElement as IElement;
            IPoint pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X - 16;
            pCenPoint.Y = pPoint.Y - 4.58;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);



            string strContent = "";
            if (pFeature.get_Value(pFeature.Fields.FindField("CH4Pressure")) != null && pFeature.get_Value(pFeature.Fields.FindField("CH4Pressure")).ToString() != "")
                strContent = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField("CH4Pressure"))).ToString("0.00");
            else
                strContent = "***";
            // CH4Pressure is drawn in blue at size 60 at (X+9.17, Y+4.58), which is the upper
            // right cell above the horizontal divider.
            pTextElement = new TextElementClass();
            pTextElement.Text = strContent;
            pTextElement.ScaleText = true;
            pTextSymbol = new TextSymbolClass();
            pTextSymbol.Font = labelFont;
            pTextSymbol.Size = 60;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 92;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 230;
            pTextSymbol.Color = (IColor)pRgbColor;
            pTextElement.Symbol = pTextSymbol;
            pPolygonEl = pTextElement as IElement;
            pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X + 9.17;
            pCenPoint.Y = pPoint.Y + 4.58;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);

            // Elevation follows the same null/empty/"***" rule as CH4Pressure and goes in the
            // lower right cell at (X+9.17, Y-11.46).
            strContent = "";
            if (pFeature.get_Value(pFeature.Fields.FindField("Elevation")) != null && pFeature.get_Value(pFeature.Fields.FindField("Elevation")).ToString() != "")
                strContent = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField("Elevation"))).ToString("0.00");
            else
                strContent = "***";
            pTextElement = new TextElementClass();
            pTextElement.Text = strContent;
            pTextElement.ScaleText = true;
            pTextSymbol = new TextSymbolClass();
            pTextSymbol.Font = labelFont;
            pTextSymbol.Size = 60;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 92;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 230;
            pTextSymbol.Color = (IColor)pRgbColor;
            pTextElement.Symbol = pTextSymbol;
            pPolygonEl = pTextElement as IElement;
            pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X + 9.17;
            pCenPoint.Y = pPoint.Y - 11.46;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);


            // The feature's GlobalID text is the link between a point and its annotation. Single
            // quotes are doubled so the value stays one SQL string literal; for example a'b
            // becomes 'a''b'.
            IQueryFilter pQueryFilter = new QueryFilterClass();
            string GlobalID = pFeature.get_Value(pFeature.Fields.FindField("GlobalID")).ToString();
            pQueryFilter.WhereClause = "RelateFeatureUID='" + pFeature.get_Value(pFeature.Fields.FindField("GlobalID")).ToString().Replace("'", "''") + "'";
            // false asks for a non-recycling cursor, so every feature NextFeature returns is a
            // separate object that can be deleted on its own.
            IFeatureCursor pCursor = pFeatureLayer.FeatureClass.Search(pQueryFilter, false);

            // Every annotation already linked to this GlobalID is deleted before any new one is
            // made, so repeated calls do not stack symbols: after the call the point has at most
            // one.
            IFeature pFeatureTemp = pCursor.NextFeature();
            while (pFeatureTemp != null)
            {
                pFeatureTemp.Delete();
                pFeatureTemp = pCursor.NextFeature();
            }



            // IsDBNull is tested first because Convert.ToInt32 throws on DBNull, and && skips the
            // conversion in that case. For any value other than 1 the old annotations are already
            // gone and none is created, so the point ends up with no symbol.
            if (!Convert.IsDBNull(pFeature.get_Value(pFeature.Fields.FindField("Reliability"))) && Convert.ToInt32(pFeature.get_Value(pFeature.Fields.FindField("Reliability"))) == 1)
            {
                // The new row gets its link value and annotation before Store writes it; nothing
                // is saved until Store runs.
                pFeatureTemp = pFeatureLayer.FeatureClass.CreateFeature();
                object oValue = GlobalID;
                pFeatureTemp.set_Value(pFeatureTemp.Fields.FindField("RelateFeatureUID"), oValue);
                IAnnotationFeature2 pAnnotationFeature = (IAnnotationFeature2)pFeatureTemp;
                pAnnotationFeature.Annotation = pElement;
                // Class 0 puts this symbol in the press-bore annotation class; the other Draw
                // methods use 1 to 4 or set none.
                pAnnotationFeature.AnnotationClassID = 0;
                pFeatureTemp.Store();
            }
        }

        /// <summary>
        /// Draws the gas-content bore symbol with the same clipped box, dividers, colors and cell
        /// positions as DrawPressBoreSysmbol, but with the letter "W", GasContent in the upper
        /// right cell, GasComponent in the lower right cell, and annotation class 2. It needs a
        /// point shape and the GasContent, GasComponent, GlobalID and Reliability fields, and it
        /// too stores a new annotation only when Reliability is 1.
        /// </summary>
        public static void DrawContentBoreSysmbol(IFeatureLayer pFeatureLayer, IFeature pFeature)
        {
            stdole.IFontDisp labelFont = new stdole.StdFontClass() as stdole.IFontDisp;
            labelFont.Bold = true;

            IRgbColor pRgbColor = new RgbColorClass();
            pRgbColor.Green = 255;
            pRgbColor.Red = 255;
            pRgbColor.Blue = 0;

            ISimpleFillSymbol pFillSymbol = new SimpleFillSymbolClass();
            pFillSymbol.Style = esriSimpleFillStyle.esriSFSSolid;
            pFillSymbol.Color = (IColor)pRgbColor;

            ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 92;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 230;
            pLineSymbol.Color = (IColor)pRgbColor;
            pLineSymbol.Width = 0.5;
            pFillSymbol.Outline = pLineSymbol;

            IElement pElement = new GroupElementClass();
            IGroupElement pGroupElement = pElement as IGroupElement;

            // Same position rule as the pressure bore: the feature must have a point shape, and
            // all offsets are map units from it.
            IPoint pPoint = pFeature.ShapeCopy as IPoint;

            IConstructCircularArc pConstructCircularArc = new CircularArcClass();
            // Radius 27.5 circle, then the same four cuts limiting it to |dy| ≤ 16 and |dx| ≤
            // 26.35.
            pConstructCircularArc.ConstructCircle(pPoint, 27.5, false);
            ISegmentCollection pSegmentCollection = new PolygonClass();
            object Missing = Type.Missing;
            pSegmentCollection.AddSegment((ISegment)pConstructCircularArc, ref Missing, ref Missing);
            IPolygon pNewPolygon = pSegmentCollection as IPolygon;

            IPolygon pPolygon1 = new PolygonClass();
            IPointCollection pPointCollection = pPolygon1 as IPointCollection;
            IPoint p1 = new PointClass();
            p1.X = pPoint.X - 27.5;
            p1.Y = pPoint.Y + 16;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            IPoint p2 = new PointClass();
            p2.X = pPoint.X - 27.5;
            p2.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            IPoint p3 = new PointClass();
            p3.X = pPoint.X + 27.5;
            p3.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            IPoint p4 = new PointClass();
            p4.X = pPoint.X + 27.5;
            p4.Y = pPoint.Y + 16; ;
            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            // Each band is simplified into a closed ring before Difference, as in
            // DrawPressBoreSysmbol.
            ITopologicalOperator pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

            pPolygon1 = new PolygonClass();
            pPointCollection = pPolygon1 as IPointCollection;
            p1 = new PointClass();
            p1.X = pPoint.X - 27.5;
            p1.Y = pPoint.Y - 16;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            p2 = new PointClass();
            p2.X = pPoint.X - 27.5;
            p2.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            p3 = new PointClass();
            p3.X = pPoint.X + 27.5;
            p3.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            p4 = new PointClass();
            p4.X = pPoint.X + 27.5;
            p4.Y = pPoint.Y - 16;
            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

            pPolygon1 = new PolygonClass();
            pPointCollection = pPolygon1 as IPointCollection;
            p1 = new PointClass();
            p1.X = pPoint.X - 27.5;
            p1.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            p2 = new PointClass();
            p2.X = pPoint.X - 27.5;
            p2.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            p3 = new PointClass();
            p3.X = pPoint.X - 26.35;
            p3.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            p4 = new PointClass();
            p4.X = pPoint.X - 26.35;
            p4.Y = pPoint.Y - 27.5; ;
            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

            pPolygon1 = new PolygonClass();
            pPointCollection = pPolygon1 as IPointCollection;
            p1 = new PointClass();
            p1.X = pPoint.X + 27.5;
            p1.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            p2 = new PointClass();
            p2.X = pPoint.X + 27.5;
            p2.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            p3 = new PointClass();
            p3.X = pPoint.X + 26.35;
            p3.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            p4 = new PointClass();
            p4.X = pPoint.X + 26.35;
            p4.Y = pPoint.Y - 27.5; ;
            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;


            // The clipped box is added first, followed by the two 0.3-wide dividers at X-8.25 and
            // along Y.
            IElement pPolygonEl = new PolygonElementClass();
            pPolygonEl.Geometry = pNewPolygon as IGeometry;

            IFillShapeElement pFillShapeElement = pPolygonEl as IFillShapeElement;
            pFillShapeElement.Symbol = pFillSymbol as IFillSymbol;

            pGroupElement.AddElement((IElement)pPolygonEl);

            IPolyline pPolyline = new PolylineClass();
            IPoint pPoint1 = new PointClass(); pPoint1.X = pPoint.X - 8.25; pPoint1.Y = pPoint.Y + 16;
            IPoint pPoint2 = new PointClass(); pPoint2.X = pPoint.X - 8.25; pPoint2.Y = pPoint.Y - 16;
            pPolyline.FromPoint = pPoint1;
            pPolyline.ToPoint = pPoint2;
            ILineElement pLineElement = new LineElementClass();
            pLineSymbol.Width = 0.3;
            pLineElement.Symbol = (ILineSymbol)pLineSymbol;
            pPolygonEl = pLineElement as IElement;
            pPolygonEl.Geometry = pPolyline as IGeometry;
            pGroupElement.AddElement(pLineElement as IElement);

            pPolyline = new PolylineClass();
            pPoint1 = new PointClass(); pPoint1.X = pPoint.X - 8.25; pPoint1.Y = pPoint.Y;
            pPoint2 = new PointClass(); pPoint2.X = pPoint.X + 26.35; pPoint2.Y = pPoint.Y;
            pPolyline.FromPoint = pPoint1;
            pPolyline.ToPoint = pPoint2;
            pLineElement = new LineElementClass();
            pLineSymbol.Width = 0.3;
            pLineElement.Symbol = (ILineSymbol)pLineSymbol;
            pPolygonEl = pLineElement as IElement;
            pPolygonEl.Geometry = pPolyline as IGeometry;
            pGroupElement.AddElement(pLineElement as IElement);

            // Key letter "W" in red at size 80 in the left cell at (X-16, Y-4.58).
            ITextElement pTextElement = new TextElementClass();
            pTextElement.Text = "W";
            pTextElement.ScaleText = true;
            ITextSymbol pTextSymbol = new TextSymbolClass();
            pTextSymbol.Font = labelFont;
            pTextSymbol.Size = 80;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 0;
            pRgbColor.Red = 255;
            pRgbColor.Blue = 0;
            pTextSymbol.Color = (IColor)pRgbColor;
            pTextElement.Symbol = pTextSymbol;
            pPolygonEl = pTextElement as IElement;
            IPoint pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X - 16;
            pCenPoint.Y = pPoint.Y - 4.58;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);

            string strContent = "";
            // GasContent: null or DBNull (whose text is empty) shows "***"; a numeric value is
            // shown with two decimals, for example 7.5 as "7.50".
            if (pFeature.get_Value(pFeature.Fields.FindField("GasContent")) != null && pFeature.get_Value(pFeature.Fields.FindField("GasContent")).ToString() != "")
                strContent = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField("GasContent"))).ToString("0.00");
            else
                strContent = "***";
            pTextElement = new TextElementClass();
            pTextElement.Text = strContent;
            pTextElement.ScaleText = true;
            pTextSymbol = new TextSymbolClass();
            pTextSymbol.Font = labelFont;
            pTextSymbol.Size = 60;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 92;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 230;
            pTextSymbol.Color = (IColor)pRgbColor;
            pTextElement.Symbol = pTextSymbol;
            pPolygonEl = pTextElement as IElement;
            pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X + 9.17;
            pCenPoint.Y = pPoint.Y + 4.58;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);

            strContent = "";
            // GasComponent goes through the same rule and is placed in the lower cell at Y-11.46.
            if (pFeature.get_Value(pFeature.Fields.FindField("GasComponent")) != null && pFeature.get_Value(pFeature.Fields.FindField("GasComponent")).ToString() != "")
                strContent = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField("GasComponent"))).ToString("0.00");
            else
                strContent = "***";
            pTextElement = new TextElementClass();
            pTextElement.Text = strContent;
            pTextElement.ScaleText = true;
            pTextSymbol = new TextSymbolClass();
            pTextSymbol.Font = labelFont;
            pTextSymbol.Size = 60;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 92;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 230;
            pTextSymbol.Color = (IColor)pRgbColor;
            pTextElement.Symbol = pTextSymbol;
            pPolygonEl = pTextElement as IElement;
            pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X + 9.17;
            pCenPoint.Y = pPoint.Y - 11.46;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);


            IQueryFilter pQueryFilter = new QueryFilterClass();
            string GlobalID = pFeature.get_Value(pFeature.Fields.FindField("GlobalID")).ToString();
            // Same replace step as the pressure bore: quotes in the GlobalID are doubled, then all
            // annotations linked to it are removed.
            pQueryFilter.WhereClause = "RelateFeatureUID='" + pFeature.get_Value(pFeature.Fields.FindField("GlobalID")).ToString().Replace("'", "''") + "'";
            IFeatureCursor pCursor = pFeatureLayer.FeatureClass.Search(pQueryFilter, false);

            IFeature pFeatureTemp = pCursor.NextFeature();
            while (pFeatureTemp != null)
            {
                pFeatureTemp.Delete();
                pFeatureTemp = pCursor.NextFeature();
            }
            // A new annotation is created only for Reliability 1; a DBNull or any other value
            // leaves the point with no annotation after the delete above.
            if (!Convert.IsDBNull(pFeature.get_Value(pFeature.Fields.FindField("Reliability"))) && Convert.ToInt32(pFeature.get_Value(pFeature.Fields.FindField("Reliability"))) == 1)
            {
                pFeatureTemp = pFeatureLayer.FeatureClass.CreateFeature();
                object oValue = GlobalID;
                pFeatureTemp.set_Value(pFeatureTemp.Fields.FindField("RelateFeatureUID"), oValue);
                IAnnotationFeature2 pAnnotationFeature = (IAnnotationFeature2)pFeatureTemp;
                pAnnotationFeature.Annotation = pElement;
                // Class 2 keeps content-bore symbols apart from the press-bore class 0.
                pAnnotationFeature.AnnotationClassID = 2;
                pFeatureTemp.Store();
            }

        }

        /// <summary>
        /// Gas-emission point symbol for a DugFaceGasRParaInfo record. The position comes from PosX
        /// and PosY instead of a feature shape, and the face's name stands for the GlobalID that links
        /// it. It has one divider and one value, QRelatively, and uses annotation class 4.
        /// </summary>
        public static void DrawGasRushPointSysmbol(IFeatureLayer pFeatureLayer, DugFaceGasRParaInfo pGasRParaInfo)
        {
            // Same bold font and yellow/blue color setup as the bore symbols.
            stdole.IFontDisp labelFont = new stdole.StdFontClass() as stdole.IFontDisp;
            labelFont.Bold = true;

            IRgbColor pRgbColor = new RgbColorClass();
            pRgbColor.Green = 255;
            pRgbColor.Red = 255;
            pRgbColor.Blue = 0;

            ISimpleFillSymbol pFillSymbol = new SimpleFillSymbolClass();
            pFillSymbol.Style = esriSimpleFillStyle.esriSFSSolid;
            pFillSymbol.Color = (IColor)pRgbColor;

            ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 92;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 230;
            pLineSymbol.Color = (IColor)pRgbColor;
            pLineSymbol.Width = 0.5;
            pFillSymbol.Outline = pLineSymbol;

            IElement pElement = new GroupElementClass();
            IGroupElement pGroupElement = pElement as IGroupElement;

            // The position comes from the record instead of a feature, so no shape check is
            // involved; a new point is built from the two coordinates.
            IPoint pPoint = new PointClass();
            pPoint.X = pGasRParaInfo.PosX;
            pPoint.Y = pGasRParaInfo.PosY;

            IConstructCircularArc pConstructCircularArc = new CircularArcClass();
            // Same radius 27.5 circle and the same four cuts as the bore symbols, giving an
            // identical box outline.
            pConstructCircularArc.ConstructCircle(pPoint, 27.5, false);
            ISegmentCollection pSegmentCollection = new PolygonClass();
            object Missing = Type.Missing;
            pSegmentCollection.AddSegment((ISegment)pConstructCircularArc, ref Missing, ref Missing);
            IPolygon pNewPolygon = pSegmentCollection as IPolygon;

            IPolygon pPolygon1 = new PolygonClass();
            IPointCollection pPointCollection = pPolygon1 as IPointCollection;
            IPoint p1 = new PointClass();
            p1.X = pPoint.X - 27.5;
            p1.Y = pPoint.Y + 16;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            IPoint p2 = new PointClass();
            p2.X = pPoint.X - 27.5;
            p2.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            IPoint p3 = new PointClass();
            p3.X = pPoint.X + 27.5;
            p3.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            IPoint p4 = new PointClass();
            p4.X = pPoint.X + 27.5;
            p4.Y = pPoint.Y + 16; ;
            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            ITopologicalOperator pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

            pPolygon1 = new PolygonClass();
            pPointCollection = pPolygon1 as IPointCollection;
            p1 = new PointClass();
            p1.X = pPoint.X - 27.5;
            p1.Y = pPoint.Y - 16;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            p2 = new PointClass();
            p2.X = pPoint.X - 27.5;
            p2.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            p3 = new PointClass();
            p3.X = pPoint.X + 27.5;
            p3.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            p4 = new PointClass();
            p4.X = pPoint.X + 27.5;
            p4.Y = pPoint.Y - 16;
            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

            pPolygon1 = new PolygonClass();
            pPointCollection = pPolygon1 as IPointCollection;
            p1 = new PointClass();
            p1.X = pPoint.X - 27.5;
            p1.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            p2 = new PointClass();
            p2.X = pPoint.X - 27.5;
            p2.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            p3 = new PointClass();
            p3.X = pPoint.X - 26.35;
            p3.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            p4 = new PointClass();
            p4.X = pPoint.X - 26.35;
            p4.Y = pPoint.Y - 27.5; ;
            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

            pPolygon1 = new PolygonClass();
            pPointCollection = pPolygon1 as IPointCollection;
            p1 = new PointClass();
            p1.X = pPoint.X + 27.5;
            p1.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            p2 = new PointClass();
            p2.X = pPoint.X + 27.5;
            p2.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            p3 = new PointClass();
            p3.X = pPoint.X + 26.35;
            p3.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            p4 = new PointClass();
            p4.X = pPoint.X + 26.35;
            p4.Y = pPoint.Y - 27.5; ;
            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;


            IElement pPolygonEl = new PolygonElementClass();
            pPolygonEl.Geometry = pNewPolygon as IGeometry;

            IFillShapeElement pFillShapeElement = pPolygonEl as IFillShapeElement;
            pFillShapeElement.Symbol = pFillSymbol as IFillSymbol;

            pGroupElement.AddElement((IElement)pPolygonEl);

            // Only the vertical divider at X-8.25 is drawn here; with no horizontal line, the
            // right cell holds a single value.
            IPolyline pPolyline = new PolylineClass();
            IPoint pPoint1 = new PointClass(); pPoint1.X = pPoint.X - 8.25; pPoint1.Y = pPoint.Y + 16;
            IPoint pPoint2 = new PointClass(); pPoint2.X = pPoint.X - 8.25; pPoint2.Y = pPoint.Y - 16;
            pPolyline.FromPoint = pPoint1;
            pPolyline.ToPoint = pPoint2;
            ILineElement pLineElement = new LineElementClass();
            pLineSymbol.Width = 0.3;
            pLineElement.Symbol = (ILineSymbol)pLineSymbol;
            pPolygonEl = pLineElement as IElement;
            pPolygonEl.Geometry = pPolyline as IGeometry;
            pGroupElement.AddElement(pLineElement as IElement);

            // Key letter "q" is larger than the bore letters (size 100), anchored at the same
            // (X-16, Y-4.58) spot.
            ITextElement pTextElement = new TextElementClass();
            pTextElement.Text = "q";
            pTextElement.ScaleText = true;
            ITextSymbol pTextSymbol = new TextSymbolClass();
            pTextSymbol.Font = labelFont;
            pTextSymbol.Size = 100;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 0;
            pRgbColor.Red = 255;
            pRgbColor.Blue = 0;
            pTextSymbol.Color = (IColor)pRgbColor;
            pTextElement.Symbol = pTextSymbol;
            pPolygonEl = pTextElement as IElement;
            IPoint pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X - 16;
            pCenPoint.Y = pPoint.Y - 4.58;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);

            string strContent = "";
            // QRelatively is always formatted with two decimals; there is no "***" fallback here
            // because the value is read from the record, not from a nullable field.
            strContent = pGasRParaInfo.QRelatively.ToString("0.00");
            pTextElement = new TextElementClass();
            pTextElement.Text = strContent;
            pTextElement.ScaleText = true;
            pTextSymbol = new TextSymbolClass();
            pTextSymbol.Font = labelFont;
            pTextSymbol.Size = 60;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 92;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 230;
            pTextSymbol.Color = (IColor)pRgbColor;
            pTextElement.Symbol = pTextSymbol;
            pPolygonEl = pTextElement as IElement;
            pCenPoint = new PointClass();
            // Y-5 puts the single value roughly at the vertical middle of the undivided right
            // cell, instead of the Y+4.58 or Y-11.46 slots used when there are two values.
            pCenPoint.X = pPoint.X + 9.17;
            pCenPoint.Y = pPoint.Y - 5;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);

            IQueryFilter pQueryFilter = new QueryFilterClass();
            // The face name is the link key. Every point drawn with the same WorkFaceName into one
            // layer replaces the previous one, so only the last drawn survives; a null
            // WorkFaceName throws at Replace before anything is deleted.
            string GlobalID = pGasRParaInfo.WorkFaceName;
            pQueryFilter.WhereClause = "RelateFeatureUID='" + GlobalID.Replace("'", "''") + "'";
            IFeatureCursor pCursor = pFeatureLayer.FeatureClass.Search(pQueryFilter, false);

            IFeature pFeatureTemp = pCursor.NextFeature();
            while (pFeatureTemp != null)
            {
                pFeatureTemp.Delete();
                pFeatureTemp = pCursor.NextFeature();
            }

            // There is no Reliability check here: after the delete step a new annotation is always
            // created, in class 4.
            pFeatureTemp = pFeatureLayer.FeatureClass.CreateFeature();
            object oValue = GlobalID;
            pFeatureTemp.set_Value(pFeatureTemp.Fields.FindField("RelateFeatureUID"), oValue);
            IAnnotationFeature2 pAnnotationFeature = (IAnnotationFeature2)pFeatureTemp;
            pAnnotationFeature.Annotation = pElement;
            pAnnotationFeature.AnnotationClassID = 4;
            pFeatureTemp.Store();

        }

        /// <summary>
        /// Coal-face counterpart of the overload above: it reads the same PosX, PosY, QRelatively
        /// and WorkFaceName members and draws the identical "q" symbol in class 4. Both overloads
        /// use WorkFaceName as the key, so when they draw into the same layer, a dug-face and a
        /// coal-face record with the same name replace each other's annotation.
        /// </summary>
        public static void DrawGasRushPointSysmbol(IFeatureLayer pFeatureLayer, CoalFaceGasRParaInfo pGasRParaInfo)
        {
            stdole.IFontDisp labelFont = new stdole.StdFontClass() as stdole.IFontDisp;
            labelFont.Bold = true;

            IRgbColor pRgbColor = new RgbColorClass();
            pRgbColor.Green = 255;
            pRgbColor.Red = 255;
            pRgbColor.Blue = 0;

            ISimpleFillSymbol pFillSymbol = new SimpleFillSymbolClass();
            pFillSymbol.Style = esriSimpleFillStyle.esriSFSSolid;
            pFillSymbol.Color = (IColor)pRgbColor;

            ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 92;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 230;
            pLineSymbol.Color = (IColor)pRgbColor;
            pLineSymbol.Width = 0.5;
            pFillSymbol.Outline = pLineSymbol;

            IElement pElement = new GroupElementClass();
            IGroupElement pGroupElement = pElement as IGroupElement;

            // The point is built from PosX and PosY; all drawing offsets are relative to it.
            IPoint pPoint = new PointClass();
            pPoint.X = pGasRParaInfo.PosX;
            pPoint.Y = pGasRParaInfo.PosY;

            IConstructCircularArc pConstructCircularArc = new CircularArcClass();
            // Same radius 27.5 circle, clipped by the four bands below to the box shape used by
            // every symbol of this size.
            pConstructCircularArc.ConstructCircle(pPoint, 27.5, false);
            ISegmentCollection pSegmentCollection = new PolygonClass();
            object Missing = Type.Missing;
            pSegmentCollection.AddSegment((ISegment)pConstructCircularArc, ref Missing, ref Missing);
            IPolygon pNewPolygon = pSegmentCollection as IPolygon;

            IPolygon pPolygon1 = new PolygonClass();
            IPointCollection pPointCollection = pPolygon1 as IPointCollection;
            IPoint p1 = new PointClass();
            p1.X = pPoint.X - 27.5;
            p1.Y = pPoint.Y + 16;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            IPoint p2 = new PointClass();
            p2.X = pPoint.X - 27.5;
            p2.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            IPoint p3 = new PointClass();
            p3.X = pPoint.X + 27.5;
            p3.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            IPoint p4 = new PointClass();
            p4.X = pPoint.X + 27.5;
            p4.Y = pPoint.Y + 16; ;
            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            ITopologicalOperator pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

            pPolygon1 = new PolygonClass();
            pPointCollection = pPolygon1 as IPointCollection;
            p1 = new PointClass();
            p1.X = pPoint.X - 27.5;
            p1.Y = pPoint.Y - 16;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            p2 = new PointClass();
            p2.X = pPoint.X - 27.5;
            p2.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            p3 = new PointClass();
            p3.X = pPoint.X + 27.5;
            p3.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            p4 = new PointClass();
            p4.X = pPoint.X + 27.5;
            p4.Y = pPoint.Y - 16;
            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

            pPolygon1 = new PolygonClass();
            pPointCollection = pPolygon1 as IPointCollection;
            p1 = new PointClass();
            p1.X = pPoint.X - 27.5;
            p1.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            p2 = new PointClass();
            p2.X = pPoint.X - 27.5;
            p2.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            p3 = new PointClass();
            p3.X = pPoint.X - 26.35;
            p3.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            p4 = new PointClass();
            p4.X = pPoint.X - 26.35;
            p4.Y = pPoint.Y - 27.5; ;
            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

            pPolygon1 = new PolygonClass();
            pPointCollection = pPolygon1 as IPointCollection;
            p1 = new PointClass();
            p1.X = pPoint.X + 27.5;
            p1.Y = pPoint.Y - 27.5;
            pPointCollection.AddPoint(p1, ref Missing, ref Missing);
            p2 = new PointClass();
            p2.X = pPoint.X + 27.5;
            p2.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p2, ref Missing, ref Missing);
            p3 = new PointClass();
            p3.X = pPoint.X + 26.35;
            p3.Y = pPoint.Y + 27.5;
            pPointCollection.AddPoint(p3, ref Missing, ref Missing);
            p4 = new PointClass();
            p4.X = pPoint.X + 26.35;
            p4.Y = pPoint.Y - 27.5; ;
            pPointCollection.AddPoint(p4, ref Missing, ref Missing);

            pTopo = pPolygon1 as ITopologicalOperator;
            pTopo.Simplify();

            pTopo = pNewPolygon as ITopologicalOperator;
            pTopo.Simplify();
            pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;


            IElement pPolygonEl = new PolygonElementClass();
            pPolygonEl.Geometry = pNewPolygon as IGeometry;

            IFillShapeElement pFillShapeElement = pPolygonEl as IFillShapeElement;
            pFillShapeElement.Symbol = pFillSymbol as IFillSymbol;

            pGroupElement.AddElement((IElement)pPolygonEl);

            // As in the dug-face overload, only the vertical divider is drawn, so the value has an
            // undivided right cell.
            IPolyline pPolyline = new PolylineClass();
            IPoint pPoint1 = new PointClass(); pPoint1.X = pPoint.X - 8.25; pPoint1.Y = pPoint.Y + 16;
            IPoint pPoint2 = new PointClass(); pPoint2.X = pPoint.X - 8.25; pPoint2.Y = pPoint.Y - 16;
            pPolyline.FromPoint = pPoint1;
            pPolyline.ToPoint = pPoint2;
            ILineElement pLineElement = new LineElementClass();
            pLineSymbol.Width = 0.3;
            pLineElement.Symbol = (ILineSymbol)pLineSymbol;
            pPolygonEl = pLineElement as IElement;
            pPolygonEl.Geometry = pPolyline as IGeometry;
            pGroupElement.AddElement(pLineElement as IElement);

            ITextElement pTextElement = new TextElementClass();
            pTextElement.Text = "q";
            pTextElement.ScaleText = true;
            ITextSymbol pTextSymbol = new TextSymbolClass();
            pTextSymbol.Font = labelFont;
            pTextSymbol.Size = 100;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 0;
            pRgbColor.Red = 255;
            pRgbColor.Blue = 0;
            pTextSymbol.Color = (IColor)pRgbColor;
            pTextElement.Symbol = pTextSymbol;
            pPolygonEl = pTextElement as IElement;
            IPoint pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X - 16;
            pCenPoint.Y = pPoint.Y - 4.58;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);

            string strContent = "";
            // The value is always formatted with two decimals, for example 0.456 as "0.46", and
            // placed at (X+9.17, Y-5).
            strContent = pGasRParaInfo.QRelatively.ToString("0.00");
            pTextElement = new TextElementClass();
            pTextElement.Text = strContent;
            pTextElement.ScaleText = true;
            pTextSymbol = new TextSymbolClass();
            pTextSymbol.Font = labelFont;
            pTextSymbol.Size = 60;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 92;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 230;
            pTextSymbol.Color = (IColor)pRgbColor;
            pTextElement.Symbol = pTextSymbol;
            pPolygonEl = pTextElement as IElement;
            pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X + 9.17;
            pCenPoint.Y = pPoint.Y - 5;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);

            IQueryFilter pQueryFilter = new QueryFilterClass();
            // WorkFaceName is both the search key and the RelateFeatureUID stored on the new
            // annotation, so a later call with the same name finds and deletes this one.
            string GlobalID = pGasRParaInfo.WorkFaceName;
            pQueryFilter.WhereClause = "RelateFeatureUID='" + GlobalID.Replace("'", "''") + "'";
            IFeatureCursor pCursor = pFeatureLayer.FeatureClass.Search(pQueryFilter, false);

            IFeature pFeatureTemp = pCursor.NextFeature();
            while (pFeatureTemp != null)
            {
                pFeatureTemp.Delete();
                pFeatureTemp = pCursor.NextFeature();
            }

            // Created unconditionally after the delete, in annotation class 4.
            pFeatureTemp = pFeatureLayer.FeatureClass.CreateFeature();
            object oValue = GlobalID;
            pFeatureTemp.set_Value(pFeatureTemp.Fields.FindField("RelateFeatureUID"), oValue);
            IAnnotationFeature2 pAnnotationFeature = (IAnnotationFeature2)pFeatureTemp;
            pAnnotationFeature.Annotation = pElement;
            pAnnotationFeature.AnnotationClassID = 4;
            pFeatureTemp.Store();

        }

        /// <summary>
        /// Smaller variant of the pressure-bore symbol: a plain radius 10.5 circle with no
        /// clipping, a 1-wide blue outline and dividers, the letter "P", and CH4Pressure over
        /// Elevation. Unlike DrawPressBoreSysmbol it does not check Reliability and sets no
        /// annotation class, so after the delete step it always stores a new annotation.
        /// </summary>
        public static void DrawPressBoreSysmbol2(IFeatureLayer pFeatureLayer, IFeature pFeature)
        {
            stdole.IFontDisp labelFont = new stdole.StdFontClass() as stdole.IFontDisp;
            labelFont.Bold = true;

            IRgbColor pRgbColor = new RgbColorClass();
            pRgbColor.Green = 255;
            pRgbColor.Red = 255;
            pRgbColor.Blue = 0;

            ISimpleFillSymbol pFillSymbol = new SimpleFillSymbolClass();
            pFillSymbol.Style = esriSimpleFillStyle.esriSFSSolid;
            pFillSymbol.Color = (IColor)pRgbColor;

            ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 92;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 230;
            pLineSymbol.Color = (IColor)pRgbColor;
            // Width 1 is set once and never changed, so the outline and both dividers share it.
            pLineSymbol.Width = 1;
            pFillSymbol.Outline = pLineSymbol;

            IElement pElement = new GroupElementClass();
            IGroupElement pGroupElement = pElement as IGroupElement;

            IPoint pPoint = pFeature.ShapeCopy as IPoint;

            IConstructCircularArc pConstructCircularArc = new CircularArcClass();
            // Radius 10.5 instead of 27.5, and the circle is used as is: no bands are cut away.
            pConstructCircularArc.ConstructCircle(pPoint, 10.5, false);
            ISegmentCollection pSegmentCollection = new PolygonClass();
            object Missing = Type.Missing;
            pSegmentCollection.AddSegment((ISegment)pConstructCircularArc, ref Missing, ref Missing);
            IPolygon pNewPolygon = pSegmentCollection as IPolygon;

            IElement pPolygonEl = new PolygonElementClass();
            pPolygonEl.Geometry = pNewPolygon as IGeometry;
            IFillShapeElement pFillShapeElement = pPolygonEl as IFillShapeElement;
            pFillShapeElement.Symbol = pFillSymbol as IFillSymbol;
            pGroupElement.AddElement((IElement)pPolygonEl);

            // Vertical divider at X-3.6 from Y+9.8 to Y-9.8. The circle's half-height there is
            // sqrt(10.5² - 3.6²) ≈ 9.86, so the line ends about 0.06 inside the edge.
            IPolyline pPolyline = new PolylineClass();
            IPoint pPoint1 = new PointClass(); pPoint1.X = pPoint.X - 3.6; pPoint1.Y = pPoint.Y + 9.8;
            IPoint pPoint2 = new PointClass(); pPoint2.X = pPoint.X - 3.6; pPoint2.Y = pPoint.Y - 9.8;
            pPolyline.FromPoint = pPoint1;
            pPolyline.ToPoint = pPoint2;
            ILineElement pLineElement = new LineElementClass();
            pLineElement.Symbol = (ILineSymbol)pLineSymbol;
            pPolygonEl = pLineElement as IElement;
            pPolygonEl.Geometry = pPolyline as IGeometry;
            pGroupElement.AddElement(pLineElement as IElement);

            // Horizontal divider from X-3.6 to X+10.4, which stops 0.1 short of the circle's right
            // edge at X+10.5.
            pPolyline = new PolylineClass();
            pPoint1 = new PointClass(); pPoint1.X = pPoint.X - 3.6; pPoint1.Y = pPoint.Y;
            pPoint2 = new PointClass(); pPoint2.X = pPoint.X + 10.4; pPoint2.Y = pPoint.Y;
            pPolyline.FromPoint = pPoint1;
            pPolyline.ToPoint = pPoint2;
            pLineElement = new LineElementClass();
            pLineElement.Symbol = (ILineSymbol)pLineSymbol;
            pPolygonEl = pLineElement as IElement;
            pPolygonEl.Geometry = pPolyline as IGeometry;
            pGroupElement.AddElement(pLineElement as IElement);


            // Letter "P" at size 80 anchored at (X-6, Y-2), scaled down in offset to fit the
            // smaller circle.
            ITextElement pTextElement = new TextElementClass();
            pTextElement.Text = "P";
            pTextElement.ScaleText = true;
            ITextSymbol pTextSymbol = new TextSymbolClass();
            pTextSymbol.Font = labelFont;
            pTextSymbol.Size = 80;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 0;
            pRgbColor.Red = 255;
            pRgbColor.Blue = 0;
            pTextSymbol.Color = (IColor)pRgbColor;
            pTextElement.Symbol = pTextSymbol;
            pPolygonEl = pTextElement as IElement;
            IPoint pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X - 6;
            pCenPoint.Y = pPoint.Y - 2;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);


            // CH4Pressure: null or DBNull gives "***", a number gives two decimals. It is placed
            // at (X+4, Y+2) in the upper right quarter.
            string strContent = "";
            if (pFeature.get_Value(pFeature.Fields.FindField("CH4Pressure")) != null && pFeature.get_Value(pFeature.Fields.FindField("CH4Pressure")).ToString() != "")
                strContent = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField("CH4Pressure"))).ToString("0.00");
            else
                strContent = "***";
            pTextElement = new TextElementClass();
            pTextElement.Text = strContent;
            pTextElement.ScaleText = true;
            pTextSymbol = new TextSymbolClass();
            pTextSymbol.Font = labelFont;
            pTextSymbol.Size = 60;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 92;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 230;
            pTextSymbol.Color = (IColor)pRgbColor;
            pTextElement.Symbol = pTextSymbol;
            pPolygonEl = pTextElement as IElement;
            pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X + 4;
            pCenPoint.Y = pPoint.Y + 2;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);

            // The "***" set first is overwritten by either branch below. Elevation is placed at
            // (X+4, Y-4) under the horizontal divider.
            strContent = "***";
            if (pFeature.get_Value(pFeature.Fields.FindField("Elevation")) != null && pFeature.get_Value(pFeature.Fields.FindField("Elevation")).ToString() != "")
                strContent = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField("Elevation"))).ToString("0.00");
            else
                strContent = "***";
            pTextElement = new TextElementClass();
            pTextElement.Text = strContent;
            pTextElement.ScaleText = true;
            pTextSymbol = new TextSymbolClass();
            pTextSymbol.Font = labelFont;
            pTextSymbol.Size = 60;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 92;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 230;
            pTextSymbol.Color = (IColor)pRgbColor;
            pTextElement.Symbol = pTextSymbol;
            pPolygonEl = pTextElement as IElement;
            pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X + 4;
            pCenPoint.Y = pPoint.Y - 4;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);

            // Same GlobalID-based replace step as the other bore symbols.
            IQueryFilter pQueryFilter = new QueryFilterClass();
            string GlobalID = pFeature.get_Value(pFeature.Fields.FindField("GlobalID")).ToString();
            pQueryFilter.WhereClause = "RelateFeatureUID='" + pFeature.get_Value(pFeature.Fields.FindField("GlobalID")).ToString().Replace("'", "''") + "'";
            IFeatureCursor pCursor = pFeatureLayer.FeatureClass.Search(pQueryFilter, false);

            IFeature pFeatureTemp = pCursor.NextFeature();
            while (pFeatureTemp != null)
            {
                pFeatureTemp.Delete();
                pFeatureTemp = pCursor.NextFeature();
            }

            // Always created; there is no Reliability gate in this variant.
            pFeatureTemp = pFeatureLayer.FeatureClass.CreateFeature();
            object oValue = GlobalID;
            pFeatureTemp.set_Value(pFeatureTemp.Fields.FindField("RelateFeatureUID"), oValue);
            // Uses IAnnotationFeature rather than IAnnotationFeature2, so no AnnotationClassID is
            // assigned here.
            IAnnotationFeature pAnnotationFeature = (IAnnotationFeature)pFeatureTemp;
            pAnnotationFeature.Annotation = pElement;
            pFeatureTemp.Store();
        }

        /// <summary>
        /// Draws a symbol for a point labelled from Name, OCUDATE, COALTUN and GASPUSH: a radius 25
        /// yellow circle crossed by a green horizontal band made of two rectangles, with Name and
        /// the date inside the band, COALTUN above it and GASPUSH below it. It requires a point
        /// shape and those fields plus GlobalID, and it always stores a new annotation in class 3
        /// after deleting the old ones.
        /// </summary>
        public static void DrawObrtPointSysmbol(IFeatureLayer pFeatureLayer, IFeature pFeature)
        {
            stdole.IFontDisp labelFont = new stdole.StdFontClass() as stdole.IFontDisp;
            labelFont.Bold = true;

            IRgbColor pRgbColor = new RgbColorClass();
            pRgbColor.Green = 255;
            pRgbColor.Red = 255;
            pRgbColor.Blue = 0;

            ISimpleFillSymbol pFillSymbol = new SimpleFillSymbolClass();
            pFillSymbol.Style = esriSimpleFillStyle.esriSFSSolid;
            pFillSymbol.Color = (IColor)pRgbColor;

            ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 92;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 230;
            pLineSymbol.Color = (IColor)pRgbColor;
            // The outline is 1 wide; this line symbol is used only for the circle's outline, since
            // the bands below have none.
            pLineSymbol.Width = 1;
            pFillSymbol.Outline = pLineSymbol;

            IElement pElement = new GroupElementClass();
            IGroupElement pGroupElement = pElement as IGroupElement;

            IPoint pPoint = pFeature.ShapeCopy as IPoint;

            IConstructCircularArc pConstructCircularArc = new CircularArcClass();
            // Full radius 25 circle with no cuts; it is simplified before use so it is a valid
            // polygon for the element.
            pConstructCircularArc.ConstructCircle(pPoint, 25, false);
            ISegmentCollection pSegmentCollection = new PolygonClass();
            object Missing = Type.Missing;
            pSegmentCollection.AddSegment((ISegment)pConstructCircularArc, ref Missing, ref Missing);
            IPolygon pNewPolygon = pSegmentCollection as IPolygon;

            IElement pPolygonEl = new PolygonElementClass();
            ITopologicalOperator _Tp = (ITopologicalOperator)pNewPolygon;
            _Tp.Simplify();
            pPolygonEl.Geometry = pNewPolygon as IGeometry;
            IFillShapeElement pFillShapeElement = pPolygonEl as IFillShapeElement;
            pFillShapeElement.Symbol = pFillSymbol as IFillSymbol;
            pGroupElement.AddElement((IElement)pPolygonEl);

            // Right band: from X-8.57 to X+24.8 and from Y-4.762 to Y+4.762. Its right end sits
            // 0.2 inside the circle's radius of 25 at the centre line.
            IEnvelope rec = new EnvelopeClass();
            IPoint p1 = new PointClass();
            p1.X = pPoint.X - 8.57;
            p1.Y = pPoint.Y - 4.762;
            IPoint p2 = new PointClass();
            p2.X = pPoint.X - 8.57;
            p2.Y = pPoint.Y + 4.762;
            IPoint p3 = new PointClass();
            p3.X = pPoint.X + 24.8;
            p3.Y = pPoint.Y - 4.762;
            IPoint p4 = new PointClass();
            p4.X = pPoint.X + 24.8;
            p4.Y = pPoint.Y + 4.762;
            // All four corners are set from points with matching X and Y values, so the envelope
            // is the axis-aligned rectangle between them.
            rec.LowerLeft = p1;
            rec.LowerRight = p3;
            rec.UpperLeft = p2;
            rec.UpperRight = p4;
            // The band is green (R 0, G 255, B 0) with no outline, drawn as a rectangle element.
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 255;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 0;
            pFillSymbol = new SimpleFillSymbolClass();
            pFillSymbol.Color = (IColor)pRgbColor;
            pFillSymbol.Outline = null;
            pFillShapeElement = new RectangleElementClass();
            pFillShapeElement.Symbol = (IFillSymbol)pFillSymbol;
            IElement pEle = pFillShapeElement as IElement;
            pEle.Geometry = rec as IGeometry;
            pGroupElement.AddElement((IElement)pFillShapeElement);

            // Left band: from X-24.8 to X-9.52 at the same height. This leaves a 0.95-wide gap
            // between X-9.52 and X-8.57 where the yellow circle shows through and separates the
            // two cells.
            rec = new EnvelopeClass();
            p1 = new PointClass();
            p1.X = pPoint.X - 24.8;
            p1.Y = pPoint.Y - 4.762;
            p2 = new PointClass();
            p2.X = pPoint.X - 24.8;
            p2.Y = pPoint.Y + 4.762;
            p3 = new PointClass();
            p3.X = pPoint.X - 9.52;
            p3.Y = pPoint.Y - 4.762;
            p4 = new PointClass();
            p4.X = pPoint.X - 9.52;
            p4.Y = pPoint.Y + 4.762;
            rec.LowerLeft = p1;
            rec.LowerRight = p3;
            rec.UpperLeft = p2;
            rec.UpperRight = p4;
            pFillShapeElement = new RectangleElementClass();
            // The green fill symbol built for the right band is used again for the left one.
            pFillShapeElement.Symbol = (IFillSymbol)pFillSymbol;
            pEle = pFillShapeElement as IElement;
            pEle.Geometry = rec as IGeometry;
            pGroupElement.AddElement((IElement)pFillShapeElement);

            string strContent = "";
            // Only a null reference selects "***" here. A DBNull Name has ToString() of "", so it
            // draws an empty label.
            if (pFeature.get_Value(pFeature.Fields.FindField("Name")) != null)
                strContent = pFeature.get_Value(pFeature.Fields.FindField("Name")).ToString();
            else
                strContent = "***";
            // Name is drawn at size 50 in pink (R 255, G 115, B 223) in the left band at (X-16.67,
            // Y-3.57).
            ITextElement pTextElement = new TextElementClass();
            pTextElement.Text = strContent;
            pTextElement.ScaleText = true;
            ITextSymbol pTextSymbol = new TextSymbolClass();
            pTextSymbol.Font = labelFont;
            pTextSymbol.Size = 50;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 115;
            pRgbColor.Red = 255;
            pRgbColor.Blue = 223;
            pTextSymbol.Color = (IColor)pRgbColor;
            pTextElement.Symbol = pTextSymbol;
            IPoint pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X - 16.67;
            pCenPoint.Y = pPoint.Y - 3.57;
            pPolygonEl = pTextElement as IElement;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);

            strContent = "";
            // OCUDATE is passed through Convert.ToDateTime, so it must be a date or a parseable
            // date string, and is shown as a two-digit year, month and day joined by dots. Null or
            // DBNull gives "***".
            if (pFeature.get_Value(pFeature.Fields.FindField("OCUDATE")) != null && pFeature.get_Value(pFeature.Fields.FindField("OCUDATE")).ToString() != "")
                strContent = Convert.ToDateTime(pFeature.get_Value(pFeature.Fields.FindField("OCUDATE"))).ToString("yy.MM.dd");
            else
                strContent = "***";
            pTextElement = new TextElementClass();
            pTextElement.Text = strContent;
            pTextElement.ScaleText = true;
            // This label and the next two reuse the text symbol created for Name, changing only
            // its Size before it is assigned to each element.
            pTextSymbol.Size = 50;
            pTextElement.Symbol = pTextSymbol;
            pCenPoint = new PointClass();
            // The date sits in the right band at (X+8.33, Y-3.57), level with the Name label.
            pCenPoint.X = pPoint.X + 8.33;
            pCenPoint.Y = pPoint.Y - 3.57;
            pPolygonEl = pTextElement as IElement;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);

            strContent = "";
            // COALTUN is printed as its raw ToString with no number formatting, so a numeric value
            // keeps all its default digits, for example 3.14159 rather than 3.14.
            if (pFeature.get_Value(pFeature.Fields.FindField("COALTUN")) != null && pFeature.get_Value(pFeature.Fields.FindField("COALTUN")).ToString() != "")
                strContent = pFeature.get_Value(pFeature.Fields.FindField("COALTUN")).ToString();
            else
                strContent = "***";
            pTextElement = new TextElementClass();
            pTextElement.Text = strContent;
            pTextElement.ScaleText = true;
            pTextSymbol.Size = 60;
            pTextElement.Symbol = pTextSymbol;
            pCenPoint = new PointClass();
            // COALTUN is centred horizontally at (X, Y+8.33), above the band, at size 60.
            pCenPoint.X = pPoint.X;
            pCenPoint.Y = pPoint.Y + 8.33;
            pPolygonEl = pTextElement as IElement;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);

            strContent = "";
            // GASPUSH follows the same raw-text rule and goes below the band at (X, Y-16.67).
            if (pFeature.get_Value(pFeature.Fields.FindField("GASPUSH")) != null && pFeature.get_Value(pFeature.Fields.FindField("GASPUSH")).ToString() != "")
                strContent = pFeature.get_Value(pFeature.Fields.FindField("GASPUSH")).ToString();
            else
                strContent = "***";
            pTextElement = new TextElementClass();
            pTextElement.Text = strContent;
            pTextElement.ScaleText = true;
            pTextSymbol.Size = 60;
            pTextElement.Symbol = pTextSymbol;
            pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X;
            pCenPoint.Y = pPoint.Y - 16.67;
            pPolygonEl = pTextElement as IElement;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pTextElement as IElement);

            // Same GlobalID-based replace step as the bore symbols.
            IQueryFilter pQueryFilter = new QueryFilterClass();
            string GlobalID = pFeature.get_Value(pFeature.Fields.FindField("GlobalID")).ToString();
            pQueryFilter.WhereClause = "RelateFeatureUID='" + pFeature.get_Value(pFeature.Fields.FindField("GlobalID")).ToString().Replace("'", "''") + "'";
            IFeatureCursor pCursor = pFeatureLayer.FeatureClass.Search(pQueryFilter, false);

            IFeature pFeatureTemp = pCursor.NextFeature();
            while (pFeatureTemp != null)
            {
                pFeatureTemp.Delete();
                pFeatureTemp = pCursor.NextFeature();
            }

            // Created without any Reliability check, in annotation class 3.
            pFeatureTemp = pFeatureLayer.FeatureClass.CreateFeature();
            object oValue = GlobalID;
            pFeatureTemp.set_Value(pFeatureTemp.Fields.FindField("RelateFeatureUID"), oValue);
            IAnnotationFeature2 pAnnotationFeature = (IAnnotationFeature2)pFeatureTemp;
            pAnnotationFeature.Annotation = pElement;
            pAnnotationFeature.AnnotationClassID = 3;
            pFeatureTemp.Store();
        }

        /// <summary>
        /// Draws up to two boxed symbols for a coal sample in one group. The left one, at the
        /// point, shows "f" with LOOSEFIRM and "Δp" with DELTAP; the right one, 55 units further
        /// right, shows "a" with CH4A and "b" with CH4B. Each half is drawn only when at least one
        /// of its two fields has a value, and the annotation is stored in class 1 only when
        /// Reliability is 1.
        /// </summary>
        public static void DrawCoalSampleSysmbol(IFeatureLayer pFeatureLayer, IFeature pFeature)
        {
            stdole.IFontDisp labelFont = new stdole.StdFontClass() as stdole.IFontDisp;
            labelFont.Bold = true;

            IRgbColor pRgbColor = new RgbColorClass();
            pRgbColor.Green = 255;
            pRgbColor.Red = 255;
            pRgbColor.Blue = 0;

            ISimpleFillSymbol pFillSymbol = new SimpleFillSymbolClass();
            pFillSymbol.Style = esriSimpleFillStyle.esriSFSSolid;
            pFillSymbol.Color = (IColor)pRgbColor;

            ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 92;
            pRgbColor.Red = 0;
            pRgbColor.Blue = 230;
            pLineSymbol.Color = (IColor)pRgbColor;
            pLineSymbol.Width = 0.5;
            pFillSymbol.Outline = pLineSymbol;

            // The group is created before either condition, so if both halves are skipped and
            // Reliability is 1, the stored annotation holds an empty group.
            IElement pElement = new GroupElementClass();
            IGroupElement pGroupElement = pElement as IGroupElement;

            // A half counts as present when either of its fields is neither null nor empty text;
            // DBNull gives "" from ToString, so it counts as empty.
            if ((pFeature.get_Value(pFeature.Fields.FindField("DELTAP")) != null && pFeature.get_Value(pFeature.Fields.FindField("DELTAP")).ToString() != "") || (pFeature.get_Value(pFeature.Fields.FindField("LOOSEFIRM")) != null && pFeature.get_Value(pFeature.Fields.FindField("LOOSEFIRM")).ToString() != ""))
            {

                // Each half fetches its own point; this half uses the point unchanged as its
                // centre.
                IPoint pPoint = pFeature.ShapeCopy as IPoint;

                IConstructCircularArc pConstructCircularArc = new CircularArcClass();
                // Same radius 27.5 circle and four cuts as the bore symbols, giving the box
                // bounded by |dy| ≤ 16 and |dx| ≤ 26.35.
                pConstructCircularArc.ConstructCircle(pPoint, 27.5, false);
                ISegmentCollection pSegmentCollection = new PolygonClass();
                object Missing = Type.Missing;
                pSegmentCollection.AddSegment((ISegment)pConstructCircularArc, ref Missing, ref Missing);
                IPolygon pNewPolygon = pSegmentCollection as IPolygon;

                IPolygon pPolygon1 = new PolygonClass();
                IPointCollection pPointCollection = pPolygon1 as IPointCollection;
                IPoint p1 = new PointClass();
                p1.X = pPoint.X - 27.5;
                p1.Y = pPoint.Y + 16;
                pPointCollection.AddPoint(p1, ref Missing, ref Missing);
                IPoint p2 = new PointClass();
                p2.X = pPoint.X - 27.5;
                p2.Y = pPoint.Y + 27.5;
                pPointCollection.AddPoint(p2, ref Missing, ref Missing);
                IPoint p3 = new PointClass();
                p3.X = pPoint.X + 27.5;
                p3.Y = pPoint.Y + 27.5;
                pPointCollection.AddPoint(p3, ref Missing, ref Missing);
                IPoint p4 = new PointClass();
                p4.X = pPoint.X + 27.5;
                p4.Y = pPoint.Y + 16; ;
                pPointCollection.AddPoint(p4, ref Missing, ref Missing);

                ITopologicalOperator pTopo = pPolygon1 as ITopologicalOperator;
                pTopo.Simplify();

                pTopo = pNewPolygon as ITopologicalOperator;
                pTopo.Simplify();
                pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

                pPolygon1 = new PolygonClass();
                pPointCollection = pPolygon1 as IPointCollection;
                p1 = new PointClass();
                p1.X = pPoint.X - 27.5;
                p1.Y = pPoint.Y - 16;
                pPointCollection.AddPoint(p1, ref Missing, ref Missing);
                p2 = new PointClass();
                p2.X = pPoint.X - 27.5;
                p2.Y = pPoint.Y - 27.5;
                pPointCollection.AddPoint(p2, ref Missing, ref Missing);
                p3 = new PointClass();
                p3.X = pPoint.X + 27.5;
                p3.Y = pPoint.Y - 27.5;
                pPointCollection.AddPoint(p3, ref Missing, ref Missing);
                p4 = new PointClass();
                p4.X = pPoint.X + 27.5;
                p4.Y = pPoint.Y - 16;
                pPointCollection.AddPoint(p4, ref Missing, ref Missing);

                pTopo = pPolygon1 as ITopologicalOperator;
                pTopo.Simplify();

                pTopo = pNewPolygon as ITopologicalOperator;
                pTopo.Simplify();
                pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

                pPolygon1 = new PolygonClass();
                pPointCollection = pPolygon1 as IPointCollection;
                p1 = new PointClass();
                p1.X = pPoint.X - 27.5;
                p1.Y = pPoint.Y - 27.5;
                pPointCollection.AddPoint(p1, ref Missing, ref Missing);
                p2 = new PointClass();
                p2.X = pPoint.X - 27.5;
                p2.Y = pPoint.Y + 27.5;
                pPointCollection.AddPoint(p2, ref Missing, ref Missing);
                p3 = new PointClass();
                p3.X = pPoint.X - 26.35;
                p3.Y = pPoint.Y + 27.5;
                pPointCollection.AddPoint(p3, ref Missing, ref Missing);
                p4 = new PointClass();
                p4.X = pPoint.X - 26.35;
                p4.Y = pPoint.Y - 27.5; ;
                pPointCollection.AddPoint(p4, ref Missing, ref Missing);

                pTopo = pPolygon1 as ITopologicalOperator;
                pTopo.Simplify();

                pTopo = pNewPolygon as ITopologicalOperator;
                pTopo.Simplify();
                pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

                pPolygon1 = new PolygonClass();
                pPointCollection = pPolygon1 as IPointCollection;
                p1 = new PointClass();
                p1.X = pPoint.X + 27.5;
                p1.Y = pPoint.Y - 27.5;
                pPointCollection.AddPoint(p1, ref Missing, ref Missing);
                p2 = new PointClass();
                p2.X = pPoint.X + 27.5;
                p2.Y = pPoint.Y + 27.5;
                pPointCollection.AddPoint(p2, ref Missing, ref Missing);
                p3 = new PointClass();
                p3.X = pPoint.X + 26.35;
                p3.Y = pPoint.Y + 27.5;
                pPointCollection.AddPoint(p3, ref Missing, ref Missing);
                p4 = new PointClass();
                p4.X = pPoint.X + 26.35;
                p4.Y = pPoint.Y - 27.5; ;
                pPointCollection.AddPoint(p4, ref Missing, ref Missing);

                pTopo = pPolygon1 as ITopologicalOperator;
                pTopo.Simplify();

                pTopo = pNewPolygon as ITopologicalOperator;
                pTopo.Simplify();
                pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;


                IElement pPolygonEl = new PolygonElementClass();
                pPolygonEl.Geometry = pNewPolygon as IGeometry;

                IFillShapeElement pFillShapeElement = pPolygonEl as IFillShapeElement;
                pFillShapeElement.Symbol = pFillSymbol as IFillSymbol;

                pGroupElement.AddElement((IElement)pPolygonEl);

                // Vertical divider at X-8.25 spanning Y±16, as in the bore symbols.
                IPolyline pPolyline = new PolylineClass();
                IPoint pPoint1 = new PointClass(); pPoint1.X = pPoint.X - 8.25; pPoint1.Y = pPoint.Y + 16;
                IPoint pPoint2 = new PointClass(); pPoint2.X = pPoint.X - 8.25; pPoint2.Y = pPoint.Y - 16;
                pPolyline.FromPoint = pPoint1;
                pPolyline.ToPoint = pPoint2;
                ILineElement pLineElement = new LineElementClass();
                pLineSymbol.Width = 0.3;
                pLineElement.Symbol = (ILineSymbol)pLineSymbol;
                pPolygonEl = pLineElement as IElement;
                pPolygonEl.Geometry = pPolyline as IGeometry;
                pGroupElement.AddElement(pLineElement as IElement);

                pPolyline = new PolylineClass();
                // Unlike the bore symbols, this horizontal divider runs the full width from
                // X-26.35 to X+26.35, so it also splits the left cell into two letter slots.
                pPoint1 = new PointClass(); pPoint1.X = pPoint.X - 26.35; pPoint1.Y = pPoint.Y;
                pPoint2 = new PointClass(); pPoint2.X = pPoint.X + 26.35; pPoint2.Y = pPoint.Y;
                pPolyline.FromPoint = pPoint1;
                pPolyline.ToPoint = pPoint2;
                pLineElement = new LineElementClass();
                pLineSymbol.Width = 0.3;
                pLineElement.Symbol = (ILineSymbol)pLineSymbol;
                pPolygonEl = pLineElement as IElement;
                pPolygonEl.Geometry = pPolyline as IGeometry;
                pGroupElement.AddElement(pLineElement as IElement);


                ITextElement pTextElement = new TextElementClass();
                // "f" is red at size 70 in the upper left slot at (X-16, Y+2.3), paired with
                // LOOSEFIRM on its right.
                pTextElement.Text = "f";
                pTextElement.ScaleText = true;
                ITextSymbol pTextSymbol = new TextSymbolClass();
                pTextSymbol.Font = labelFont;
                pTextSymbol.Size = 70;
                pRgbColor = new RgbColorClass();
                pRgbColor.Green = 0;
                pRgbColor.Red = 255;
                pRgbColor.Blue = 0;
                pTextSymbol.Color = (IColor)pRgbColor;
                pTextElement.Symbol = pTextSymbol;
                pPolygonEl = pTextElement as IElement;
                IPoint pCenPoint = new PointClass();
                pCenPoint.X = pPoint.X - 16;
                pCenPoint.Y = pPoint.Y + 2.3;
                pPolygonEl.Geometry = pCenPoint as IGeometry;
                pGroupElement.AddElement(pTextElement as IElement);

                pTextElement = new TextElementClass();
                // "Δp" uses the same text symbol in the lower left slot at (X-18.1, Y-10.3),
                // paired with DELTAP; it starts 2.1 further left than "f" because it has two
                // characters.
                pTextElement.Text = "Δp";
                pTextElement.ScaleText = true;
                pTextSymbol.Size = 70;
                pTextElement.Symbol = pTextSymbol;
                pPolygonEl = pTextElement as IElement;
                pCenPoint = new PointClass();
                pCenPoint.X = pPoint.X - 18.1;
                pCenPoint.Y = pPoint.Y - 10.3;
                pPolygonEl.Geometry = pCenPoint as IGeometry;
                pGroupElement.AddElement(pTextElement as IElement);


                string strContent = "";
                // DELTAP: null or DBNull shows "***", a number shows two decimals. It sits in the
                // lower right slot at (X+9.17, Y-11.46).
                if (pFeature.get_Value(pFeature.Fields.FindField("DELTAP")) != null && pFeature.get_Value(pFeature.Fields.FindField("DELTAP")).ToString() != "")
                    strContent = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField("DELTAP"))).ToString("0.00");
                else
                    strContent = "***";
                pTextElement = new TextElementClass();
                pTextElement.Text = strContent;
                pTextElement.ScaleText = true;
                pTextSymbol = new TextSymbolClass();
                pTextSymbol.Font = labelFont;
                pTextSymbol.Size = 60;
                pRgbColor = new RgbColorClass();
                pRgbColor.Green = 92;
                pRgbColor.Red = 0;
                pRgbColor.Blue = 230;
                pTextSymbol.Color = (IColor)pRgbColor;
                pTextElement.Symbol = pTextSymbol;
                pPolygonEl = pTextElement as IElement;
                pCenPoint = new PointClass();
                pCenPoint.X = pPoint.X + 9.17;
                pCenPoint.Y = pPoint.Y - 11.46;
                pPolygonEl.Geometry = pCenPoint as IGeometry;
                pGroupElement.AddElement(pTextElement as IElement);

                strContent = "";
                // LOOSEFIRM follows the same rule and sits in the upper right slot at (X+9.17,
                // Y+4.58), level with "f".
                if (pFeature.get_Value(pFeature.Fields.FindField("LOOSEFIRM")) != null && pFeature.get_Value(pFeature.Fields.FindField("LOOSEFIRM")).ToString() != "")
                    strContent = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField("LOOSEFIRM"))).ToString("0.00");
                else
                    strContent = "***";
                pTextElement = new TextElementClass();
                pTextElement.Text = strContent;
                pTextElement.ScaleText = true;
                pTextSymbol = new TextSymbolClass();
                pTextSymbol.Font = labelFont;
                pTextSymbol.Size = 60;
                pRgbColor = new RgbColorClass();
                pRgbColor.Green = 92;
                pRgbColor.Red = 0;
                pRgbColor.Blue = 230;
                pTextSymbol.Color = (IColor)pRgbColor;
                pTextElement.Symbol = pTextSymbol;
                pPolygonEl = pTextElement as IElement;
                pCenPoint = new PointClass();
                pCenPoint.X = pPoint.X + 9.17;
                pCenPoint.Y = pPoint.Y + 4.58;
                pPolygonEl.Geometry = pCenPoint as IGeometry;
                pGroupElement.AddElement(pTextElement as IElement);
            }

            // The right half is tested independently of the left, so a sample with only CH4A or
            // CH4B still gets its box 55 units right of the point, with nothing drawn at the point
            // itself.
            if ((pFeature.get_Value(pFeature.Fields.FindField("CH4A")) != null && pFeature.get_Value(pFeature.Fields.FindField("CH4A")).ToString() != "") || (pFeature.get_Value(pFeature.Fields.FindField("CH4B")) != null && pFeature.get_Value(pFeature.Fields.FindField("CH4B")).ToString() != ""))
            {
                IPoint pPoint = pFeature.ShapeCopy as IPoint;
                // Shifting by 55 (twice the radius of 27.5) places the second circle so it just
                // touches the first one's right edge.
                pPoint.X = pPoint.X + 55;

                IConstructCircularArc pConstructCircularArc = new CircularArcClass();
                // From here the geometry repeats the left half exactly, only around the shifted
                // centre.
                pConstructCircularArc.ConstructCircle(pPoint, 27.5, false);
                ISegmentCollection pSegmentCollection = new PolygonClass();
                object Missing = Type.Missing;
                pSegmentCollection.AddSegment((ISegment)pConstructCircularArc, ref Missing, ref Missing);
                IPolygon pNewPolygon = pSegmentCollection as IPolygon;

                IPolygon pPolygon1 = new PolygonClass();
                IPointCollection pPointCollection = pPolygon1 as IPointCollection;
                IPoint p1 = new PointClass();
                p1.X = pPoint.X - 27.5;
                p1.Y = pPoint.Y + 16;
                pPointCollection.AddPoint(p1, ref Missing, ref Missing);
                IPoint p2 = new PointClass();
                p2.X = pPoint.X - 27.5;
                p2.Y = pPoint.Y + 27.5;
                pPointCollection.AddPoint(p2, ref Missing, ref Missing);
                IPoint p3 = new PointClass();
                p3.X = pPoint.X + 27.5;
                p3.Y = pPoint.Y + 27.5;
                pPointCollection.AddPoint(p3, ref Missing, ref Missing);
                IPoint p4 = new PointClass();
                p4.X = pPoint.X + 27.5;
                p4.Y = pPoint.Y + 16; ;
                pPointCollection.AddPoint(p4, ref Missing, ref Missing);

                ITopologicalOperator pTopo = pPolygon1 as ITopologicalOperator;
                pTopo.Simplify();

                pTopo = pNewPolygon as ITopologicalOperator;
                pTopo.Simplify();
                pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

                pPolygon1 = new PolygonClass();
                pPointCollection = pPolygon1 as IPointCollection;
                p1 = new PointClass();
                p1.X = pPoint.X - 27.5;
                p1.Y = pPoint.Y - 16;
                pPointCollection.AddPoint(p1, ref Missing, ref Missing);
                p2 = new PointClass();
                p2.X = pPoint.X - 27.5;
                p2.Y = pPoint.Y - 27.5;
                pPointCollection.AddPoint(p2, ref Missing, ref Missing);
                p3 = new PointClass();
                p3.X = pPoint.X + 27.5;
                p3.Y = pPoint.Y - 27.5;
                pPointCollection.AddPoint(p3, ref Missing, ref Missing);
                p4 = new PointClass();
                p4.X = pPoint.X + 27.5;
                p4.Y = pPoint.Y - 16;
                pPointCollection.AddPoint(p4, ref Missing, ref Missing);

                pTopo = pPolygon1 as ITopologicalOperator;
                pTopo.Simplify();

                pTopo = pNewPolygon as ITopologicalOperator;
                pTopo.Simplify();
                pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

                pPolygon1 = new PolygonClass();
                pPointCollection = pPolygon1 as IPointCollection;
                p1 = new PointClass();
                p1.X = pPoint.X - 27.5;
                p1.Y = pPoint.Y - 27.5;
                pPointCollection.AddPoint(p1, ref Missing, ref Missing);
                p2 = new PointClass();
                p2.X = pPoint.X - 27.5;
                p2.Y = pPoint.Y + 27.5;
                pPointCollection.AddPoint(p2, ref Missing, ref Missing);
                p3 = new PointClass();
                p3.X = pPoint.X - 26.35;
                p3.Y = pPoint.Y + 27.5;
                pPointCollection.AddPoint(p3, ref Missing, ref Missing);
                p4 = new PointClass();
                p4.X = pPoint.X - 26.35;
                p4.Y = pPoint.Y - 27.5; ;
                pPointCollection.AddPoint(p4, ref Missing, ref Missing);

                pTopo = pPolygon1 as ITopologicalOperator;
                pTopo.Simplify();

                pTopo = pNewPolygon as ITopologicalOperator;
                pTopo.Simplify();
                pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;

                pPolygon1 = new PolygonClass();
                pPointCollection = pPolygon1 as IPointCollection;
                p1 = new PointClass();
                p1.X = pPoint.X + 27.5;
                p1.Y = pPoint.Y - 27.5;
                pPointCollection.AddPoint(p1, ref Missing, ref Missing);
                p2 = new PointClass();
                p2.X = pPoint.X + 27.5;
                p2.Y = pPoint.Y + 27.5;
                pPointCollection.AddPoint(p2, ref Missing, ref Missing);
                p3 = new PointClass();
                p3.X = pPoint.X + 26.35;
                p3.Y = pPoint.Y + 27.5;
                pPointCollection.AddPoint(p3, ref Missing, ref Missing);
                p4 = new PointClass();
                p4.X = pPoint.X + 26.35;
                p4.Y = pPoint.Y - 27.5; ;
                pPointCollection.AddPoint(p4, ref Missing, ref Missing);

                pTopo = pPolygon1 as ITopologicalOperator;
                pTopo.Simplify();

                pTopo = pNewPolygon as ITopologicalOperator;
                pTopo.Simplify();
                pNewPolygon = pTopo.Difference(pPolygon1) as IPolygon;


                IElement pPolygonEl = new PolygonElementClass();
                pPolygonEl.Geometry = pNewPolygon as IGeometry;

                IFillShapeElement pFillShapeElement = pPolygonEl as IFillShapeElement;
                pFillShapeElement.Symbol = pFillSymbol as IFillSymbol;

                pGroupElement.AddElement((IElement)pPolygonEl);

                IPolyline pPolyline = new PolylineClass();
                IPoint pPoint1 = new PointClass(); pPoint1.X = pPoint.X - 8.25; pPoint1.Y = pPoint.Y + 16;
                IPoint pPoint2 = new PointClass(); pPoint2.X = pPoint.X - 8.25; pPoint2.Y = pPoint.Y - 16;
                pPolyline.FromPoint = pPoint1;
                pPolyline.ToPoint = pPoint2;
                ILineElement pLineElement = new LineElementClass();
                pLineSymbol.Width = 0.3;
                pLineElement.Symbol = (ILineSymbol)pLineSymbol;
                pPolygonEl = pLineElement as IElement;
                pPolygonEl.Geometry = pPolyline as IGeometry;
                pGroupElement.AddElement(pLineElement as IElement);

                pPolyline = new PolylineClass();
                // Full-width horizontal divider again, giving four slots for "a", "b" and the two
                // CH4 values.
                pPoint1 = new PointClass(); pPoint1.X = pPoint.X - 26.35; pPoint1.Y = pPoint.Y;
                pPoint2 = new PointClass(); pPoint2.X = pPoint.X + 26.35; pPoint2.Y = pPoint.Y;
                pPolyline.FromPoint = pPoint1;
                pPolyline.ToPoint = pPoint2;
                pLineElement = new LineElementClass();
                pLineSymbol.Width = 0.3;
                pLineElement.Symbol = (ILineSymbol)pLineSymbol;
                pPolygonEl = pLineElement as IElement;
                pPolygonEl.Geometry = pPolyline as IGeometry;
                pGroupElement.AddElement(pLineElement as IElement);


                ITextElement pTextElement = new TextElementClass();
                // "a" in red at size 70 in the upper left slot, paired with CH4A in the upper
                // right.
                pTextElement.Text = "a";
                pTextElement.ScaleText = true;
                ITextSymbol pTextSymbol = new TextSymbolClass();
                pTextSymbol.Font = labelFont;
                pTextSymbol.Size = 70;
                pRgbColor = new RgbColorClass();
                pRgbColor.Green = 0;
                pRgbColor.Red = 255;
                pRgbColor.Blue = 0;
                pTextSymbol.Color = (IColor)pRgbColor;
                pTextElement.Symbol = pTextSymbol;
                pPolygonEl = pTextElement as IElement;
                IPoint pCenPoint = new PointClass();
                pCenPoint.X = pPoint.X - 16;
                pCenPoint.Y = pPoint.Y + 2.3;
                pPolygonEl.Geometry = pCenPoint as IGeometry;
                pGroupElement.AddElement(pTextElement as IElement);

                pTextElement = new TextElementClass();
                // "b" reuses the same text symbol, in the lower left slot at (X-16, Y-10.3125).
                pTextElement.Text = "b";
                pTextElement.ScaleText = true;
                pTextElement.Symbol = pTextSymbol;
                pPolygonEl = pTextElement as IElement;
                pCenPoint = new PointClass();
                pCenPoint.X = pPoint.X - 16;
                pCenPoint.Y = pPoint.Y - 10.3125;
                pPolygonEl.Geometry = pCenPoint as IGeometry;
                pGroupElement.AddElement(pTextElement as IElement);


                string strContent = "";
                // CH4B is formatted first but placed in the lower right slot at (X+9.17,
                // Y-11.458), next to "b".
                if (pFeature.get_Value(pFeature.Fields.FindField("CH4B")) != null && pFeature.get_Value(pFeature.Fields.FindField("CH4B")).ToString() != "")
                    strContent = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField("CH4B"))).ToString("0.00");
                else
                    strContent = "***";
                pTextElement = new TextElementClass();
                pTextElement.Text = strContent;
                pTextElement.ScaleText = true;
                pTextSymbol = new TextSymbolClass();
                pTextSymbol.Font = labelFont;
                pTextSymbol.Size = 60;
                pRgbColor = new RgbColorClass();
                pRgbColor.Green = 92;
                pRgbColor.Red = 0;
                pRgbColor.Blue = 230;
                pTextSymbol.Color = (IColor)pRgbColor;
                pTextElement.Symbol = pTextSymbol;
                pPolygonEl = pTextElement as IElement;
                pCenPoint = new PointClass();
                pCenPoint.X = pPoint.X + 9.17;
                pCenPoint.Y = pPoint.Y - 11.458;
                pPolygonEl.Geometry = pCenPoint as IGeometry;
                pGroupElement.AddElement(pTextElement as IElement);

                strContent = "";
                // CH4A goes in the upper right slot at (X+9.17, Y+4.58), next to "a".
                if (pFeature.get_Value(pFeature.Fields.FindField("CH4A")) != null && pFeature.get_Value(pFeature.Fields.FindField("CH4A")).ToString() != "")
                    strContent = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField("CH4A"))).ToString("0.00");
                else
                    strContent = "***";
                pTextElement = new TextElementClass();
                pTextElement.Text = strContent;
                pTextElement.ScaleText = true;
                pTextSymbol = new TextSymbolClass();
                pTextSymbol.Font = labelFont;
                pTextSymbol.Size = 60;
                pRgbColor = new RgbColorClass();
                pRgbColor.Green = 92;
                pRgbColor.Red = 0;
                pRgbColor.Blue = 230;
                pTextSymbol.Color = (IColor)pRgbColor;
                pTextElement.Symbol = pTextSymbol;
                pPolygonEl = pTextElement as IElement;
                pCenPoint = new PointClass();
                pCenPoint.X = pPoint.X + 9.17;
                pCenPoint.Y = pPoint.Y + 4.58;
                pPolygonEl.Geometry = pCenPoint as IGeometry;
                pGroupElement.AddElement(pTextElement as IElement);
            }

            // The replace step runs whether or not either half was drawn, so old annotations for
            // this GlobalID are always removed.
            IQueryFilter pQueryFilter = new QueryFilterClass();
            string GlobalID = pFeature.get_Value(pFeature.Fields.FindField("GlobalID")).ToString();
            pQueryFilter.WhereClause = "RelateFeatureUID='" + pFeature.get_Value(pFeature.Fields.FindField("GlobalID")).ToString().Replace("'", "''") + "'";
            IFeatureCursor pCursor = pFeatureLayer.FeatureClass.Search(pQueryFilter, false);

            IFeature pFeatureTemp = pCursor.NextFeature();
            while (pFeatureTemp != null)
            {
                pFeatureTemp.Delete();
                pFeatureTemp = pCursor.NextFeature();
            }
            // As with the bore symbols, a DBNull or non-1 Reliability leaves the sample with no
            // annotation after the delete.
            if (!Convert.IsDBNull(pFeature.get_Value(pFeature.Fields.FindField("Reliability"))) && Convert.ToInt32(pFeature.get_Value(pFeature.Fields.FindField("Reliability"))) == 1)
            {
                pFeatureTemp = pFeatureLayer.FeatureClass.CreateFeature();
                object oValue = GlobalID;
                pFeatureTemp.set_Value(pFeatureTemp.Fields.FindField("RelateFeatureUID"), oValue);
                IAnnotationFeature2 pAnnotationFeature = (IAnnotationFeature2)pFeatureTemp;
                pAnnotationFeature.Annotation = pElement;
                // Class 1 is used for coal-sample symbols.
                pAnnotationFeature.AnnotationClassID = 1;
                pFeatureTemp.Store();
            }

        }

        /// <summary>
        /// Removes every annotation whose RelateFeatureUID matches the feature's GlobalID, using
        /// the same search-and-delete loop as the Draw methods, without creating a replacement. The
        /// feature must have a GlobalID field.
        /// </summary>
        public static void DeleteParaPointSymbol(IFeatureLayer pFeatureLayer, IFeature pFeature)
        {
            IQueryFilter pQueryFilter = new QueryFilterClass();
            string GlobalID = pFeature.get_Value(pFeature.Fields.FindField("GlobalID")).ToString();
            // Quotes in the GlobalID are doubled so the value stays one SQL literal.
            pQueryFilter.WhereClause = "RelateFeatureUID='" + pFeature.get_Value(pFeature.Fields.FindField("GlobalID")).ToString().Replace("'", "''") + "'";
            IFeatureCursor pCursor = pFeatureLayer.FeatureClass.Search(pQueryFilter, false);

            // Each matching annotation is deleted as the non-recycling cursor returns it, until
            // NextFeature gives null.
            IFeature pFeatureTemp = pCursor.NextFeature();
            while (pFeatureTemp != null)
            {
                pFeatureTemp.Delete();
                pFeatureTemp = pCursor.NextFeature();
            }
        }

        /// <summary>
        /// Same removal keyed by a GUID string, for callers that have the key but not the feature,
        /// such as when the source row is already gone.
        /// </summary>
        public static void DeleteParaPointSymbol(string strGuid, IFeatureLayer pFeatureLayer)
        {
            // An empty key returns without querying or deleting anything.
            if (strGuid == "")
                return;
            IQueryFilter pQueryFilter = new QueryFilterClass();
            // The conditional keeps Replace from being called on a null key; a non-null key has
            // its quotes doubled as in the other delete.
            pQueryFilter.WhereClause = "RelateFeatureUID='" + (strGuid == null ? null : strGuid.Replace("'", "''")) + "'";
            IFeatureCursor pCursor = pFeatureLayer.FeatureClass.Search(pQueryFilter, false);

            IFeature pFeatureTemp = pCursor.NextFeature();
            while (pFeatureTemp != null)
            {
                pFeatureTemp.Delete();
                pFeatureTemp = pCursor.NextFeature();
            }
        }
        /// <summary>
        /// Draws a small gray symbol: a radius 3 ring drawn as a line, a filled disc of radius 2
        /// set 0.5 to the left inside it, and four gray text labels around it. It always stores a
        /// new annotation after the GlobalID-based delete, with no Reliability check and no
        /// annotation class set.
        /// </summary>
        public static void DrawPressBoreSysmbol1(IFeatureLayer pFeatrueLayer, IFeature pFeature)
        {
            stdole.IFontDisp labelFont = new stdole.StdFontClass() as stdole.IFontDisp;
            labelFont.Bold = true;

            // Gray (R 104, G 104, B 104) is used for the fill, the line and, through a new color
            // object, the text.
            IRgbColor pRgbColor = new RgbColorClass();
            pRgbColor.Green = 104;
            pRgbColor.Red = 104;
            pRgbColor.Blue = 104;

            ISimpleFillSymbol pFillSymbol = new SimpleFillSymbolClass();
            pFillSymbol.Style = esriSimpleFillStyle.esriSFSSolid;
            pFillSymbol.Color = (IColor)pRgbColor;

            ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
            pLineSymbol.Color = (IColor)pRgbColor;
            pLineSymbol.Width = 1;
            pFillSymbol.Outline = pLineSymbol;

            IElement pElement = new GroupElementClass();
            IGroupElement pGroupElement = pElement as IGroupElement;

            IPoint pPoint = pFeature.ShapeCopy as IPoint;

            IConstructCircularArc pConstructCircularArc = new CircularArcClass();
            // The radius 3 circle is added to a polyline rather than a polygon, so it is drawn as
            // an unfilled ring by a line element.
            pConstructCircularArc.ConstructCircle(pPoint, 3, false);
            ISegmentCollection pSegmentCollection = new PolylineClass();
            object Missing = Type.Missing;
            pSegmentCollection.AddSegment((ISegment)pConstructCircularArc, ref Missing, ref Missing);
            IPolyline pNewPolygon = pSegmentCollection as IPolyline;

            IElement pPolygonEl = new LineElementClass();
            ITopologicalOperator _Tp = (ITopologicalOperator)pNewPolygon;
            _Tp.Simplify();
            pPolygonEl.Geometry = pNewPolygon as IGeometry;
            ILineElement pFillShapeElement = pPolygonEl as ILineElement;
            pFillShapeElement.Symbol = pLineSymbol as ILineSymbol;
            pGroupElement.AddElement((IElement)pPolygonEl);

            // This moves the centre point itself 0.5 to the left. Every later offset, including
            // all the label positions, is measured from the shifted point, so for example a label
            // at pPoint.X - 12 sits 12.5 left of the feature.
            pPoint.X = pPoint.X - 0.5;
            pConstructCircularArc = new CircularArcClass();
            // true builds a counter-clockwise circle of radius 2 around the shifted centre. Since
            // 0.5 + 2 = 2.5 < 3, it lies wholly inside the outer ring.
            pConstructCircularArc.ConstructCircle(pPoint, 2, true);
            pSegmentCollection = new PolylineClass();
            pSegmentCollection.AddSegment((ISegment)pConstructCircularArc, ref Missing, ref Missing);
            pNewPolygon = pSegmentCollection as IPolyline;

            pPolygonEl = new LineElementClass();
            _Tp = (ITopologicalOperator)pNewPolygon;
            _Tp.Simplify();
            pPolygonEl.Geometry = pNewPolygon as IGeometry;
            pFillShapeElement = pPolygonEl as ILineElement;
            pFillShapeElement.Symbol = pLineSymbol as ILineSymbol;

            // The same arc is also added to a polygon so it can be filled with the gray fill
            // symbol as a solid disc.
            pSegmentCollection = new PolygonClass();
            pSegmentCollection.AddSegment((ISegment)pConstructCircularArc, ref Missing, ref Missing);
            IPolygon pNewPolygon1 = pSegmentCollection as IPolygon;

            pPolygonEl = new PolygonElementClass();
            _Tp = (ITopologicalOperator)pNewPolygon;
            _Tp.Simplify();
            pPolygonEl.Geometry = pNewPolygon1 as IGeometry;
            IFillShapeElement pFillElement = pPolygonEl as IFillShapeElement;
            pFillElement.Symbol = pFillSymbol as IFillSymbol;
            pGroupElement.AddElement((IElement)pPolygonEl);


            string strContent = "83-10";
            ITextElement _TextElement = new TextElementClass();
            _TextElement.Text = strContent;
            _TextElement.ScaleText = true;
            ITextSymbol _TextSymbol = new TextSymbolClass();
            _TextSymbol.Font = labelFont;
            // The first label is gray at size 70, centred above the ring at (X, Y+7) from the
            // shifted point.
            _TextSymbol.Size = 70;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 104;
            pRgbColor.Red = 104;
            pRgbColor.Blue = 104;
            _TextSymbol.Color = (IColor)pRgbColor;
            _TextElement.Symbol = _TextSymbol;
            IPoint pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X;
            pCenPoint.Y = pPoint.Y + 7;
            pPolygonEl = _TextElement as IElement;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pPolygonEl as IElement);

            strContent = "23.5";
            _TextElement = new TextElementClass();
            _TextElement.Text = strContent;
            _TextElement.ScaleText = true;
            // The remaining three labels reuse this text symbol at size 50. They are placed left
            // of the ring at Y and Y-3, and right of it at (X+8, Y-3).
            _TextSymbol.Size = 50;
            _TextSymbol.Color = (IColor)pRgbColor;
            _TextElement.Symbol = _TextSymbol;
            pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X - 12;
            pCenPoint.Y = pPoint.Y;
            pPolygonEl = _TextElement as IElement;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pPolygonEl as IElement);

            strContent = "-468.75";
            _TextElement = new TextElementClass();
            _TextElement.Text = strContent;
            _TextElement.ScaleText = true;
            _TextSymbol.Size = 50;
            _TextSymbol.Color = (IColor)pRgbColor;
            _TextElement.Symbol = _TextSymbol;
            pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X - 12;
            pCenPoint.Y = pPoint.Y - 3;
            pPolygonEl = _TextElement as IElement;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pPolygonEl as IElement);

            strContent = "9.7";
            _TextElement = new TextElementClass();
            _TextElement.Text = strContent;
            _TextElement.ScaleText = true;
            _TextSymbol.Size = 50;
            _TextSymbol.Color = (IColor)pRgbColor;
            _TextElement.Symbol = _TextSymbol;
            pCenPoint = new PointClass();
            pCenPoint.X = pPoint.X + 8;
            pCenPoint.Y = pPoint.Y - 3;
            pPolygonEl = _TextElement as IElement;
            pPolygonEl.Geometry = pCenPoint as IGeometry;
            pGroupElement.AddElement(pPolygonEl as IElement);

            IQueryFilter pQueryFilter = new QueryFilterClass();
            string GlobalID = pFeature.get_Value(pFeature.Fields.FindField("GlobalID")).ToString();
            // Same replace step as the other Draw methods: quotes in the GlobalID are doubled,
            // then every linked annotation is deleted.
            pQueryFilter.WhereClause = "RelateFeatureUID='" + GlobalID.Replace("'", "''") + "'";
            IFeatureCursor pCursor = pFeatrueLayer.FeatureClass.Search(pQueryFilter, false);
            IFeature pFeatureTemp = pCursor.NextFeature();
            while (pFeatureTemp != null)
            {
                pFeatureTemp.Delete();
                pFeatureTemp = pCursor.NextFeature();
            }

            // Created unconditionally; as in DrawPressBoreSysmbol2, IAnnotationFeature is used, so
            // no annotation class ID is set.
            pFeatureTemp = pFeatrueLayer.FeatureClass.CreateFeature();
            object oValue = GlobalID;
            pFeatureTemp.set_Value(pFeatureTemp.Fields.FindField("RelateFeatureUID"), oValue);
            IAnnotationFeature pAnnotationFeature = (IAnnotationFeature)pFeatureTemp;
            pAnnotationFeature.Annotation = pElement;
            pFeatureTemp.Store();
        }
    }
}
