/*
 * Shared flash settings for map tools: a fixed flash count and interval, plus point and polygon
 * flash symbols built on first access and then reused. Every caller receives the same symbol
 * object, so changing a property on it changes every later flash that uses it.
 */
using ESRI.ArcGIS.Display;

namespace IXVOTEC.MSRP.GGMS.GGMSSupport
{
    /// <summary>
    /// 瓦斯地质系统基本设置: 地图上闪烁图元的次数, 间隔和符号
    /// </summary>
    public static class GGMSBaseSetting
    {
        /// <summary>
        /// Three flashes 300 ms apart, both fixed when the type is initialized.
        /// </summary>
        private static readonly int m_nFlashTimes = 3;
        private static readonly int m_nFlashInterval = 300;
        private static ISymbol m_pPointFlashSymbol = null;
        private static ISymbol m_pPolygonFlashSymbol = null;

        /// <summary>
        /// 闪烁次数
        /// </summary>
        public static int FlashTimes
        {
            get { return m_nFlashTimes; }
        }

        /// <summary>
        /// 闪烁间隔(毫秒)
        /// </summary>
        public static int FlashInterval
        {
            get { return m_nFlashInterval; }
        }

        /// <summary>
        /// 点图元闪烁符号: 红色圆点
        /// </summary>
        public static ISymbol PointFlashSymbol
        {
            get
            {
                // Built on first use; later calls return the same instance.
                if (m_pPointFlashSymbol == null)
                {
                    ISimpleMarkerSymbol pMarkerSymbol = new SimpleMarkerSymbolClass();
                    pMarkerSymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;
                    // Marker size is in points.
                    pMarkerSymbol.Size = 12;
                    pMarkerSymbol.Color = CreateFlashColor();
                    m_pPointFlashSymbol = (ISymbol)pMarkerSymbol;
                }
                return m_pPointFlashSymbol;
            }
        }

        /// <summary>
        /// 点图元闪烁符号(作为FlashShape的符号参数), 与PointFlashSymbol相同
        /// </summary>
        public static object objPointFlashSymbol
        {
            // Same object as PointFlashSymbol, typed as object for parameters declared that way.
            get { return PointFlashSymbol; }
        }

        /// <summary>
        /// 面图元闪烁符号: 红色填充
        /// </summary>
        public static object objPolygonFlashSymbol
        {
            get
            {
                // Solid red fill with a red outline 2 points wide. It is only exposed as object;
                // there is no ISymbol-typed accessor.
                if (m_pPolygonFlashSymbol == null)
                {
                    ISimpleLineSymbol pOutline = new SimpleLineSymbolClass();
                    pOutline.Color = CreateFlashColor();
                    pOutline.Width = 2;

                    ISimpleFillSymbol pFillSymbol = new SimpleFillSymbolClass();
                    pFillSymbol.Style = esriSimpleFillStyle.esriSFSSolid;
                    pFillSymbol.Color = CreateFlashColor();
                    pFillSymbol.Outline = (ILineSymbol)pOutline;
                    m_pPolygonFlashSymbol = (ISymbol)pFillSymbol;
                }
                return m_pPolygonFlashSymbol;
            }
        }

        /// <summary>
        /// 闪烁颜色: 红色
        /// </summary>
        private static IColor CreateFlashColor()
        {
            // Each call creates a new color object, so the fill and the outline do not share one.
            IRgbColor pRgbColor = new RgbColorClass();
            pRgbColor.Red = 255;
            pRgbColor.Green = 0;
            pRgbColor.Blue = 0;
            return (IColor)pRgbColor;
        }
    }
}
