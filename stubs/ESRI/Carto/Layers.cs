// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto): the view draw phases, layers and feature layers.
// A feature layer shows one feature class of the geodatabase stand-in; the map control draws the
// shapes of its features (annotation features: their element).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>Phases of drawing an active view, in the order they are drawn.</summary>
    public enum esriViewDrawPhase
    {
        esriViewGeography = 2,
        esriViewGeoSelection = 4,
        esriViewGraphics = 8,
        esriViewForeground = 32
    }

    public interface ILayer
    {
        string Name { get; set; }
    }

    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; set; }
    }

    /// <summary>A layer of features; a new one has no name or feature class.</summary>
    public class FeatureLayerClass : IFeatureLayer, ILayer
    {
        private string m_strName = "";
        private IFeatureClass m_pFeatureClass = null;

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public IFeatureClass FeatureClass
        {
            get { return m_pFeatureClass; }
            set { m_pFeatureClass = value; }
        }
    }
}
