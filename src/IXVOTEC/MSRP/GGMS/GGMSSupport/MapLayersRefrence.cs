/*
 * Opens every map layer of one coal seam from the current SDE workspace and keeps them in static
 * dictionaries, one per layer kind, keyed by seam code, so other code can reach a seam's layer
 * without searching the map. OpenCoalSeamLayers is the method here that fills them. For a seam not
 * yet cached, it builds each layer name with ZipClassName.GetLayerFullName and opens the layer
 * through OpenFeatureLayer or OpenRasterLayer. It records the result in the matching dictionary,
 * null on failure, and appends only the opened layers to the list it caches and returns. The
 * ground-surface raster is one shared layer, not a per-seam entry, and all state is static for the
 * life of the process.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.GGMS.GGMSSupport
{
    /// <summary>
    /// 瓦斯地质图层引用
    /// 按煤层编码保存主窗口为该煤层打开的各图层; 数据库中没有的图层其值为null.
    /// 图层名称(ILayer.Name)为 ZipClassName.GetLayerFullName 得到的全名, 与在地图中按名称查找的图层一致.
    /// </summary>
    public static class MapLayersRefrence
    {
        #region 矢量图层

        /// <summary>
        /// Each dictionary maps a seam code to that seam's opened layer. A key exists once the seam
        /// has been opened, and its value is null when the class could not be opened, so readers
        /// must check both the key and the value.
        /// </summary>
        private static Dictionary<string, IFeatureLayer> m_DicCoalSampleFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicPressureBoreFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicContentBoreFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicObrtAcidFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicGGMSSymbolFeatureLayer = new Dictionary<string, IFeatureLayer>();
        /// <summary>
        /// Backing store for both DicGeoCellTopFeatureLayer and DicGeoCellFeatureLayer, filled from
        /// the GeologyUnit class.
        /// </summary>
        private static Dictionary<string, IFeatureLayer> m_DicGeoCellFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicTetocLineFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicTectocPolygonFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicEffectAreaFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicMineBorederFeaturelLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicPumpAreaFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicProtectedAreaFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicGolfFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicAreaDngRsltFeaturelLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicCH4PFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicCH4CFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicCH4RFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicCoalThickIsoLineFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicSoftLayerIsoLineFeatureLayer = new Dictionary<string, IFeatureLayer>();
        private static Dictionary<string, IFeatureLayer> m_DicCoalThickPointFeatureLayer = new Dictionary<string, IFeatureLayer>();

        /// <summary>
        /// 煤样点图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicCoalSampleFeatureLayer
        {
            // Each property hands out the live dictionary itself. Entries that callers write or
            // remove are seen by every other reader, but they do not touch the per-seam layer list
            // cached in m_DicCoalSeamLayers.
            get { return m_DicCoalSampleFeatureLayer; }
        }

        /// <summary>
        /// 测压钻孔图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicPressureBoreFeatureLayer
        {
            get { return m_DicPressureBoreFeatureLayer; }
        }

        /// <summary>
        /// 瓦斯含量测定钻孔图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicContentBoreFeatureLayer
        {
            get { return m_DicContentBoreFeatureLayer; }
        }

        /// <summary>
        /// 突出事故点图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicObrtAcidFeatureLayer
        {
            get { return m_DicObrtAcidFeatureLayer; }
        }

        /// <summary>
        /// 瓦斯地质符号图层(注记)
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicGGMSSymbolFeatureLayer
        {
            get { return m_DicGGMSSymbolFeatureLayer; }
        }

        /// <summary>
        /// 地质单元图层(煤层顶板的地质单元)
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicGeoCellTopFeatureLayer
        {
            get { return m_DicGeoCellFeatureLayer; }
        }

        /// <summary>
        /// 地质单元图层, 与DicGeoCellTopFeatureLayer为同一图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicGeoCellFeatureLayer
        {
            get { return m_DicGeoCellFeatureLayer; }
        }

        /// <summary>
        /// 构造线(断层)图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicTetocLineFeatureLayer
        {
            get { return m_DicTetocLineFeatureLayer; }
        }

        /// <summary>
        /// 构造面(陷落柱等)图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicTectocPolygonFeatureLayer
        {
            get { return m_DicTectocPolygonFeatureLayer; }
        }

        /// <summary>
        /// 构造影响区图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicEffectAreaFeatureLayer
        {
            get { return m_DicEffectAreaFeatureLayer; }
        }

        /// <summary>
        /// 矿井边界图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicMineBorederFeaturelLayer
        {
            get { return m_DicMineBorederFeaturelLayer; }
        }

        /// <summary>
        /// 抽放区域图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicPumpAreaFeatureLayer
        {
            get { return m_DicPumpAreaFeatureLayer; }
        }

        /// <summary>
        /// 保护层开采卸压区图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicProtectedAreaFeatureLayer
        {
            get { return m_DicProtectedAreaFeatureLayer; }
        }

        /// <summary>
        /// 采空区图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicGolfFeatureLayer
        {
            get { return m_DicGolfFeatureLayer; }
        }

        /// <summary>
        /// 区域突出危险性预测结果图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicAreaDngRsltFeaturelLayer
        {
            get { return m_DicAreaDngRsltFeaturelLayer; }
        }

        /// <summary>
        /// 瓦斯压力等值线图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicCH4PFeatureLayer
        {
            get { return m_DicCH4PFeatureLayer; }
        }

        /// <summary>
        /// 瓦斯含量等值线图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicCH4CFeatureLayer
        {
            get { return m_DicCH4CFeatureLayer; }
        }

        /// <summary>
        /// 瓦斯涌出量等值线图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicCH4RFeatureLayer
        {
            get { return m_DicCH4RFeatureLayer; }
        }

        /// <summary>
        /// 煤厚等值线图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicCoalThickIsoLineFeatureLayer
        {
            get { return m_DicCoalThickIsoLineFeatureLayer; }
        }

        /// <summary>
        /// 软分层厚度等值线图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicSoftLayerIsoLineFeatureLayer
        {
            get { return m_DicSoftLayerIsoLineFeatureLayer; }
        }

        /// <summary>
        /// 煤厚点图层
        /// </summary>
        public static Dictionary<string, IFeatureLayer> DicCoalThickPointFeatureLayer
        {
            get { return m_DicCoalThickPointFeatureLayer; }
        }

        #endregion

        #region 栅格图层

        /// <summary>
        /// Filled the same way as the feature dictionaries: one key per opened seam, with a null
        /// value when the raster dataset failed to open.
        /// </summary>
        private static Dictionary<string, IRasterLayer> m_DicCSBRRasterLayer = new Dictionary<string, IRasterLayer>();
        private static Dictionary<string, IRasterLayer> m_DicDepthRaterLayer = new Dictionary<string, IRasterLayer>();
        /// <summary>
        /// Its name is built with the code of the first seam that reaches OpenCoalSeamLayers while
        /// this is null; every later seam reuses that same layer object.
        /// </summary>
        private static IRasterLayer m_pRSURFRasterLayer = null;

        /// <summary>
        /// 煤层底板标高栅格图层
        /// </summary>
        public static Dictionary<string, IRasterLayer> DicCSBRRasterLayer
        {
            get { return m_DicCSBRRasterLayer; }
        }

        /// <summary>
        /// 煤层埋深栅格图层
        /// </summary>
        public static Dictionary<string, IRasterLayer> DicDepthRaterLayer
        {
            get { return m_DicDepthRaterLayer; }
        }

        /// <summary>
        /// 地表标高栅格图层(全部煤层共用)
        /// </summary>
        public static IRasterLayer RSURFRasterLayer
        {
            // Null until a seam has been opened and the ground raster opened successfully.
            get { return m_pRSURFRasterLayer; }
        }

        #endregion

        #region 打开煤层图层

        /// <summary>
        /// 已打开煤层的图层列表, 按绘制顺序(自下而上)
        /// </summary>
        private static Dictionary<string, List<ILayer>> m_DicCoalSeamLayers = new Dictionary<string, List<ILayer>>();

        /// <summary>
        /// 打开煤层的全部图层并存入各图层字典(已打开的煤层直接返回).
        /// 返回该煤层在地图中显示的图层, 按绘制顺序自下而上: 栅格, 面, 线, 点, 注记.
        /// </summary>
        /// <param name="strCoalSeamCode">煤层编码</param>
        public static List<ILayer> OpenCoalSeamLayers(string strCoalSeamCode)
        {
            List<ILayer> lstLayers = null;
            // A seam is built only once. A cached seam returns the same list instance, so callers
            // that change the list change the cache, and layers that failed before are not
            // retried.
            if (m_DicCoalSeamLayers.TryGetValue(strCoalSeamCode, out lstLayers)) return lstLayers;

            // Read once per build. If it is null or does not support the interface cast below,
            // each open throws inside its own try, is logged, and yields null.
            IWorkspace pWorkspace = SdeGDBManager.Instance.CurSdeWorkspace;
            lstLayers = new List<ILayer>();

            //地表栅格为全部煤层共用, 只打开一次
            if (m_pRSURFRasterLayer == null)
            {
                // On failure this stays null, so the next newly opened seam tries again.
                m_pRSURFRasterLayer = OpenRasterLayer(pWorkspace, ZipClassName.GetLayerFullName(EnumLayerName.GroundRaster, strCoalSeamCode, EnumGeometryType.RASTER, EnumLayerDataSetType.GeoDataBase));
            }
            // Added first so it is the lowest entry in draw order. The same layer object goes into
            // every seam's list, and a null here is dropped by AddLayerToList.
            AddLayerToList(lstLayers, (ILayer)m_pRSURFRasterLayer);

            //栅格
            AddLayerToList(lstLayers, (ILayer)OpenRasterLayer(pWorkspace, m_DicCSBRRasterLayer, strCoalSeamCode, EnumLayerName.GeologyRaster));
            // These raster calls need non-null dictionaries, because that overload stores into the
            // dictionary without a null check.
            AddLayerToList(lstLayers, (ILayer)OpenRasterLayer(pWorkspace, m_DicDepthRaterLayer, strCoalSeamCode, EnumLayerName.LayerNameCoalSeamTopFloorDepth));

            //面
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicMineBorederFeaturelLayer, strCoalSeamCode, EnumLayerName.MineBorder, EnumGeometryType.Polygon));
            // Within each group the call order fixes the order in the returned list, so reordering
            // these lines changes which layer draws over which.
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicGeoCellFeatureLayer, strCoalSeamCode, EnumLayerName.GeologyUnit, EnumGeometryType.Polygon));
            // Passing null as the dictionary keeps this layer out of every dictionary; it can be
            // reached only through the returned list.
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, null, strCoalSeamCode, EnumLayerName.LayerNameGasPressureIsoFill, EnumGeometryType.Polygon));
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicAreaDngRsltFeaturelLayer, strCoalSeamCode, EnumLayerName.AreaDangerResult, EnumGeometryType.Polygon));
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicGolfFeatureLayer, strCoalSeamCode, EnumLayerName.Goaf, EnumGeometryType.Polygon));
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicProtectedAreaFeatureLayer, strCoalSeamCode, EnumLayerName.ProtectedArea, EnumGeometryType.Polygon));
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicPumpAreaFeatureLayer, strCoalSeamCode, EnumLayerName.EL_CB02PumpArea, EnumGeometryType.Polygon));
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicEffectAreaFeatureLayer, strCoalSeamCode, EnumLayerName.TectonicEffectArea, EnumGeometryType.Polygon));
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicTectocPolygonFeatureLayer, strCoalSeamCode, EnumLayerName.TectonicPolygon, EnumGeometryType.Polygon));

            //线
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicCoalThickIsoLineFeatureLayer, strCoalSeamCode, EnumLayerName.LayerNameCoalThickIsoline, EnumGeometryType.PolyLine));
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicSoftLayerIsoLineFeatureLayer, strCoalSeamCode, EnumLayerName.LayerNameSoftLayerIsoline, EnumGeometryType.PolyLine));
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicCH4RFeatureLayer, strCoalSeamCode, EnumLayerName.LayerNameGasEmissionIsoline, EnumGeometryType.PolyLine));
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicCH4CFeatureLayer, strCoalSeamCode, EnumLayerName.LayerNameGasContentIsoline, EnumGeometryType.PolyLine));
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicCH4PFeatureLayer, strCoalSeamCode, EnumLayerName.LayerNameGasPressureIsoline, EnumGeometryType.PolyLine));
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicTetocLineFeatureLayer, strCoalSeamCode, EnumLayerName.Tectonic, EnumGeometryType.PolyLine));

            //点
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicCoalThickPointFeatureLayer, strCoalSeamCode, EnumLayerName.CoalThickPoint, EnumGeometryType.Point));
            // Another list-only layer with no dictionary entry, like the gas pressure fill
            // polygons.
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, null, strCoalSeamCode, EnumLayerName.GeologicBoreSampleData, EnumGeometryType.Point));
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicCoalSampleFeatureLayer, strCoalSeamCode, EnumLayerName.CoalSample, EnumGeometryType.Point));
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicContentBoreFeatureLayer, strCoalSeamCode, EnumLayerName.ContentBore, EnumGeometryType.Point));
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicPressureBoreFeatureLayer, strCoalSeamCode, EnumLayerName.PressureBore, EnumGeometryType.Point));
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicObrtAcidFeatureLayer, strCoalSeamCode, EnumLayerName.ObrtAcidPoint, EnumGeometryType.Point));

            //注记
            AddLayerToList(lstLayers, (ILayer)OpenFeatureLayer(pWorkspace, m_DicGGMSSymbolFeatureLayer, strCoalSeamCode, EnumLayerName.GGMSSymbol, EnumGeometryType.Polygon));

            // Cached even when every layer failed; the list, possibly empty, is then returned for
            // this seam on every later call.
            m_DicCoalSeamLayers.Add(strCoalSeamCode, lstLayers);
            return lstLayers;
        }

        /// <summary>
        /// 打开煤层的一个矢量图层并存入图层字典; 数据库中没有该要素类时字典中存null
        /// </summary>
        private static IFeatureLayer OpenFeatureLayer(IWorkspace pWorkspace, Dictionary<string, IFeatureLayer> pDicFeatureLayer, string strCoalSeamCode,
            EnumLayerName eEnumLayerName, EnumGeometryType eEnumGeometryType)
        {
            // The same full name is both the feature class that is opened and the Name given to
            // the layer.
            string strLayerName = ZipClassName.GetLayerFullName(eEnumLayerName, strCoalSeamCode, eEnumGeometryType, EnumLayerDataSetType.GeoDataBase);
            IFeatureLayer pFeatureLayer = null;
            try
            {
                // Throws when the class does not exist or the workspace cannot be cast; both cases
                // land in the catch.
                IFeatureClass pFeatureClass = ((IFeatureWorkspace)pWorkspace).OpenFeatureClass(strLayerName);
                pFeatureLayer = new FeatureLayerClass();
                pFeatureLayer.FeatureClass = pFeatureClass;
                ((ILayer)pFeatureLayer).Name = strLayerName;
            }
            catch (Exception ex)
            {
                // Reset because the layer object may already exist if setting FeatureClass or Name
                // threw after it was created.
                pFeatureLayer = null;
                // Failure is only logged. The caller gets null and goes on with the next layer.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(new ApplicationException("没有打开图层 " + strLayerName, ex));
            }
            // Written with the indexer, so opening again overwrites instead of throwing. Null is
            // stored too, which records that the seam was tried.
            if (pDicFeatureLayer != null) pDicFeatureLayer[strCoalSeamCode] = pFeatureLayer;
            return pFeatureLayer;
        }

        /// <summary>
        /// 打开煤层的一个栅格图层并存入图层字典; 数据库中没有该栅格时字典中存null
        /// </summary>
        private static IRasterLayer OpenRasterLayer(IWorkspace pWorkspace, Dictionary<string, IRasterLayer> pDicRasterLayer, string strCoalSeamCode, EnumLayerName eEnumLayerName)
        {
            // Rasters always use the RASTER geometry type in the name, so callers pass only the
            // layer kind.
            string strLayerName = ZipClassName.GetLayerFullName(eEnumLayerName, strCoalSeamCode, EnumGeometryType.RASTER, EnumLayerDataSetType.GeoDataBase);
            IRasterLayer pRasterLayer = OpenRasterLayer(pWorkspace, strLayerName);
            // Indexer assignment with no null check on the dictionary.
            pDicRasterLayer[strCoalSeamCode] = pRasterLayer;
            return pRasterLayer;
        }

        /// <summary>
        /// 按名称打开栅格图层, 没有时返回null
        /// </summary>
        private static IRasterLayer OpenRasterLayer(IWorkspace pWorkspace, string strLayerName)
        {
            try
            {
                // The cast and the open share the try, so a missing dataset and an unsupported
                // workspace both end in a logged null.
                IRasterDataset pRasterDataset = ((IRasterWorkspaceEx)pWorkspace).OpenRasterDataset(strLayerName);
                IRasterLayer pRasterLayer = new RasterLayerClass();
                // Binds the layer to the dataset; the name is then set to the full name so it
                // matches lookups by name.
                pRasterLayer.CreateFromDataset(pRasterDataset);
                ((ILayer)pRasterLayer).Name = strLayerName;
                return pRasterLayer;
            }
            catch (Exception ex)
            {
                // Logged, and the caller stores the null like a missing feature layer.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(new ApplicationException("没有打开栅格 " + strLayerName, ex));
                return null;
            }
        }

        /// <summary>
        /// 已打开的图层加入列表
        /// </summary>
        private static void AddLayerToList(List<ILayer> lstLayers, ILayer pLayer)
        {
            // Null layers are dropped here, so the returned list can be shorter than the number of
            // open calls, and a position in it does not identify a layer kind.
            if (pLayer != null) lstLayers.Add(pLayer);
        }

        #endregion
    }
}
