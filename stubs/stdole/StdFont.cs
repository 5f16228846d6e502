// Stand-in for OLE Automation (stdole): the font object that ArcGIS text symbols take (ITextSymbol.Font).
// A plain holder of the font's name and weight; nothing is drawn with it except by the map
// control stand-in, which reads Name and Bold.
namespace stdole
{
    /// <summary>Font dispatch interface (the members the program and the text symbols use).</summary>
    public interface IFontDisp
    {
        string Name { get; set; }
        bool Bold { get; set; }
    }

    /// <summary>Standard OLE font. New fonts are Arial, regular, as an OLE StdFont starts.</summary>
    public class StdFontClass : IFontDisp
    {
        private string m_strName = "Arial";
        private bool m_bBold = false;

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public bool Bold
        {
            get { return m_bBold; }
            set { m_bBold = value; }
        }
    }
}
