/*
 * Answers point queries against TIN surfaces built for one coal seam by
 * GasValuesDirectIsolineBuilder, one TIN for each combination of value type, forecast method and
 * forecast state. GetGasValue asks GetTin, which tries an in-memory dictionary, then a TIN dataset
 * saved in the seam's folder, and only then has the builder create one. Non-null results are
 * cached under the key from GetTinKey. ReLoadTin skips both lookups and rebuilds. The builder is
 * created on first use and shared by all combinations.
 */
using System;
using System.Collections.Generic;

using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 任意点参数值查询: 取直插法等值线制作(GasValuesDirectIsolineBuilder)为该煤层生成并保存的Tin,
    /// 按预测类型、方法、状态求点上的值
    /// </summary>
    public class PointGasValueForecastOperater
    {
        /// <summary>
        /// Tin文件目录, 与GasValuesDirectIsolineBuilder保存Tin的目录相同(其下每个煤层一个子目录)
        /// </summary>
        private String m_strTinFileDir = System.AppDomain.CurrentDomain.BaseDirectory + "Temp\\GasValueDirect\\";
        private String m_strCoalSeamCode = "";
        private GasValuesDirectIsolineBuilder m_pGasValuesDirectIsolineBuilder = null;
        /// <summary>
        /// Keyed by GetTinKey. ReLoadTin can store a null value here, and GetTin treats that as a
        /// miss.
        /// </summary>
        private Dictionary<String, ITin> m_DicTin = new Dictionary<String, ITin>();//缓存Tin的数据

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strCoalSeamCode">煤层编码</param>
        public PointGasValueForecastOperater(String strCoalSeamCode)
        {
            m_strCoalSeamCode = strCoalSeamCode;
        }

        /// <summary>
        /// 点上的参数值: Tin表面在该点的值. Tin依次取缓存、已保存的Tin文件, 都没有时生成(并保存);
        /// 得不到Tin或点在Tin范围外时为0
        /// </summary>
        /// <param name="pPoint">计算点</param>
        /// <param name="eEnumGasValueType">参数类型</param>
        /// <param name="eEnumGAPGasValueForecastState">预测状态</param>
        /// <param name="eEnumGasValueForecastMethod">预测方法</param>
        /// <returns>参数值</returns>
        public double GetGasValue(IPoint pPoint, EnumGasValueType eEnumGasValueType, EnumGAPGasValueForecastState eEnumGAPGasValueForecastState, EnumGasValueForecastMethod eEnumGasValueForecastMethod)
        {
            // Every failure case returns 0 rather than throwing: a null or empty point, no TIN, or
            // a NaN elevation from the surface.
            if (pPoint == null || pPoint.IsEmpty)
                return 0;
            ISurface pSurface = GetTin(eEnumGasValueType, eEnumGAPGasValueForecastState, eEnumGasValueForecastMethod) as ISurface;
            if (pSurface == null)
                return 0;
            // The TIN is queried through ISurface, so the value is the surface height interpolated
            // at the point's X and Y.
            double dblValue = pSurface.GetElevation(pPoint);
            if (double.IsNaN(dblValue))
                return 0;
            return dblValue;
        }

        /// <summary>
        /// 重新生成(并保存)该类型、状态、方法的Tin, 以反映数据的变化
        /// </summary>
        /// <param name="eEnumGasValueType">参数类型</param>
        /// <param name="eEnumGAPGasValueForecastState">预测状态</param>
        /// <param name="eEnumGasValueForecastMethod">预测方法</param>
        public void ReLoadTin(EnumGasValueType eEnumGasValueType, EnumGAPGasValueForecastState eEnumGAPGasValueForecastState, EnumGasValueForecastMethod eEnumGasValueForecastMethod)
        {
            String strTinKey = GetTinKey(eEnumGasValueType, eEnumGAPGasValueForecastState, eEnumGasValueForecastMethod);
            //生成失败时为null, 下次取值时再生成
            m_DicTin[strTinKey] = CurGasValuesDirectIsolineBuilder.CreateTin(eEnumGasValueType, eEnumGasValueForecastMethod, eEnumGAPGasValueForecastState);
        }

        /// <summary>
        /// 等值线制作对象, 第一次使用时创建
        /// </summary>
        private GasValuesDirectIsolineBuilder CurGasValuesDirectIsolineBuilder
        {
            get
            {
                if (m_pGasValuesDirectIsolineBuilder == null)
                    m_pGasValuesDirectIsolineBuilder = new GasValuesDirectIsolineBuilder(m_strCoalSeamCode);
                return m_pGasValuesDirectIsolineBuilder;
            }
        }

        /// <summary>
        /// 取Tin: 缓存 → 已保存的Tin文件 → 新生成
        /// </summary>
        private ITin GetTin(EnumGasValueType eEnumGasValueType, EnumGAPGasValueForecastState eEnumGAPGasValueForecastState, EnumGasValueForecastMethod eEnumGasValueForecastMethod)
        {
            String strTinKey = GetTinKey(eEnumGasValueType, eEnumGAPGasValueForecastState, eEnumGasValueForecastMethod);
            ITin pTin = null;
            // A cached null counts as a miss, so a failed ReLoadTin is retried on the next query.
            if (m_DicTin.TryGetValue(strTinKey, out pTin) && pTin != null)
                return pTin;

            pTin = OpenSavedTin(strTinKey);
            // The builder creates a TIN only when no saved TIN matches the key.
            if (pTin == null)
                pTin = CurGasValuesDirectIsolineBuilder.CreateTin(eEnumGasValueType, eEnumGasValueForecastMethod, eEnumGAPGasValueForecastState);
            // Null results are not cached, so each query after a failure repeats both the disk
            // lookup and the build.
            if (pTin != null)
                m_DicTin[strTinKey] = pTin;
            return pTin;
        }

        /// <summary>
        /// 打开该煤层Tin目录中名称(不分大小写)为strTinKey的Tin; 目录或Tin不存在时返回null
        /// </summary>
        private ITin OpenSavedTin(String strTinKey)
        {
            IWorkspace pWorkspace = null;
            try
            {
                IWorkspaceFactory pWorkspaceFactory = new TinWorkspaceFactoryClass();
                // The folder is the TIN directory plus the seam code; for example, code "3" opens
                // ...\Temp\GasValueDirect\3. An exception while opening is taken to mean there is
                // no saved TIN, and null is returned.
                pWorkspace = pWorkspaceFactory.OpenFromFile(m_strTinFileDir + m_strCoalSeamCode, 0);
            }
            catch (Exception)
            {
                //还没有保存过Tin
                return null;
            }
            IEnumDataset pEnumDataset = pWorkspace.get_Datasets(esriDatasetType.esriDTTin);
            IDataset pDataset = pEnumDataset.Next();
            while (pDataset != null)
            {
                // Dataset names are upper-cased to match the key, which GetTinKey already
                // upper-cases, so the match ignores case. The first match is returned.
                if (pDataset.Name.ToUpper() == strTinKey)
                    return pDataset as ITin;
                pDataset = pEnumDataset.Next();
            }
            return null;
        }

        /// <summary>
        /// Tin的缓存键, 即GasValuesDirectIsolineBuilder保存Tin所用的名称(类型+方法+状态)的大写
        /// </summary>
        private static String GetTinKey(EnumGasValueType eEnumGasValueType, EnumGAPGasValueForecastState eEnumGAPGasValueForecastState, EnumGasValueForecastMethod eEnumGasValueForecastMethod)
        {
            // The order is type, method, state, not the parameter order; for example, members
            // named Abc, Def and Ghi give "ABCDEFGHI". Saved TIN names must follow this same
            // pattern for OpenSavedTin to find them.
            return eEnumGasValueType.ToString().ToUpper() + eEnumGasValueForecastMethod.ToString().ToUpper() + eEnumGAPGasValueForecastState.ToString().ToUpper();
        }
    }
}
