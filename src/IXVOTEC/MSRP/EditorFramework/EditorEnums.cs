namespace IXVOTEC.MSRP.EditorFramework
{
    /// <summary>
    /// 当前编辑命令中要素的选中状态
    /// </summary>
    public enum EnumFeatureSelectedState
    {
        /// <summary>
        /// 未选中要素
        /// </summary>
        UnSelectedState,
        /// <summary>
        /// 要素整体选中
        /// </summary>
        EditedFeautureSelectedState,
        /// <summary>
        /// 要素结点选中(结点编辑)
        /// </summary>
        VertexSelectedState,
        /// <summary>
        /// 正在新建要素
        /// </summary>
        Newed,
        /// <summary>
        /// 正在修改选中的要素
        /// </summary>
        ModifySelected
    }

    /// <summary>
    /// 编辑控制器对主地图的控制操作
    /// </summary>
    public enum EnumEditorControlOperation
    {
        /// <summary>
        /// 刷新地图
        /// </summary>
        RefreshMap,
        /// <summary>
        /// 刷新地图视图
        /// </summary>
        RefreshMapView,
        /// <summary>
        /// 刷新主地图
        /// </summary>
        Enorcop_RefreshMainMap,
        /// <summary>
        /// 更新当前视图(只重绘地理要素)
        /// </summary>
        UpDateActiveView,
        /// <summary>
        /// 编辑数据所参考的图层内容已改变
        /// </summary>
        eEditDataRefrenceLayerChange
    }
}
