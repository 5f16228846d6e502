/*
 * Lets the user sketch a polyline on the map and save it as a new feature in the feature class of
 * m_pFeatureLayer. Each left click adds a snapped vertex to m_pPointCollection and redraws
 * m_pElement, a selected line graphic that serves as the sketch, while m_pNewLineFeedback draws
 * the rubber band to the cursor. Right-click menus insert or delete vertices and offer finish and
 * delete-sketch items. Double-click, Enter and the finish item save the sketch inside an edit
 * operation, and Esc clears it. Most steps also set CurCmdEditedGeometry and raise an event on the
 * editor bus.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.EditorFramework;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public class DrawPolylineFeature: IXVOTEC.MSRP.EditorFramework.EditorCmdToolBase
    {
        /// <summary>
        /// Rubber-band feedback for the current sketch; null means no sketch is in progress, so the
        /// next left click in OnMouseDown starts a new one.
        /// </summary>
        private INewLineFeedback m_pNewLineFeedback = null;
        /// <summary>
        /// Vertices of the sketch; after each change they are assigned to m_pElement's geometry and
        /// are what muFinish_Click stores.
        /// </summary>
        private IPointCollection m_pPointCollection = null;
       
        /// <summary>
        /// Finish and delete-sketch each exist twice, one item in m_RightButton and one in
        /// m_pNotNearFeatureRBtn, so both menus offer them; OnMouseUp always enables or disables
        /// all four together.
        /// </summary>
        private ToolStripItem muFinish2 = null;
        private ToolStripItem muFinish = null;
        private ToolStripItem muDeleteSketch2 = null;
        private ToolStripItem muDeleteSketch = null;//删除草图


        //增加右键菜单功能
        public override void CreateMore()
        {
            // The base runs first because the handlers below attach to mnuAddNode, mnuDeleteNode,
            // m_RightButton and m_pNotNearFeatureRBtn. OnMouseUp uses the four items created here,
            // so this must run before the first right click.
            base.CreateMore();
            this.mnuAddNode.Click += new EventHandler(this.mnuAddNode_Click);
            this.mnuDeleteNode.Click += new EventHandler(this.mnuDeleteNode_Click);
            ToolStripSeparator pToolStripSeparator = new ToolStripSeparator();
            this.m_RightButton.Items.Add(pToolStripSeparator);
             // Both delete items share one handler, and both finish items share muFinish_Click;
             // there the ToolStripItem sender makes the right-click point count as a last vertex.
             this.muDeleteSketch = new ToolStripButton("删除草图");
            this.muDeleteSketch.Name = "muDeleteSketch";
            this.muDeleteSketch.Click += new EventHandler(muDeleteSketch2_Click);

            this.m_RightButton.Items.Add(muDeleteSketch);

            this.muDeleteSketch2 = new ToolStripButton("删除草图");
            this.muDeleteSketch2.Name = "muDeleteSketc2";
            this.muDeleteSketch2.Click += new EventHandler(muDeleteSketch2_Click);
            this.m_pNotNearFeatureRBtn.Items.Add(muDeleteSketch2);

            this.muFinish = new ToolStripButton("完成");
            this.muFinish.Name = "muFinish";
            this.muFinish.Click += new EventHandler(muFinish_Click);
            this.m_RightButton.Items.Add(muFinish);

            this.muFinish2 = new ToolStripButton("完成");
            this.muFinish2.Name = "muFinish2";
            this.muFinish2.Click += new EventHandler(muFinish_Click);
            this.m_pNotNearFeatureRBtn.Items.Add(muFinish2);
        }
        /// <summary>
        /// 删除草图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void muDeleteSketch2_Click(object sender, EventArgs e)
        {
            // Stopping and dropping the feedback makes the next left click start a new sketch
            // instead of extending this one.
            if (m_pNewLineFeedback != null)
            {
                m_pNewLineFeedback.Stop();
                m_pNewLineFeedback = null;
            }
            // The element stays in the graphics container with an empty polyline, so CreateSketch,
            // which acts only while m_pElement is null, reuses it later rather than adding a
            // second graphic.
            if (m_pElement != null)
            {
                m_pElement.Geometry = new PolylineClass() as IGeometry;
                // Every geometry change in this tool uses this refresh, UpdateElement, refresh
                // order.
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
                m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            }
            // OnMouseDown replaces this collection with a new polyline when the next sketch
            // starts.
            m_pPointCollection = new PolygonClass();
            //重置为初始状态
            base.CurEditorBus.CurCmdEditedGeometry = null;
            base.CurEditorBus.RaiseEditedFeatureChanged(this, null, null,
                                IXVOTEC.MSRP.EditorFramework.EnumFeatureSelectedState.ModifySelected);
        }
        //事件
        #region  事件响应
        
         
        private void CreateSketch()
        {
            // The sketch graphic is built once and then reused, because clearing only empties its
            // geometry and never sets m_pElement back to null.
            if (m_pElement == null)
            {
                // OnMouseDown replaces this with its own polyline right after this method returns.
                m_pPointCollection = new PolylineClass();
                /*创建线元素，即草图符号*/
                ISymbol pSymbol = new SimpleLineSymbolClass();//长度特征符号
                ISimpleLineSymbol pSimpleLineSymbol = pSymbol as ISimpleLineSymbol;
                pSimpleLineSymbol.Width = 1;
                m_pElement = new LineElementClass();
                ILineElement pLineElement = m_pElement as ILineElement;
                pLineElement.Symbol = pSymbol as ILineSymbol;
                //调用部分刷新，知道是刷新额外增加部分就可以了
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
                m_pActiveView.GraphicsContainer.AddElement(m_pElement, 0);//0代表上层，容器类
                IGraphicsContainerSelect pGraphicsContainerSelect = m_pActiveView as IGraphicsContainerSelect;
                pGraphicsContainerSelect.SelectElement(m_pElement);//选中
                
                // Vertex editing with visible handles lets the user see each sketch vertex on the
                // selected element.
                IElementEditVertices pEditVertices = m_pElement as IElementEditVertices;
                pEditVertices.MovingVertices = true;//能移动
                //移动顶点
                ISelectionTracker pTracker = pEditVertices.GetMoveVerticesSelectionTracker();
                pTracker.Display = m_pActiveView.ScreenDisplay;
                pTracker.ShowHandles = true;
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            }
        }

        //删除节点
        private void mnuDeleteNode_Click(object sender, EventArgs e)
        {
            // m_lngSegIndex comes from the vertex hit test in OnMouseUp, which enables this item
            // only when a vertex was hit.
            IPointCollection pPointCollection = m_pElement.Geometry as IPointCollection;
            // The point is read before removal so the bus event can report which vertex was
            // deleted.
            IPoint pPoint = pPointCollection.get_Point(m_lngSegIndex);
            pPointCollection.RemovePoints(m_lngSegIndex, 1);
            IGeometry pNewGeo = pPointCollection as IGeometry;
            m_pElement.Geometry = pNewGeo;//更改数据
            // The feedback is stopped and rebuilt from the remaining points so the rubber band
            // starts at the edited vertices. Example: A, B, C with index 1 deleted gives A, C, so
            // it restarts at A, adds C and then follows the mouse from C.
            if (m_pNewLineFeedback != null)
                m_pNewLineFeedback.Stop();
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            m_pPointCollection = pPointCollection;
            if (m_pNewLineFeedback != null)
            {
                m_pNewLineFeedback = null;
                // If no points remain, the feedback stays null and the next left click starts a
                // new sketch.
                if (m_pPointCollection.PointCount > 0)
                {
                    m_pNewLineFeedback = new NewLineFeedbackClass();
                    m_pNewLineFeedback.Display = m_pActiveView.ScreenDisplay;
                    m_pNewLineFeedback.Start(m_pPointCollection.get_Point(0));
                    for (int i = 1; i < m_pPointCollection.PointCount; i++)
                    {
                        m_pNewLineFeedback.AddPoint(m_pPointCollection.get_Point(i));
                    }
                }
            }
            base.CurEditorBus.CurCmdEditedGeometry = pNewGeo;
            base.CurEditorBus.RaiseDeleteVertexNode(this, pPoint, 
                                    m_lngSegIndex); 
        }

        //增加节点
        private void mnuAddNode_Click(object sender, EventArgs e)
        {
            // SplitAtPoint is called with projectOnto true and createPart false. It inserts a
            // vertex where m_pInsertNodeLocation projects onto the geometry and keeps a single
            // part, changing the geometry in place.
            bool pBool = false;
            int pPartIndex = -1;
            int pSegIndex = -1;
            IGeometry pGeo = m_pElement.Geometry;
            if (pGeo is IPolygon)
            {
                IPolygon pPolygon = pGeo as IPolygon;
                pPolygon.SplitAtPoint(m_pInsertNodeLocation, true, false, 
                    out pBool, out pPartIndex, out pSegIndex);
            }
            else if (pGeo is IPolyline)
            {
                IPolyline pPolyline = pGeo as IPolyline;
                pPolyline.SplitAtPoint(m_pInsertNodeLocation, true, false,
                    out pBool, out pPartIndex, out pSegIndex);
            }
            // The changed geometry is assigned back so the element picks up the new vertex.
            m_pElement.Geometry = pGeo;
            if (m_pNewLineFeedback != null)
                m_pNewLineFeedback.Stop();
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            // The collection is re-read from the element so later clicks append after the inserted
            // vertex.
            m_pPointCollection = m_pElement.Geometry as IPointCollection;
            if (m_pNewLineFeedback != null)
            {
                // Unlike a delete, this rebuild always has points to use, because inserting only
                // adds to a sketch that already had vertices.
                m_pNewLineFeedback.Stop();
                m_pNewLineFeedback = new NewLineFeedbackClass();
                m_pNewLineFeedback.Display = m_pActiveView.ScreenDisplay;
                m_pNewLineFeedback.Start(m_pPointCollection.get_Point(0));
                for (int i = 1; i < m_pPointCollection.PointCount; i++)
                {
                    m_pNewLineFeedback.AddPoint(m_pPointCollection.get_Point(i));
                }
            }
            base.CurEditorBus.CurCmdEditedGeometry = pGeo;
            // The bus is told the new vertex sits at pSegIndex + 1, using the segment index
            // returned by SplitAtPoint.
            base.CurEditorBus.RaiseInsertVertexNode(this, m_pPointCollection.get_Point(pSegIndex + 1), pSegIndex + 1);
        }

        public override int Cursor
        {
            get
            {
                // Returns the handle of the cursor resource as an int.
                return  GAPClientRes.PointLineCousor.Handle.ToInt32();
            }
        }

        //完成
        private void muFinish_Click(object sender, EventArgs e)
        {
            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, m_pActiveView.Extent);
            // This code only opens and closes an edit operation on the workspace; it does not
            // start or stop an edit session.
            IWorkspaceEdit pWorkSapceEdit = 
                IXVOTEC.MSRP.MSRPCommonSupportLib.SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
            // Marks whether an edit operation is open, so the catch aborts only an operation that
            // was actually started.
            bool bEditOperationStarted = false;
            try
            {
                object o = System.Reflection.Missing.Value;
                // m_pInsertNodeLocation is set only by a right-click in OnMouseUp, so it is added only
                // when the finish comes from the right-click menu (on double-click or Enter it is stale
                // or null). The Missing values append the point at the end.
                if (sender is ToolStripItem) m_pPointCollection.AddPoint(this.m_pInsertNodeLocation, ref o, ref o); //把鼠标点击的带点添加到草图的绘制几何结果中
                IGeometry pGeometry = m_pPointCollection as IGeometry;
                // If validation throws, control goes to the catch before any edit operation is
                // opened.
                this.ValidateGeometry(pGeometry);

                pWorkSapceEdit.StartEditOperation();
                bEditOperationStarted = true;
                // The feature is created in the layer's feature class and written by Store inside
                // the open edit operation.
                IFeature pFeature = m_pFeatureLayer.FeatureClass.CreateFeature();
                pFeature.Shape = pGeometry;
                pFeature.Store();
                pWorkSapceEdit.StopEditOperation();
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, m_pActiveView.Extent);
                //产生实体要素创建事件
                m_CurEditorBus.RaiseEditEntityFeatureCreated(this, pFeature);
                //重置为初始状态
                base.CurEditorBus.CurCmdEditedGeometry = null;
                base.CurEditorBus.RaiseEditedFeatureChanged(this, null, null,
                                   IXVOTEC.MSRP.EditorFramework.EnumFeatureSelectedState.ModifySelected);
            }
            catch (Exception ex)
            {
                // Any failure, including in validation or the bus events, is shown and aborts the
                // edit operation if one was started; the sketch is still cleared below.
                if (bEditOperationStarted) pWorkSapceEdit.AbortEditOperation();
                MessageBox.Show("保存失败！" + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // This cleanup runs whether the save succeeded or failed, so a sketch that could not
            // be saved is still discarded.
            if (m_pNewLineFeedback != null)
            {
                m_pNewLineFeedback.Stop();
                m_pNewLineFeedback = null;
            }
            if (m_pElement != null)
            {
                m_pElement.Geometry = new PolylineClass() as IGeometry;
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
                m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
            }
            // The next left click replaces this with a new polyline.
            m_pPointCollection = new PolygonClass();
        }
        //鼠标按下
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            
            //左键
            if (button != 1) return;
            // Screen coordinates become map coordinates, and the point moves to a snap hit when
            // the snap environment finds one.
            IPoint pPoint = m_pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
            GeometrySnapEventArgs pArgs = null;
            //获取snap后的点
            if (m_pSnappingUIControl.CurDefaultSnapAgentEnvironment.SnapPoint(pPoint, out pArgs))
            {
                pPoint = pArgs.HitPoint;
            }
            // With no feedback running, this click starts a new sketch whose first vertex is this
            // point.
            if (m_pNewLineFeedback == null)
            {
                m_pNewLineFeedback = new NewLineFeedbackClass();
                m_pNewLineFeedback.Display = m_pActiveView.ScreenDisplay;
                m_pNewLineFeedback.Start(pPoint);
                object o = System.Reflection.Missing.Value;
                // Must run before m_pElement is used below, because on the very first click the
                // element does not exist yet.
                CreateSketch();
                m_pPointCollection = new PolylineClass();
                m_pPointCollection.AddPoint(pPoint, ref o, ref o);
                m_pElement.Geometry = m_pPointCollection as IGeometry;
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
                m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
                base.CurEditorBus.RaiseEditedFeatureChanged(this, null, null,
                                IXVOTEC.MSRP.EditorFramework.EnumFeatureSelectedState.ModifySelected);
                base.CurEditorBus.CurCmdEditedGeometry = m_pPointCollection as IGeometry;
                //产生了添加新节点的事件
                m_CurEditorBus.RaiseAddVertexNode(this, pPoint, 0);
            }
            else
            {
                // Later clicks append to the feedback and the collection. The reported index is
                // PointCount - 1, so the third click reports vertex 2.
                object o = System.Reflection.Missing.Value;
                m_pNewLineFeedback.AddPoint(pPoint);
                m_pPointCollection.AddPoint(pPoint, ref o, ref o);
                m_pElement.Geometry = m_pPointCollection as IGeometry;
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
                m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
                base.CurEditorBus.CurCmdEditedGeometry = m_pPointCollection as IGeometry;
                //产生了添加新节点的事件
                m_CurEditorBus.RaiseAddVertexNode(this, pPoint, 
                            m_pPointCollection.PointCount - 1);
            }
        }

        //鼠标移动
        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            // The same snapping as OnMouseDown, so the rubber-band end lands where the next click
            // would add a vertex.
            IPoint pPoint = m_pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
            GeometrySnapEventArgs pArgs = null;
            if (m_pSnappingUIControl.CurDefaultSnapAgentEnvironment.SnapPoint(pPoint, out pArgs))
            {
                pPoint = pArgs.HitPoint;
            }
            // Without a sketch in progress, moving the mouse draws nothing.
            if (m_pNewLineFeedback != null)
            {
                m_pNewLineFeedback.MoveTo(pPoint);
            }
        }

        //鼠标弹起
        public override void OnMouseUp(int button, int shift, int x, int y)
        {
            //右键
            if (button == 2)
            {
                // Finish and delete-sketch are enabled only when the sketch has at least one
                // point. Otherwise they are disabled, the not-near menu is shown and no hit test
                // runs.
                if (m_pPointCollection != null && m_pPointCollection.PointCount >= 1)
                {
                    this.muFinish.Enabled = true;
                    this.muFinish2.Enabled = true;
                    this.muDeleteSketch.Enabled = true;
                    this.muDeleteSketch2.Enabled = true;
                }
                else
                {
                    this.muFinish.Enabled = false;
                    this.muFinish2.Enabled = false;
                    this.muDeleteSketch.Enabled = false;
                    this.muDeleteSketch2.Enabled = false;
                    m_pNotNearFeatureRBtn.Show(m_pMapControl,new System.Drawing.Point(x,y));
                    return;
                }
                IPoint pPoint = m_pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
                GeometrySnapEventArgs pArgs = null;
                if (m_pSnappingUIControl.CurDefaultSnapAgentEnvironment.SnapPoint(pPoint, out pArgs))
                {
                    pPoint = pArgs.HitPoint;
                }
                // This snapped point is used both by mnuAddNode_Click, as the split location, and
                // by a menu finish, as the last vertex.
                m_pInsertNodeLocation = pPoint;
                
                //判断拾取点是否在Feature服务的容差范围内，如果是，打开菜单，并更改菜单选项
                IHitTest pHitTest = m_pElement.Geometry as IHitTest;
                IPoint pHitPoint = new PointClass();
                double dblHitDistance = -1;
                int partIndex = -1;
                int segIndex = -1;
                bool bRightSide = false;
                bool bResult = pHitTest.HitTest(pPoint,
                                                m_pActiveView.Extent.Width / 250,
                                                esriGeometryHitPartType.esriGeometryPartVertex,
                                                pHitPoint,
                                                ref dblHitDistance,
                                                ref partIndex,
                                                ref segIndex,
                                                ref bRightSide);
                // A vertex hit records its index for mnuDeleteNode_Click and marks the click as
                // near the sketch.
                if (bResult)
                {
                    m_lngSegIndex = segIndex;//段标识符
                    m_IsVertexSelect = true;
                    m_IsInTol = false;
                    m_IsNearFeature = true;
                }
                else
                {
                    // No vertex is hit, so delete-node is off. With fewer than 2 points, the
                    // m_IsNear/InTol flags from the previous right-click are kept. Near-line
                    // tolerance is 1/200 of the width, which is wider than the vertex tolerance.
                    m_IsVertexSelect = false;
                    if (m_pPointCollection.PointCount >= 2)
                    {
                        // The distance to the whole sketch line decides whether adding a vertex is
                        // offered.
                        double pDistence = this.GetDistenceBetweenTwoGeo(m_pElement.Geometry as IGeometry,
                                            pPoint as IGeometry);
                        if (pDistence < m_pActiveView.Extent.Width / 200)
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
                // The menu shows delete-node when a vertex was hit, add-node when the click was
                // within line tolerance, and neither otherwise. The menu opens only when the click
                // is near the sketch.
                if (m_IsNearFeature)
                {
                    if (m_IsVertexSelect)
                    {
                        this.mnuAddNode.Enabled = false;
                        this.mnuDeleteNode.Enabled = true;
                    }
                    else if (m_IsInTol)
                    {
                        this.mnuAddNode.Enabled = true;
                        this.mnuDeleteNode.Enabled = false;
                    }
                    else
                    {
                        this.mnuAddNode.Enabled = false;
                        this.mnuDeleteNode.Enabled = false;
                    }
                    m_RightButton.Show(m_pMapControl, new System.Drawing.Point(x, y));
                }
                else//不显示
                {
                    // A click away from the sketch gets the other menu, which holds only finish
                    // and delete-sketch.
                    m_pNotNearFeatureRBtn.Show(m_pMapControl, new System.Drawing.Point(x, y));
                    return;
                }
            }
        }

        public override void OnDblClick()
        {
            try
            {
                // With at least two points the sketch is saved; otherwise it is discarded like
                // Esc, except that the element geometry is set to null rather than an empty
                // polyline.
                if (m_pPointCollection != null && m_pPointCollection.PointCount >= 2)
                {
                    m_pPointCollection.RemovePoints(m_pPointCollection.PointCount - 1, 1); //-1是因为双击的时候已经重复增加一个点，因此要删除

                    // The sender is this tool, not a ToolStripItem, so muFinish_Click adds no
                    // right-click point.
                    muFinish_Click(this, new EventArgs());
                }
                else
                {
                    if (m_pNewLineFeedback != null)
                    {
                        m_pNewLineFeedback.Stop();
                        m_pNewLineFeedback = null;
                    }
                    if (m_pElement != null)
                    {
                        m_pElement.Geometry = null;
                        m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
                        m_pActiveView.GraphicsContainer.UpdateElement(m_pElement);
                        m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pActiveView.Extent);
                    }
                    m_pPointCollection = new PolygonClass();
                }
            }
            catch (Exception ex)
            {
                
            }
        }
        //键盘响应
        public override void OnKeyDown(int keyCode, int shift)
        {
            //回车
            if (keyCode == 13)
            {
                // Enter saves the sketch as it stands, with no trailing point removed and no
                // right-click point added, because the sender is not a ToolStripItem.
                muFinish_Click(this, new EventArgs());
            }
            //ESC
            if (keyCode == 27)
            {
                // Esc runs the same clearing as the delete-sketch menu item.
                muDeleteSketch2_Click(this, new EventArgs());
            }
        }
        #endregion
    }
}
