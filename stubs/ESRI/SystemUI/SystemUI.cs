// Stand-in for ArcGIS Engine (ESRI.ArcGIS.SystemUI): the tool interface. A tool set as
// AxMapControl.CurrentTool receives the control's mouse and key events (pixel positions of the control,
// ArcGIS button and shift codes) and gives the control its cursor.
namespace ESRI.ArcGIS.SystemUI
{
    /// <summary>
    /// A tool of the map control. Buttons: 1 left, 2 right, 4 middle; shift: 1 Shift, 2 Ctrl, 4 Alt;
    /// x, y in pixels of the control; keyCode a Windows virtual-key code (13 Enter, 27 Esc).
    /// </summary>
    public interface ITool
    {
        /// <summary>Handle of the cursor to show over the control (0: the control's default).</summary>
        int Cursor { get; }
        void OnMouseDown(int button, int shift, int x, int y);
        void OnMouseMove(int button, int shift, int x, int y);
        void OnMouseUp(int button, int shift, int x, int y);
        void OnDblClick();
        void OnKeyDown(int keyCode, int shift);
        void OnKeyUp(int keyCode, int shift);
        /// <summary>Right click: true when the tool showed its own menu.</summary>
        bool OnContextMenu(int x, int y);
        /// <summary>Called when another tool replaces this one; false keeps this tool current.</summary>
        bool Deactivate();
    }
}
