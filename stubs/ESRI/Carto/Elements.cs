// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto): graphic elements. Each element is a plain holder of
// its geometry (the object it is given, not a copy), its symbol and, for text, its text. A group
// element holds its member elements; its geometry is the envelope of its members. Line and polygon
// elements hand out a vertex tracker (IElementEditVertices). ElementSerializer turns an element into
// plain text and back (the geodatabase stand-in keeps annotation elements that way).
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public interface IElement
    {
        IGeometry Geometry { get; set; }
    }

    public interface ILineElement
    {
        ILineSymbol Symbol { get; set; }
    }

    public interface IFillShapeElement
    {
        IFillSymbol Symbol { get; set; }
    }

    public interface ITextElement
    {
        string Text { get; set; }
        /// <summary>Whether the text grows and shrinks with the map scale.</summary>
        bool ScaleText { get; set; }
        ITextSymbol Symbol { get; set; }
    }

    public interface IGroupElement
    {
        void AddElement(IElement Element);
        int ElementCount { get; }
        IElement get_Element(int Index);
    }

    public interface IElementEditVertices
    {
        /// <summary>Whether the element is edited vertex by vertex (its tracker shows and moves vertices).</summary>
        bool MovingVertices { get; set; }
        ISelectionTracker GetMoveVerticesSelectionTracker();
    }

    /// <summary>Coclass interface of LineElementClass (as in the interop assembly, so that <c>new LineElement()</c> works).</summary>
    [ComImport, Guid("9C1D6B3A-2E57-4B8C-8F0A-61E4A3B7D512"), CoClass(typeof(LineElementClass))]
    public interface LineElement : ILineElement, IElement
    {
    }

    /// <summary>A line graphic; a new one has a black line symbol 1 point wide.</summary>
    public class LineElementClass : LineElement, ILineElement, IElement, IElementEditVertices
    {
        private IGeometry m_pGeometry = null;
        private ILineSymbol m_pSymbol = new SimpleLineSymbolClass();
        private bool m_bMovingVertices = false;

        public IGeometry Geometry
        {
            get { return m_pGeometry; }
            set { m_pGeometry = value; }
        }

        public ILineSymbol Symbol
        {
            get { return m_pSymbol; }
            set { m_pSymbol = value; }
        }

        public bool MovingVertices
        {
            get { return m_bMovingVertices; }
            set { m_bMovingVertices = value; }
        }

        public ISelectionTracker GetMoveVerticesSelectionTracker()
        {
            return new ElementVertexTracker(this);
        }
    }

    /// <summary>A polygon graphic; a new one has the default fill symbol.</summary>
    public class PolygonElementClass : IElement, IFillShapeElement, IElementEditVertices
    {
        private IGeometry m_pGeometry = null;
        private IFillSymbol m_pSymbol = new SimpleFillSymbolClass();
        private bool m_bMovingVertices = false;

        public IGeometry Geometry
        {
            get { return m_pGeometry; }
            set { m_pGeometry = value; }
        }

        public IFillSymbol Symbol
        {
            get { return m_pSymbol; }
            set { m_pSymbol = value; }
        }

        public bool MovingVertices
        {
            get { return m_bMovingVertices; }
            set { m_bMovingVertices = value; }
        }

        public ISelectionTracker GetMoveVerticesSelectionTracker()
        {
            return new ElementVertexTracker(this);
        }
    }

    /// <summary>A rectangle graphic (its geometry an envelope); a new one has the default fill symbol.</summary>
    public class RectangleElementClass : IElement, IFillShapeElement
    {
        private IGeometry m_pGeometry = null;
        private IFillSymbol m_pSymbol = new SimpleFillSymbolClass();

        public IGeometry Geometry
        {
            get { return m_pGeometry; }
            set { m_pGeometry = value; }
        }

        public IFillSymbol Symbol
        {
            get { return m_pSymbol; }
            set { m_pSymbol = value; }
        }
    }

    /// <summary>A text graphic placed at a point; a new one has the default text symbol.</summary>
    public class TextElementClass : IElement, ITextElement
    {
        private IGeometry m_pGeometry = null;
        private string m_strText = "";
        private bool m_bScaleText = false;
        private ITextSymbol m_pSymbol = new TextSymbolClass();

        public IGeometry Geometry
        {
            get { return m_pGeometry; }
            set { m_pGeometry = value; }
        }

        public string Text
        {
            get { return m_strText; }
            set { m_strText = value ?? ""; }
        }

        public bool ScaleText
        {
            get { return m_bScaleText; }
            set { m_bScaleText = value; }
        }

        public ITextSymbol Symbol
        {
            get { return m_pSymbol; }
            set { m_pSymbol = value; }
        }
    }

    /// <summary>A group of elements drawn and stored together.</summary>
    public class GroupElementClass : IElement, IGroupElement
    {
        private readonly List<IElement> m_lstElements = new List<IElement>();

        /// <summary>The members, in the order they were added (drawn in that order).</summary>
        internal List<IElement> Elements
        {
            get { return m_lstElements; }
        }

        /// <summary>
        /// The envelope of the members' geometries (null while no member has one). Setting it is ignored:
        /// the members keep their own geometries.
        /// </summary>
        public IGeometry Geometry
        {
            get
            {
                IEnvelope pEnvelope = null;
                foreach (IElement pElement in m_lstElements)
                {
                    IGeometry pGeometry = pElement.Geometry;
                    if (pGeometry == null || pGeometry.IsEmpty) continue;
                    IEnvelope pPart = pGeometry.Envelope;
                    if (pEnvelope == null) pEnvelope = pPart;
                    else pEnvelope.Union(pPart);
                }
                return pEnvelope;
            }
            set { }
        }

        public void AddElement(IElement Element)
        {
            if (Element != null) m_lstElements.Add(Element);
        }

        public int ElementCount
        {
            get { return m_lstElements.Count; }
        }

        public IElement get_Element(int Index)
        {
            return m_lstElements[Index];
        }
    }
}
