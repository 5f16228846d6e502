// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls): the event arguments and handler of the map
// control's after-draw event, as the ActiveX wrapper (AxMapControl) declares them.
namespace ESRI.ArcGIS.Controls
{
    /// <summary>Arguments of AxMapControl.OnAfterDraw: the display drawn on and the phase just drawn.</summary>
    public class IMapControlEvents2_OnAfterDrawEvent
    {
        /// <summary>The screen display (query it for IDisplay / IScreenDisplay).</summary>
        public object display;
        /// <summary>The phase just drawn, an esriViewDrawPhase value.</summary>
        public int viewDrawPhase;

        public IMapControlEvents2_OnAfterDrawEvent(object display, int viewDrawPhase)
        {
            this.display = display;
            this.viewDrawPhase = viewDrawPhase;
        }
    }

    public delegate void IMapControlEvents2_Ax_OnAfterDrawEventHandler(object sender, IMapControlEvents2_OnAfterDrawEvent e);
}
