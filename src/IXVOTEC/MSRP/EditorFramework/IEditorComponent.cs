namespace IXVOTEC.MSRP.EditorFramework
{
    /// <summary>
    /// 编辑组件: 通过编辑总线收发编辑消息的对象(编辑命令、编辑面板等)
    /// </summary>
    public interface IEditorComponent
    {
    }
}
