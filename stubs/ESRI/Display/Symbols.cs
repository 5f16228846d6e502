// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display): the simple symbols. They only hold their values
// (style, colour, width, size, font); the map control stand-in draws outlines in the symbol's colour
// and does no further symbol rendering.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    public enum esriSimpleFillStyle
    {
        esriSFSSolid = 0,
        esriSFSHollow = 1
    }

    public enum esriSimpleMarkerStyle
    {
        esriSMSCircle = 0
    }

    /// <summary>Any symbol.</summary>
    public interface ISymbol
    {
    }

    public interface ILineSymbol
    {
        IColor Color { get; set; }
        /// <summary>Width in points.</summary>
        double Width { get; set; }
    }

    public interface ISimpleLineSymbol : ILineSymbol
    {
    }

    public interface IFillSymbol
    {
        IColor Color { get; set; }
        /// <summary>The outline (null: none). The symbol keeps the object it is given.</summary>
        ILineSymbol Outline { get; set; }
    }

    public interface ISimpleFillSymbol : IFillSymbol
    {
        esriSimpleFillStyle Style { get; set; }
    }

    public interface IMarkerSymbol
    {
        IColor Color { get; set; }
        /// <summary>Size in points.</summary>
        double Size { get; set; }
    }

    public interface ISimpleMarkerSymbol : IMarkerSymbol
    {
        esriSimpleMarkerStyle Style { get; set; }
    }

    public interface ITextSymbol
    {
        stdole.IFontDisp Font { get; set; }
        /// <summary>Size in points.</summary>
        double Size { get; set; }
        IColor Color { get; set; }
    }

    /// <summary>Solid line symbol; a new one is black and 1 point wide.</summary>
    public class SimpleLineSymbolClass : ISimpleLineSymbol, ILineSymbol, ISymbol
    {
        private IColor m_pColor = new RgbColorClass();
        private double m_dblWidth = 1.0;

        public IColor Color
        {
            get { return RgbColorClass.CopyOf(m_pColor); }
            set { m_pColor = RgbColorClass.CopyOf(value); }
        }

        public double Width
        {
            get { return m_dblWidth; }
            set { m_dblWidth = value; }
        }
    }

    /// <summary>Coclass interface of SimpleFillSymbolClass (as in the interop assembly).</summary>
    [ComImport, Guid("5FAC3D7E-2134-45F9-A8BA-DDD5F7F8028A"), CoClass(typeof(SimpleFillSymbolClass))]
    public interface SimpleFillSymbol : ISimpleFillSymbol
    {
    }

    /// <summary>Fill symbol; a new one is solid grey with a black outline 1 point wide.</summary>
    public class SimpleFillSymbolClass : SimpleFillSymbol, ISimpleFillSymbol, IFillSymbol, ISymbol
    {
        private IColor m_pColor;
        private ILineSymbol m_pOutline = new SimpleLineSymbolClass();
        private esriSimpleFillStyle m_eStyle = esriSimpleFillStyle.esriSFSSolid;

        public SimpleFillSymbolClass()
        {
            RgbColorClass pGrey = new RgbColorClass();
            pGrey.Red = 128;
            pGrey.Green = 128;
            pGrey.Blue = 128;
            m_pColor = pGrey;
        }

        public IColor Color
        {
            get { return RgbColorClass.CopyOf(m_pColor); }
            set { m_pColor = RgbColorClass.CopyOf(value); }
        }

        public ILineSymbol Outline
        {
            get { return m_pOutline; }
            set { m_pOutline = value; }
        }

        public esriSimpleFillStyle Style
        {
            get { return m_eStyle; }
            set { m_eStyle = value; }
        }
    }

    /// <summary>Point marker; a new one is a black circle of 8 points.</summary>
    public class SimpleMarkerSymbolClass : ISimpleMarkerSymbol, IMarkerSymbol, ISymbol
    {
        private IColor m_pColor = new RgbColorClass();
        private double m_dblSize = 8.0;
        private esriSimpleMarkerStyle m_eStyle = esriSimpleMarkerStyle.esriSMSCircle;

        public IColor Color
        {
            get { return RgbColorClass.CopyOf(m_pColor); }
            set { m_pColor = RgbColorClass.CopyOf(value); }
        }

        public double Size
        {
            get { return m_dblSize; }
            set { m_dblSize = value; }
        }

        public esriSimpleMarkerStyle Style
        {
            get { return m_eStyle; }
            set { m_eStyle = value; }
        }
    }

    /// <summary>Text symbol; a new one is black Arial of 8 points.</summary>
    public class TextSymbolClass : ITextSymbol, ISymbol
    {
        private stdole.IFontDisp m_pFont = new stdole.StdFontClass();
        private double m_dblSize = 8.0;
        private IColor m_pColor = new RgbColorClass();

        public stdole.IFontDisp Font
        {
            get { return m_pFont; }
            set { m_pFont = value; }
        }

        public double Size
        {
            get { return m_dblSize; }
            set { m_dblSize = value; }
        }

        public IColor Color
        {
            get { return RgbColorClass.CopyOf(m_pColor); }
            set { m_pColor = RgbColorClass.CopyOf(value); }
        }
    }
}
