/*
 * Lets the user pick one feature from m_pFeatureLayer, edit its polyline or polygon shape on the
 * map, and then write the result back to the SDE workspace. A working copy of the shape lives in a
 * graphic element (m_pElement) with a vertex-moving selection tracker (m_pSelectionTracker).
 * OnMouseMove hit-tests the pointer against that copy and sets hover flags and a vertex index.
 * OnMouseUp and the right-click menu handlers read those values to drag, add or delete vertices,
 * reset the shape, or store it. Changes are announced on CurEditorBus, and edits coming from the
 * geometry property UI arrive through the CurGeoPropEditUI_ overrides. IsWindowTool and Feature
 * must be set before CreateMore, because CreateMore builds the menus and InitTool from them.
 */
using System;
using System.Windows.Forms;
using IXVOTEC.MSRP.EditorFramework;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF;
using IXVOTEC.MSRP.GGMS.GGMSSupport;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 编辑单元
    /// </summary>
    public class EditFeatureTool : EditorCmdToolBase
    {
        /// <summary>
        /// 是否是以模块的形式编辑单元
        /// </summary>
        private bool m_bWindowTool = false;

        /// <summary>
        /// Write-only and read by CreateMore. It must be set before CreateMore runs to leave out
        /// the copy, paste, delete and finish menu items. When true, OnMouseDown never picks a new
        /// feature and only forwards presses to the tracker.
        /// </summary>
        public bool IsWindowTool
        {
            set { this.m_bWindowTool = value; }
        }

        /// <summary>
        /// Set when a left press picks a feature and cleared by every OnMouseMove. OnDblClick
        /// therefore switches to vertex editing only when the pointer did not move between the
        /// picking press and the double-click.
        /// </summary>
        private bool m_bIsMouseDownSelectedFeature = false;

        /// <summary>
        /// 单元是否被选中
        /// </summary>
        private bool m_bIsVertexSelectedState = false;

        /// <summary>
        /// Write-only and stores the feature without touching the display. InitTool reads it during
        /// CreateMore to build the element and tracker, so a value set after CreateMore has no
        /// visible effect until one of the selection methods runs.
        /// </summary>
        public IFeature Feature
        {
            set
            {
                this.m_pFeature = value;
            }
        }

        /// <summary>
        /// Returns the cursor handle kept in m_MouseCursor. The mouse handlers switch it between
        /// the normal, vertex-move and whole-shape-move cursors depending on what the pointer is
        /// over.
        /// </summary>
        public override int Cursor
        {
            get
            {
                return m_MouseCursor;
            }
        }

        /// <summary>
        /// Builds the two context menus. m_RightButton is shown when the right-click lands on or
        /// near the shape being edited. m_pNotNearFeatureRBtn is shown everywhere else or when not
        /// in vertex state. Node handlers are attached to menu items created earlier, and the
        /// remaining items are created here.
        /// </summary>
        public override void CreateMore()
        {
            //右键工具条事件注册
            this.mnuAddNode.Click += new EventHandler(mnuAddNode_Click);
            this.mnuDeleteNode.Click += new EventHandler(mnuDeleteNode_Click);
            // The zoom item is created here rather than in a field initializer, so it stays null
            // until CreateMore runs. OnMouseUp sets its Enabled flag.
            this.muFixZoomToFeature = new ToolStripButton("缩放到编辑对象");
            this.muFixZoomToFeature.Name = "muFixZoomOut";
            this.muFixZoomToFeature.Click += new EventHandler(muFixZoomToFeature_Click);

            //工具条设置
            this.m_RightButton.Items.Add(muFixZoomToFeature);
            this.m_pNotNearFeatureRBtn.Items.Add(muFixZoomToFeature);
            ToolStripSeparator sep = new ToolStripSeparator();
            this.m_pNotNearFeatureRBtn.Items.Add(sep);
            // In window mode, the copy, paste and delete items are not added to any menu. The
            // field-initialized instances still exist, so OnMouseUp can set their Enabled flags
            // without a null check.
            if (!m_bWindowTool)
            {
                // Replaces the field-initialized button with a fresh one that has a name and a
                // click handler, before adding it to the not-near menu.
                this.mnuCopyFeature = new ToolStripButton("复制图元");
                this.mnuCopyFeature.Name = "mnuCopyFeature";
                this.mnuCopyFeature.Click += new EventHandler(mnuCopyFeature_Click);
                this.m_pNotNearFeatureRBtn.Items.Add(mnuCopyFeature);

                this.mnuPasteFeature = new ToolStripButton("粘贴图元");
                this.mnuPasteFeature.Name = "mnuPasteFeature";
                this.mnuPasteFeature.Click += new EventHandler(mnuPasteFeature_Click);
                this.m_pNotNearFeatureRBtn.Items.Add(mnuPasteFeature);

                this.mnuDeleteFeature = new ToolStripButton("删除图元");
                this.mnuDeleteFeature.Name = "mnuDeleteFeature";
                this.mnuDeleteFeature.Click += new EventHandler(mnuDeleteFeature_Click);
                this.m_pNotNearFeatureRBtn.Items.Add(mnuDeleteFeature);
            }
            sep = new ToolStripSeparator();
            this.m_RightButton.Items.Add(sep);
            // The reset item throws away unsaved edits by reloading the element from the stored
            // feature shape.
            ToolStripItem tsifix = new ToolStripButton("复位");
            tsifix.Name = "muReLoad ";
            tsifix.Click += new EventHandler(muReLoad_Click);
            this.m_RightButton.Items.Add(tsifix);
            // Finish is offered only outside window mode. In window mode, the edited geometry
            // leaves the tool through OnPolygonDrawed instead of being stored here.
            if (!m_bWindowTool)
            {
                ToolStripItem tsifinish = new ToolStripButton("完成");
                tsifinish.Name = "muFinish";
                tsifinish.Click += new EventHandler(muFinish_Click);
                this.m_RightButton.Items.Add(tsifinish);
            }
            // When a feature was assigned beforehand, InitTool selects it and builds the element
            // and tracker. It leaves the tool in vertex state so hover and drag work at once.
            InitTool();
            m_MouseCursor = GAPClientRes.wsnormal.Handle.ToInt32();
            // Zooms to the preset feature so editing starts with it in view.
            if (m_pFeature != null) this.muFixZoomToFeature_Click(this, new EventArgs());
        }
        /// <summary>
        /// 粘贴
        /// </summary>
        void mnuPasteFeature_Click(object sender, EventArgs e)
        {
            // Pastes from the map's feature-selection clipboard. The menu item was enabled only if
            // CanPaste returned true when the menu opened.
            ISelection selection = m_pMap.FeatureSelection;
            selection.Paste();
        }
        /// <summary>
        /// 复制
        /// </summary>
        void mnuCopyFeature_Click(object sender, EventArgs e)
        {
            // Copies the current map feature selection. The item is enabled only when CanCopy was
            // true at the last right-click.
            ISelection selection = m_pMap.FeatureSelection;
            selection.Copy();
        }
        /// <summary>
        /// 删除该图元
        /// </summary>
        void mnuDeleteFeature_Click(object sender, EventArgs e)
        {
            // The delete runs inside a single edit operation on the current SDE workspace. That
            // workspace must already be in an edit session for StartEditOperation to succeed.
            IWorkspaceEdit pWsEdit = MSRPCommonSupportLib.SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
            pWsEdit.StartEditOperation();
            m_pFeature.Delete();
            pWsEdit.StopEditOperation();

            //更新画面
            AxMapControl mapCtrl = m_pMapControl as AxMapControl;
            mapCtrl.OnAfterDraw -= new IMapControlEvents2_Ax_OnAfterDrawEventHandler(pAxMapControl_OnAfterDraw);
            // Hides the tracker's vertex handles so no handles stay drawn where the deleted shape
            // was.
            if (m_pSelectionTracker != null)
                m_pSelectionTracker.ShowHandles = false;
            if (m_pElement != null)
                m_pActiveView.GraphicsContainer.DeleteElement(m_pElement);
            //删除的要素不再留在选择集中(否则仍画出且可被复制)
            m_pMap.ClearSelection();
            // Clearing the element, the feature and the vertex flag makes later mouse moves and
            // node commands return early, because each of them checks m_pElement or
            // m_bIsVertexSelectedState first.
            m_pElement = null;
            m_pFeature = null;
            m_bIsVertexSelectedState = false;
            IActiveView pActiveView = m_pMap as IActiveView;
            pActiveView.Refresh();

            base.CurEditorBus.RaiseEditedFeatureDeleted(this, m_pFeature);
        }
        /// <summary>
        /// 删除结点
        /// </summary>
        void mnuDeleteNode_Click(object sender, EventArgs e)
        {
            // There is nothing to edit without a non-empty working shape. The same guard protects
            // every vertex method below.
            if (m_pElement == null || m_pElement.Geometry == null || m_pElement.Geometry.IsEmpty)
                return;
            // Both polylines and polygons expose their points through IPointCollection, so one
            // cast covers both kinds of shape.
            IPointCollection pPointCollection = (IPointCollection)m_pElement.Geometry;
            // A polygon's point collection counts its closing point, so a polygon keeps at least three
            // vertices (four points) and a line at least three points.
            if (pPointCollection.PointCount <= (m_pElement.Geometry is IPolygon ? 4 : 3))
            {
                MessageBox.Show("结点过少不能再进行删除!");
                return;
            }
            // m_lngSegIndex is the vertex index recorded by the most recent vertex hit test,
            // either from hovering in OnMouseMove or from the right-click in OnMouseUp. The delete
            // item is enabled only when that test hit a vertex.
            IPoint pDelPoint = pPointCollection.get_Point(m_lngSegIndex);
            pPointCollection.RemovePoints(m_lngSegIndex, 1);
            pPointCollection.UpdatePoint(0, pPointCollection.get_Point(0));

            IGeometry pGeometry = (IGeometry)pPointCollection;
            // Writes the modified point collection back into the element so the element carries
            // the change before it is redrawn.
            m_pElement.Geometry = pGeometry;
            // Refreshes the geography phase over the whole visible extent both before and after
            // UpdateElement, so both the old and the new outline areas are redrawn.
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            // Clears the right-click flag now that a menu command has been handled.
            m_IsRightButtonDown = false;

            // Tells bus listeners, such as a geometry property panel, which point was removed and
            // at which index, so their vertex lists can follow.
            m_CurEditorBus.RaiseDeleteVertexNode(this, pDelPoint, m_lngSegIndex);

            // CurCmdEditedGeometry carries the tool's current working shape for other components
            // on the bus.
            this.CurEditorBus.CurCmdEditedGeometry = pGeometry;
        }
        /// <summary>
        /// 添加结点
        /// </summary>
        void mnuAddNode_Click(object sender, EventArgs e)
        {
            // Out values of SplitAtPoint. lngNewPoint is later used as the index of the inserted
            // vertex.
            bool bNewPart = false;
            int lngNewPart = -1;
            int lngNewPoint = -1;

            if (m_pElement == null || m_pElement.Geometry == null || m_pElement.Geometry.IsEmpty)
                return;
            IGeometry pGeometry = m_pElement.Geometry;
            if (pGeometry is IPolygon)
            {
                IPolygon pPolygon = pGeometry as IPolygon;
                // With projectOnto true and createPart false, the clicked location is projected
                // onto the nearest segment and a vertex is inserted there without starting a new
                // part. m_pInsertNodeLocation was recorded by OnMouseUp when the right-click fell
                // within boundary tolerance but not on a vertex, which is also the only case that
                // enables this menu item.
                pPolygon.SplitAtPoint(m_pInsertNodeLocation, true, false, out bNewPart, out lngNewPart, out lngNewPoint);
            }
            else if (pGeometry is IPolyline)
            {
                IPolyline pPolyline = pGeometry as IPolyline;
                pPolyline.SplitAtPoint(m_pInsertNodeLocation, true, false, out bNewPart, out lngNewPart, out lngNewPoint);
            }
            m_pElement.Geometry = pGeometry;
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            m_IsRightButtonDown = false;
            // Reads the inserted vertex back at the reported index, so the bus receives the
            // projected position rather than the raw click point.
            IPointCollection pPointCollection = pGeometry as IPointCollection;
            m_CurEditorBus.RaiseInsertVertexNode(this, pPointCollection.get_Point(lngNewPoint), lngNewPoint);
            this.CurEditorBus.CurCmdEditedGeometry = pGeometry;
        }
        /// <summary>
        /// ZoonInToFeature
        /// </summary>
        private void muFixZoomToFeature_Click(object sender, EventArgs e)
        {
            // Zooming needs a feature. The menu item is disabled when m_pFeature is null, but
            // CreateMore also calls this handler directly.
            if (m_pFeature == null)
                return;
            double dExtentHeight = 200;
            double dExtentWidth = 200;
            IEnvelope pEnvelop = m_pFeature.Extent;
            // With asRatio false, Expand pads each side by a fixed 200 map units. For example, a
            // feature extent 50 wide and 30 high becomes a view 450 by 430 units, and even a very
            // small feature gets a usable view.
            pEnvelop.Expand(dExtentHeight, dExtentWidth, false);
            m_pActiveView.Extent = pEnvelop;
            m_pActiveView.Refresh();
        }
        /// <summary>
        /// 复位
        /// </summary>
        void muReLoad_Click(object sender, EventArgs e)
        {
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            // A fresh ShapeCopy of the stored shape replaces the working geometry, discarding
            // every unsaved vertex edit. This is reached from m_RightButton, which OnMouseUp shows
            // only in vertex state, after m_pElement has already been used there.
            m_pElement.Geometry = m_pFeature.ShapeCopy;
            m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            // Announces the restored shape, so listeners that tracked intermediate edits return to
            // the stored geometry.
            base.CurEditorBus.RaiseModifyGeometry(this, this.m_pFeature, this.m_pFeature.ShapeCopy);
            //窗口模式下复位的图形也交给窗口
            if (this.OnPolygonDrawed != null) this.OnPolygonDrawed(m_pElement.Geometry);
        }
        /// <summary>
        /// 编辑结束
        /// </summary>
        void muFinish_Click(object sender, EventArgs e)
        {
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pActiveView.Extent);
            IWorkspaceEdit pWsEdit = MSRPCommonSupportLib.SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;

            IGeometry pGeometry = m_pElement.Geometry;

            // Runs the base class check on the working shape before it is written to the feature.
            base.ValidateGeometry(pGeometry);

            // Setting Shape and calling Store inside one edit operation persists the edited
            // geometry as a single step in the SDE workspace.
            pWsEdit.StartEditOperation();
            m_pFeature.Shape = pGeometry;
            m_pFeature.Store();
            pWsEdit.StopEditOperation();
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pActiveView.Extent);
            // After saving, the temporary element is removed and its handles hidden, so the map
            // shows only the stored feature in its normal selection.
            if (m_pElement != null)
            {
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);
                m_pActiveView.GraphicsContainer.DeleteElement(m_pElement);
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);
                m_pElement = null;
                if (m_pSelectionTracker != null)
                {
                    m_pSelectionTracker.ShowHandles = false;
                }
            }
            // Reselects the saved feature on the map and moves the bus state back to plain feature
            // selection. With m_pElement now null, it skips its element update.
            SelectFeatureByGeoemtry();
            // Clearing the near flag means the next left press is treated as a fresh pick instead
            // of a tracker drag.
            m_IsNearFeature = false;
            // Reports the same feature as both new and old, signalling that its shape changed
            // while the selection stayed the same.
            base.CurEditorBus.RaiseEditedFeatureChanged(this, m_pFeature, m_pFeature, EnumFeatureSelectedState.EditedFeautureSelectedState);

        }

        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            // Clears the flag left by the previous right-click release.
            if (m_IsRightButtonDown)
            {
                m_IsRightButtonDown = false;
            }
            // Converts the pixel position to map units and replaces it with the snapped point when
            // the snap environment finds a target within its tolerance.
            IPoint point = this.m_pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
            GeometrySnapEventArgs e0 = null;
            if (this.m_pSnappingUIControl.CurDefaultSnapAgentEnvironment.SnapPoint(point, out e0))
            {
                point = e0.HitPoint;
            }

            if (m_IsRightButtonDown) return;
            if (button == 1)
            {
                #region

                // In window mode the feature is fixed, so no picking happens and presses only go
                // to the tracker below.
                if (!m_bWindowTool)
                {

                    // m_IsNearFeature comes from the last hover test in OnMouseMove. When the
                    // pointer was not over the edited shape, a left press picks a feature at that
                    // point.
                    if (!m_IsNearFeature)
                    {
                        // The search tolerance is one two-hundredth of the view width. For
                        // example, a view 1000 map units wide searches within 5 units of the
                        // snapped point.
                        IFeature pFeature=IXVOTEC.MSRP.EditorFramework.frmFeatureSelection.SelectFeature(m_pFeatureLayer, point, m_pActiveView.Extent.Width / 200, m_pMapControl as AxMapControl);
                        if (pFeature != null)
                        {
                            if (m_pFeature != null)
                            {
                                // The change is raised before m_pFeature is reassigned, so
                                // listeners receive the previous feature as the old one.
                                // SelectFeatureByGeoemtry then shows the new feature with plain
                                // selection.
                                base.CurEditorBus.RaiseEditedFeatureChanged(this, pFeature, m_pFeature, EnumFeatureSelectedState.EditedFeautureSelectedState);
                                m_pFeature = pFeature;
                                SelectFeatureByGeoemtry();
                            }
                            else
                            {
                                base.CurEditorBus.RaiseEditedFeatureChanged(this, pFeature, m_pFeature, EnumFeatureSelectedState.EditedFeautureSelectedState);
                                m_pFeature = pFeature;
                                SelectFeatureByGeoemtry();
                            }
                            // Arms OnDblClick, which switches the just-picked feature into vertex
                            // editing if no mouse move comes first.
                            m_bIsMouseDownSelectedFeature = true;
                        }
                        else
                        {
                            // A press that hits nothing reports the unselected state with a null
                            // new feature, then clears the feature and removes any element, so
                            // later vertex commands return early.
                            base.CurEditorBus.RaiseEditedFeatureChanged(this, pFeature, m_pFeature, EnumFeatureSelectedState.UnSelectedState);
                            m_pFeature = pFeature;
                            UnSelectFeature();
                        }
                    }
                    else
                    {
                        if (m_pElement != null && m_pSelectionTracker != null)
                        {
                            // Converts the snapped map point back to pixels, so the tracker
                            // receives the snapped position instead of the raw press.
                            m_pActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(point, out x, out y);
                            m_pSelectionTracker.OnMouseDown(button, shift, x, y);
                        }
                    }

                }
                // In window mode this is the only route for a left press, again passing the
                // snapped position in pixels to the tracker.
                if (m_pElement != null && m_pSelectionTracker != null)
                {
                    m_pActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(point, out x, out y);
                    m_pSelectionTracker.OnMouseDown(button, shift, x, y);
                }
                #endregion
            }
        }

        public override void OnDblClick()
        {
            // Enters vertex editing only right after a picking press. Any intervening mouse move
            // has already cleared the flag.
            if (m_bIsMouseDownSelectedFeature)
            {
                base.CurEditorBus.RaiseEditedFeatureChanged(this, m_pFeature, m_pFeature, EnumFeatureSelectedState.VertexSelectedState);
                SelectFeatureByVertexDisplay();
            }
        }

        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            // Every move resets the vertex, tolerance and pick flags, so each hover test below
            // starts from a clean state.
            m_IsVertexSelect = false;
            m_IsInTol = false;
            m_bIsMouseDownSelectedFeature = false;

            // Hover testing and dragging apply only while a vertex-editable element with a tracker
            // exists.
            if (m_pElement == null || m_pSelectionTracker == null || !m_bIsVertexSelectedState)
            {
                return;
            }
            IPoint point = this.m_pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
            // snap the point with the snapping environment
            GeometrySnapEventArgs e0 = null;
            if (this.m_pSnappingUIControl.CurDefaultSnapAgentEnvironment.SnapPoint(point, out e0))
            {
                point = e0.HitPoint;
            }
            // During a left drag, the snapped position is sent to the tracker in pixels so the
            // dragged vertex or shape follows the snap target.
            if (button == 1)
            {
                this.m_pActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(point, out x, out y);
                m_pSelectionTracker.OnMouseMove(button, shift, x, y);
            }

            // The hit test below runs only while hovering with no button held.
            if (button != 0)
                return;

            IHitTest pHitTest = m_pElement.Geometry as IHitTest;
            IPoint pPoint = new PointClass();
            double dblDist = -1;
            int lngHitPartIndex = -1;//顶点属于第几个Part
            int lngHitSegmentIndex = -1;//顶点属于Part中的第几个Point
            bool bHitEnd = false;
            // With no button held, x and y are still the raw pixels, so hover testing uses the
            // unsnapped pointer position.
            point = this.m_pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
            // Tests only vertices, with a tolerance of one three-hundred-twentieth of the view
            // width. For example, a view 1600 units wide gives a 5-unit radius. lngHitSegmentIndex
            // receives the index of the hit vertex within its part.
            bool isHitTest = pHitTest.HitTest(point, this.m_pActiveView.Extent.Width / 320, esriGeometryHitPartType.esriGeometryPartVertex, pPoint, ref dblDist, ref lngHitPartIndex, ref lngHitSegmentIndex, ref bHitEnd);

            if (isHitTest)
            {
                // Records the vertex index for a later drag release or node delete, switches to
                // the move cursor, and asks bus listeners to highlight that vertex.
                m_lngSegIndex = lngHitSegmentIndex;
                m_IsVertexSelect = true;
                m_IsInTol = false;
                m_MouseCursor = GAPClientRes.moveico.Handle.ToInt32();
                m_IsNearFeature = true;
                base.CurEditorBus.RaiseSelectVertexNode(this, lngHitSegmentIndex);
            }
            else
            {
                m_IsVertexSelect = false;
                // When no vertex is hit, the pointer counts as near the shape if it is within one
                // two-hundredth of the view width of it.
                double distance = base.GetDistenceBetweenTwoGeo(m_pElement.Geometry, point);
                if (distance < m_pActiveView.Extent.Width / 200)
                {
                    if (m_pElement.Geometry is IPolygon)
                    {
                        // For polygons, a node can be inserted only when the pointer is also
                        // within one one-hundred-fiftieth of the view width of the boundary. For
                        // example, with a view 3000 units wide, a point 12 units from the shape
                        // but 25 from the boundary is near but not insertable. For lines, any near
                        // point qualifies.
                        if (base.GetDistanceToBoundary(m_pElement.Geometry as IPolygon, point) < m_pActiveView.Extent.Width / 150)
                            m_IsInTol = true;
                        else m_IsInTol = false;
                    }
                    else m_IsInTol = true;
                    m_MouseCursor = GAPClientRes.cui_allMove.Handle.ToInt32();
                    m_IsNearFeature = true;
                }
                else
                {
                    // Far from the shape: the normal cursor returns, and the next left press
                    // becomes a pick in OnMouseDown.
                    m_MouseCursor = GAPClientRes.wsnormal.Handle.ToInt32();
                    m_IsNearFeature = false;
                }
            }
        }

        public override void OnMouseUp(int button, int shift, int x, int y)
        {
            // The right-click path uses this unsnapped point for its hit test and insert location.
            // Only the left-button path snaps it.
            IPoint point = this.m_pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
            if (button == 1)
            {
                GeometrySnapEventArgs e0 = null;
                if (this.m_pSnappingUIControl.CurDefaultSnapAgentEnvironment.SnapPoint(point, out e0))
                {
                    point = e0.HitPoint;
                }
                this.m_pActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(point, out x, out y);
                // A plain pick (or a click that dropped the pick) has no element to drag.
                if (m_pElement == null || m_pSelectionTracker == null) return;
                // The tracker finishes the drag, and its resulting geometry becomes the element's
                // working shape.
                m_pSelectionTracker.OnMouseUp(button, shift, x, y);
                m_pElement.Geometry = m_pSelectionTracker.Geometry;
                // After a vertex drag, listeners receive the moved vertex at the index recorded
                // during hover. After dragging the whole shape while near it, they receive the
                // full new geometry instead.
                if (m_IsVertexSelect)
                {
                    this.CurEditorBus.CurCmdEditedGeometry = this.m_pSelectionTracker.Geometry;
                    IPointCollection pPointCollection = m_pSelectionTracker.Geometry as IPointCollection;
                    base.CurEditorBus.RaiseModifyVertexNode(this, pPointCollection.get_Point(m_lngSegIndex), m_lngSegIndex);
                }
                else
                {
                    if (m_IsNearFeature)
                    {
                        base.CurEditorBus.RaiseModifyGeometry(this, this.m_pFeature, m_pSelectionTracker.Geometry);
                    }
                }
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
                m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);

                // Any subscriber, such as a hosting window in window mode, receives the checked
                // working shape after every left release that had an element to update.
                if (this.OnPolygonDrawed != null)
                {
                    IGeometry pGeometry = m_pElement.Geometry;
                    base.ValidateGeometry(pGeometry);
                    this.OnPolygonDrawed(pGeometry);
                }
            }
            else if (button == 2)
            {
                // In vertex state, the right-click repeats the hover test at the exact click point
                // with the same tolerances. This makes the menu reflect where the click landed
                // rather than the last mouse move.
                if (m_bIsVertexSelectedState)
                {
                    IHitTest pHitTest = m_pElement.Geometry as IHitTest;
                    IPoint pPoint = new PointClass();
                    double dblDist = -1;
                    int lngHitPartIndex = -1;//顶点属于第几个Part
                    int lngHitSegmentIndex = -1;//顶点属于Part中的第几个Point
                    bool bHitEnd = false;
                    bool isHitTest = pHitTest.HitTest(point, this.m_pActiveView.Extent.Width / 320, esriGeometryHitPartType.esriGeometryPartVertex, pPoint, ref dblDist, ref lngHitPartIndex, ref lngHitSegmentIndex, ref bHitEnd);

                    if (isHitTest)
                    {
                        m_lngSegIndex = lngHitSegmentIndex;
                        m_IsVertexSelect = true;
                        m_IsInTol = false;
                        m_MouseCursor = GAPClientRes.moveico.Handle.ToInt32();
                        m_IsNearFeature = true;
                    }
                    else
                    {
                        m_IsVertexSelect = false;
                        double distance = base.GetDistenceBetweenTwoGeo(m_pElement.Geometry, point);
                        if (distance < m_pActiveView.Extent.Width / 200)
                        {
                            if (m_pElement.Geometry is IPolygon)
                            {
                                if (base.GetDistanceToBoundary(m_pElement.Geometry as IPolygon, point) < m_pActiveView.Extent.Width / 150)
                                    m_IsInTol = true;
                                else m_IsInTol = false;
                            }
                            else m_IsInTol = true;
                            m_MouseCursor = GAPClientRes.cui_allMove.Handle.ToInt32();
                            m_IsNearFeature = true;
                        }
                        else
                        {
                            m_MouseCursor = GAPClientRes.wsnormal.Handle.ToInt32();
                            m_IsNearFeature = false;
                        }
                    }

                    #region 右键菜单
                    // Menu rules when near the shape: on a vertex, only deleting is enabled. On a
                    // boundary within tolerance, only adding is enabled, and the click point is
                    // kept as the insert location. Inside a polygon but away from its edge,
                    // neither node item is enabled.
                    if (m_IsNearFeature)
                    {
                        if (m_IsVertexSelect)
                        {
                            this.mnuAddNode.Enabled = false;
                            this.mnuDeleteNode.Enabled = true;
                        }
                        else
                        {
                            if (m_IsInTol)
                            {
                                this.mnuAddNode.Enabled = true;
                                this.mnuDeleteNode.Enabled = false;
                                m_pInsertNodeLocation = point;
                            }
                            else
                            {
                                this.mnuAddNode.Enabled = false;
                                this.mnuDeleteNode.Enabled = false;
                            }
                        }

                        // Shows the near-shape menu at the click position in pixels relative to
                        // the map control.
                        m_RightButton.Show(m_pMapControl, new System.Drawing.Point(x, y));
                    }
                    else
                    {
                        //剪贴板操作
                        ISelection pSel = this.m_pMap.FeatureSelection;
                        // Copy and paste follow the map selection's clipboard state at the moment
                        // the menu opens.
                        if (pSel.CanCopy())
                            mnuCopyFeature.Enabled = true;
                        else
                            mnuCopyFeature.Enabled = false;
                        if (pSel.CanPaste())
                            mnuPasteFeature.Enabled = true;
                        else
                            mnuPasteFeature.Enabled = false;

                        //删除操作
                        if (m_pFeature != null)
                        {
                            mnuDeleteFeature.Enabled = true;
                            this.muFixZoomToFeature.Enabled = true;
                        }
                        else
                        {
                            mnuDeleteFeature.Enabled = false;
                            this.muFixZoomToFeature.Enabled = false;
                        }

                        m_pNotNearFeatureRBtn.Show(m_pMapControl, new System.Drawing.Point(x, y));
                    }
                    #endregion
                }
                else
                {
                    // Outside vertex state, every right-click opens the not-near menu with the
                    // same clipboard and feature checks.
                    ISelection pSel = this.m_pMap.FeatureSelection;
                    if (pSel.CanCopy())
                        mnuCopyFeature.Enabled = true;
                    else
                        mnuCopyFeature.Enabled = false;
                    if (pSel.CanPaste())
                        mnuPasteFeature.Enabled = true;
                    else
                        mnuPasteFeature.Enabled = false;

                    //删除操作
                    if (m_pFeature != null)
                    {
                        mnuDeleteFeature.Enabled = true;
                        this.muFixZoomToFeature.Enabled = true;
                    }
                    else
                    {
                        mnuDeleteFeature.Enabled = false;
                        this.muFixZoomToFeature.Enabled = false;
                    }

                    m_pNotNearFeatureRBtn.Show(m_pMapControl, new System.Drawing.Point(x, y));
                }
                // Records that a context menu was just opened, and restores the normal cursor
                // while it is displayed.
                m_IsRightButtonDown = true;
                m_MouseCursor = GAPClientRes.wsnormal.Handle.ToInt32();
            }
        }

        /// <summary>
        /// 点击要素发生变化
        /// </summary>
        public override void m_CurEditorBus_OnEditedFeatureChanged(IEditorComponent CurEditorComponent, IFeature pNewFeat, IFeature pOldFeat, EnumFeatureSelectedState eEnumFeatureSelectedState)
        {
            // Reacts only when the bus's current command layer and the editor controller's edited
            // layer have the same alias, compared without regard to case. For any other layer, the
            // tool drops its feature and clears its display.
            if (m_CurEditorBus.CurCmdEditedFeatureLayer.FeatureClass.AliasName.ToUpper() == m_CurEditorBus.CurEditorControllerUI.CurEditedFeatLayer.FeatureClass.AliasName.ToUpper())
            {
                #region
                m_pFeature = pNewFeat;
                // Maps the reported state onto the display. Feature selection shows the plain
                // selection. Vertex selection first resets the element to the stored shape, then
                // shows the vertex handles. Any other state removes the selection and the element.
                if (eEnumFeatureSelectedState == EnumFeatureSelectedState.EditedFeautureSelectedState)
                {
                    this.SelectFeatureByGeoemtry();
                }
                else if (eEnumFeatureSelectedState == EnumFeatureSelectedState.VertexSelectedState)
                {
                    SelectFeatureByGeoemtry();
                    SelectFeatureByVertexDisplay();
                }
                else
                {
                    UnSelectFeature();
                }
                #endregion
            }
            else
            {
                m_pFeature = null;
                UnSelectFeature();
            }
        }
        /// <param name="pNewPoint">新添加的结点</param>
        /// <param name="NewVertexIndex">新添加结点的索引号</param>
        public override void CurGeoPropEditUI_OnGeoPropAddVertexNode(IPoint pNewPoint, int NewVertexIndex)
        {
            if (m_pElement == null || m_pElement.Geometry == null || m_pElement.Geometry.IsEmpty)
                return;
            IPointCollection pPointCollection = (IPointCollection)m_pElement.Geometry;
            object varMissing = Type.Missing;
            // Passing Type.Missing for both the before and after positions adds the point as the
            // last point of the collection.
            pPointCollection.AddPoint(pNewPoint, ref varMissing, ref varMissing);
            IGeometry pGeometray = (IGeometry)pPointCollection;
            m_pElement.Geometry = pGeometray;
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);

            this.CurEditorBus.CurCmdEditedGeometry = pGeometray;
        }

        /// <summary>
        /// The property UI deletes by an explicit index, unlike the menu delete, which uses the
        /// hovered vertex.
        /// </summary>
        public override void CurGeoPropEditUI_OnGeoPropDeleteVertextNode(IPoint pOldPoint, int OldVertexIndex)
        {
            if (m_pElement == null || m_pElement.Geometry == null || m_pElement.Geometry.IsEmpty)
                return;
            IPointCollection pPointCollection = (IPointCollection)m_pElement.Geometry;
            // Refuses once three or fewer points remain, for both lines and polygons. For example,
            // a four-point line can lose one point, but a three-point line cannot.
            if (pPointCollection.PointCount <= 3)
            {
                MessageBox.Show("结点过少不能再进行删除!");
                return;
            }
            pPointCollection.RemovePoints(OldVertexIndex, 1);
            pPointCollection.UpdatePoint(0, pPointCollection.get_Point(0));

            IGeometry pGeometry = (IGeometry)pPointCollection;
            m_pElement.Geometry = pGeometry;
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);

            base.CurEditorBus.CurCmdEditedGeometry = pGeometry;
        }

        public override void CurGeoPropEditUI_OnGeoPropModifyVertxNode(IPoint pNewPoint, int VertexIndex)
        {
            if (m_pElement == null || m_pElement.Geometry == null || m_pElement.Geometry.IsEmpty)
                return;
            IPointCollection pPointCollection = (IPointCollection)m_pElement.Geometry;
            // Replaces the point at VertexIndex in place, so the vertex count and order are
            // unchanged.
            pPointCollection.UpdatePoint(VertexIndex, pNewPoint);

            IGeometry pGeometry = (IGeometry)pPointCollection;
            m_pElement.Geometry = pGeometry;
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);

            this.CurEditorBus.CurCmdEditedGeometry = pGeometry;
        }

        public override void CurGeoPropEditUI_OnGeoPropInsertVertexNode(IPoint pNewPoint, int NewVertexIndex)
        {
            bool bNewPart = false;
            int lngNewPart = -1;
            int lngNewPoint = -1;

            if (m_pElement == null || m_pElement.Geometry == null || m_pElement.Geometry.IsEmpty)
                return;
            IGeometry pGeometry = m_pElement.Geometry;
            if (pGeometry is IPolygon)
            {
                IPolygon pPolygon = pGeometry as IPolygon;
                // The inserted vertex's position in the shape comes from where pNewPoint projects
                // onto the nearest segment, using the same split settings as the menu insert.
                pPolygon.SplitAtPoint(pNewPoint, true, false, out bNewPart, out lngNewPart, out lngNewPoint);
            }
            else if (pGeometry is IPolyline)
            {
                IPolyline pPolyline = pGeometry as IPolyline;
                pPolyline.SplitAtPoint(pNewPoint, true, false, out bNewPart, out lngNewPart, out lngNewPoint);
            }
            m_pElement.Geometry = pGeometry;
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            this.CurEditorBus.CurCmdEditedGeometry = pGeometry;
        }

        /// <summary>
        /// Only flashes the chosen vertex on the map, using the flash count, interval and symbol
        /// from GGMSBaseSetting. No tool state changes.
        /// </summary>
        public override void CurGeoPropEditUI_OnGeoPropSelectVertexNode(int SelectVertexIndex)
        {
            if (m_pElement == null || m_pElement.Geometry == null || m_pElement.Geometry.IsEmpty)
                return;
            IPointCollection pPointCollection = (IPointCollection)m_pElement.Geometry;

            AxMapControl m = m_pMapControl as AxMapControl;
            m.FlashShape(pPointCollection.get_Point(SelectVertexIndex), GGMSBaseSetting.FlashTimes, GGMSBaseSetting.FlashInterval, GGMSBaseSetting.objPointFlashSymbol);

        }

        /// <summary>
        /// 拉伸后调用该方法进行更新
        /// </summary>
        override protected void CurGeoPropEditUI_OnExtendAspectAzimuthLenFinished(double ExtendLength, double GradeValue, double AzimuthValue)
        {
            // Hands the extend parameters straight to the base class implementation.
            base.CurGeoPropEditUI_OnExtendAspectAzimuthLenFinished(ExtendLength, GradeValue, AzimuthValue);
        }

        #region 私有方法

        /// <summary>
        /// 初始化配置
        /// </summary>
        private void InitTool()
        {
            // Runs once from CreateMore and does nothing without a preset feature. It selects the
            // feature on the map, then builds the editable element.
            if (m_pFeature != null)
            {
                //刷新地图对当前要素起作用
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pActiveView.Extent);
                //选中该要素
                m_pMap.SelectFeature(m_pFeatureLayer, m_pFeature);

                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pActiveView.Extent);

                //////////////////////根据要素的类型创建图形元素//////////////////////////////////////////
                if (m_pFeature.ShapeCopy is IPolyline)
                {
                    ISymbol pSymbol = new SimpleLineSymbolClass();
                    ISimpleLineSymbol pSimpleLineSymbol = pSymbol as ISimpleLineSymbol;
                    pSimpleLineSymbol.Width = 1;
                    m_pElement = new LineElementClass();
                    ILineElement pLineElement = m_pElement as ILineElement;
                    pLineElement.Symbol = pSymbol as ILineSymbol;
                    // The element holds a ShapeCopy, so vertex edits change only the copy until
                    // Finish stores it into the feature.
                    m_pElement.Geometry = m_pFeature.ShapeCopy;
                }
                else
                {
                    ISymbol pSymbol = new SimpleFillSymbolClass();
                    ISimpleFillSymbol pSimpleFillSymbol = pSymbol as ISimpleFillSymbol;
                    pSimpleFillSymbol.Style = esriSimpleFillStyle.esriSFSHollow;
                    pSimpleFillSymbol.Outline.Width = 1;
                    m_pElement = new PolygonElementClass();
                    IFillShapeElement pFillShapeElement = m_pElement as IFillShapeElement;
                    pFillShapeElement.Symbol = pSymbol as IFillSymbol;
                    m_pElement.Geometry = m_pFeature.ShapeCopy;
                }

                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
                //----更新显示矩形框
                m_pActiveView.GraphicsContainer.AddElement(m_pElement, 0);
                IGraphicsContainerSelect graphicsContainerSelect = m_pActiveView as IGraphicsContainerSelect;
                graphicsContainerSelect.SelectElement(m_pElement);

                IElementEditVertices pEleEdVerts = m_pElement as IElementEditVertices;
                pEleEdVerts.MovingVertices = true;
                m_pSelectionTracker = pEleEdVerts.GetMoveVerticesSelectionTracker();
                m_pSelectionTracker.Display = m_pActiveView.ScreenDisplay;
                m_pSelectionTracker.ShowHandles = true;
                // Vertex state is switched on at once, so hover testing and right-click node menus
                // work without a double-click.
                m_bIsVertexSelectedState = true;
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            }
        }

        /// <summary>
        /// 将要素转换成可编辑的SelectTracker
        /// </summary>
        private void SelectFeatureByVertexDisplay()
        {
            // Does nothing without a feature. Otherwise it marks the bus state as vertex selection
            // and makes the vertex handles visible.
            if (m_pFeature != null)
            {
                base.CurEditorBus.CurCmdFeatureSelectedState = EnumFeatureSelectedState.VertexSelectedState;
                if (m_pElement != null)
                {
                    // An existing element is reused as it is. Its geometry is whatever
                    // SelectFeatureByGeoemtry or earlier edits left there.
                    m_pSelectionTracker.ShowHandles = true;
                }
                else
                {
                    //////////////////////根据要素的类型创建图形元素//////////////////////////////////////////
                    if (m_pFeature.ShapeCopy is IPolyline)
                    {
                        // With no element yet, it builds the same symbol, element and vertex
                        // tracker as InitTool.
                        ISymbol pSymbol = new SimpleLineSymbolClass();
                        ISimpleLineSymbol pSimpleLineSymbol = pSymbol as ISimpleLineSymbol;
                        pSimpleLineSymbol.Width = 1;
                        m_pElement = new LineElementClass();
                        ILineElement pLineElement = m_pElement as ILineElement;
                        pLineElement.Symbol = pSymbol as ILineSymbol;
                        m_pElement.Geometry = m_pFeature.ShapeCopy;
                    }
                    else
                    {
                        ISymbol pSymbol = new SimpleFillSymbolClass();
                        ISimpleFillSymbol pSimpleFillSymbol = pSymbol as ISimpleFillSymbol;
                        pSimpleFillSymbol.Style = esriSimpleFillStyle.esriSFSHollow;
                        pSimpleFillSymbol.Outline.Width = 1;
                        m_pElement = new PolygonElementClass();
                        IFillShapeElement pFillShapeElement = m_pElement as IFillShapeElement;
                        pFillShapeElement.Symbol = pSymbol as IFillSymbol;
                        m_pElement.Geometry = m_pFeature.ShapeCopy;
                    }
                    //----更新显示矩形框
                    m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
                    m_pActiveView.GraphicsContainer.AddElement(m_pElement, 0);
                    IGraphicsContainerSelect graphicsContainerSelect = m_pActiveView as IGraphicsContainerSelect;
                    graphicsContainerSelect.SelectElement(m_pElement);
                    IElementEditVertices pEleEdVerts = m_pElement as IElementEditVertices;
                    pEleEdVerts.MovingVertices = true;
                    m_pSelectionTracker = pEleEdVerts.GetMoveVerticesSelectionTracker();
                    m_pSelectionTracker.Display = m_pActiveView.ScreenDisplay;
                    m_pSelectionTracker.ShowHandles = true;
                    m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);

                }
                m_bIsVertexSelectedState = true;
            }
        }

        /// <summary>
        /// 将选中图元的要素的SelectTracker 转换成空
        /// </summary>
        private void SelectFeatureByGeoemtry()
        {

            // Bus state and the vertex flag change even when m_pFeature is null. Only the map
            // selection and element updates depend on having a feature.
            base.CurEditorBus.CurCmdFeatureSelectedState = EnumFeatureSelectedState.EditedFeautureSelectedState;
            m_bIsVertexSelectedState = false;
            if (m_pFeature != null)
            {
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pActiveView.Extent);

                // Clearing before selecting leaves m_pFeature as the only selected feature on the
                // map.
                m_pMap.ClearSelection();
                m_pMap.SelectFeature(m_pFeatureLayer, m_pFeature);
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pActiveView.Extent);
                //----更新显示矩形框
                if (m_pElement != null)
                {
                    m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
                    // Hides the handles and resets the element to the stored shape. Any unsaved
                    // vertex edits are discarded when the tool leaves vertex state this way.
                    m_pSelectionTracker.ShowHandles = false;
                    m_pElement.Geometry = m_pFeature.ShapeCopy;
                    m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
                    m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
                }
            }
        }

        private void UnSelectFeature()
        {
            // Leaves vertex state and clears the whole map selection, not just this tool's
            // feature.
            m_bIsVertexSelectedState = false;
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pActiveView.Extent);

            m_pMap.ClearSelection();
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pActiveView.Extent);

            //----更新显示矩形框
            if (m_pElement != null)
            {
                // A PartialRefresh with a null extent redraws the whole geography phase around
                // removing the element.
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);
                m_pActiveView.GraphicsContainer.DeleteElement(m_pElement);
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);
                // With the element gone, every vertex method and hover test returns early until a
                // feature is selected again. The tracker object is kept but its handles are
                // hidden.
                m_pElement = null;
                if (m_pSelectionTracker != null)
                {
                    m_pSelectionTracker.ShowHandles = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Set when a right-click opens a context menu. It is cleared by the next mouse press or by
        /// the add and delete node commands.
        /// </summary>
        private bool m_IsRightButtonDown = false;

        #region 变量

        /// <summary>
        /// 特性编辑事件
        /// </summary>
        public event deleDrawPolygonElement OnPolygonDrawed;

        /// <summary>
        /// 右键删除要素(窗口模式下不加入右键菜单, 只记状态)
        /// </summary>
        private ToolStripItem mnuDeleteFeature = new ToolStripButton("删除图元");
        /// <summary>
        /// 右键复制要素(窗口模式下不加入右键菜单, 只记状态)
        /// </summary>
        private ToolStripItem mnuCopyFeature = new ToolStripButton("复制图元");
        /// <summary>
        /// 右键粘贴要素(窗口模式下不加入右键菜单, 只记状态)
        /// </summary>
        private ToolStripItem mnuPasteFeature = new ToolStripButton("粘贴图元");
        /// <summary>
        /// 缩放到编辑对象按钮
        /// </summary>
        private ToolStripItem muFixZoomToFeature = null;

        #endregion
    }
}
