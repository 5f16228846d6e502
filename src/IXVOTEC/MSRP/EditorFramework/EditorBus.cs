/*
 * Holds the editing context of one main map control. The constructor builds its editor controller
 * and snapping settings around that control. The read-write properties carry the current command's
 * geometry, layer and selection state between editing tools. RaiseEditedFeatureChanged relays
 * feature-change messages to every subscribed component except the one that sent it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.EditorFramework
{
    /// <summary>
    /// 编辑总线, 由主地图窗口在其地图控件上创建.
    /// 消息只发给发送者以外的编辑组件
    /// </summary>
    public class EditorBus : IEditorBus
    {
        private AxMapControl m_pAxMapControl = null;
        private EditorControllerUI m_pEditorControllerUI = null;
        private ISnappingUIControl m_pSnappingUIControl = null;

        private IGeometry m_pCurCmdEditedGeometry = null;
        private EnumFeatureSelectedState m_eCurCmdFeatureSelectedState = EnumFeatureSelectedState.UnSelectedState;
        private IFeatureLayer m_pCurCmdEditedFeatureLayer = null;

        /// <param name="pAxMapControl">主窗口的地图控件</param>
        /// <param name="pfrmMapMain">主地图窗口</param>
        public EditorBus(AxMapControl pAxMapControl, Form pfrmMapMain)
        {
            m_pAxMapControl = pAxMapControl;
            // Both helpers get this same map control, so snapping and refreshing act on the map
            // this bus was created for.
            m_pEditorControllerUI = new EditorControllerUI(pAxMapControl, pfrmMapMain);
            m_pSnappingUIControl = new EditorSnappingUIControl(pAxMapControl);
        }

        #region 属性

        public EditorControllerUI CurEditorControllerUI
        {
            get { return m_pEditorControllerUI; }
        }

        public AxMapControl CurEditMapCtrl
        {
            get { return m_pAxMapControl; }
        }

        public ISnappingUIControl CurSnappingUIControl
        {
            get { return m_pSnappingUIControl; }
        }

        public IGeometry CurCmdEditedGeometry
        {
            get { return m_pCurCmdEditedGeometry; }
            set { m_pCurCmdEditedGeometry = value; }
        }

        public EnumFeatureSelectedState CurCmdFeatureSelectedState
        {
            get { return m_eCurCmdFeatureSelectedState; }
            set { m_eCurCmdFeatureSelectedState = value; }
        }

        /// <summary>
        /// EditorCmdToolBase.OnCreate writes this each time a tool is created.
        /// </summary>
        public IFeatureLayer CurCmdEditedFeatureLayer
        {
            get { return m_pCurCmdEditedFeatureLayer; }
            set { m_pCurCmdEditedFeatureLayer = value; }
        }

        #endregion

        #region 事件

        public event EditedFeatureChangedEventHandler OnEditedFeatureChanged;

        /// <summary>
        /// 要素选中状态改变, 同时记下当前命令的选中状态
        /// </summary>
        public void RaiseEditedFeatureChanged(IEditorComponent pSender, IFeature pNewFeat, IFeature pOldFeat, EnumFeatureSelectedState eEnumFeatureSelectedState)
        {
            // Stored before dispatch so handlers that read CurCmdFeatureSelectedState already see
            // the new state.
            m_eCurCmdFeatureSelectedState = eEnumFeatureSelectedState;
            // Handlers run in subscription order from a snapshot list, so one that unsubscribes
            // during the call does not disturb this loop.
            foreach (EditedFeatureChangedEventHandler pHandler in GetReceivers(OnEditedFeatureChanged, pSender))
                pHandler(pSender, pNewFeat, pOldFeat, eEnumFeatureSelectedState);
        }

        // 以下消息没有接收者(编辑组件只接收要素选中状态改变)

        public void RaiseEditedFeatureDeleted(IEditorComponent pSender, IFeature pFeature)
        {
        }

        public void RaiseEditEntityFeatureCreated(IEditorComponent pSender, IFeature pFeature)
        {
        }

        public void RaiseModifyGeometry(IEditorComponent pSender, IFeature pFeature, IGeometry pNewGeometry)
        {
        }

        public void RaiseAddVertexNode(IEditorComponent pSender, IPoint pPoint, int VertexIndex)
        {
        }

        public void RaiseInsertVertexNode(IEditorComponent pSender, IPoint pPoint, int VertexIndex)
        {
        }

        public void RaiseDeleteVertexNode(IEditorComponent pSender, IPoint pPoint, int VertexIndex)
        {
        }

        public void RaiseModifyVertexNode(IEditorComponent pSender, IPoint pPoint, int VertexIndex)
        {
        }

        public void RaiseSelectVertexNode(IEditorComponent pSender, int SelectVertexIndex)
        {
        }

        /// <summary>
        /// 事件的接收者中去掉发送者本身
        /// </summary>
        private static List<T> GetReceivers<T>(T pEvent, IEditorComponent pSender) where T : class
        {
            List<T> lstReceivers = new List<T>();
            Delegate pDelegate = pEvent as Delegate;
            // The event field is null when nobody has subscribed; the result is then an empty
            // list.
            if (pDelegate == null)
                return lstReceivers;
            foreach (Delegate pOne in pDelegate.GetInvocationList())
            {
                // A handler is skipped when its target object is the sender, so a tool that
                // subscribed an instance method never hears its own message; static handlers (null
                // target) and calls with a null sender are never filtered.
                if (pSender != null && object.ReferenceEquals(pOne.Target, pSender))
                    continue;
                // pOne comes from the event's own invocation list, so the cast back to T does not
                // yield null here.
                lstReceivers.Add(pOne as T);
            }
            return lstReceivers;
        }

        #endregion
    }
}
