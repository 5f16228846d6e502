/*
 * Abstract base for map tools. The host calls OnCreate with the map control, which stores the
 * control and its current map for subclasses. Every ITool member is virtual with a no-op or
 * default result, so a subclass overrides only the events it handles. The two protected fields
 * stay null until OnCreate has run.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;

namespace IXVOTEC.MSRP.BaseCommandAndTool
{
    /// <summary>
    /// 地图工具基类: 作为地图控件的当前工具(ITool),
    /// OnCreate时记住地图控件及其地图, 鼠标键盘事件及光标由子类覆盖
    /// </summary>
    public abstract class BaseTool : ITool
    {
        /// <summary>
        /// 工具所在的地图控件(AxMapControl)
        /// </summary>
        protected Control m_pMapControl = null;
        /// <summary>
        /// 地图控件当前的地图
        /// </summary>
        protected IMap m_pMap = null;

        /// <summary>
        /// 创建工具, hook为地图控件
        /// </summary>
        public virtual void OnCreate(object hook)
        {
            // Any hook other than an AxMapControl throws ArgumentException, instead of leaving the
            // fields null.
            AxMapControl pAxMapControl = hook as AxMapControl;
            if (pAxMapControl == null)
                throw new ArgumentException("工具只能创建在地图控件上!", "hook");
            m_pMapControl = pAxMapControl;
            // The map is read once here. If the control later gets a different map, this field is
            // not refreshed.
            m_pMap = pAxMapControl.Map;
        }

        #region ITool

        /// <summary>
        /// 光标句柄, 0为地图控件默认光标
        /// </summary>
        public virtual int Cursor
        {
            // A handle of 0 makes the map control use its default cursor. Subclasses return a
            // cursor handle to change it.
            get { return 0; }
        }

        public virtual void OnMouseDown(int button, int shift, int x, int y)
        {
        }

        public virtual void OnMouseMove(int button, int shift, int x, int y)
        {
        }

        public virtual void OnMouseUp(int button, int shift, int x, int y)
        {
        }

        public virtual void OnDblClick()
        {
        }

        public virtual void OnKeyDown(int keyCode, int shift)
        {
        }

        public virtual void OnKeyUp(int keyCode, int shift)
        {
        }

        public virtual bool OnContextMenu(int x, int y)
        {
            return false;
        }

        /// <summary>
        /// 工具失去当前状态, 返回true表示允许切换
        /// </summary>
        public virtual bool Deactivate()
        {
            // Returning false keeps the tool active and blocks switching to another tool.
            return true;
        }

        #endregion
    }
}
