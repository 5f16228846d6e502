/*
 * Gives one shared access point to the configured spatial database and to finding map layers by
 * name. The workspace is opened on first use from the Data Source entry of MSRPBaseConfig's
 * connection string, and is then reused. The static lookups scan a map's layers for the first
 * layer of the wanted kind whose name matches without regard to case.
 * FindFeatureLayerByNameFromMap and FindRasterLayerByNameFromMap differ only in the kind of layer
 * they accept.
 */
using System;
using System.Data.Common;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.MSRPCommonSupportLib
{
    /// <summary>
    /// 空间数据库管理: 系统配置的数据库上的工作空间, 以及按名称在地图中查找图层
    /// </summary>
    public class SdeGDBManager
    {
        private static SdeGDBManager m_Instance;

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static SdeGDBManager Instance
        {
            get
            {
                // The instance is created on first access and then kept. The constructor is
                // private, so this property is the only way to get an instance.
                if (m_Instance == null) m_Instance = new SdeGDBManager();
                return m_Instance;
            }
        }

        private IWorkspace m_pCurSdeWorkspace = null;

        private SdeGDBManager()
        {
        }

        /// <summary>
        /// 当前工作空间: 第一次使用时打开 MSRPBaseConfig.Instance.MSRPDBConnString 所指的数据库文件
        /// </summary>
        public IWorkspace CurSdeWorkspace
        {
            get
            {
                // The field is set only after OpenFromFile returns, so if opening throws, the next
                // access tries again.
                if (m_pCurSdeWorkspace == null)
                {
                    string strDbFilePath = GetDbFilePath(MSRPBaseConfig.Instance.MSRPDBConnString);
                    // An empty path means the setting is missing, is empty, or has no Data Source
                    // entry; see GetDbFilePath.
                    if (strDbFilePath == "")
                    {
                        throw new InvalidOperationException("程序配置文件中没有数据库连接(MSRPDB)!");
                    }
                    IWorkspaceFactory pWorkspaceFactory = new SdeWorkspaceFactoryClass();
                    m_pCurSdeWorkspace = pWorkspaceFactory.OpenFromFile(strDbFilePath, 0);
                }
                return m_pCurSdeWorkspace;
            }
        }

        /// <summary>
        /// 从连接串 "Data Source=路径" 中取出数据库文件路径
        /// </summary>
        private static string GetDbFilePath(string strConnString)
        {
            if (string.IsNullOrEmpty(strConnString)) return "";
            DbConnectionStringBuilder pBuilder = new DbConnectionStringBuilder();
            pBuilder.ConnectionString = strConnString;
            object objDataSource;
            // Key lookup in DbConnectionStringBuilder ignores case, so a key written as "data
            // source" also matches. Spaces around the value are trimmed.
            if (!pBuilder.TryGetValue("Data Source", out objDataSource) || objDataSource == null) return "";
            return objDataSource.ToString().Trim();
        }

        /// <summary>
        /// 按图层名称在地图中查找矢量图层, 找不到返回null
        /// </summary>
        /// <param name="pMap">地图</param>
        /// <param name="strLayerName">图层名称(ZipClassName.GetLayerFullName得到的全名)</param>
        public static IFeatureLayer FindFeatureLayerByNameFromMap(IMap pMap, string strLayerName)
        {
            return FindLayerByNameFromMap(pMap, strLayerName, true) as IFeatureLayer;
        }

        /// <summary>
        /// 按图层名称在地图中查找栅格图层, 找不到返回null
        /// </summary>
        /// <param name="pMap">地图</param>
        /// <param name="strLayerName">图层名称(ZipClassName.GetLayerFullName得到的全名)</param>
        public static IRasterLayer FindRasterLayerByNameFromMap(IMap pMap, string strLayerName)
        {
            return FindLayerByNameFromMap(pMap, strLayerName, false) as IRasterLayer;
        }

        /// <summary>
        /// 按名称(不区分大小写)查找第一个同类图层
        /// </summary>
        private static ILayer FindLayerByNameFromMap(IMap pMap, string strLayerName, bool bIsFeatureLayer)
        {
            if (pMap == null || string.IsNullOrEmpty(strLayerName)) return null;
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                ILayer pLayer = pMap.get_Layer(i);
                if (pLayer == null) continue;
                // A layer of the other kind with the same name is skipped, so a feature layer and
                // a raster layer may share a name without clashing.
                if (bIsFeatureLayer && !(pLayer is IFeatureLayer)) continue;
                if (!bIsFeatureLayer && !(pLayer is IRasterLayer)) continue;
                // Only the layers the map indexes from 0 to LayerCount-1 are checked, and the
                // first match in that order is returned.
                if (string.Equals(pLayer.Name, strLayerName, StringComparison.OrdinalIgnoreCase))
                {
                    return pLayer;
                }
            }
            return null;
        }
    }
}
