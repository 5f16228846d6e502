/*
 * Shared base for map editing tools that ties each tool to the editor bus of the form hosting its
 * map control. OnCreate locates the bus by reflection and settles the tool's layer and snapping
 * settings. It then subscribes to the bus's feature-changed message and the map control's
 * after-draw event. Deactivate undoes both subscriptions and removes any sketch element and vertex
 * tracker. Geometry helpers check shapes before saving and measure distances, and the virtual
 * members are hooks for concrete editing commands.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.BaseCommandAndTool;

namespace IXVOTEC.MSRP.EditorFramework
{
    /// <summary>
    /// 编辑命令工具基类: 连接主地图窗口的编辑总线, 提供右键菜单、捕捉、草图元素及结点编辑的公共状态.
    /// OnCreate依次: 记住地图控件和地图 → 找到编辑总线 → 建立右键菜单 → 挂接地图绘制后事件 → CreateMore()
    /// </summary>
    public class EditorCmdToolBase : BaseTool, IEditorComponent
    {
        #region 变量

        /// <summary>
        /// 正在编辑的要素
        /// </summary>
        protected IFeature m_pFeature = null;
        /// <summary>
        /// 编辑的图层
        /// </summary>
        protected IFeatureLayer m_pFeatureLayer = null;
        /// <summary>
        /// Set from the inherited map in OnCreate; null until then, which TurnOffTrackerHandler
        /// checks before touching the graphics container.
        /// </summary>
        protected IActiveView m_pActiveView = null;
        /// <summary>
        /// 草图或编辑中的图形元素
        /// </summary>
        protected IElement m_pElement = null;
        /// <summary>
        /// 图形元素的结点移动跟踪器
        /// </summary>
        protected ISelectionTracker m_pSelectionTracker = null;
        protected ISnappingUIControl m_pSnappingUIControl = null;
        /// <summary>
        /// 当前光标句柄
        /// </summary>
        protected int m_MouseCursor = 0;
        /// <summary>
        /// 命中的结点索引
        /// </summary>
        protected int m_lngSegIndex = -1;
        /// <summary>
        /// 右键菜单添加结点的位置
        /// </summary>
        protected IPoint m_pInsertNodeLocation = null;
        /// <summary>
        /// 鼠标是否靠近编辑图形
        /// </summary>
        protected bool m_IsNearFeature = false;
        /// <summary>
        /// 鼠标是否在结点上
        /// </summary>
        protected bool m_IsVertexSelect = false;
        /// <summary>
        /// 鼠标是否在可插入结点的边线容差内
        /// </summary>
        protected bool m_IsInTol = false;

        /// <summary>
        /// 靠近编辑图形时的右键菜单
        /// </summary>
        protected ContextMenuStrip m_RightButton = null;
        /// <summary>
        /// 不靠近编辑图形时的右键菜单
        /// </summary>
        protected ContextMenuStrip m_pNotNearFeatureRBtn = null;
        protected ToolStripItem mnuAddNode = null;
        protected ToolStripItem mnuDeleteNode = null;

        /// <summary>
        /// Resolved in OnCreate from the host form; OnCreate throws rather than leave it null.
        /// </summary>
        protected IEditorBus m_CurEditorBus = null;

        #endregion

        #region 属性

        /// <summary>
        /// 编辑总线
        /// </summary>
        public IEditorBus CurEditorBus
        {
            get { return m_CurEditorBus; }
        }

        /// <summary>
        /// 编辑的图层, 不设置时取编辑控制器的当前编辑图层
        /// </summary>
        public IFeatureLayer FeatureLayer
        {
            set { m_pFeatureLayer = value; }
        }

        /// <summary>
        /// 捕捉设置, 不设置时取编辑总线的捕捉设置
        /// </summary>
        public ISnappingUIControl SnappingUIControl
        {
            set { m_pSnappingUIControl = value; }
        }

        #endregion

        #region 工具

        public override void OnCreate(object hook)
        {
            // Runs first because m_pMap and m_pMapControl, inherited from BaseTool, are read
            // immediately after.
            base.OnCreate(hook);
            m_pActiveView = m_pMap as IActiveView;

            //编辑总线由主地图窗口的EditorBus属性提供
            Form pfrmMapMain = m_pMapControl.FindForm();
            // GetProperty finds only a public property named exactly EditorBus; a missing form, a
            // missing property or a value not implementing IEditorBus all end in the exception
            // below.
            PropertyInfo pEditorBusInfo = pfrmMapMain == null ? null : pfrmMapMain.GetType().GetProperty("EditorBus");
            m_CurEditorBus = pEditorBusInfo == null ? null : pEditorBusInfo.GetValue(pfrmMapMain, null) as IEditorBus;
            if (m_CurEditorBus == null)
                throw new InvalidOperationException("地图控件所在窗口没有编辑总线(EditorBus)!");

            if (m_pSnappingUIControl == null)
                m_pSnappingUIControl = m_CurEditorBus.CurSnappingUIControl;
            // A layer set through FeatureLayer before creation wins and becomes the controller's
            // current layer; otherwise the tool adopts the controller's layer, which may itself be
            // null.
            if (m_pFeatureLayer == null)
                m_pFeatureLayer = m_CurEditorBus.CurEditorControllerUI.CurEditedFeatLayer;
            else
                m_CurEditorBus.CurEditorControllerUI.CurEditedFeatLayer = m_pFeatureLayer;
            // Publishes the chosen layer on the bus as the layer the current command edits.
            m_CurEditorBus.CurCmdEditedFeatureLayer = m_pFeatureLayer;
            m_CurEditorBus.OnEditedFeatureChanged += new EditedFeatureChangedEventHandler(m_CurEditorBus_OnEditedFeatureChanged);

            //右键菜单
            m_RightButton = new ContextMenuStrip();
            // Only the two vertex items are created here; m_pNotNearFeatureRBtn starts empty for
            // CreateMore to fill.
            mnuAddNode = new ToolStripButton("添加结点");
            mnuAddNode.Name = "mnuAddNode";
            m_RightButton.Items.Add(mnuAddNode);
            mnuDeleteNode = new ToolStripButton("删除结点");
            mnuDeleteNode.Name = "mnuDeleteNode";
            m_RightButton.Items.Add(mnuDeleteNode);
            m_pNotNearFeatureRBtn = new ContextMenuStrip();

            (m_pMapControl as AxMapControl).OnAfterDraw += new IMapControlEvents2_Ax_OnAfterDrawEventHandler(pAxMapControl_OnAfterDraw);

            // Called last so overrides find the bus, layer, snapping settings and both context
            // menus already in place.
            CreateMore();
        }

        /// <summary>
        /// 子类在此添加菜单项及初始化
        /// </summary>
        public virtual void CreateMore()
        {
        }

        /// <summary>
        /// 工具不再是当前工具时, 去掉草图元素及事件
        /// </summary>
        public override bool Deactivate()
        {
            // Both steps are needed: without the second, a deactivated tool would keep receiving
            // after-draw events and bus messages.
            TurnOffTrackerHandler();
            RemoveMapControlAfterDrawHandler();
            // Returning true lets another tool take over.
            return true;
        }

        /// <summary>
        /// 关闭结点跟踪器并从图形容器中移去草图元素
        /// </summary>
        public void TurnOffTrackerHandler()
        {
            if (m_pSelectionTracker != null)
            {
                m_pSelectionTracker.ShowHandles = false;
                m_pSelectionTracker = null;
            }
            if (m_pElement != null && m_pActiveView != null)
            {
                // Deleting the element and refreshing only the graphics phase clears the sketch
                // without redrawing map features.
                m_pActiveView.GraphicsContainer.DeleteElement(m_pElement);
                m_pElement = null;
                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
            }
        }

        /// <summary>
        /// 移去工具挂在地图控件(绘制后事件)和编辑总线上的事件
        /// </summary>
        public void RemoveMapControlAfterDrawHandler()
        {
            AxMapControl pAxMapControl = m_pMapControl as AxMapControl;
            if (pAxMapControl != null)
                pAxMapControl.OnAfterDraw -= new IMapControlEvents2_Ax_OnAfterDrawEventHandler(pAxMapControl_OnAfterDraw);
            if (m_CurEditorBus != null)
                m_CurEditorBus.OnEditedFeatureChanged -= new EditedFeatureChangedEventHandler(m_CurEditorBus_OnEditedFeatureChanged);
        }

        /// <summary>
        /// 地图重绘后, 在前景中重画结点跟踪器
        /// </summary>
        protected void pAxMapControl_OnAfterDraw(object sender, IMapControlEvents2_OnAfterDrawEvent e)
        {
            // The tracker is drawn only in the foreground phase so its handles are not covered by
            // layers or graphics.
            if (e.viewDrawPhase != (int)esriViewDrawPhase.esriViewForeground)
                return;
            // After TurnOffTrackerHandler both references are null, so nothing is drawn.
            if (m_pSelectionTracker != null && m_pElement != null && m_pSelectionTracker.ShowHandles)
                m_pSelectionTracker.Draw(m_pActiveView.ScreenDisplay, 0, esriTrackerStyle.esriTrackerDominant);
        }

        #endregion

        #region 几何计算

        /// <summary>
        /// 检查并修正要保存的图形: 线、面的Z置0并拓扑简化; 空图形或简化后为空时抛出异常
        /// </summary>
        protected void ValidateGeometry(IGeometry pGeometry)
        {
            if (pGeometry == null || pGeometry.IsEmpty)
                throw new ArgumentException("图形为空!");
            // Points and other geometry types only pass the null/empty check and are left
            // unchanged.
            if (pGeometry is IPolygon || pGeometry is IPolyline)
            {
                (pGeometry as IZAware).ZAware = true;
                (pGeometry as IZ).SetConstantZ(0d);
                // Changes apply to the caller's object in place; IsKnownSimple is reset first so
                // Simplify re-examines the shape rather than trusting an earlier simple flag.
                ITopologicalOperator2 pTopologicalOperator = pGeometry as ITopologicalOperator2;
                pTopologicalOperator.IsKnownSimple = false;
                pTopologicalOperator.Simplify();
                // Simplify can empty a shape, e.g. a polygon left with fewer than three distinct
                // vertices, which is then rejected.
                if (pGeometry.IsEmpty)
                    throw new ArgumentException("图形无效(结点过少或自相交)!");
            }
        }

        /// <summary>
        /// 两个图形间的最短距离(点在面内为0)
        /// </summary>
        protected double GetDistenceBetweenTwoGeo(IGeometry pGeometry1, IGeometry pGeometry2)
        {
            // Zero whenever the two shapes touch or overlap; pGeometry1 must support
            // IProximityOperator.
            return (pGeometry1 as IProximityOperator).ReturnDistance(pGeometry2);
        }

        /// <summary>
        /// 点到面边界的距离
        /// </summary>
        protected double GetDistanceToBoundary(IPolygon pPolygon, IPoint pPoint)
        {
            // Measuring to the outline, unlike GetDistenceBetweenTwoGeo, gives a positive distance
            // for a point inside the polygon, which is what nearness to an edge needs.
            IProximityOperator pBoundary = (pPolygon as ITopologicalOperator).Boundary as IProximityOperator;
            return pBoundary.ReturnDistance(pPoint);
        }

        #endregion

        #region 编辑总线及属性面板消息

        /// <summary>
        /// 其他编辑组件改变了编辑要素
        /// </summary>
        public virtual void m_CurEditorBus_OnEditedFeatureChanged(IEditorComponent CurEditorComponent, IFeature pNewFeat, IFeature pOldFeat, EnumFeatureSelectedState eEnumFeatureSelectedState)
        {
            // The bus never delivers a tool's own message here, so this tracks features changed by
            // other components; overrides that skip the base call lose this tracking.
            m_pFeature = pNewFeat;
        }

        /// <summary>
        /// 属性面板添加结点, 由具体编辑命令处理
        /// </summary>
        public virtual void CurGeoPropEditUI_OnGeoPropAddVertexNode(IPoint pNewPoint, int NewVertexIndex)
        {
        }

        /// <summary>
        /// 属性面板删除结点, 由具体编辑命令处理
        /// </summary>
        public virtual void CurGeoPropEditUI_OnGeoPropDeleteVertextNode(IPoint pOldPoint, int OldVertexIndex)
        {
        }

        /// <summary>
        /// 属性面板修改结点, 由具体编辑命令处理
        /// </summary>
        public virtual void CurGeoPropEditUI_OnGeoPropModifyVertxNode(IPoint pNewPoint, int VertexIndex)
        {
        }

        /// <summary>
        /// 属性面板插入结点, 由具体编辑命令处理
        /// </summary>
        public virtual void CurGeoPropEditUI_OnGeoPropInsertVertexNode(IPoint pNewPoint, int NewVertexIndex)
        {
        }

        /// <summary>
        /// 属性面板选中结点, 由具体编辑命令处理
        /// </summary>
        public virtual void CurGeoPropEditUI_OnGeoPropSelectVertexNode(int SelectVertexIndex)
        {
        }

        /// <summary>
        /// 属性面板按长度、坡度、方位角延伸结束, 由具体编辑命令处理
        /// </summary>
        protected virtual void CurGeoPropEditUI_OnExtendAspectAzimuthLenFinished(double ExtendLength, double GradeValue, double AzimuthValue)
        {
        }

        #endregion
    }
}
