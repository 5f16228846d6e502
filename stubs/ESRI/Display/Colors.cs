// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display): colours. An RGB colour keeps its three components;
// IColor.RGB packs them as ArcObjects does (Red + Green * 256 + Blue * 65536).
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    public interface IColor
    {
        /// <summary>The colour as one number: Red + Green * 256 + Blue * 65536.</summary>
        int RGB { get; set; }
    }

    public interface IRgbColor : IColor
    {
        int Red { get; set; }
        int Green { get; set; }
        int Blue { get; set; }
    }

    /// <summary>Coclass interface of RgbColorClass (as in the interop assembly, so that <c>new RgbColor()</c> works).</summary>
    [ComImport, Guid("008EFD88-ED46-40ED-A65B-79A668C172C6"), CoClass(typeof(RgbColorClass))]
    public interface RgbColor : IRgbColor
    {
    }

    /// <summary>An RGB colour; a new one is black.</summary>
    public class RgbColorClass : RgbColor, IRgbColor, IColor
    {
        private int m_nRed = 0;
        private int m_nGreen = 0;
        private int m_nBlue = 0;

        public int Red
        {
            get { return m_nRed; }
            set { m_nRed = Clamp(value); }
        }

        public int Green
        {
            get { return m_nGreen; }
            set { m_nGreen = Clamp(value); }
        }

        public int Blue
        {
            get { return m_nBlue; }
            set { m_nBlue = Clamp(value); }
        }

        public int RGB
        {
            get { return m_nRed + m_nGreen * 256 + m_nBlue * 65536; }
            set
            {
                int nValue = value & 0xFFFFFF;
                m_nRed = nValue & 0xFF;
                m_nGreen = (nValue >> 8) & 0xFF;
                m_nBlue = (nValue >> 16) & 0xFF;
            }
        }

        private static int Clamp(int nValue)
        {
            if (nValue < 0) return 0;
            if (nValue > 255) return 255;
            return nValue;
        }

        /// <summary>
        /// A copy of the colour, or null. Symbols keep and hand out copies of their colours, as ArcObjects
        /// does, so changing a colour after giving it to a symbol leaves the symbol unchanged.
        /// </summary>
        internal static IColor CopyOf(IColor pColor)
        {
            if (pColor == null) return null;
            RgbColorClass pCopy = new RgbColorClass();
            pCopy.RGB = pColor.RGB;
            return pCopy;
        }

        /// <summary>The colour as a System.Drawing colour (black for null).</summary>
        internal static System.Drawing.Color ToDrawingColor(IColor pColor)
        {
            if (pColor == null) return System.Drawing.Color.Black;
            int nRGB = pColor.RGB;
            return System.Drawing.Color.FromArgb(nRGB & 0xFF, (nRGB >> 8) & 0xFF, (nRGB >> 16) & 0xFF);
        }
    }
}
