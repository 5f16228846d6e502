// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem): IArray and its coclass ArrayClass, a plain list of objects.
using System.Collections.Generic;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>An ordered list of object references.</summary>
    public interface IArray
    {
        int Count { get; }
        object get_Element(int index);
        void Add(object unk);
    }

    /// <summary>Array coclass: keeps the references it is given, in order.</summary>
    public class ArrayClass : IArray
    {
        private readonly List<object> m_lstElements = new List<object>();

        public int Count { get { return m_lstElements.Count; } }

        public object get_Element(int index) { return m_lstElements[index]; }

        /// <summary>Adds a reference to the object (not a copy) at the end.</summary>
        public void Add(object unk) { m_lstElements.Add(unk); }
    }
}
