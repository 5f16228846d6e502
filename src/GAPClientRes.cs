/*
 * Supplies the toolbar images and map tool cursors as static read-only properties. Every image
 * property goes through one shared helper, which builds a new 16×16 bitmap on each read, so each
 * caller gets its own object to own and dispose. The cursor properties return the framework's
 * shared standard cursor instances, so every read of a cursor property gives back the same object.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 程序的图片和光标资源：工具栏按钮的图片和地图工具的光标。
    /// The images are blank placeholders (a new transparent 16×16 bitmap on each call, as a resource class
    /// hands out a new object each time); the cursors are standard Windows Forms cursors.
    /// </summary>
    internal static class GAPClientRes
    {
        /// <summary>
        /// 空白的占位图片
        /// </summary>
        private static Bitmap NewPlaceholderImage()
        {
            // A bitmap made with only a size is 32bpp ARGB with every pixel zero, so it is fully
            // transparent. Reading the same property twice gives two different objects, so
            // comparing two images by reference never finds a match.
            return new Bitmap(16, 16);
        }

        #region 工具栏图片

        /// <summary>
        /// Each of these is a getter that calls the helper, not a cached field. Assigning 新增 to two
        /// buttons gives each button its own bitmap, and disposing one button's image does not
        /// affect the other.
        /// </summary>
        internal static Bitmap 新增 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 保存1 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 删除 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 取消 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 定位 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 打印预览 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 查询 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 导出 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 表头 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 计算工具 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 退出 { get { return NewPlaceholderImage(); } }
        internal static Bitmap AddSketch { get { return NewPlaceholderImage(); } }
        internal static Bitmap LoadSketch { get { return NewPlaceholderImage(); } }
        internal static Bitmap DeleteSketch { get { return NewPlaceholderImage(); } }
        internal static Bitmap 涌出量预测1 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 掘进工作面预测 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 采煤工作面维护1 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 采区预测1 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 矿井 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 预测结果维护 { get { return NewPlaceholderImage(); } }
        internal static Bitmap 采区维护 { get { return NewPlaceholderImage(); } }

        #endregion

        #region 地图工具光标

        /// <summary>
        /// 一般状态的光标（选点、编辑工具离开图形时）
        /// </summary>
        internal static Cursor wsnormal { get { return Cursors.Default; } }

        /// <summary>
        /// 绘制点、线、面时的光标
        /// </summary>
        internal static Cursor PointLineCousor { get { return Cursors.Cross; } }

        /// <summary>
        /// 移动节点时的光标
        /// </summary>
        internal static Cursor moveico { get { return Cursors.Hand; } }

        /// <summary>
        /// 移动整个图形时的光标
        /// </summary>
        internal static Cursor cui_allMove { get { return Cursors.SizeAll; } }

        #endregion
    }
}
