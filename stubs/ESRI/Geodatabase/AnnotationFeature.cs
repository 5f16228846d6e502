// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto: IAnnotationFeature, IAnnotationFeature2; ESRI.ArcGIS.Geodatabase:
// the annotation feature behind them). An annotation feature keeps its element as plain text in the column ELEMENT
// of its row (written and read by the Carto stand-in's ElementSerializer) and its annotation class in the column
// AnnotationClassID where the table has one; its shape becomes the rectangle around the element, as ArcGIS does.
using System;
using System.Globalization;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>An annotation feature: its graphic element.</summary>
    public interface IAnnotationFeature
    {
        IElement Annotation { get; set; }
    }

    /// <summary>An annotation feature with the annotation class it belongs to.</summary>
    public interface IAnnotationFeature2 : IAnnotationFeature
    {
        int AnnotationClassID { get; set; }
    }
}

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// A feature of an annotation class (GDB_Items.FeatureType 11).
    /// </summary>
    internal class GdbAnnotationFeature : GdbFeature, IAnnotationFeature2, IAnnotationFeature
    {
        private IElement m_pElement;
        private bool m_bElementRead;
        private bool m_bElementChanged;
        private int m_nAnnotationClassID;

        internal GdbAnnotationFeature(GdbFeatureClass pFeatureClass, object[] arrValues, bool bStored)
            : base(pFeatureClass, arrValues, bStored)
        {
            int nIndex = pFeatureClass.AnnotationClassIDIndex;
            if (nIndex >= 0 && nIndex < arrValues.Length && arrValues[nIndex] != null && arrValues[nIndex] != DBNull.Value)
            {
                m_nAnnotationClassID = Convert.ToInt32(arrValues[nIndex], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The element, read from the ELEMENT text when first asked for; setting it writes it at Store.
        /// </summary>
        public IElement Annotation
        {
            get
            {
                if (!m_bElementRead && !m_bElementChanged)
                {
                    int nIndex = m_pFeatureClass.ElementIndex;
                    string strText = nIndex >= 0 && nIndex < m_arrValues.Length ? m_arrValues[nIndex] as string : null;
                    m_pElement = string.IsNullOrEmpty(strText) ? null : ElementSerializer.FromText(strText);
                    m_bElementRead = true;
                }
                return m_pElement;
            }
            set
            {
                m_pElement = value;
                m_bElementChanged = true;
            }
        }

        public int AnnotationClassID
        {
            get { return m_nAnnotationClassID; }
            set
            {
                m_nAnnotationClassID = value;
                if (m_pFeatureClass.AnnotationClassIDIndex >= 0) SetValueInternal(m_pFeatureClass.AnnotationClassIDIndex, value);
            }
        }

        /// <summary>
        /// Writes a newly set element to ELEMENT and makes the shape the rectangle around it.
        /// </summary>
        protected override void OnStoring()
        {
            if (!m_bElementChanged) return;
            int nIndex = m_pFeatureClass.ElementIndex;
            if (nIndex < 0) throw new System.Runtime.InteropServices.COMException("The annotation class " + m_pFeatureClass.Name + " has no ELEMENT column.");
            string strText = m_pElement == null ? "" : ElementSerializer.ToText(m_pElement);
            SetValueInternal(nIndex, strText.Length == 0 ? (object)DBNull.Value : strText);
            IGeometry pGeometry = m_pElement == null ? null : m_pElement.Geometry;
            if (pGeometry != null && !pGeometry.IsEmpty)
            {
                IEnvelope pEnvelope = pGeometry as IEnvelope ?? pGeometry.Envelope;
                Shape = NtsBridge.FromNts(NetTopologySuite.Geometries.GeometryFactory.Default.ToGeometry(
                    new NetTopologySuite.Geometries.Envelope(pEnvelope.XMin, pEnvelope.XMax, pEnvelope.YMin, pEnvelope.YMax)));
            }
            m_bElementChanged = false;
            m_bElementRead = true;
        }
    }
}
