/*
 * Contract between a main map window and its editing tools. The window's bus exposes the shared
 * controller, map control and snapping settings, and carries the current command's state in
 * read-write properties. It takes messages through Raise methods whose first argument names the
 * sending component.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.EditorFramework
{
    /// <summary>
    /// 编辑要素改变
    /// </summary>
    public delegate void EditedFeatureChangedEventHandler(IEditorComponent CurEditorComponent, IFeature pNewFeat, IFeature pOldFeat, EnumFeatureSelectedState eEnumFeatureSelectedState);

    /// <summary>
    /// 编辑总线: 主地图窗口的编辑控制器、地图控件、捕捉环境, 以及编辑命令之间的消息
    /// </summary>
    public interface IEditorBus
    {
        /// <summary>
        /// 编辑控制器(当前煤层、打开煤层图层、刷新地图)
        /// </summary>
        EditorControllerUI CurEditorControllerUI { get; }
        /// <summary>
        /// 主窗口的地图控件
        /// </summary>
        AxMapControl CurEditMapCtrl { get; }
        /// <summary>
        /// 捕捉设置
        /// </summary>
        ISnappingUIControl CurSnappingUIControl { get; }

        /// <summary>
        /// 当前编辑命令正在编辑的图形
        /// </summary>
        IGeometry CurCmdEditedGeometry { get; set; }
        /// <summary>
        /// 当前编辑命令中要素的选中状态
        /// </summary>
        EnumFeatureSelectedState CurCmdFeatureSelectedState { get; set; }
        /// <summary>
        /// 当前编辑命令所编辑的图层
        /// </summary>
        IFeatureLayer CurCmdEditedFeatureLayer { get; set; }

        /// <summary>
        /// Receives messages from RaiseEditedFeatureChanged; in EditorBus a subscriber whose target
        /// is the sender is not called.
        /// </summary>
        event EditedFeatureChangedEventHandler OnEditedFeatureChanged;

        /// <summary>
        /// EditorBus also stores the state argument in CurCmdFeatureSelectedState before notifying.
        /// </summary>
        void RaiseEditedFeatureChanged(IEditorComponent pSender, IFeature pNewFeat, IFeature pOldFeat, EnumFeatureSelectedState eEnumFeatureSelectedState);
        void RaiseEditedFeatureDeleted(IEditorComponent pSender, IFeature pFeature);
        void RaiseEditEntityFeatureCreated(IEditorComponent pSender, IFeature pFeature);
        void RaiseModifyGeometry(IEditorComponent pSender, IFeature pFeature, IGeometry pNewGeometry);
        void RaiseAddVertexNode(IEditorComponent pSender, IPoint pPoint, int VertexIndex);
        void RaiseInsertVertexNode(IEditorComponent pSender, IPoint pPoint, int VertexIndex);
        void RaiseDeleteVertexNode(IEditorComponent pSender, IPoint pPoint, int VertexIndex);
        void RaiseModifyVertexNode(IEditorComponent pSender, IPoint pPoint, int VertexIndex);
        void RaiseSelectVertexNode(IEditorComponent pSender, int SelectVertexIndex);
    }
}
