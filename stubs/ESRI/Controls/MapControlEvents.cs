// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls): the event arguments and handler of the map
// control's after-draw event, as the ActiveX wrapper (AxMapControl) declares them.
namespace ESRI.ArcGIS.Controls
{
    /// <summary>Arguments of AxMapControl.OnAfterDraw: the phase just drawn.</summary>
    public class IMapControlEvents2_OnAfterDrawEvent
    {
        /// <summary>The phase just drawn, an esriViewDrawPhase value.</summary>
        public int viewDrawPhase;

        public IMapControlEvents2_OnAfterDrawEvent(int viewDrawPhase)
        {
            this.viewDrawPhase = viewDrawPhase;
        }
    }

    public delegate void IMapControlEvents2_Ax_OnAfterDrawEventHandler(object sender, IMapControlEvents2_OnAfterDrawEvent e);
}
