/*
 * Lets the user sketch a polygon on the map by left-clicking vertices, showing the outline both as
 * a rubber-band feedback and as a selected line graphic, then closes it into a polygon and either
 * stores it as a new feature in the tool's feature layer or hands it to OnPolygonDrawed
 * subscribers. OnMouseDown grows an open polyline in m_pPointCollection, and a right click in
 * OnMouseUp hit-tests that sketch to pick which context menu and items to offer. The menu handlers
 * insert or delete a vertex, discard the sketch, or finish it; Enter and double-click also finish,
 * and Escape discards. A null m_pNewPolygonFeedback means no sketch is in progress, and each
 * vertex change is mirrored to the editor bus through CurCmdEditedGeometry and vertex events.
 */
using System;
using System.Reflection;
using ESRI.ArcGIS.Geodatabase;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using IXVOTEC.MSRP.EditorFramework;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// The finish and delete-sketch menu items are only created in CreateMore, so OnMouseUp depends
    /// on CreateMore having run before the first right click.
    /// </summary>
    public class DrawPolygonFeature : EditorCmdToolBase
    {
        /// <summary>
        /// When true, a finished polygon is not written to the feature class; muFinish_Click passes
        /// it to OnPolygonDrawed and then detaches the tool from the map control.
        /// </summary>
        private bool m_bWindowTool = false;
        public bool IsWindowTool
        {
            set
            {
                m_bWindowTool = value;
            }
        }

        /// <summary>
        /// Vertices of the sketch in click order, kept as an open polyline while drawing;
        /// muFinish_Click appends the closing point. After a finish or discard it is reset to an
        /// empty PolygonClass, and the next left click replaces it with a new polyline.
        /// </summary>
        IPointCollection m_pPointCollection = null;

        #region 覆盖部分

        /// <summary>
        /// Returns the native handle of the cursor resource, converted to the int this override
        /// must return.
        /// </summary>
        public override int Cursor
        {
            get
            {
                return GAPClientRes.PointLineCousor.Handle.ToInt32();
            }
        }
        /// <summary>
        /// Rubber-band outline that follows the mouse. OnMouseDown uses null here to decide that a
        /// click starts a new sketch rather than adding a vertex.
        /// </summary>
        private INewPolygonFeedback m_pNewPolygonFeedback;

        /// <summary>
        /// Wires the inherited add/delete vertex items, then adds a delete-sketch item and a finish
        /// item to each of the two context menus: m_RightButton, shown when the click is near the
        /// sketch, and m_pNotNearFeatureRBtn, shown otherwise. Each pair shares one handler.
        /// </summary>
        public override void CreateMore()
        {
            mnuAddNode.Click += new EventHandler(mnuAddNode_Click);
            mnuDeleteNode.Click += new EventHandler(mnuDeleteNode_Click);

            ToolStripSeparator pToolStripSeparator = new ToolStripSeparator();
            m_RightButton.Items.Add(pToolStripSeparator);

            // Both delete-sketch items are handled by muDeleteSketch2_Click, which is also the
            // Escape handler.
            muDeleteSketch = new ToolStripButton("删除草图");
            muDeleteSketch.Name = "muDeleteSketch";
            muDeleteSketch.Click += new EventHandler(muDeleteSketch2_Click);
            m_RightButton.Items.Add(muDeleteSketch);

            muDeleteSketch2 = new ToolStripButton("删除草图");
            muDeleteSketch2.Name = "muDeleteSketc2";
            muDeleteSketch2.Click += new EventHandler(muDeleteSketch2_Click);
            m_pNotNearFeatureRBtn.Items.Add(muDeleteSketch2);

            muFinish = new ToolStripButton("完成");
            muFinish.Name = "muFinish";
            muFinish.Click += new EventHandler(muFinish_Click);
            m_RightButton.Items.Add(muFinish);

            muFinish2 = new ToolStripButton("完成");
            muFinish2.Name = "muFinish2";
            muFinish2.Click += new EventHandler(muFinish_Click);
            m_pNotNearFeatureRBtn.Items.Add(muFinish2);
        }

        private ToolStripItem muFinish2 = null;
        private ToolStripItem muFinish = null;
        private ToolStripItem muDeleteSketch2 = null;
        private ToolStripItem muDeleteSketch = null;
        /// <summary>
        /// Discards the sketch in progress. It stops the feedback so the next left click starts a
        /// fresh sketch, and empties the line graphic while keeping the element for reuse.
        /// </summary>
        private void muDeleteSketch2_Click(object sender, System.EventArgs e)
        {
            if (m_pNewPolygonFeedback != null)
            {
                m_pNewPolygonFeedback.Stop();
                m_pNewPolygonFeedback = null;
            }

            if (m_pElement != null)
            {
                m_pElement.Geometry = new PolylineClass();
                // Refreshing both before and after UpdateElement repaints the area of the old
                // outline as well as the emptied one.
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);
                m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);
            }
            m_pPointCollection = new PolygonClass();

            //没有交互
            CurEditorBus.CurCmdEditedGeometry = null;
            // Clearing the edited geometry and then raising the Newed state tells bus listeners
            // that no vertices remain.
            CurEditorBus.RaiseEditedFeatureChanged(this, null, null, EnumFeatureSelectedState.Newed);
        }

        /// <summary>
        /// Builds the sketch graphic only once: a 1-wide simple line element added to the view's
        /// graphics and selected. Later sketches reuse it by replacing its geometry, so it is never
        /// added twice.
        /// </summary>
        private void CreateSketch()
        {
            if (m_pElement == null)
            {
                //创建线要素；
                m_pPointCollection = new PolylineClass();
                ISymbol pLineSymbol = new SimpleLineSymbolClass() as ISymbol;
                ISimpleLineSymbol pSimpleLineSymbol = pLineSymbol as ISimpleLineSymbol;
                pSimpleLineSymbol.Width = 1;
                m_pElement = new LineElement();
                ILineElement pLineElement = m_pElement as ILineElement;
                pLineElement.Symbol = pLineSymbol as ILineSymbol;
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);
                m_pActiveView.GraphicsContainer.AddElement(m_pElement, 0);
                IGraphicsContainerSelect pGCSelect = m_pActiveView as IGraphicsContainerSelect;
                pGCSelect.SelectElement(m_pElement);
                IElementEditVertices pEditVertices = m_pElement as IElementEditVertices;
                // Turning on vertex moving with tracker handles shows the sketch's vertices as
                // handles on screen.
                pEditVertices.MovingVertices = true;
                ISelectionTracker pTracker = pEditVertices.GetMoveVerticesSelectionTracker();
                pTracker.Display = m_pActiveView.ScreenDisplay;
                pTracker.ShowHandles = true;
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);
            }
        }

        /// <summary>
        /// Removes the vertex found by the last right-click hit test in OnMouseUp, using
        /// m_lngSegIndex as a point index in the sketch. The feedback is rebuilt from the remaining
        /// points, and listeners get the removed point and its index.
        /// </summary>
        private void mnuDeleteNode_Click(object sender, EventArgs e)
        {
            IPointCollection pPointCollection = m_pElement.Geometry as IPointCollection;
            // The point is read before removal so it can be passed to RaiseDeleteVertexNode.
            IPoint pDeletePoint = pPointCollection.get_Point(m_lngSegIndex);
            pPointCollection.RemovePoints(m_lngSegIndex, 1);
            IGeometry pGeometry = pPointCollection as IGeometry;
            m_pElement.Geometry = pGeometry;

            if (m_pNewPolygonFeedback != null)
                m_pNewPolygonFeedback.Stop();

            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);
            m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);

            m_pPointCollection = pPointCollection;
            // The feedback cannot drop a vertex by itself, so it is replaced by a new one replayed
            // from point 0. If no points remain it stays null, and the next left click starts a
            // new sketch.
            if (m_pNewPolygonFeedback != null)
            {
                m_pNewPolygonFeedback = null;
                if (m_pPointCollection.PointCount > 0)
                {
                    m_pNewPolygonFeedback = new NewPolygonFeedback();
                    m_pNewPolygonFeedback.Display = m_pActiveView.ScreenDisplay;
                    m_pNewPolygonFeedback.Start(m_pPointCollection.get_Point(0));
                    for (int i = 1; i < m_pPointCollection.PointCount; i++)
                        m_pNewPolygonFeedback.AddPoint(m_pPointCollection.get_Point(i));
                }
            }

            CurEditorBus.CurCmdEditedGeometry = pGeometry;
            CurEditorBus.RaiseDeleteVertexNode(this, pDeletePoint, m_lngSegIndex);
        }

        /// <summary>
        /// Inserts a vertex where the user right-clicked near the sketch, stored in
        /// m_pInsertNodeLocation by OnMouseUp. The geometry is split in place at that spot, and the
        /// feedback is then replayed from the updated vertices.
        /// </summary>
        private void mnuAddNode_Click(object sender, EventArgs e)
        {
            Boolean blnSplited = false;
            int lngNewPartIndex = -1;
            int lngNewSegmentIndex = -1;
            IGeometry geo = m_pElement.Geometry;
            if (geo is IPolygon)
            {
                IPolygon pPolygon = geo as IPolygon;
                // With projectOnto true, the split point is moved onto the nearest segment, and
                // createPart false keeps a single part. lngNewSegmentIndex receives the new
                // vertex's index, which is used for the event below.
                pPolygon.SplitAtPoint(m_pInsertNodeLocation, true, false, out blnSplited, out lngNewPartIndex, out lngNewSegmentIndex);
            }
            else if (geo is IPolyline)
            {
                IPolyline pPolyline = geo as IPolyline;
                pPolyline.SplitAtPoint(m_pInsertNodeLocation, true, false, out blnSplited, out lngNewPartIndex, out lngNewSegmentIndex);
            }

            m_pElement.Geometry = geo;

            if (m_pNewPolygonFeedback != null)
                m_pNewPolygonFeedback.Stop();

            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);
            m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);

            m_pPointCollection = m_pElement.Geometry as IPointCollection;
            if (m_pNewPolygonFeedback != null)
            {
                m_pNewPolygonFeedback.Stop();
                m_pNewPolygonFeedback = new NewPolygonFeedback();
                m_pNewPolygonFeedback.Display = m_pActiveView.ScreenDisplay;
                m_pNewPolygonFeedback.Start(m_pPointCollection.get_Point(0));
                for (int i = 1; i < m_pPointCollection.PointCount; i++)
                    m_pNewPolygonFeedback.AddPoint(m_pPointCollection.get_Point(i));
            }

            CurEditorBus.CurCmdEditedGeometry = geo;
            CurEditorBus.RaiseInsertVertexNode(this, m_pPointCollection.get_Point(lngNewSegmentIndex), lngNewSegmentIndex);
        }
        /// <summary>
        /// Closes the sketch and saves it. The right-click location is added as a last vertex only
        /// when the call comes from a menu item; Enter and double-click pass the tool itself as the
        /// sender. Whether or not saving succeeds, the sketch is reset afterwards.
        /// </summary>
        private void muFinish_Click(object sender, System.EventArgs e)
        {
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            IWorkspaceEdit pWorkspaceEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
            bool bEditOperationStarted = false;
            try
            {
                object Empty = Missing.Value;
                //右键菜单完成时加上右键点; 双击、回车完成时右键点是以前的或没有
                if (sender is ToolStripItem) m_pPointCollection.AddPoint(m_pInsertNodeLocation, ref Empty, ref Empty);
                // Repeats the first vertex so the polyline is closed before conversion. Example:
                // clicks A, B, C become A, B, C, A, a ring with three corners.
                m_pPointCollection.AddPoint(m_pPointCollection.get_Point(0), ref Empty, ref Empty);
                IGeometry pGeometry = m_pPointCollection as IGeometry;
                pGeometry = GAPCommonUtil.ConvertClosedPolylineToPolygon(pGeometry as IPolyline, false);

                //插入钻孔点后，图形可能不是拓扑正确的，需对图形进行处理
                ValidateGeometry(pGeometry);

                // In normal mode the feature is created and stored inside one edit operation on
                // the SDE workspace, so a failure can be rolled back as a unit.
                if (!m_bWindowTool)
                {
                    pWorkspaceEdit.StartEditOperation();
                    bEditOperationStarted = true;
                    IFeature pFeature = m_pFeatureLayer.FeatureClass.CreateFeature();
                    pFeature.Shape = pGeometry;
                    pFeature.Store();
                    pWorkspaceEdit.StopEditOperation();
                    m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);

                    //很关键的地方，切记切记
                    m_CurEditorBus.RaiseEditEntityFeatureCreated(this, pFeature);
                }
                else
                {
                    // In window-tool mode, nothing is stored if no handler is subscribed. With a
                    // handler, the tool unhooks its map-control handlers and clears CurrentTool,
                    // so it ends after one polygon.
                    if (OnPolygonDrawed != null)
                    {
                        OnPolygonDrawed(pGeometry);

                        RemoveMapControlAfterDrawHandler();
                        TurnOffTrackerHandler();

                        AxMapControl pMapCtrl = m_pMapControl as AxMapControl;
                        pMapCtrl.CurrentTool = null;
                    }
                }
                CurEditorBus.CurCmdEditedGeometry = null;
                CurEditorBus.RaiseEditedFeatureChanged(this, null, null, EnumFeatureSelectedState.Newed);
            }
            #region 异常
            catch (Exception ex)
            {
                // The flag makes sure the abort is issued only if StartEditOperation was actually
                // reached. Errors before that point, such as during conversion or validation, only
                // show the message.
                if (bEditOperationStarted) pWorkspaceEdit.AbortEditOperation();
                MessageBox.Show("保存失败！" + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion
            // This reset runs after both success and failure, so a failed save also discards the
            // sketch.
            if (m_pNewPolygonFeedback != null)
            {
                m_pNewPolygonFeedback.Stop();
                m_pNewPolygonFeedback = null;
            }

            if (m_pElement != null)
            {
                m_pElement.Geometry = new PolylineClass();
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);
                m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);
            }
            m_pPointCollection = new PolygonClass();
        }
        /// <summary>
        /// Only the left button adds vertices. The screen point is converted to map units and
        /// replaced by the snap hit when snapping succeeds. The first click starts the feedback,
        /// the graphic and a new polyline and reports vertex 0; later clicks append.
        /// </summary>
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            if (button != 1)
                return;

            IPoint pPoint = m_pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);

            GeometrySnapEventArgs CurGeometrySnapEventArgs = null;
            if (m_pSnappingUIControl.CurDefaultSnapAgentEnvironment.SnapPoint(pPoint, out CurGeometrySnapEventArgs))
            {
                pPoint = CurGeometrySnapEventArgs.HitPoint;
            }

            if (m_pNewPolygonFeedback == null)
            {
                m_pNewPolygonFeedback = new NewPolygonFeedback();
                m_pNewPolygonFeedback.Display = m_pActiveView.ScreenDisplay;
                m_pNewPolygonFeedback.Start(pPoint);

                object Nothing = Missing.Value;
                CreateSketch();
                m_pPointCollection = new PolylineClass();
                m_pPointCollection.AddPoint(pPoint, ref Nothing, ref Nothing);

                m_pElement.Geometry = m_pPointCollection as IGeometry;
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);
                m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);

                // Newed is raised before the first vertex event, so listeners start from an empty
                // new feature.
                CurEditorBus.RaiseEditedFeatureChanged(this, null, null, EnumFeatureSelectedState.Newed);

                CurEditorBus.CurCmdEditedGeometry = m_pPointCollection as IGeometry;
                m_CurEditorBus.RaiseAddVertexNode(this, pPoint, 0);
            }
            else
            {
                object Empty = Missing.Value;

                m_pNewPolygonFeedback.AddPoint(pPoint);

                m_pPointCollection.AddPoint(pPoint, ref Empty, ref Empty);

                m_pElement.Geometry = m_pPointCollection as IGeometry;
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);
                m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);

                CurEditorBus.CurCmdEditedGeometry = m_pPointCollection as IGeometry;
                // The new vertex is always last. Example: on the third click, PointCount is 3 and
                // index 2 is reported.
                m_CurEditorBus.RaiseAddVertexNode(this, pPoint, m_pPointCollection.PointCount - 1);
            }
        }
        /// <summary>
        /// Moves the rubber band's trailing point to the snapped cursor position on every move,
        /// whatever buttons are down. Nothing happens while no sketch is in progress.
        /// </summary>
        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            IPoint pPoint = m_pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
            //二次吸附
            GeometrySnapEventArgs CurGeometrySnapEventArgs = null;
            if (m_pSnappingUIControl.CurDefaultSnapAgentEnvironment.SnapPoint(pPoint, out CurGeometrySnapEventArgs))
            {
                pPoint = CurGeometrySnapEventArgs.HitPoint;
            }
            if (m_pNewPolygonFeedback != null)
            {
                m_pNewPolygonFeedback.MoveTo(pPoint);
            }
        }
        /// <summary>
        /// Handles right clicks only. With fewer than 2 points, finishing is disabled and the
        /// not-near menu is shown, offering delete-sketch if at least one point exists. Otherwise
        /// the click is hit-tested against the sketch to choose between vertex deletion, vertex
        /// insertion, or the not-near menu.
        /// </summary>
        public override void OnMouseUp(int button, int shift, int x, int y)
        {
            if (button == 2)
            {
                if (m_pPointCollection != null && m_pPointCollection.PointCount >= 2)
                {
                    muFinish.Enabled = true;
                    muFinish2.Enabled = true;
                }
                else
                {
                    if (m_pPointCollection != null && m_pPointCollection.PointCount >= 1)
                    {
                        muDeleteSketch.Enabled = true;
                        muDeleteSketch2.Enabled = true;
                    }
                    else
                    {
                        muDeleteSketch.Enabled = false;
                        muDeleteSketch2.Enabled = false;
                    }
                    muFinish.Enabled = false;
                    muFinish2.Enabled = false;

                    m_pNotNearFeatureRBtn.Show(this.m_pMapControl, new System.Drawing.Point(x, y));
                    return;
                }

                IPoint pInsertNodeLocation = m_pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
                // The location is kept unsnapped; mnuAddNode_Click splits there, and
                // muFinish_Click appends it as the last vertex.
                m_pInsertNodeLocation = pInsertNodeLocation;
                IHitTest pHitTest = m_pElement.Geometry as IHitTest;
                IPoint pHitPoint = new PointClass();
                double hitDist = -1;
                int hitPartIndex = -1;
                int hitSegmentIndex = -1;
                bool hitRightSide = false;
                // The vertex tolerance is a fraction of the visible extent width, so it scales
                // with zoom. Example: an extent 1000 map units wide gives a 4-unit vertex
                // tolerance, and the segment test below uses 5 units.
                bool blnHasHit = pHitTest.HitTest(pInsertNodeLocation, m_pActiveView.Extent.Width / 250, esriGeometryHitPartType.esriGeometryPartVertex, pHitPoint, ref hitDist, ref hitPartIndex, ref hitSegmentIndex, ref hitRightSide);
                if (blnHasHit)
                {
                    m_lngSegIndex = hitSegmentIndex;
                    m_IsVertexSelect = true;
                    m_IsInTol = false;
                    m_IsNearFeature = true;
                }
                else
                {
                    if (m_pPointCollection.PointCount >= 2)
                    {
                        m_IsVertexSelect = false;
                        //判断鼠标是否与线要素的距离小于m_pActiveView.Extent/200,如果小于则添加钻孔点
                        double dblDistence = this.GetDistenceBetweenTwoGeo(m_pElement.Geometry, pInsertNodeLocation as IGeometry);
                        // A near-segment click sets m_IsInTol, which enables Add Node. m_IsInTol
                        // is cleared only on a vertex hit, and a far click ignores it because
                        // m_IsNearFeature is false.
                        if (dblDistence < m_pActiveView.Extent.Width / 200)
                        {
                            m_IsInTol = true;
                            m_IsNearFeature = true;
                        }
                        else
                        {
                            m_IsNearFeature = false;
                        }
                    }
                }

                // A vertex hit offers only Delete Node, and a click near a segment offers only Add
                // Node. Either way the near menu is shown, with both items disabled in any other
                // near case.
                if (m_IsNearFeature)
                {
                    if (m_IsVertexSelect)
                    {
                        mnuAddNode.Enabled = false;
                        mnuDeleteNode.Enabled = true;
                    }
                    else if (m_IsInTol)
                    {
                        mnuAddNode.Enabled = true;
                        mnuDeleteNode.Enabled = false;
                    }
                    else
                    {
                        mnuAddNode.Enabled = false;
                        mnuDeleteNode.Enabled = false;
                    }
                    m_RightButton.Show(this.m_pMapControl, new System.Drawing.Point(x, y));
                }
                else
                {
                    m_pNotNearFeatureRBtn.Show(this.m_pMapControl, new System.Drawing.Point(x, y));
                    return;
                }
            }
        }
        /// <summary>
        /// With 3 or more points, the last vertex is dropped before finishing. Example: 4 points
        /// leave 3, and the closing point restores 4. With fewer points the sketch is abandoned.
        /// Any exception here is caught and discarded without a message.
        /// </summary>
        public override void OnDblClick()
        {
            try
            {

                if (m_pPointCollection != null && m_pPointCollection.PointCount >= 3)
                {
                    m_pPointCollection.RemovePoints(m_pPointCollection.PointCount - 1, 1);
                    muFinish_Click(this, new EventArgs());
                }
                else
                {
                    if (m_pNewPolygonFeedback != null)
                    {
                        m_pNewPolygonFeedback.Stop();
                        m_pNewPolygonFeedback = null;
                    }

                    if (m_pElement != null)
                    {
                        // Here the element's geometry is set to null, whereas the other reset
                        // paths assign an empty polyline.
                        m_pElement.Geometry = null;
                        m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);
                        m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
                        m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pActiveView.Extent);
                    }
                    m_pPointCollection = new PolygonClass();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Key code 13 (Enter) finishes the sketch without adding a right-click point, and 27
        /// (Escape) discards it through the delete-sketch handler.
        /// </summary>
        public override void OnKeyDown(int keyCode, int shift)
        {
            if (keyCode == 13)
            {
                muFinish_Click(this, new EventArgs());
            }
            if (keyCode == 27)
            {
                muDeleteSketch2_Click(this, new EventArgs());
            }
        }
        #endregion
        #region 自定义的事件
        /// <summary>
        /// Raised with the finished polygon only in window-tool mode, instead of storing a feature.
        /// </summary>
        public event deleDrawPolygonElement OnPolygonDrawed;
        #endregion
    }
    /// <summary>
    /// Receives the polygon built by muFinish_Click after it has been closed, converted and
    /// validated.
    /// </summary>
    public delegate void deleDrawPolygonElement(IGeometry pGeometry);
}
