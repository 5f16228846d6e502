/*
 * Tracks which coal seam and feature layer the main map window is editing. It opens a seam's
 * layers by calling into that window through reflection and redraws its map on request; EditorBus
 * creates one per map control.
 */
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.EditorFramework
{
    /// <summary>
    /// 编辑控制器: 主地图窗口当前编辑的煤层与图层, 打开煤层图层, 刷新地图
    /// </summary>
    public class EditorControllerUI
    {
        private AxMapControl m_pAxMapControl = null;
        /// <summary>
        /// 创建编辑总线的主地图窗口
        /// </summary>
        private Form m_pfrmMapMain = null;
        /// <summary>
        /// Stays "" until OpenCoalSeamMapLayers finishes without throwing; a failed open leaves the
        /// previous code in place.
        /// </summary>
        private string m_strCurEditedCoalSeamCode = "";
        private IFeatureLayer m_pCurEditedFeatLayer = null;

        public EditorControllerUI(AxMapControl pAxMapControl, Form pfrmMapMain)
        {
            m_pAxMapControl = pAxMapControl;
            m_pfrmMapMain = pfrmMapMain;
        }

        /// <summary>
        /// 当前编辑(地图上已打开)的煤层编码, 未打开为""
        /// </summary>
        public string CurEditedCoalSeamCode
        {
            get { return m_strCurEditedCoalSeamCode; }
        }

        /// <summary>
        /// 当前编辑的图层
        /// </summary>
        public IFeatureLayer CurEditedFeatLayer
        {
            get { return m_pCurEditedFeatLayer; }
            set { m_pCurEditedFeatLayer = value; }
        }

        /// <summary>
        /// 在主地图窗口中打开煤层的图层(调用主窗口的 OpenCoalSeamMapLayers(string))
        /// </summary>
        /// <param name="strCoalSeamCode">煤层编码</param>
        /// <param name="strMineCode">矿井编码, 单矿井时为""</param>
        public void OpenCoalSeamMapLayers(string strCoalSeamCode, string strMineCode)
        {
            // Matches only a public instance method taking exactly one string parameter.
            MethodInfo pMethod = m_pfrmMapMain.GetType().GetMethod("OpenCoalSeamMapLayers", new Type[] { typeof(string) });
            if (pMethod == null)
                throw new MissingMethodException(m_pfrmMapMain.GetType().FullName, "OpenCoalSeamMapLayers");
            try
            {
                pMethod.Invoke(m_pfrmMapMain, new object[] { strCoalSeamCode });
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the window's own exception with its original stack trace instead of the
                // reflection wrapper.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
            m_strCurEditedCoalSeamCode = strCoalSeamCode;
        }

        /// <summary>
        /// 对主地图执行控制操作
        /// </summary>
        public void DoEitorControl(EnumEditorControlOperation eOperation)
        {
            // Map is read on each call, so a map replaced on the control is still the one
            // refreshed.
            IActiveView pActiveView = m_pAxMapControl.Map as IActiveView;
            switch (eOperation)
            {
                case EnumEditorControlOperation.UpDateActiveView:
                    //只重绘地理要素
                    pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);
                    break;
                // Full refresh after clearing, so selection highlighting disappears too.
                case EnumEditorControlOperation.eEditDataRefrenceLayerChange:
                    //图层要素已被重建, 原选择集作废
                    m_pAxMapControl.Map.ClearSelection();
                    pActiveView.Refresh();
                    break;
                // These three values do the same full redraw; an integer outside the enum cast to
                // it matches no case and does nothing.
                case EnumEditorControlOperation.RefreshMap:
                case EnumEditorControlOperation.RefreshMapView:
                case EnumEditorControlOperation.Enorcop_RefreshMainMap:
                    pActiveView.Refresh();
                    break;
            }
        }
    }
}
