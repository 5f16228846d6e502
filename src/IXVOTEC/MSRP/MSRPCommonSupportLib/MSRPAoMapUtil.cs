/*
 * Shows a line or polygon on the map as a red temporary graphic. It builds a red line symbol 2
 * wide, puts it in a line element or a hollow-fill polygon element to suit the geometry, adds the
 * element to the view's graphics container, and redraws only the graphics phase.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.MSRPCommonSupportLib
{
    /// <summary>
    /// 地图操作公用方法
    /// </summary>
    public class MSRPAoMapUtil
    {
        /// <summary>
        /// 在地图上以红色临时图形绘出几何(线或面), 用于显示计算过程.
        /// 图形加入地图的图形容器, 清除图形容器即去掉.
        /// </summary>
        /// <param name="pActiveView">地图视图, 为null时不绘制</param>
        /// <param name="pGeometry">要绘出的线或面</param>
        public static void DrawGraphic(IActiveView pActiveView, IGeometry pGeometry)
        {
            if (pActiveView == null || pGeometry == null || pGeometry.IsEmpty) return;

            IRgbColor pRgbColor = new RgbColorClass();
            pRgbColor.Red = 255;
            pRgbColor.Green = 0;
            pRgbColor.Blue = 0;

            ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
            pLineSymbol.Color = (IColor)pRgbColor;
            pLineSymbol.Width = 2;

            IElement pElement = null;
            // Only polygons and polylines are drawn. Points and other geometries return before any
            // element is made, so nothing is added to the container.
            if (pGeometry is IPolygon)
            {
                ISimpleFillSymbol pFillSymbol = new SimpleFillSymbolClass();
                pFillSymbol.Style = esriSimpleFillStyle.esriSFSHollow;
                pFillSymbol.Outline = (ILineSymbol)pLineSymbol;
                pElement = new PolygonElementClass();
                ((IFillShapeElement)pElement).Symbol = (IFillSymbol)pFillSymbol;
            }
            else if (pGeometry is IPolyline)
            {
                pElement = new LineElementClass();
                ((ILineElement)pElement).Symbol = (ILineSymbol)pLineSymbol;
            }
            else
            {
                return;
            }

            pElement.Geometry = pGeometry;
            pActiveView.GraphicsContainer.AddElement(pElement, 0);
            // Refreshing only the esriViewGraphics phase, with no area given, shows the new
            // element without redrawing the map's layers.
            pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }
    }
}
