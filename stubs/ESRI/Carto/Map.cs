// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto): the map. It holds the layers (index 0 is the top
// layer, as AddLayer puts a new layer on top), the selected features, the graphics container and the
// screen display with the current extent. As the active view it draws itself (see DrawView) on the
// map control that shows it: the feature layers (from the bottom layer up), the selected
// features, then the graphics elements. Refresh and PartialRefresh ask the control to draw again.
// When nothing has set an extent, the extent is the full extent of the layers' features.
using System;
using System.Collections.Generic;
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.Geometries;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public interface IMap
    {
        int LayerCount { get; }
        ILayer get_Layer(int Index);
        /// <summary>Adds the layer on top (index 0).</summary>
        void AddLayer(ILayer Layer);
        /// <summary>Removes all layers (and the selection of their features).</summary>
        void ClearLayers();
        void SelectFeature(ILayer Layer, IFeature Feature);
        void ClearSelection();
        /// <summary>The selected features, for copy and paste.</summary>
        ISelection FeatureSelection { get; }
    }

    public interface IActiveView
    {
        /// <summary>The visible extent; setting it shows the given extent fitted into the control.</summary>
        IEnvelope Extent { get; set; }
        /// <summary>The extent of all features of the feature layers (empty without features).</summary>
        IEnvelope FullExtent { get; }
        IGraphicsContainer GraphicsContainer { get; }
        IScreenDisplay ScreenDisplay { get; }
        /// <summary>Draws the whole view again.</summary>
        void Refresh();
        /// <summary>Draws the given phase again (the stand-in draws the whole view again).</summary>
        void PartialRefresh(esriViewDrawPhase phase, object Data, IEnvelope envelope);
    }

    public interface IGraphicsContainer
    {
        /// <summary>Adds the element (drawn above the elements added before it).</summary>
        void AddElement(IElement Element, int zorder);
        void DeleteElement(IElement Element);
        void DeleteAllElements();
        /// <summary>Tells the container that the element changed.</summary>
        void UpdateElement(IElement Element);
    }

    public interface IGraphicsContainerSelect
    {
        void SelectElement(IElement Element);
    }

    public interface ISelection
    {
        /// <summary>Keeps copies of the selected features' shapes (and their layers) for Paste.</summary>
        void Copy();
        /// <summary>Creates a feature for each copied shape in the layer it was copied from.</summary>
        void Paste();
        bool CanCopy();
        bool CanPaste();
    }

    public class MapClass : IMap, IActiveView, IGraphicsContainer, IGraphicsContainerSelect
    {
        /// <summary>Colours of the feature layers, by layer index.</summary>
        private static readonly Color[] s_pLayerColors = new Color[]
        {
            Color.FromArgb(0, 0, 160), Color.FromArgb(160, 0, 0), Color.FromArgb(0, 120, 0), Color.FromArgb(128, 0, 128),
            Color.FromArgb(160, 96, 0), Color.FromArgb(0, 128, 128), Color.FromArgb(96, 96, 96), Color.FromArgb(96, 64, 32)
        };

        private readonly List<ILayer> m_lstLayers = new List<ILayer>();
        private readonly List<IElement> m_lstElements = new List<IElement>();
        private readonly List<IElement> m_lstSelectedElements = new List<IElement>();
        private readonly List<ILayer> m_lstSelectedLayers = new List<ILayer>();
        private readonly List<IFeature> m_lstSelectedFeatures = new List<IFeature>();
        private readonly MapScreenDisplay m_pScreenDisplay = new MapScreenDisplay();
        private readonly MapFeatureSelection m_pFeatureSelection;
        private int m_nDrawVersion = 0;

        public MapClass()
        {
            m_pFeatureSelection = new MapFeatureSelection(this);
            m_pScreenDisplay.ElementShownTest = delegate(object pElement) { return m_lstElements.Contains(pElement as IElement); };
        }

        #region IMap

        public int LayerCount
        {
            get { return m_lstLayers.Count; }
        }

        public ILayer get_Layer(int Index)
        {
            return m_lstLayers[Index];
        }

        public void AddLayer(ILayer Layer)
        {
            if (Layer == null) throw new ArgumentNullException("Layer");
            m_lstLayers.Insert(0, Layer);
            Invalidate();
        }

        public void ClearLayers()
        {
            m_lstLayers.Clear();
            m_lstSelectedLayers.Clear();
            m_lstSelectedFeatures.Clear();
            Invalidate();
        }

        public void SelectFeature(ILayer Layer, IFeature Feature)
        {
            if (Feature == null) return;
            if (IndexOfSelected(Layer, Feature) >= 0) return;
            m_lstSelectedLayers.Add(Layer);
            m_lstSelectedFeatures.Add(Feature);
            Invalidate();
        }

        public void ClearSelection()
        {
            m_lstSelectedLayers.Clear();
            m_lstSelectedFeatures.Clear();
            Invalidate();
        }

        public ISelection FeatureSelection
        {
            get { return m_pFeatureSelection; }
        }

        private int IndexOfSelected(ILayer pLayer, IFeature pFeature)
        {
            for (int i = 0; i < m_lstSelectedFeatures.Count; i++)
            {
                if (m_lstSelectedLayers[i] != pLayer) continue;
                if (m_lstSelectedFeatures[i] == pFeature || m_lstSelectedFeatures[i].OID == pFeature.OID) return i;
            }
            return -1;
        }

        internal List<ILayer> SelectedLayers
        {
            get { return m_lstSelectedLayers; }
        }

        internal List<IFeature> SelectedFeatures
        {
            get { return m_lstSelectedFeatures; }
        }

        #endregion

        #region IActiveView

        public IEnvelope Extent
        {
            get
            {
                MapDisplayTransformation pTransformation = m_pScreenDisplay.Transformation;
                if (!pTransformation.HasExtent) SetFullExtent();
                double dblXMin, dblYMin, dblXMax, dblYMax;
                pTransformation.GetVisibleBounds(out dblXMin, out dblYMin, out dblXMax, out dblYMax);
                IEnvelope pEnvelope = new EnvelopeClass();
                pEnvelope.PutCoords(dblXMin, dblYMin, dblXMax, dblYMax);
                return pEnvelope;
            }
            set
            {
                if (value == null || value.IsEmpty) return;
                m_pScreenDisplay.Transformation.SetExtent(value.XMin, value.YMin, value.XMax, value.YMax);
                Invalidate();
            }
        }

        public IEnvelope FullExtent
        {
            get
            {
                IEnvelope pEnvelope = new EnvelopeClass();
                Envelope pFull = ComputeFullExtent();
                if (!pFull.IsNull) pEnvelope.PutCoords(pFull.MinX, pFull.MinY, pFull.MaxX, pFull.MaxY);
                return pEnvelope;
            }
        }

        public IGraphicsContainer GraphicsContainer
        {
            get { return this; }
        }

        public IScreenDisplay ScreenDisplay
        {
            get { return m_pScreenDisplay; }
        }

        public void Refresh()
        {
            Invalidate();
        }

        public void PartialRefresh(esriViewDrawPhase phase, object Data, IEnvelope envelope)
        {
            Invalidate();
        }

        #endregion

        #region IGraphicsContainer

        public void AddElement(IElement Element, int zorder)
        {
            if (Element == null) return;
            if (!m_lstElements.Contains(Element)) m_lstElements.Add(Element);
            Invalidate();
        }

        public void DeleteElement(IElement Element)
        {
            m_lstElements.Remove(Element);
            m_lstSelectedElements.Remove(Element);
            RemoveTrackersOf(Element);
            Invalidate();
        }

        public void DeleteAllElements()
        {
            foreach (IElement pElement in m_lstElements.ToArray()) RemoveTrackersOf(pElement);
            m_lstElements.Clear();
            m_lstSelectedElements.Clear();
            Invalidate();
        }

        public void UpdateElement(IElement Element)
        {
            Invalidate();
        }

        /// <summary>A deleted element's trackers no longer draw on the display.</summary>
        private void RemoveTrackersOf(IElement pElement)
        {
            foreach (IScreenOverlay pOverlay in m_pScreenDisplay.Overlays.ToArray())
            {
                ElementVertexTracker pTracker = pOverlay as ElementVertexTracker;
                if (pTracker != null && pTracker.Element == pElement) m_pScreenDisplay.RemoveOverlay(pTracker);
            }
        }

        #endregion

        #region IGraphicsContainerSelect

        public void SelectElement(IElement Element)
        {
            if (Element != null && !m_lstSelectedElements.Contains(Element)) m_lstSelectedElements.Add(Element);
        }

        #endregion

        #region 绘制

        /// <summary>Grows each time the view must be drawn again; the control compares it with its last drawing.</summary>
        internal int DrawVersion
        {
            get { return m_nDrawVersion; }
        }

        internal MapScreenDisplay MapScreenDisplay
        {
            get { return m_pScreenDisplay; }
        }

        /// <summary>Marks the view for drawing again and asks the control showing it to paint.</summary>
        internal void Invalidate()
        {
            m_nDrawVersion++;
            m_pScreenDisplay.RedrawOverlays();
        }

        /// <summary>
        /// Sets the extent to the full extent of the feature layers with a margin of 5% (if they
        /// have features).
        /// </summary>
        internal void SetFullExtent()
        {
            Envelope pFull = ComputeFullExtent();
            if (pFull.IsNull) return;
            double dblMargin = Math.Max(pFull.Width, pFull.Height) * 0.05;
            if (dblMargin <= 0) dblMargin = 50.0;
            m_pScreenDisplay.Transformation.SetExtent(pFull.MinX - dblMargin, pFull.MinY - dblMargin, pFull.MaxX + dblMargin, pFull.MaxY + dblMargin);
        }

        /// <summary>The envelope of the features of the feature layers (null envelope without any).</summary>
        private Envelope ComputeFullExtent()
        {
            Envelope pFull = new Envelope();
            foreach (ILayer pLayer in m_lstLayers)
            {
                IFeatureLayer pFeatureLayer = pLayer as IFeatureLayer;
                if (pFeatureLayer == null || pFeatureLayer.FeatureClass == null) continue;
                try
                {
                    IFeatureCursor pCursor = pFeatureLayer.FeatureClass.Search(null, false);
                    IFeature pFeature = pCursor.NextFeature();
                    while (pFeature != null)
                    {
                        NtsGeometry pGeometry = MapDrawing.ToNts(ShapeOf(pFeature));
                        if (pGeometry != null) pFull.ExpandToInclude(pGeometry.EnvelopeInternal);
                        pFeature = pCursor.NextFeature();
                    }
                }
                catch (Exception)
                {
                    // 读不出的图层不参与全图范围, 绘制时会显示其错误
                }
            }
            return pFull;
        }

        /// <summary>The shape drawn for a feature: an annotation feature's element geometry, else its shape.</summary>
        private static IGeometry ShapeOf(IFeature pFeature)
        {
            IAnnotationFeature pAnnotationFeature = pFeature as IAnnotationFeature;
            if (pAnnotationFeature != null)
            {
                IElement pElement = pAnnotationFeature.Annotation;
                if (pElement != null && pElement.Geometry != null) return pElement.Geometry;
            }
            return pFeature.Shape;
        }

        /// <summary>
        /// Draws the view on g (the size of the control showing it), phase by phase, calling
        /// pAfterPhase after each phase.
        /// </summary>
        internal void DrawView(Graphics g, Action<esriViewDrawPhase> pAfterPhase)
        {
            MapDisplayTransformation pTransformation = m_pScreenDisplay.Transformation;
            g.Clear(Color.White);
            if (!pTransformation.HasExtent) SetFullExtent();
            List<string> lstErrors = new List<string>();

            // 要素图层, 从最下面的图层画起
            for (int i = m_lstLayers.Count - 1; i >= 0; i--)
            {
                ILayer pLayer = m_lstLayers[i];
                IFeatureLayer pFeatureLayer = pLayer as IFeatureLayer;
                if (pFeatureLayer == null || pFeatureLayer.FeatureClass == null) continue;
                try
                {
                    DrawFeatureLayer(g, pTransformation, pFeatureLayer, s_pLayerColors[i % s_pLayerColors.Length]);
                }
                catch (Exception ex)
                {
                    lstErrors.Add(pLayer.Name + ": " + ex.Message);
                }
            }
            pAfterPhase(esriViewDrawPhase.esriViewGeography);

            // 选中的要素
            using (Pen pPen = new Pen(Color.Cyan, 2f))
            {
                foreach (IFeature pFeature in m_lstSelectedFeatures)
                {
                    try
                    {
                        MapDrawing.DrawShape(g, pTransformation, MapDrawing.ToNts(ShapeOf(pFeature)), pPen);
                    }
                    catch (Exception)
                    {
                        // 已删除的要素不再画出
                    }
                }
            }
            pAfterPhase(esriViewDrawPhase.esriViewGeoSelection);

            // 图形元素, 先加入的在下面
            foreach (IElement pElement in m_lstElements)
            {
                ElementDrawing.Draw(g, pTransformation, pElement);
            }
            pAfterPhase(esriViewDrawPhase.esriViewGraphics);

            if (lstErrors.Count > 0)
            {
                using (Font pFont = new Font(FontFamily.GenericSansSerif, 9f))
                {
                    float fY = m_pScreenDisplay.DeviceSize.Height - 16f * lstErrors.Count - 4f;
                    foreach (string strError in lstErrors)
                    {
                        g.DrawString(strError, pFont, Brushes.Red, 4f, fY);
                        fY += 16f;
                    }
                }
            }
            pAfterPhase(esriViewDrawPhase.esriViewForeground);
        }

        private static void DrawFeatureLayer(Graphics g, MapDisplayTransformation pTransformation, IFeatureLayer pFeatureLayer, Color pColor)
        {
            double dblXMin, dblYMin, dblXMax, dblYMax;
            pTransformation.GetVisibleBounds(out dblXMin, out dblYMin, out dblXMax, out dblYMax);
            Envelope pVisible = new Envelope(dblXMin, dblXMax, dblYMin, dblYMax);
            using (Pen pPen = new Pen(pColor, 1f))
            {
                IFeatureCursor pCursor = pFeatureLayer.FeatureClass.Search(null, false);
                IFeature pFeature = pCursor.NextFeature();
                while (pFeature != null)
                {
                    IAnnotationFeature pAnnotationFeature = pFeature as IAnnotationFeature;
                    IElement pAnnotation = pAnnotationFeature != null ? pAnnotationFeature.Annotation : null;
                    if (pAnnotation != null)
                    {
                        ElementDrawing.Draw(g, pTransformation, pAnnotation);
                    }
                    else
                    {
                        NtsGeometry pGeometry = MapDrawing.ToNts(pFeature.Shape);
                        if (pGeometry != null && pVisible.Intersects(pGeometry.EnvelopeInternal))
                            MapDrawing.DrawShape(g, pTransformation, pGeometry, pPen);
                    }
                    pFeature = pCursor.NextFeature();
                }
            }
        }

        #endregion
    }

    /// <summary>The map's selected features as an ISelection (copy and paste).</summary>
    internal class MapFeatureSelection : ISelection
    {
        private readonly MapClass m_pMap;
        private readonly List<IFeatureLayer> m_lstCopiedLayers = new List<IFeatureLayer>();
        private readonly List<IGeometry> m_lstCopiedShapes = new List<IGeometry>();

        internal MapFeatureSelection(MapClass pMap)
        {
            m_pMap = pMap;
        }

        public bool CanCopy()
        {
            return m_pMap.SelectedFeatures.Count > 0;
        }

        public bool CanPaste()
        {
            return m_lstCopiedShapes.Count > 0;
        }

        public void Copy()
        {
            m_lstCopiedLayers.Clear();
            m_lstCopiedShapes.Clear();
            for (int i = 0; i < m_pMap.SelectedFeatures.Count; i++)
            {
                IFeatureLayer pFeatureLayer = m_pMap.SelectedLayers[i] as IFeatureLayer;
                if (pFeatureLayer == null || pFeatureLayer.FeatureClass == null) continue;
                m_lstCopiedLayers.Add(pFeatureLayer);
                m_lstCopiedShapes.Add(m_pMap.SelectedFeatures[i].ShapeCopy);
            }
        }

        public void Paste()
        {
            m_pMap.ClearSelection();
            for (int i = 0; i < m_lstCopiedShapes.Count; i++)
            {
                IFeature pFeature = m_lstCopiedLayers[i].FeatureClass.CreateFeature();
                pFeature.Shape = NtsBridge.FromNts(NtsBridge.ToNts(m_lstCopiedShapes[i]));
                pFeature.Store();
                m_pMap.SelectFeature(m_lstCopiedLayers[i], pFeature);
            }
        }
    }
}
