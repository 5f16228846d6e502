/*
 * Builds isolines for one coal seam: gas pressure, gas content, gas emission, coal thickness or
 * soft-layer thickness. It samples a regular grid inside the mine boundary, gives each node a
 * predicted value, triangulates the nodes into a TIN and contours it. Gas-parameter nodes take
 * depth from a depth raster and pass it through a forecast object. Thickness nodes read a raster
 * interpolated from thickness points. Protected and pump areas then reshape the point set. TINs
 * are saved per seam and cached in m_DicTin, and the Init methods must set the shared enum fields,
 * rule settings and layers before sampling, building or saving.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;


using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.IO;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;
using ESRI.ArcGIS.GeoAnalyst;
using ESRI.ArcGIS.DataSourcesGDB;
using IXVOTEC.MSRP.GGMS.IsolineBuilder;
using IXVOTEC.MSRP.MSRPCommonSupportLib;
using IXVOTEC.MSRP.EditorFramework;
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.DataSourcesFile;
using IXVOTEC.MSRP.GGMS.GGMSSupport;

namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    /// <summary>
    /// 瓦斯参数直插法等值线制作
    /// </summary>
    public class GasValuesDirectIsolineBuilder
    {
        //用来计算等值线的字段
        private const String CGasValueFieldName = "Value";

        /// <summary>
        /// Used with two meanings: as the buffer distance around each geological cell polygon in
        /// GetSamplingPointsFromRaster, and as the smoothing offset for saved isolines in
        /// SaveIsoLineToFeatureLayer.
        /// </summary>
        private const Double CBufferDic = 10;//计算边界值时的buffer范围

        private String m_strRasterFileDir = System.AppDomain.CurrentDomain.BaseDirectory + "Temp\\"; //Raster文件目录,安装目录下
        /// <summary>
        /// Each seam gets its own subfolder under this path. CreateTinFromSamplingPoints saves TINs
        /// into it, and the two-argument constructor loads every TIN found there back into the
        /// cache.
        /// </summary>
        private String m_strTinFileDir = System.AppDomain.CurrentDomain.BaseDirectory + "Temp\\GasValueDirect\\"; //Tin文件目录,安装目录下
        /// <summary>
        /// Keyed by the upper-cased enum names of value type, forecast method and forecast state,
        /// joined in that order. Saved TIN names use the same order without upper-casing. The
        /// constructor upper-cases dataset names when loading, so a TIN written in one session is
        /// found under the same key in the next.
        /// </summary>
        private Dictionary<String, ITin> m_DicTin = null;//缓存Tin的数据

        /// <summary>
        /// Created anew in InitTinData. GFGridSpace sets the grid step and the buffer distances,
        /// and IsNeedAvgPointValue turns on neighbour averaging. The sampling methods read it, so
        /// InitTinData must run before any of them.
        /// </summary>
        private GAPForecastRuleSettingInfo m_pGAPForecastRuleSettingInfo = null; //预测规则信息

        /// <summary>
        /// These three fields are written by both Init methods and read during sampling, TIN
        /// building and saving. CreateTinFromSamplingPoints also builds the saved file name from
        /// them, so they must match the arguments that form the cache key.
        /// </summary>
        private EnumGasValueType m_eEnumGasValueType; //瓦斯值类型
        private EnumGasValueForecastMethod m_eEnumGasValueForecastMethod; //预测方法
        private EnumGAPGasValueForecastState m_eEnumGAPGasValueForecastState; //预测状态
        private String m_strCoalSeamCode = "";

        /// <summary>
        /// Chosen per value type by InitCreateIsoLineData. SaveIsoLineToFeatureLayer deletes every
        /// feature in it before writing the new lines.
        /// </summary>
        private IFeatureLayer m_pGasValueFeatureLayer = null;//输出生成的等值线层
        private IFeatureLayer m_pGasValueOrigFeatureLayer = null;//原始的瓦斯点层，采样点使用
        private IFeatureLayer m_pPumpAreaFeatureLayer = null;
        private IFeatureLayer m_pProtectedAreaFeatureLayer = null;
        /// <summary>
        /// Only the first feature of the seam's mine boundary layer is held. Its envelope bounds
        /// the sampling grid and the TIN, and its shape filters grid nodes and clips the TIN. Its
        /// spatial reference is given to the thickness raster, the TIN and the temporary isoline
        /// class.
        /// </summary>
        private IFeature m_pMineBorederFeature = null;     //矿区边界
        private IFeatureLayer m_pTectocPolygonFeatureLayer = null;  //构造层
        private IFeatureLayer m_pGeoCellFeatureLayer = null; //地质属性层

        /// <summary>
        /// Read only by reflection in NotifyAppMapUpdate. The one-argument constructor leaves it
        /// null, so the notification then fails inside its try block and returns false.
        /// </summary>
        private System.Windows.Forms.Form m_pfrmGGMSMapMain = null;

        private IRasterLayer m_pDepthRasterLayer = null;

        /// <summary>
        /// Written only by GetSamplingPointsFromGeoCellGrade, so it reflects the most recent
        /// gas-parameter sampling; thickness sampling leaves it as it was. The first index is the
        /// grid column and the second is the grid row.
        /// </summary>
        private GridDataNodeValueInfo[,] m_pGridDataNodeValueInfos = null; //最近一次由地质单元采样的规则格网结点

        #region 初始化
        /// <summary>
        /// 初始化生成瓦斯等值线的数据
        /// </summary>
        /// <param name="eEnumGasValueType">瓦斯值类型</param>
        /// <param name="eEnumGAPGasValueForecastState">预测状态</param>
        /// <param name="eEnumGasValueForecastMethod">预测方法</param>
        public void InitTinData(EnumGasValueType eEnumGasValueType, EnumGAPGasValueForecastState eEnumGAPGasValueForecastState, EnumGasValueForecastMethod eEnumGasValueForecastMethod)
        {
            // Besides recording the three choices, this reloads the forecast rule settings. It
            // also looks up the seam's protected-area, pump-area, geological-cell and depth-raster
            // layers. A seam code absent from any of these dictionaries makes the indexer throw
            // KeyNotFoundException.
            m_eEnumGasValueType = eEnumGasValueType;
            m_eEnumGAPGasValueForecastState = eEnumGAPGasValueForecastState;
            m_eEnumGasValueForecastMethod = eEnumGasValueForecastMethod;

            m_pGAPForecastRuleSettingInfo = new GAPForecastRuleSettingInfo(m_strCoalSeamCode);

            m_pProtectedAreaFeatureLayer = MapLayersRefrence.DicProtectedAreaFeatureLayer[m_strCoalSeamCode];
            m_pPumpAreaFeatureLayer = MapLayersRefrence.DicPumpAreaFeatureLayer[m_strCoalSeamCode];
            m_pGeoCellFeatureLayer = MapLayersRefrence.DicGeoCellTopFeatureLayer[m_strCoalSeamCode];
            m_pDepthRasterLayer = MapLayersRefrence.DicDepthRaterLayer[m_strCoalSeamCode];
        }

        /// <summary>
        /// 初始化生成瓦斯等值线的数据
        /// </summary>
        /// <param name="eEnumGasValueType">瓦斯值类型</param>
        /// <param name="eEnumGAPGasValueForecastState">预测状态</param>
        /// <param name="eEnumGasValueForecastMethod">预测方法</param>
        public void InitCreateIsoLineData(EnumGasValueType eEnumGasValueType, EnumGAPGasValueForecastState eEnumGAPGasValueForecastState, EnumGasValueForecastMethod eEnumGasValueForecastMethod)
        {
            // Unlike InitTinData, this records the choices and picks only the output layer; rule
            // settings and input layers are left untouched. A value type outside the five cases
            // keeps whatever output layer was set before, which is null on a fresh object.
            m_eEnumGasValueType = eEnumGasValueType;
            m_eEnumGAPGasValueForecastState = eEnumGAPGasValueForecastState;
            m_eEnumGasValueForecastMethod = eEnumGasValueForecastMethod;

            switch (eEnumGasValueType)
            {
                case EnumGasValueType.GasPressure:
                    m_pGasValueFeatureLayer = MapLayersRefrence.DicCH4PFeatureLayer[m_strCoalSeamCode];
                    break;
                case EnumGasValueType.GasContent:
                    m_pGasValueFeatureLayer = MapLayersRefrence.DicCH4CFeatureLayer[m_strCoalSeamCode];
                    break;
                case EnumGasValueType.GasRush:
                    m_pGasValueFeatureLayer = MapLayersRefrence.DicCH4RFeatureLayer[m_strCoalSeamCode];
                    break;

                case EnumGasValueType.CoalThick:
                    m_pGasValueFeatureLayer = MapLayersRefrence.DicCoalThickIsoLineFeatureLayer[m_strCoalSeamCode];
                    break;
                case EnumGasValueType.SoftLayerThick:
                    m_pGasValueFeatureLayer = MapLayersRefrence.DicSoftLayerIsoLineFeatureLayer[m_strCoalSeamCode];
                    break;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数---创建对象
        /// </summary>
        public GasValuesDirectIsolineBuilder(String strCoalSeamCode, Form pfrmGGMSMapMain)
        {
            // Use this constructor when isolines will be saved: it keeps the main form for map
            // notification and preloads this seam's TINs from disk.
            m_strCoalSeamCode = strCoalSeamCode;
            m_pfrmGGMSMapMain = pfrmGGMSMapMain;

            //加载现存的Tin文件
            m_DicTin = new Dictionary<string, ITin>();

            String strTinFilePath = m_strTinFileDir + strCoalSeamCode;

            IWorkspaceFactory pwFactory = new TinWorkspaceFactoryClass();
            if (!Directory.Exists(strTinFilePath))
            {
                // The folder is created when absent, so opening it as a TIN workspace below also
                // works on a first run with no saved TINs.
                Directory.CreateDirectory(strTinFilePath);
            }
            IWorkspace pWorkspace = pwFactory.OpenFromFile(strTinFilePath, 0);
            IEnumDataset mEnumDataset = pWorkspace.get_Datasets(esriDatasetType.esriDTTin);
            IDataset mDataset = mEnumDataset.Next();
            while (mDataset != null)
            {
                // Names are upper-cased to match the keys built elsewhere. Dictionary.Add throws
                // if two datasets give the same upper-cased name.
                m_DicTin.Add(mDataset.Name.ToUpper(), mDataset as ITin);
                mDataset = mEnumDataset.Next();
            }

            // Takes the first feature of an unfiltered search. With an empty boundary layer
            // NextFeature yields null, and every later use of the boundary throws.
            m_pMineBorederFeature = MapLayersRefrence.DicMineBorederFeaturelLayer[m_strCoalSeamCode].FeatureClass.Search(null, false).NextFeature();
            m_pTectocPolygonFeatureLayer = MapLayersRefrence.DicTectocPolygonFeatureLayer[m_strCoalSeamCode];
        }

        /// <summary>
        /// 构造函数---创建对象
        /// </summary>
        public GasValuesDirectIsolineBuilder(String strCoalSeamCode)
        {
            // Starts with an empty TIN cache and no main form, so no TIN saved on disk is reused
            // until one is rebuilt.
            m_strCoalSeamCode = strCoalSeamCode;
            m_DicTin = new Dictionary<string, ITin>();

            m_pMineBorederFeature = MapLayersRefrence.DicMineBorederFeaturelLayer[m_strCoalSeamCode].FeatureClass.Search(null, false).NextFeature();
            m_pTectocPolygonFeatureLayer = MapLayersRefrence.DicTectocPolygonFeatureLayer[m_strCoalSeamCode];
        }

        #endregion

        #region 公共方法
        /// <summary>
        /// 最近一次由地质单元计算采样点时的规则格网结点: 点位, 埋深, 瓦斯值; 矿区边界外的结点无效. 供等值线填充按结点判断
        /// </summary>
        public GridDataNodeValueInfo[,] GridDataNodeValueInfos
        {
            // Null until the first gas-parameter sampling. Each later CreateTin call for a
            // non-thickness type replaces the whole array.
            get { return m_pGridDataNodeValueInfos; }
        }

        /// <summary>
        /// 生成整个煤层的等值线(不保存), 按等值分组: 自起始值起每隔间距一个等值, 至终止值止. 每次重新采样(同时得到规则格网结点);
        /// 间距不大于0时只采样
        /// </summary>
        public SortedList<Double, List<IsolineResultInfo>> CreateIsoLine(IsoLineBuildInitInfo pIsoLineBuildInitInfo)
        {
            SortedList<Double, List<IsolineResultInfo>> pIsolineResultInfoCollection = new SortedList<Double, List<IsolineResultInfo>>();
            // Keys are the levels From + i*Interval while they do not pass To. From 0.2, Interval
            // 0.2 and To 1.0 give 0.2, 0.4, 0.6, 0.8 and 1.0. The 1e-9 allowance keeps the last
            // level when floating-point error puts the sum just above To. With Interval 0 or below
            // the loop never runs and the result is empty.
            for (Int32 i = 0; pIsoLineBuildInitInfo.IsoValueInterval > 0 && pIsoLineBuildInitInfo.IsoValueFrom + i * pIsoLineBuildInitInfo.IsoValueInterval <= pIsoLineBuildInitInfo.IsoValueTo + 1e-9; ++i)
            {
                pIsolineResultInfoCollection.Add(pIsoLineBuildInitInfo.IsoValueFrom + i * pIsoLineBuildInitInfo.IsoValueInterval, new List<IsolineResultInfo>());
            }
            // Always builds a fresh TIN, overwriting the saved file for this key, but neither
            // reads nor updates m_DicTin. It runs even when no level was requested, so the call
            // still refreshes GridDataNodeValueInfos.
            ITin pCurTin = CreateTin(pIsoLineBuildInitInfo.EnumGasValueType, pIsoLineBuildInitInfo.EnumGasValueForecastMethod, pIsoLineBuildInitInfo.EnumGAPGasValueForecastState);
            if (pCurTin != null && pIsolineResultInfoCollection.Count > 0)
            {
                List<IsolineResultInfo> lstIsolineResultInfo = new List<IsolineResultInfo>();
                // Passing IsoValueFrom as the reference height puts the contour levels on the same
                // From + k*Interval steps as the keys.
                CreateAllIsoLineFromTin(pCurTin, lstIsolineResultInfo, pIsoLineBuildInitInfo.IsoValueInterval, pIsoLineBuildInitInfo.IsoValueFrom);
                foreach (IsolineResultInfo pIsolineResultInfo in lstIsolineResultInfo)
                {
                    // Maps each contour to its slot by rounding. For level 0.6 with From 0.2 and
                    // Interval 0.2, (0.6 - 0.2) / 0.2 = 2, and Values[2] is the list for key 0.6,
                    // because Values is in ascending key order. Contours below From or above To
                    // land outside 0..Count-1 and are dropped.
                    Int32 nIdx = (Int32)Math.Round((pIsolineResultInfo.IsoValue - pIsoLineBuildInitInfo.IsoValueFrom) / pIsoLineBuildInitInfo.IsoValueInterval);
                    if (nIdx >= 0 && nIdx < pIsolineResultInfoCollection.Count) pIsolineResultInfoCollection.Values[nIdx].Add(pIsolineResultInfo);
                }
            }
            return pIsolineResultInfoCollection;
        }

        //重新加载tin
        public void ReLoadTin(EnumGasValueType eEnumGasValueType, EnumGAPGasValueForecastState eEnumGAPGasValueForecastState, EnumGasValueForecastMethod eEnumGasValueForecastMethod)
        {
            // The cached TIN for this key is released as a COM object before CreateTin rebuilds it
            // and saves over its file.
            if (m_DicTin.ContainsKey(eEnumGasValueType.ToString().ToUpper() + eEnumGasValueForecastMethod.ToString().ToUpper() + eEnumGAPGasValueForecastState.ToString().ToUpper()))
            {
                ComReleaser.ReleaseCOMObject(m_DicTin[eEnumGasValueType.ToString().ToUpper() + eEnumGasValueForecastMethod.ToString().ToUpper() + eEnumGAPGasValueForecastState.ToString().ToUpper()]);
            }
            // Whatever CreateTin returns is stored, including null after a failed build.
            // CreateIsoLine(Double, ...) then skips drawing for that key because it tests for
            // null.
            ITin pCurTin = CreateTin(eEnumGasValueType, eEnumGasValueForecastMethod, eEnumGAPGasValueForecastState);
            if (m_DicTin.ContainsKey(eEnumGasValueType.ToString().ToUpper() + eEnumGasValueForecastMethod.ToString().ToUpper() + eEnumGAPGasValueForecastState.ToString().ToUpper()))
            {
                m_DicTin[eEnumGasValueType.ToString().ToUpper() + eEnumGasValueForecastMethod.ToString().ToUpper() + eEnumGAPGasValueForecastState.ToString().ToUpper()] = pCurTin;
            }
            else
            {
                m_DicTin.Add(eEnumGasValueType.ToString().ToUpper() + eEnumGasValueForecastMethod.ToString().ToUpper() + eEnumGAPGasValueForecastState.ToString().ToUpper(), pCurTin);
            }
        }

        //生成等值线数据
        public void CreateIsoLine(Double Interval, EnumGasValueType eEnumGasValueType, EnumGasValueForecastMethod eEnumGasValueForecastMethod, EnumGAPGasValueForecastState eEnumGAPGasValueForecastState)
        {
            // Picks the output layer first, because SaveIsoLineToFeatureLayer writes to it.
            InitCreateIsoLineData(eEnumGasValueType, eEnumGAPGasValueForecastState, eEnumGasValueForecastMethod);
            if (m_DicTin.ContainsKey(eEnumGasValueType.ToString().ToUpper() + eEnumGasValueForecastMethod.ToString().ToUpper() + eEnumGAPGasValueForecastState.ToString().ToUpper()))
            {
                // A cache hit uses the stored TIN as it is, so changed input data shows up only
                // after ReLoadTin rebuilds it.
                ITin pCurTin = m_DicTin[eEnumGasValueType.ToString().ToUpper() + eEnumGasValueForecastMethod.ToString().ToUpper() + eEnumGAPGasValueForecastState.ToString().ToUpper()];
                if (pCurTin != null)
                {
                    List<IsolineResultInfo> lstIsolineResultInfo = new List<IsolineResultInfo>();
                    // With the default reference height of 0, levels fall on multiples of
                    // Interval; Interval 0.5 gives 0, 0.5, 1.0 and so on across the TIN's value
                    // range.
                    CreateAllIsoLineFromTin(pCurTin, lstIsolineResultInfo, Interval);

                    //复制数据 ，直接拷贝线记录
                    SaveIsoLineToFeatureLayer(lstIsolineResultInfo);
                }
            }
            else
            {
                // On a miss only a successful build is cached, so a failed build is tried again on
                // the next call.
                ITin pCurTin = CreateTin(eEnumGasValueType, eEnumGasValueForecastMethod, eEnumGAPGasValueForecastState); //缓存 保存当前的 Tin
                if (pCurTin != null)
                {
                    m_DicTin.Add(eEnumGasValueType.ToString().ToUpper() + eEnumGasValueForecastMethod.ToString().ToUpper() + eEnumGAPGasValueForecastState.ToString().ToUpper(), pCurTin);
                    List<IsolineResultInfo> lstIsolineResultInfo = new List<IsolineResultInfo>();
                    CreateAllIsoLineFromTin(pCurTin, lstIsolineResultInfo, Interval);

                    //复制数据 ，直接拷贝线记录
                    SaveIsoLineToFeatureLayer(lstIsolineResultInfo);
                }
            }
        }
        public ITin CreateTin(EnumGasValueType eEnumGasValueType, EnumGasValueForecastMethod eEnumGasValueForecastMethod, EnumGAPGasValueForecastState eEnumGAPGasValueForecastState)
        {
            // The progress bar runs 0 to 100 in steps of 25. Three PerformStep calls reach 75, and
            // the bar is set to full just before closing.
            frmProgress pfrmProgress = new frmProgress();
            pfrmProgress.ProgressBar.Step = 25;
            pfrmProgress.ProgressBar.Minimum = 0;

            try
            {
                //1.初始化生成瓦斯等值线的数据
                this.InitTinData(eEnumGasValueType, eEnumGAPGasValueForecastState, eEnumGasValueForecastMethod);
                // Application.DoEvents lets the progress form paint between the long geometry
                // steps, which run on the same thread that showed it.
                pfrmProgress.Text = "正在处理后台数据,请稍后...";
                pfrmProgress.ProgressBar.Maximum = 100;
                pfrmProgress.Show();
                Application.DoEvents();

                pfrmProgress.ProgressBar.PerformStep();
                Application.DoEvents();

                pfrmProgress.ProgressBar.PerformStep();
                Application.DoEvents();

                //煤厚和软分层厚度从采样点栅格插值获得，瓦斯参数通过地质格网直接计算获得
                List<SamplingPointInfo> lstSamplingPointInfoResult = null;
                // Thickness types take values from a raster interpolated from the coal-thickness
                // point layer. Every other type samples the depth raster chosen by InitTinData and
                // turns depth into a forecast.
                if (eEnumGasValueType == EnumGasValueType.CoalThick || eEnumGasValueType == EnumGasValueType.SoftLayerThick)
                    lstSamplingPointInfoResult = GetOtherSamplingPoints(eEnumGasValueType);
                else
                    lstSamplingPointInfoResult = GetSamplingPointsFromGeoCellGrade(m_pDepthRasterLayer.Raster);

                pfrmProgress.ProgressBar.PerformStep();
                Application.DoEvents();

                // The sample list goes to triangulation even when empty; break lines and the
                // mine-boundary clip are still applied.
                ITin pCurTin = CreateTinFromSamplingPoints(lstSamplingPointInfoResult);

                Application.DoEvents();
                pfrmProgress.ProgressBar.Value = pfrmProgress.ProgressBar.Maximum;
                pfrmProgress.Close();
                return pCurTin;
            }
            catch (Exception ex)
            {
                // Any exception in initialisation, sampling or triangulation is shown to the user
                // and turned into a null return. Callers in this class test for null before
                // contouring.
                MessageBox.Show("可能是由于数据的完整性问题或者操作系统环境问题，操作失败!请您在检查数据的完整性后重试" + ex.Message + ex.Source, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);

                pfrmProgress.Close();

                return null;
            }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 获取地质符合条件的点的所在地质格网的OID
        /// </summary>
        /// <param name="pPoint"></param>
        /// <param name="lstGeoCellPolygon"></param>
        /// <param name="lstBufferedGeoCellPolygon"></param>
        /// <param name="lstGeoCellOID"></param>
        /// <returns></returns>
        private int GetOIDOfPointWithInGeoCell(IPoint pPoint, List<IPolygon> lstGeoCellPolygon, List<IPolygon> lstBufferedGeoCellPolygon, List<Int32> lstGeoCellOID)
        {
            // Tests the exact cell polygons first and the buffered ones only afterwards. A point
            // inside a cell therefore gets that cell's OID even if a neighbour's buffer also
            // covers it, and a point only within CBufferDic of a cell gets the first such cell.
            // Returns 0 when nothing contains the point. The three lists must be parallel: index i
            // of each describes the same cell.
            IRelationalOperator pRelationalOperator = pPoint as IRelationalOperator;

            for (int i = 0; i < lstGeoCellPolygon.Count; ++i)
            {
                IPolygon pPolygon = lstGeoCellPolygon[i];
                if (pRelationalOperator.Within(pPolygon))
                {
                    return lstGeoCellOID[i];
                }
            }

            for (int i = 0; i < lstBufferedGeoCellPolygon.Count; ++i)
            {
                IPolygon pPolygon = lstBufferedGeoCellPolygon[i];
                if (pRelationalOperator.Within(pPolygon))
                {
                    return lstGeoCellOID[i];
                }
            }
            return 0;
        }
        private List<SamplingPointInfo> GetRSamplingPoints()
        {
            try
            {
                // Combines two point tables with UNION, so identical rows appear once. Column 0
                // holds the value and becomes both the point's Z and its sample value; columns 1
                // and 2 are X and Y.
                List<SamplingPointInfo> pSamplPointList = new List<SamplingPointInfo>();

                String strH2CoalPointLayerFullName = ZipClassName.GetLayerFullName(EnumLayerName.H2CoalPhoto);
                String strH2GasPointLayerFullName = ZipClassName.GetLayerFullName(EnumLayerName.H2GasPotho);

                SqlConnection pCN = new SqlConnection(MSRPBaseConfig.Instance.MSRPDBConnString);
                using (pCN)
                {
                    pCN.Open();
                    String strSql = "Select QRelatively ,PosX,PosY From " + strH2CoalPointLayerFullName + " Union Select QRelatively ,PosX,PosY From " + strH2GasPointLayerFullName;

                    SqlCommand pSqlCommand = new SqlCommand(strSql, pCN);

                    SqlDataReader pSqlReader = pSqlCommand.ExecuteReader();

                    while (pSqlReader.Read())
                    {
                        IPoint pPoint = new PointClass();
                        pPoint.X = pSqlReader.GetDouble(1);
                        pPoint.Y = pSqlReader.GetDouble(2);
                        pPoint.Z = pSqlReader.GetDouble(0);

                        SamplingPointInfo pSamplingPointInfo = new SamplingPointInfo(pPoint, pSqlReader.GetDouble(0));

                        pSamplPointList.Add(pSamplingPointInfo);
                    }
                }
                return pSamplPointList;
            }
            catch (Exception)
            {
                // Any failure, from opening the connection to reading a column that is not a
                // double, yields an empty list instead of an exception.
                return new List<SamplingPointInfo>();
            }
        }

        private IRaster CreateGasValueRaster(IFeatureClass pFeatureClass)
        {
            try
            {
                // Sets up a natural-neighbour interpolation over the mine boundary envelope, with
                // the boundary's spatial reference and a fixed cell size.
                IInterpolationOp2 pInterpolationOp2 = new RasterInterpolationOpClass();
                IRasterAnalysisEnvironment pRasterAnalysisEnvironment = pInterpolationOp2 as IRasterAnalysisEnvironment;

                object oWorkCellSize = 14.7764246D;
                pRasterAnalysisEnvironment.SetCellSize(esriRasterEnvSettingEnum.esriRasterEnvValue, ref oWorkCellSize);

                pRasterAnalysisEnvironment.OutSpatialReference = m_pMineBorederFeature.ShapeCopy.SpatialReference;
                IEnvelope pEnvelope = m_pMineBorederFeature.ShapeCopy.Envelope;
                object oExtent = pEnvelope;
                object oSnapRaster = Missing.Value;
                pRasterAnalysisEnvironment.SetExtent(esriRasterEnvSettingEnum.esriRasterEnvValue, ref oExtent, ref oSnapRaster);
                pRasterAnalysisEnvironment.VerifyType = esriRasterVerifyEnum.esriRasterVerifyOn;
                // SetAsNewDefaultEnvironment makes these settings the default for raster analysis
                // operations created afterwards, not only for this one.
                pRasterAnalysisEnvironment.SetAsNewDefaultEnvironment();

                IFeatureClassDescriptor pFeatureClassDescriptor = new FeatureClassDescriptorClass();
                pFeatureClassDescriptor.Create(pFeatureClass, null, "UseThick");
                object Missingvalue = Missing.Value;
                //设置空间搜索范围
                IRasterRadius pRasterRadius = new RasterRadiusClass();
                pRasterRadius.SetVariable(12, ref Missingvalue);

                // The descriptor built above supplies the UseThick field of the point class as the
                // interpolated value.
                IRaster pGasValueRaster = pInterpolationOp2.NaturalNeighbor(pFeatureClassDescriptor as IGeoDataset) as IRaster;
                pFeatureClassDescriptor = null;
                return pGasValueRaster;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Samples the same grid as the gas-parameter methods, but each node's value comes from a
        /// raster built from the seam's coal-thickness point layer. No forecast, protected-area or
        /// pump-area step applies here.
        /// </summary>
        private List<SamplingPointInfo> GetOtherSamplingPoints(EnumGasValueType eEnumGasValueType)
        {
            try
            {
                List<SamplingPointInfo> pSamplPointList = new List<SamplingPointInfo>();

                IFeatureLayer pGasValuePointLayer = null;

                pGasValuePointLayer = MapLayersRefrence.DicCoalThickPointFeatureLayer[m_strCoalSeamCode];

                IRaster pRaster = CreateGasValueRaster(pGasValuePointLayer.FeatureClass);

                // Truncates the grid spacing, for example 50.7 to 50. The loops below step by this
                // value, so it must be at least 1.
                Int32 nGap = (Int32)m_pGAPForecastRuleSettingInfo.GFGridSpace;

                //获取边界
                IEnvelope pEnvelope = m_pMineBorederFeature.ShapeCopy.Envelope;

                // The grid starts one unit inside the envelope. XMin 1000.4 and XMax 2000.9 give x
                // from 1001 to 1999; with a step of 50 that is 1001, 1051, ..., 1951, twenty
                // columns.
                Int32 nXmin = (Int32)pEnvelope.XMin + 1; //考虑到边界的情况
                Int32 nYmin = (Int32)pEnvelope.YMin + 1;
                Int32 nXmax = (Int32)pEnvelope.XMax - 1;
                Int32 nYmax = (Int32)pEnvelope.YMax - 1;

                IPointCollection pGasPointColl1 = new MultipointClass();
                object pValue = Missing.Value;
                IZAware pGasPointCollZAware = pGasPointColl1 as IZAware;
                pGasPointCollZAware.ZAware = true;

                IRelationalOperator pRelationOperator = m_pMineBorederFeature.ShapeCopy as IRelationalOperator;
                ITopologicalOperator pMineBoundTopoOperator = m_pMineBorederFeature.ShapeCopy as ITopologicalOperator;
                IProximityOperator pMineBoundProximityOper = pMineBoundTopoOperator.Boundary as IProximityOperator;

                //求出矿区范围的所有的点
                for (Int32 x = nXmin; x <= nXmax; x += nGap)
                {
                    for (Int32 y = nYmin; y <= nYmax; y += nGap)
                    {
                        IPoint pPoint = new PointClass();
                        pPoint.X = x;
                        pPoint.Y = y;
                        if (pRelationOperator.Contains(pPoint))   //矿区边界内
                        {
                            // Nodes closer to the boundary than one grid space are moved onto the
                            // nearest boundary point. The sample set then follows the boundary
                            // line rather than stopping up to a step short of it.
                            if (pMineBoundProximityOper.ReturnDistance(pPoint) < (Int32)m_pGAPForecastRuleSettingInfo.GFGridSpace)
                            {
                                pPoint = pMineBoundProximityOper.ReturnNearestPoint(pPoint, esriSegmentExtension.esriNoExtension);
                            }
                            pGasPointColl1.AddPoint(pPoint, ref pValue, ref pValue);
                        }
                    }
                }

                //获取有实际意义的范围。
                ITopologicalOperator pMultiPointTopOperator = pGasPointColl1 as ITopologicalOperator;
                // Intersecting with the boundary polygon keeps only the nodes inside or on it, as
                // a point set.
                pGasPointColl1 = pMultiPointTopOperator.Intersect(m_pMineBorederFeature.ShapeCopy, esriGeometryDimension.esriGeometry0Dimension) as IPointCollection;

                //获取瓦斯值
                IRasterSurface pRasterSurface = new RasterSurfaceClass();
                // Band 0 of the raster becomes a surface. InterpolateShape returns the points with
                // Z read from it, NaN where the raster has no value.
                pRasterSurface.PutRaster(pRaster, 0);
                ISurface pSurface = pRasterSurface as ISurface;
                IGeometry pGeometry = null;//计算的值集合
                pSurface.InterpolateShape(pGasPointColl1 as IGeometry, out pGeometry, ref pValue);
                pGasPointColl1 = pGeometry as IPointCollection;

                for (Int32 i = 0; i < pGasPointColl1.PointCount; ++i)
                {
                    IPoint pPoint = pGasPointColl1.get_Point(i);
                    // Keeps only defined, positive values. Zero or negative thickness and nodes
                    // off the raster are dropped.
                    if (!Double.IsNaN(pPoint.Z)&&pPoint.Z>0)
                    {
                        SamplingPointInfo pSamplingPointInfo = new SamplingPointInfo(pPoint, pPoint.Z);

                        pSamplPointList.Add(pSamplingPointInfo);
                    }
                }

                return pSamplPointList;
            }
            catch (Exception)
            {
                // On any failure the list is empty, and the TIN is then built with no sample
                // points.
                return new List<SamplingPointInfo>();
            }
        }

        private List<SamplingPointInfo> GetSamplingPointsFromGeoCellGrade(IRaster pDepthRaster)
        {
            // At most one forecast object is created: for gas emission the one matching the
            // method, otherwise a point forecast for the method. For gas emission with any other
            // method all three stay null, and every value computed below stays 0.
            PointGasValueForecast pGasPointGasValueForecast = null;
            MineStatGasQWkInfo pMineStatGasQWkInfo = null;
            SeparateSourceGasQForecast pSeparateSourceGasQForecast = null;

            if (m_eEnumGasValueType == EnumGasValueType.GasRush)
            {
                if (m_eEnumGasValueForecastMethod == EnumGasValueForecastMethod.GasRFromMineStat)
                {
                    pMineStatGasQWkInfo = new MineStatGasQWkInfo(m_strCoalSeamCode);
                }
                else if (m_eEnumGasValueForecastMethod == EnumGasValueForecastMethod.GasRFromSeparateSource)
                {
                    pSeparateSourceGasQForecast = new SeparateSourceGasQForecast(m_strCoalSeamCode);
                }
            }
            else
                pGasPointGasValueForecast = new PointGasValueForecast(m_strCoalSeamCode, m_eEnumGasValueForecastMethod);


            List<SamplingPointInfo> pSamplPointList = new List<SamplingPointInfo>();

            // For each point added to the multipoint, this list records the grid column and row it
            // came from, in the same order as the multipoint.
            List<GridPointLocationInfo> lstPointLocation = new List<GridPointLocationInfo>();


            Int32 nGap = (Int32)m_pGAPForecastRuleSettingInfo.GFGridSpace;

            //获取边界
            IEnvelope pEnvelope = m_pMineBorederFeature.ShapeCopy.Envelope;

            Int32 nXmin = (Int32)pEnvelope.XMin + 1; //考虑到边界的情况
            Int32 nYmin = (Int32)pEnvelope.YMin + 1;
            Int32 nXmax = (Int32)pEnvelope.XMax - 1;
            Int32 nYmax = (Int32)pEnvelope.YMax - 1;

            IPointCollection pGasPointColl1 = new MultipointClass();
            object pValue = Missing.Value;
            IZAware pGasPointCollZAware = pGasPointColl1 as IZAware;
            pGasPointCollZAware.ZAware = true;

            IRelationalOperator pRelationOperator = m_pMineBorederFeature.ShapeCopy as IRelationalOperator;
            ITopologicalOperator pMineBoundTopoOperator = m_pMineBorederFeature.ShapeCopy as ITopologicalOperator;
            IProximityOperator pMineBoundProximityOper = pMineBoundTopoOperator.Boundary as IProximityOperator;

            // Grid cell indices are stored in a table sized to the columns and rows of the
            // sampling grid. Each entry
            // holds the point's index in the multipoint, or -1 when the grid node falls outside
            // the mine boundary.
            int[,] pPointIndexArray = new int[Math.Max(0, nXmax - nXmin) / nGap + 1, Math.Max(0, nYmax - nYmin) / nGap + 1];
            Int32 nResXCount = 0;
            for (Int32 x = nXmin; x <= nXmax; x += nGap)
            {
                Int32 nResYCount = 0;
                for (Int32 y = nYmin; y <= nYmax; y += nGap)
                {
                    IPoint pPoint = new PointClass();
                    pPoint.X = x;
                    pPoint.Y = y;
                    if (pRelationOperator.Contains(pPoint))   //矿区边界内
                    {
                        if (pMineBoundProximityOper.ReturnDistance(pPoint) < (Int32)m_pGAPForecastRuleSettingInfo.GFGridSpace)
                        {
                            pPoint = pMineBoundProximityOper.ReturnNearestPoint(pPoint, esriSegmentExtension.esriNoExtension);
                        }
                        pGasPointColl1.AddPoint(pPoint, ref pValue, ref pValue);

                        GridPointLocationInfo pGridPointLocationInfo = new GridPointLocationInfo(nResXCount, nResYCount);
                        lstPointLocation.Add(pGridPointLocationInfo);

                        // PointCount - 1 is the index of the node just added.
                        pPointIndexArray[nResXCount, nResYCount] = pGasPointColl1.PointCount - 1;
                    }
                    else
                        pPointIndexArray[nResXCount, nResYCount] = -1;
                    // The row counter advances for every candidate, inside or outside, so it
                    // always equals the node's row in the table.
                    nResYCount++;
                }
                nResXCount++;
            }

            //获取有实际意义的范围。
            ITopologicalOperator pMultiPointTopOperator = pGasPointColl1 as ITopologicalOperator;
            // Only points that lie on the boundary geometry are kept. They stay in insertion
            // order, and lstPointLocation and pPointIndexArray are updated to match.
            IPointCollection pKeptPointColl = new MultipointClass();
            (pKeptPointColl as IZAware).ZAware = true;
            List<GridPointLocationInfo> lstKeptPointLocation = new List<GridPointLocationInfo>();
            // Filtering one point at a time, instead of one Intersect as the other sampling
            // methods do, keeps the multipoint, the location list and the index table pointing at
            // the same points.
            for (Int32 i = 0; i < pGasPointColl1.PointCount; ++i)
            {
                IPoint pKeptPoint = pGasPointColl1.get_Point(i);
                GridPointLocationInfo pKeptLocation = lstPointLocation[i];
                // Disjoint from the boundary polygon means outside it. Such a node is marked -1 so
                // later steps treat it as off the grid.
                if (pRelationOperator.Disjoint(pKeptPoint))
                {
                    pPointIndexArray[pKeptLocation.ArrayXIdx, pKeptLocation.ArrayYIdx] = -1;
                }
                else
                {
                    pKeptPointColl.AddPoint(pKeptPoint, ref pValue, ref pValue);
                    lstKeptPointLocation.Add(pKeptLocation);
                    pPointIndexArray[pKeptLocation.ArrayXIdx, pKeptLocation.ArrayYIdx] = pKeptPointColl.PointCount - 1;
                }
            }
            pGasPointColl1 = pKeptPointColl;
            lstPointLocation = lstKeptPointLocation;

            ////进行插值，获取瓦斯参数值+++开始++++
            IRasterSurface pRasterSurface = new RasterSurfaceClass();
            // Here the surface is the depth raster, so after interpolation each kept node's Z is
            // its burial depth.
            pRasterSurface.PutRaster(pDepthRaster, 0);
            ISurface pSurface = pRasterSurface as ISurface;
            IGeometry pGeometry = null;//计算的值集合
            pSurface.InterpolateShape(pGasPointColl1 as IGeometry, out pGeometry, ref pValue);
            pGasPointColl1 = pGeometry as IPointCollection;

            IPointCollection newPointCollection = new MultipointClass();

            //对得到的瓦斯值进行赋值，区域法通过地质大化格网属性获得各项参数，矿井法通过等距离加权法的得到的点参数
            for (Int32 i = 0; i < pGasPointColl1.PointCount; ++i)
            {
                IPoint pPoint = pGasPointColl1.get_Point(i);

                // Stays 0 when the type is gas emission and the method is neither of the two
                // handled.
                double dbGasValue = 0;

                if (m_eEnumGasValueType == EnumGasValueType.GasRush)
                {
                    if (m_eEnumGasValueForecastMethod == EnumGasValueForecastMethod.GasRFromMineStat)
                    {
                        dbGasValue = pMineStatGasQWkInfo.DoGasQForecast(pPoint.Z);
                    }
                    else if (m_eEnumGasValueForecastMethod == EnumGasValueForecastMethod.GasRFromSeparateSource)
                    {
                        dbGasValue = pSeparateSourceGasQForecast.DoGasQForecast(pPoint.Z);

                        Debug.Print(dbGasValue.ToString());
                    }
                }
                else
                {
                    // The point forecast takes the node's depth and position; the leading argument
                    // is passed as 0.
                    dbGasValue = pGasPointGasValueForecast.GetPointGasValue(0, pPoint.Z, pPoint, m_eEnumGasValueType, m_eEnumGasValueForecastMethod);
                }

                // A new point carries X and Y with Z set to the forecast, appended in the same
                // order. Index i here therefore still matches index i of the depth points and of
                // lstPointLocation.
                IPoint pDPoint = new PointClass();
                pDPoint.X = pPoint.X;
                pDPoint.Y = pPoint.Y;
                pDPoint.Z = dbGasValue;

                newPointCollection.AddPoint(pDPoint, ref pValue, ref pValue);
            }

            //如果需要取均值
            if (m_pGAPForecastRuleSettingInfo.IsNeedAvgPointValue)
            {
                // Averaging replaces each value with the mean over a 13 by 13 block of grid nodes
                // centred on it; with a step of 50 the block spans 600 units each way. Averages
                // are written back as the loop goes, so a later node's block can include nodes
                // already averaged.
                for (Int32 i = 0; i < newPointCollection.PointCount; ++i)
                {
                    IPoint avgPoint = newPointCollection.get_Point(i);

                    //找到周边的13*13的数据，以计算平均值
                    Int32 nArrayXidx = lstPointLocation[i].ArrayXIdx;
                    Int32 nArrayYidx = lstPointLocation[i].ArrayYIdx;
                    Double dbSumValue = 0;
                    Int32 nResultCount = 0;
                    for (Int32 nXGrid = -6; nXGrid <= 6; ++nXGrid)
                    {
                        for (Int32 nYGrid = -6; nYGrid <= 6; ++nYGrid)
                        {
                            Int32 nArrayTX = nArrayXidx + nXGrid;
                            Int32 nArrayTY = nArrayYidx + nYGrid;
                            // An entry of 0 is skipped along with -1, so the first grid point
                            // added never counts as a neighbour. Indices beyond the edges of the
                            // table are skipped.
                            if (nArrayTX >= 0 && nArrayTY >= 0 && nArrayTX < pPointIndexArray.GetLength(0) && nArrayTY < pPointIndexArray.GetLength(1) && pPointIndexArray[nArrayTX, nArrayTY] > 0)
                            {
                                Int32 nCurIDIdx = pPointIndexArray[nArrayTX, nArrayTY];
                                Double dbCurGasValue = newPointCollection.get_Point(nCurIDIdx).Z;
                                // NaN values are left out of both the sum and the count.
                                if (!Double.IsNaN(dbCurGasValue))
                                {
                                    nResultCount += 1;
                                    dbSumValue += dbCurGasValue;
                                }
                            }
                        }
                    }
                    // A node is replaced only when at least two neighbours were counted; with one
                    // or none it keeps its own forecast.
                    if (nResultCount > 1)
                    {
                        dbSumValue = dbSumValue / nResultCount;

                        avgPoint = newPointCollection.get_Point(i);
                        avgPoint.Z = dbSumValue;
                        newPointCollection.UpdatePoint(i, avgPoint);
                    }
                }
            }

            //规则格网结点: 埋深取自深度栅格, 值为上面算得的瓦斯值; 矿区边界外的结点无效
            m_pGridDataNodeValueInfos = new GridDataNodeValueInfo[nResXCount, (nYmax - nYmin) / nGap + 1];
            for (Int32 x = 0; x < nResXCount; ++x)
            {
                for (Int32 y = 0; y < m_pGridDataNodeValueInfos.GetLength(1); ++y)
                {
                    Int32 nIdx = pPointIndexArray[x, y];
                    // Nodes marked -1 are stored as invalid with no point. Valid nodes get the
                    // forecast point, the depth from the interpolated depth point, and the
                    // forecast as value. The snapshot is taken before the protected-area and
                    // pump-area changes below, so it does not show them.
                    m_pGridDataNodeValueInfos[x, y] = nIdx < 0 ? new GridDataNodeValueInfo(null, 0, 0, false)
                        : new GridDataNodeValueInfo(newPointCollection.get_Point(nIdx), pGasPointColl1.get_Point(nIdx).Z, newPointCollection.get_Point(nIdx).Z, true);
                }
            }

            if (m_eEnumGAPGasValueForecastState == EnumGAPGasValueForecastState.ProtectedCoalSeamMiningState ||
                m_eEnumGAPGasValueForecastState == EnumGAPGasValueForecastState.CorporateState)
            {
                // The protected areas are recalculated and saved before the layer is read, so the
                // loop sees this seam's current areas.
                ProtectedCoalSeamBoundCalc.CalAndSaveProtectedArea(m_strCoalSeamCode);//计算并保存保护煤层

                /////加载保护区域
                IFeatureCursor pFeatureCursor = m_pProtectedAreaFeatureLayer.FeatureClass.Search(null, false);
                IFeature pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null)
                {
                    IGeometry pIGeometry;
                    ITopologicalOperator pIntersectGasPointTop = pFeature.ShapeCopy as ITopologicalOperator;
                    // Grid points within one grid space of a protected area are removed. With a
                    // step of 50 that is everything inside the area or up to 50 units outside it.
                    pIGeometry = pIntersectGasPointTop.Buffer(m_pGAPForecastRuleSettingInfo.GFGridSpace);

                    //把包含的点删除
                    ITopologicalOperator pdelIntersectGasPointTop = newPointCollection as ITopologicalOperator;
                    IPointCollection pDelGasPointColl2 = pdelIntersectGasPointTop.Intersect(pIGeometry, esriGeometryDimension.esriGeometry0Dimension) as IPointCollection;//获取包含的点集
                    // After this removal newPointCollection no longer lines up with
                    // lstPointLocation; nothing below relies on that alignment.
                    newPointCollection = pdelIntersectGasPointTop.Difference(pDelGasPointColl2 as IGeometry) as IPointCollection;//结果是删除包含的点

                    //计算该矿区边界内的所有点
                    //这个缓冲是为了取边界上的点的瓦斯值
                    //核心思想
                    //在边界设置一个缓冲，缓冲后保存许多许多的点，然后利用瓦斯压力插值的方法得到这些点的压力值。
                    ITopologicalOperator pBufferedPolygonTopOperator = pFeature.ShapeCopy as ITopologicalOperator;
                    // The buffer is densified at one grid space, and each vertex gets depth from
                    // the surface and then a predicted value. For GasRush the emission forecast
                    // of the chosen method is used.
                    IPointCollection pBufferPointCollection1 = pBufferedPolygonTopOperator.Buffer(m_pGAPForecastRuleSettingInfo.GFGridSpace / 2) as IPointCollection;
                    // With a step of 50, points up to 50 units out were removed above, and the
                    // ring built here lies 25 units outside the area. The TIN spans the gap
                    // between the ring and the remaining grid.
                    IPolygon pBufferPolygon1 = pBufferPointCollection1 as IPolygon;
                    pBufferPolygon1.Densify(m_pGAPForecastRuleSettingInfo.GFGridSpace, m_pGAPForecastRuleSettingInfo.GFGridSpace);
                    // InterpolateShapeVertices gives each ring vertex its depth from the depth
                    // surface, which the loop below turns into a predicted value.
                    pSurface.InterpolateShapeVertices(pBufferPointCollection1 as IGeometry, out pGeometry);
                    pBufferPointCollection1 = pGeometry as IPointCollection;

                    IPointCollection pVertextGasPointCollection = new MultipointClass();

                    for (Int32 i = 0; i < pBufferPointCollection1.PointCount; ++i)
                    {
                        IPoint pPoint = pBufferPointCollection1.get_Point(i);

                        double dbGasValue = 0;
                        // Falls through to 0 when no forecast object was created.
                        if (pGasPointGasValueForecast != null)
                            dbGasValue = pGasPointGasValueForecast.GetPointGasValue(0, pPoint.Z, pPoint, m_eEnumGasValueType, m_eEnumGasValueForecastMethod);
                        else if (pMineStatGasQWkInfo != null)
                            dbGasValue = pMineStatGasQWkInfo.DoGasQForecast(pPoint.Z);
                        else if (pSeparateSourceGasQForecast != null)
                            dbGasValue = pSeparateSourceGasQForecast.DoGasQForecast(pPoint.Z);
                        pPoint.Z = dbGasValue;
                        pVertextGasPointCollection.AddPoint(pPoint, ref pValue, ref pValue);
                    }

                    //缓冲的点集缓存起来
                    newPointCollection.AddPointCollection(pVertextGasPointCollection);

                    pFeature = pFeatureCursor.NextFeature();
                }
            }

        #region  瓦斯参数开采影响边界处理
            //塌陷边界进行处理
            if (m_eEnumGAPGasValueForecastState == EnumGAPGasValueForecastState.GasPumpEffectState ||
                m_eEnumGAPGasValueForecastState == EnumGAPGasValueForecastState.CorporateState)
            {
                // Pump statistics are recalculated and saved before the pump-area layer is read,
                // so its depression fields are current.
                GasPumpStatisticalInfo.CalAndSavePumpInfo(m_strCoalSeamCode);//计算保存抽采统计

                ////加载塌陷区域
                IFeatureCursor pFeatureCursor = m_pPumpAreaFeatureLayer.FeatureClass.Search(null, false);
                IFeature pFeature = pFeatureCursor.NextFeature();

                while (pFeature != null)
                {
                    ITopologicalOperator pIntersectGasPointTop = newPointCollection as ITopologicalOperator;
                    // Points inside the pump area are split out, lowered by the area's depression
                    // field and added back at the end of the collection. For gas pressure with
                    // DepressedGasP 0.3, a point at 1.2 becomes 0.9. For gas emission the offset
                    // stays 0 and the points return unchanged.
                    IPointCollection pGasPointColl2 = pIntersectGasPointTop.Intersect(pFeature.ShapeCopy, esriGeometryDimension.esriGeometry0Dimension) as IPointCollection;//获取包含的点集
                    pGasPointColl1 = null;
                    newPointCollection = pIntersectGasPointTop.Difference((pGasPointColl2 as IGeometry)) as IPointCollection;//结果是删除包含的点

                    Double vOffset = 0;

                    switch (m_eEnumGasValueType)
                    {
                        case EnumGasValueType.GasPressure:
                            vOffset = (Double)pFeature.get_Value(pFeature.Fields.FindField("DepressedGasP"));
                            break;

                        case EnumGasValueType.GasContent:
                            vOffset = (Double)pFeature.get_Value(pFeature.Fields.FindField("DepressedGasC"));
                            break;
                    }
                    IZCollection pZCollection = pGasPointColl2 as IZCollection;
                    pZCollection.OffsetZs(-1 * vOffset);

                    newPointCollection.AddPointCollection(pGasPointColl2);

                    pFeature = pFeatureCursor.NextFeature();
                }
            }
            #endregion

            //结束计算插值
            ////进行插值，获取瓦斯参数值+++结束+++

            for (Int32 i = 0; i < newPointCollection.PointCount; ++i)
            {
                // Only NaN values are dropped here. Zero and negative forecasts stay, unlike the
                // other two sampling methods, which also require a positive value.
                IPoint pDPoint = newPointCollection.get_Point(i);

                if (!Double.IsNaN(pDPoint.Z))
                {
                    SamplingPointInfo pSamplingPointInfo = new SamplingPointInfo(pDPoint, pDPoint.Z);
                    pSamplPointList.Add(pSamplingPointInfo);
                }
            }

            return pSamplPointList;
        }

        /// <summary>
        /// 从栅格获取采样点
        /// </summary>
        /// <param name="pRaster"></param>
        /// <returns></returns>
        private List<SamplingPointInfo> GetSamplingPointsFromRaster(IRaster pRaster)
        {
            // Samples the grid like GetSamplingPointsFromGeoCellGrade, reading depth from the
            // given raster and applying the same protected-area and pump-area steps. It keeps no
            // index table, does no averaging and writes no grid-node snapshot.
            PointGasValueForecast pGasPointGasValueForecast = null;
            MineStatGasQWkInfo pMineStatGasQWkInfo = null;
            SeparateSourceGasQForecast pSeparateSourceGasQForecast = null;

            if (m_eEnumGasValueType == EnumGasValueType.GasRush)
            {
                if (m_eEnumGasValueForecastMethod == EnumGasValueForecastMethod.GasRFromMineStat)
                {
                    pMineStatGasQWkInfo = new MineStatGasQWkInfo(m_strCoalSeamCode);
                }
                else if (m_eEnumGasValueForecastMethod == EnumGasValueForecastMethod.GasRFromSeparateSource)
                {
                    pSeparateSourceGasQForecast = new SeparateSourceGasQForecast(m_strCoalSeamCode);
                }
            }
            else
                pGasPointGasValueForecast = new PointGasValueForecast(m_strCoalSeamCode, m_eEnumGasValueForecastMethod);

            List<SamplingPointInfo> pSamplPointList = new List<SamplingPointInfo>();

            Int32 nGap = (Int32)m_pGAPForecastRuleSettingInfo.GFGridSpace;

            //获取边界
            IEnvelope pEnvelope = m_pMineBorederFeature.ShapeCopy.Envelope;

            Int32 nXmin = (Int32)pEnvelope.XMin + 1; //考虑到边界的情况
            Int32 nYmin = (Int32)pEnvelope.YMin + 1;
            Int32 nXmax = (Int32)pEnvelope.XMax - 1;
            Int32 nYmax = (Int32)pEnvelope.YMax - 1;

            IPointCollection pGasPointColl1 = new MultipointClass();
            object pValue = Missing.Value;
            IZAware pGasPointCollZAware = pGasPointColl1 as IZAware;
            pGasPointCollZAware.ZAware = true;

            IRelationalOperator pRelationOperator = m_pMineBorederFeature.ShapeCopy as IRelationalOperator;
            ITopologicalOperator pMineBoundTopoOperator = m_pMineBorederFeature.ShapeCopy as ITopologicalOperator;
            IProximityOperator pMineBoundProximityOper = pMineBoundTopoOperator.Boundary as IProximityOperator;

            //求出矿区范围的所有的点
            for (Int32 x = nXmin; x <= nXmax; x += nGap)
            {
                for (Int32 y = nYmin; y <= nYmax; y += nGap)
                {
                    IPoint pPoint = new PointClass();
                    pPoint.X = x;
                    pPoint.Y = y;
                    if (pRelationOperator.Contains(pPoint))   //矿区边界内
                    {
                        if (pMineBoundProximityOper.ReturnDistance(pPoint) < (Int32)m_pGAPForecastRuleSettingInfo.GFGridSpace)
                        {
                            pPoint = pMineBoundProximityOper.ReturnNearestPoint(pPoint, esriSegmentExtension.esriNoExtension);
                        }
                        pGasPointColl1.AddPoint(pPoint, ref pValue, ref pValue);
                    }
                }
            }

            //获取有实际意义的范围。
            ITopologicalOperator pMultiPointTopOperator = pGasPointColl1 as ITopologicalOperator;
            pGasPointColl1 = pMultiPointTopOperator.Intersect(m_pMineBorederFeature.ShapeCopy, esriGeometryDimension.esriGeometry0Dimension) as IPointCollection;

            ////进行插值，获取瓦斯参数值+++开始++++
            IRasterSurface pRasterSurface = new RasterSurfaceClass();
            pRasterSurface.PutRaster(pRaster, 0);
            ISurface pSurface = pRasterSurface as ISurface;
            IGeometry pGeometry = null;//计算的值集合
            pSurface.InterpolateShape(pGasPointColl1 as IGeometry, out pGeometry, ref pValue);
            pGasPointColl1 = pGeometry as IPointCollection;
            //结束计算插值
            ////进行插值，获取瓦斯参数值+++结束+++

            List<IPolygon> lstGeoCellPolygon = new List<IPolygon>(); //地质层上面的图形
            List<IPolygon> lstBufferedGeoCellPolygon = new List<IPolygon>(); //缓冲后的地质图形层
            List<Int32> lstGeoCellOID = new List<Int32>(); //缓存图形层对应的oid

            // Reads each geological cell, a copy buffered by CBufferDic and its OID into three
            // parallel lists, in the form GetOIDOfPointWithInGeoCell takes.
            IFeatureCursor pFeatureCursor = m_pGeoCellFeatureLayer.FeatureClass.Search(null, false);
            IFeature pFeature = pFeatureCursor.NextFeature();

            while (pFeature != null)
            {
                lstGeoCellPolygon.Add(pFeature.ShapeCopy as IPolygon);

                lstGeoCellOID.Add(pFeature.OID);
                ITopologicalOperator pBufferedPolygonTopOperator = pFeature.ShapeCopy as ITopologicalOperator;
                IPolygon pBufferedPolygon = pBufferedPolygonTopOperator.Buffer(CBufferDic) as IPolygon;

                lstBufferedGeoCellPolygon.Add(pBufferedPolygon);

                pFeature = pFeatureCursor.NextFeature();
            }
            //计算瓦斯值
            for (Int32 i = 0; i < pGasPointColl1.PointCount; ++i)
            {
                // Z holds depth on entry and is set to the forecast. For gas emission with a
                // method that is not handled, it keeps the depth.
                IPoint pPoint = pGasPointColl1.get_Point(i);

                if (m_eEnumGasValueType == EnumGasValueType.GasRush)
                {
                    if (m_eEnumGasValueForecastMethod == EnumGasValueForecastMethod.GasRFromMineStat)
                    {
                        pPoint.Z = pMineStatGasQWkInfo.DoGasQForecast(pPoint.Z);
                    }
                    else if (m_eEnumGasValueForecastMethod == EnumGasValueForecastMethod.GasRFromSeparateSource)
                    {
                        pPoint.Z = pSeparateSourceGasQForecast.DoGasQForecast(pPoint.Z);
                    }

                }
                else
                {
                    Double dbGasValue = 0;
                    dbGasValue = pGasPointGasValueForecast.GetPointGasValue(0, pPoint.Z, pPoint, m_eEnumGasValueType, m_eEnumGasValueForecastMethod);
                    pPoint.Z = dbGasValue;
                }
            }

            if (m_eEnumGAPGasValueForecastState == EnumGAPGasValueForecastState.ProtectedCoalSeamMiningState ||
                m_eEnumGAPGasValueForecastState == EnumGAPGasValueForecastState.CorporateState)
            {
                ProtectedCoalSeamBoundCalc.CalAndSaveProtectedArea(m_strCoalSeamCode);//计算并保存保护煤层

                //加载保护区域
                pFeatureCursor = m_pProtectedAreaFeatureLayer.FeatureClass.Search(null, false);
                pFeature = pFeatureCursor.NextFeature();

                while (pFeature != null)
                {
                    // Same removal and ring replacement as in GetSamplingPointsFromGeoCellGrade,
                    // here applied to pGasPointColl1.
                    IGeometry pIGeometry;
                    ITopologicalOperator pIntersectGasPointTop = pFeature.ShapeCopy as ITopologicalOperator;
                    pIGeometry = pIntersectGasPointTop.Buffer(m_pGAPForecastRuleSettingInfo.GFGridSpace);

                    //把包含的点删除
                    ITopologicalOperator pdelIntersectGasPointTop = pGasPointColl1 as ITopologicalOperator;
                    IPointCollection pDelGasPointColl2 = pdelIntersectGasPointTop.Intersect(pIGeometry, esriGeometryDimension.esriGeometry0Dimension) as IPointCollection;//获取包含的点集
                    pGasPointColl1 = pdelIntersectGasPointTop.Difference(pDelGasPointColl2 as IGeometry) as IPointCollection;//结果是删除包含的点

                    //计算该矿区边界内的所有点
                    //这个缓冲是为了取边界上的点的瓦斯值
                    //核心思想
                    //在边界设置一个缓冲，缓冲后保存许多许多的点，然后利用瓦斯压力插值的方法得到这些点的压力值。
                    ITopologicalOperator pBufferedPolygonTopOperator = pFeature.ShapeCopy as ITopologicalOperator;
                    IPointCollection pBufferPointCollection1 = pBufferedPolygonTopOperator.Buffer(m_pGAPForecastRuleSettingInfo.GFGridSpace / 2) as IPointCollection;
                    IPolygon pBufferPolygon1 = pBufferPointCollection1 as IPolygon;
                    pBufferPolygon1.Densify(m_pGAPForecastRuleSettingInfo.GFGridSpace, m_pGAPForecastRuleSettingInfo.GFGridSpace);
                    pSurface.InterpolateShapeVertices(pBufferPointCollection1 as IGeometry, out pGeometry);
                    pBufferPointCollection1 = pGeometry as IPointCollection;

                    IPointCollection pVertextGasPointCollection = new MultipointClass();

                    for (Int32 i = 0; i < pBufferPointCollection1.PointCount; ++i)
                    {
                        IPoint pPoint = pBufferPointCollection1.get_Point(i);
                        Double dbGasValue = 0;
                        if (pGasPointGasValueForecast != null)
                            dbGasValue = pGasPointGasValueForecast.GetPointGasValue(0, pPoint.Z, pPoint, m_eEnumGasValueType, m_eEnumGasValueForecastMethod);
                        else if (pMineStatGasQWkInfo != null)
                            dbGasValue = pMineStatGasQWkInfo.DoGasQForecast(pPoint.Z);
                        else if (pSeparateSourceGasQForecast != null)
                            dbGasValue = pSeparateSourceGasQForecast.DoGasQForecast(pPoint.Z);
                        pPoint.Z = dbGasValue;
                        pVertextGasPointCollection.AddPoint(pPoint, ref pValue, ref pValue);
                    }

                    //缓冲的点集缓存起来
                    pGasPointColl1.AddPointCollection(pVertextGasPointCollection);

                    pFeature = pFeatureCursor.NextFeature();
                }
            }

            #region  瓦斯参数开采影响边界处理
            //塌陷边界进行处理
            if (m_eEnumGAPGasValueForecastState == EnumGAPGasValueForecastState.GasPumpEffectState ||
                m_eEnumGAPGasValueForecastState == EnumGAPGasValueForecastState.CorporateState)
            {

                GasPumpStatisticalInfo.CalAndSavePumpInfo(m_strCoalSeamCode);//计算保存抽采统计

                //加载塌陷区域
                pFeatureCursor = m_pPumpAreaFeatureLayer.FeatureClass.Search(null, false);
                pFeature = pFeatureCursor.NextFeature();

                while (pFeature != null)
                {
                    // Same pump-area lowering as in GetSamplingPointsFromGeoCellGrade: contained
                    // points are lowered by the depression field and appended again.
                    ITopologicalOperator pIntersectGasPointTop = pGasPointColl1 as ITopologicalOperator;
                    IPointCollection pGasPointColl2 = pIntersectGasPointTop.Intersect(pFeature.ShapeCopy, esriGeometryDimension.esriGeometry0Dimension) as IPointCollection;//获取包含的点集
                    pGasPointColl1 = pIntersectGasPointTop.Difference((pGasPointColl2 as IGeometry)) as IPointCollection;//结果是删除包含的点

                    Double vOffset = 0;

                    switch (m_eEnumGasValueType)
                    {
                        case EnumGasValueType.GasPressure:
                            vOffset = (Double)pFeature.get_Value(pFeature.Fields.FindField("DepressedGasP"));
                            break;

                        case EnumGasValueType.GasContent:
                            vOffset = (Double)pFeature.get_Value(pFeature.Fields.FindField("DepressedGasC"));
                            break;
                    }
                    IZCollection pZCollection = pGasPointColl2 as IZCollection;
                    pZCollection.OffsetZs(-1 * vOffset);

                    pGasPointColl1.AddPointCollection(pGasPointColl2);

                    pFeature = pFeatureCursor.NextFeature();
                }
            }
            #endregion

            for (Int32 i = 0; i < pGasPointColl1.PointCount; ++i)
            {
                IPoint pDPoint = pGasPointColl1.get_Point(i);

                // Requires a defined, positive value.
                if (!Double.IsNaN(pDPoint.Z) && pDPoint.Z > 0)
                {
                    SamplingPointInfo pSamplingPointInfo = new SamplingPointInfo(pDPoint, pDPoint.Z);
                    pSamplPointList.Add(pSamplingPointInfo);
                }
            }

            return pSamplPointList;
        }

        //生成TIN
        private ITin CreateTinFromSamplingPoints(List<SamplingPointInfo> lstSamplingPointInfo)
        {
            // Opens a new TIN over the mine boundary envelope in edit mode. Every addition below
            // must happen between StartEditing and StopEditing.
            ITinEdit pTinEdit = new TinClass();
            IEnvelope pEnvelope = m_pMineBorederFeature.ShapeCopy.Envelope;
            pTinEdit.InitNew(pEnvelope);
            pTinEdit.StartEditing();
            pTinEdit.SetSpatialReference(m_pMineBorederFeature.ShapeCopy.SpatialReference);

            // The do ... while(false) body runs exactly once.
            do
            {
                Object pValue = (Object)false;

                //添加采样点
                for (int i = 0; i < lstSamplingPointInfo.Count; ++i)
                {
                    // Each sample's Z, which holds its value, becomes the TIN height; every point
                    // gets tag 0.
                    pTinEdit.AddPointZ(lstSamplingPointInfo[i].Point, 0);
                }

                //添加断裂线
                switch (m_eEnumGAPGasValueForecastState)
                {
                    // In the pump state the pump areas are added with no height field and the
                    // use-shape-Z flag false, with the surface type given by the numeric cast.
                    case EnumGAPGasValueForecastState.GasPumpEffectState: //抽采影响状态
                        pTinEdit.AddFromFeatureClass(m_pPumpAreaFeatureLayer.FeatureClass, null,
                            null, null, (esriTinSurfaceType)9, ref pValue);
                        break;

                    case EnumGAPGasValueForecastState.ProtectedCoalSeamMiningState: //保护层开采状态
                        // For the protected-seam state, the height field gives line heights from
                        // DepressedGasP, DepressedGasC or GasR. For thickness types pFeaField stays null.
                        pValue = (Object)true;

                        IField pFeaField = null;
                        switch (m_eEnumGasValueType)
                        {
                            case EnumGasValueType.GasPressure:
                                pFeaField = m_pProtectedAreaFeatureLayer.FeatureClass.Fields.get_Field(m_pProtectedAreaFeatureLayer.FeatureClass.Fields.FindField("DepressedGasP"));
                                break;

                            case EnumGasValueType.GasContent:
                                pFeaField = m_pProtectedAreaFeatureLayer.FeatureClass.Fields.get_Field(m_pProtectedAreaFeatureLayer.FeatureClass.Fields.FindField("DepressedGasC"));
                                break;

                            case EnumGasValueType.GasRush:
                                pFeaField = m_pProtectedAreaFeatureLayer.FeatureClass.Fields.get_Field(m_pProtectedAreaFeatureLayer.FeatureClass.Fields.FindField("GasR"));
                                break;


                        }
                        // The last argument of AddFromFeatureClass is the use-shape-Z flag, here
                        // true. When a height field was chosen it supplies line heights from that
                        // column; for thickness types it stays null.
                        pTinEdit.AddFromFeatureClass(m_pProtectedAreaFeatureLayer.FeatureClass, null,
                            pFeaField, null, esriTinSurfaceType.esriTinHardLine, ref pValue);
                        break;

                    case EnumGAPGasValueForecastState.CorporateState: //综合状态

                        //抽采影响
                        pValue = (Object)false;
                        // In the combined state pump areas go in as soft lines and protected areas
                        // as hard lines, both with the use-shape-Z flag false.
                        pTinEdit.AddFromFeatureClass(m_pPumpAreaFeatureLayer.FeatureClass, null,
                            null, null, esriTinSurfaceType.esriTinSoftLine, ref pValue);

                        //开采保护层
                        pValue = (Object)false;
                        pFeaField = null;
                        switch (m_eEnumGasValueType)
                        {
                            case EnumGasValueType.GasPressure:
                                pFeaField = m_pProtectedAreaFeatureLayer.FeatureClass.Fields.get_Field(m_pProtectedAreaFeatureLayer.FeatureClass.Fields.FindField("DepressedGasP"));
                                break;

                            case EnumGasValueType.GasContent:
                                pFeaField = m_pProtectedAreaFeatureLayer.FeatureClass.Fields.get_Field(m_pProtectedAreaFeatureLayer.FeatureClass.Fields.FindField("DepressedGasC"));
                                break;

                            case EnumGasValueType.GasRush:
                                pFeaField = m_pProtectedAreaFeatureLayer.FeatureClass.Fields.get_Field(m_pProtectedAreaFeatureLayer.FeatureClass.Fields.FindField("GasR"));
                                break;
                        }
                        pTinEdit.AddFromFeatureClass(m_pProtectedAreaFeatureLayer.FeatureClass, null,
                            pFeaField, null, esriTinSurfaceType.esriTinHardLine, ref pValue);
                        break;
                }
                Object MissingType = Type.Missing;
                // The mine boundary is added as a hard clip, so triangles outside it are left out
                // of the surface and its contours.
                pTinEdit.AddShape(m_pMineBorederFeature.ShapeCopy, esriTinSurfaceType.esriTinHardClip, 0, ref MissingType);
                pTinEdit.Refresh();
            } while (false);

            pTinEdit.Refresh();

            String strPath = m_strTinFileDir + m_strCoalSeamCode + "\\";
            if (!Directory.Exists(strPath))
            {
                Directory.CreateDirectory(strPath);
            }

            Object Ov = true;
            // Saves under the type, method and state names joined, for example GasPressure
            // followed by the method and state names, overwriting any TIN of that name. The
            // constructor later upper-cases this name into the cache key.
            pTinEdit.SaveAs(strPath + m_eEnumGasValueType.ToString() + m_eEnumGasValueForecastMethod.ToString() + m_eEnumGAPGasValueForecastState.ToString(), ref Ov);

            // StopEditing(true) keeps the edits, and the TIN is returned open as ITin.
            pTinEdit.StopEditing(true);

            return pTinEdit as ITin;
        }

        private void CreateAllIsoLineFromTin(ITin pGasValueTin, List<IsolineResultInfo> lstIsolineResultInfo, Double Interval, Double RefHeight = 0)
        {
            // Contours land in a fresh in-memory feature class on each call, with only an OID and
            // a polyline shape field.
            ITinSurface pTinSurface = pGasValueTin as ITinSurface;

            //创建内存工作空间，并构建好要素类
            IWorkspaceFactory pWf = new InMemoryWorkspaceFactoryClass();
            IWorkspaceName pWname = pWf.Create("", "WorkspaceName", null, 0);
            IName pName = (IName)pWname;
            IWorkspace pWs = (IWorkspace)pName.Open();
            IFeatureWorkspace pFWs = pWs as IFeatureWorkspace;

            //定义字段
            IFields pTempFields = new ESRI.ArcGIS.Geodatabase.FieldsClass();
            IFieldsEdit pTempFieldsEdit = pTempFields as IFieldsEdit;
            IFieldEdit pTempFieldEdit = new ESRI.ArcGIS.Geodatabase.FieldClass();

            pTempFieldEdit.Name_2 = "OBJECTID";
            pTempFieldEdit.AliasName_2 = "FID";
            pTempFieldEdit.Type_2 = esriFieldType.esriFieldTypeOID;
            pTempFieldsEdit.AddField(pTempFieldEdit);

            //定义几何字段   
            IGeometryDefEdit pGeometryDefEdit = new ESRI.ArcGIS.Geodatabase.GeometryDefClass();
            pGeometryDefEdit.HasM_2 = false;
            // HasZ is false, so the contour lines carry their level only in the attribute, not in
            // their vertices.
            pGeometryDefEdit.HasZ_2 = false;
            pGeometryDefEdit.GeometryType_2 = ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline;
            pGeometryDefEdit.SpatialReference_2 = m_pMineBorederFeature.ShapeCopy.SpatialReference;
            pTempFieldEdit = new ESRI.ArcGIS.Geodatabase.FieldClass();
            pTempFieldEdit.Name_2 = "Shape";
            pTempFieldEdit.AliasName_2 = "Shape";
            pTempFieldEdit.Type_2 = esriFieldType.esriFieldTypeGeometry;
            pTempFieldEdit.GeometryDef_2 = pGeometryDefEdit;
            pTempFieldsEdit.AddField(pTempFieldEdit);

            //创建临时Feature Class
            IFeatureClass pFeatureClass = pFWs.CreateFeatureClass("IsoLine", pTempFields, null, null, esriFeatureType.esriFTSimple, "Shape", "");

            //遍历Tin，获取等值线
            pTinSurface.Contour(RefHeight, Interval, pFeatureClass, CGasValueFieldName, 2);

            //获取返回要素
            IFeatureCursor pFeatCur = pFeatureClass.Search(null, false) as IFeatureCursor;
            // The cursor reads back what Contour wrote: one polyline per level RefHeight +
            // k*Interval crossing the TIN, with the level in the Value field and 2 decimal places
            // kept.
            IFeature pFeat = pFeatCur.NextFeature();

            while (pFeat != null)
            {
                Double dbIsoValue = Convert.ToDouble(pFeat.get_Value(pFeat.Fields.FindField(CGasValueFieldName)));

                IsolineResultInfo pIsolineResultInfo = new IsolineResultInfo(pFeat.ShapeCopy as IPolyline, dbIsoValue, true, true);
                lstIsolineResultInfo.Add(pIsolineResultInfo);

                pFeat = pFeatCur.NextFeature();
            }
        }
        private void SaveIsoLineToFeatureLayer(List<IsolineResultInfo> lstIsolineResultInfo)
        {
            // Runs two edit operations on the workspace from SdeGDBManager: the first deletes
            // every existing feature in the output layer, the second writes the new lines.
            IWorkspaceEdit pWsEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;

            //清空数据
            pWsEdit.StartEditOperation();

            IFeatureCursor pFeatCur_ReCalConfigurationLayer = m_pGasValueFeatureLayer.FeatureClass.Search(null, false);
            IFeature pFeat = pFeatCur_ReCalConfigurationLayer.NextFeature();
            while (pFeat != null)
            {
                pFeat.Delete();
                pFeat = pFeatCur_ReCalConfigurationLayer.NextFeature();
            }

            pWsEdit.StopEditOperation();
            pWsEdit.StartEditOperation();
            //标记形成
            IGeometryCollection pGeoColl = new GeometryBagClass();
            // The tectonic polygons are unioned, then subtracted from the mine boundary, leaving
            // the region where isolines may be drawn.
            IPolygon pTectocPolygon = new PolygonClass();
            ITopologicalOperator pTopoOpe = pTectocPolygon as ITopologicalOperator;

            IFeatureCursor pFeatCur = m_pTectocPolygonFeatureLayer.FeatureClass.Search(null, false);
            IFeature pFeature = pFeatCur.NextFeature();
            object Missingvalue = Type.Missing;
            while (pFeature != null)
            {
                pGeoColl.AddGeometry(pFeature.ShapeCopy, ref Missingvalue, ref Missingvalue);
                pFeature = pFeatCur.NextFeature();
            }
            // ConstructUnion fills pTectocPolygon from the bag of tectonic shapes; with no
            // tectonic features the polygon stays empty and the difference below leaves the whole
            // boundary.
            pTopoOpe.ConstructUnion(pGeoColl as IEnumGeometry);

            pTopoOpe = m_pMineBorederFeature.ShapeCopy as ITopologicalOperator;
            pTectocPolygon = pTopoOpe.Difference((ESRI.ArcGIS.Geometry.IGeometry)pTectocPolygon) as IPolygon;

            // Tectonic union and boundary difference can leave invalid rings, so the polygon's
            // topology is repaired before it clips lines.
            ValidateGeometry(pTectocPolygon);

            for (Int32 i = 0; i < lstIsolineResultInfo.Count; ++i)
            {
                IsolineResultInfo pIsolineResultInfo = lstIsolineResultInfo[i];

                IPolyline pCurIsoLine = pIsolineResultInfo.ResultLine;
                // ValidateGeometry sets Z to 0 and simplifies the line, so the intersection below
                // gets a simple input.
                ValidateGeometry(pCurIsoLine);

                //裁切等值线
                pTopoOpe = pTectocPolygon as ITopologicalOperator;

                // The 1-dimensional intersection can split one isoline into several parts, and
                // each part is written as its own feature.
                pGeoColl = pTopoOpe.Intersect(pCurIsoLine, esriGeometryDimension.esriGeometry1Dimension) as IGeometryCollection;

                for (Int32 j = 0; j < pGeoColl.GeometryCount; ++j)
                {
                    IGeometryCollection pGeoCollPtr = new PolylineClass();
                    pGeoCollPtr.AddGeometry(pGeoColl.get_Geometry(j), ref Missingvalue, ref Missingvalue);
                    pCurIsoLine = pGeoCollPtr as IPolyline;
                    ValidateGeometry(pCurIsoLine);
                    // Parts that are empty, or 200 units long or shorter, are skipped.
                    if (!pCurIsoLine.IsEmpty && pCurIsoLine.Length > 200)
                    {
                        //标记线为3D线，对于每个线赋予唯一的z值
                        IZAware pCurIsoZAware = pCurIsoLine as IZAware;
                        pCurIsoZAware.ZAware = true;
                        IZ pCurZ = pCurIsoLine as IZ;
                        // Smoothing, with CBufferDic as the allowed offset, applies when the
                        // state's numeric value is 0 or it is the pump state, and the type is not
                        // coal thickness.
                        if (((int)m_eEnumGAPGasValueForecastState == 0 || m_eEnumGAPGasValueForecastState == EnumGAPGasValueForecastState.GasPumpEffectState) && m_eEnumGasValueType != EnumGasValueType.CoalThick)
                            pCurIsoLine.Smooth(CBufferDic);
                        // Z is set after smoothing, so every vertex of the stored line carries the
                        // isoline level.
                        pCurZ.SetConstantZ(pIsolineResultInfo.IsoValue);

                        //拷贝到目标矢量数据集中
                        IFeature pTempFeature = m_pGasValueFeatureLayer.FeatureClass.CreateFeature();

                        String strIsoValue = Convert.ToString(pIsolineResultInfo.IsoValue);

                        // The VALUE field of the output layer receives the isoline level.
                        pTempFeature.set_Value(pTempFeature.Fields.FindField("VALUE"), Convert.ToDouble(strIsoValue));

                        pTempFeature.Shape = pCurIsoLine;

                        pTempFeature.Store();
                    }
                }
            }

            pWsEdit.StopEditOperation();

            // The map is notified only after the second edit operation has closed.
            NotifyAppMapUpdate();
        }

        private Boolean NotifyAppMapUpdate()
        {
            try
            {
                // Finds the form's EditorBus property by reflection and asks its editor controller
                // to refresh reference layers. Any failure, such as a null form or an absent
                // property, returns false.
                Type pType = m_pfrmGGMSMapMain.GetType();
                PropertyInfo piUnitCoalBus = pType.GetProperty("EditorBus");
                IEditorBus pEditorBus = piUnitCoalBus.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;
                pEditorBus.CurEditorControllerUI.DoEitorControl(EnumEditorControlOperation.eEditDataRefrenceLayerChange);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void ValidateGeometry(IGeometry pGeometry)
        {
            // Polygons go to the shared topology repair. Polylines are made Z-aware with Z 0,
            // marked as not known simple and then simplified. Other geometry types are left as
            // they are.
            if (pGeometry is IPolygon)
            {
                GAPCommonUtil.MakePolygonTopoValid(pGeometry as IPolygon);
            }
            else if (pGeometry is IPolyline)
            {
                (pGeometry as IZAware).ZAware = true;
                (pGeometry as IZ).SetConstantZ(0d);
                (pGeometry as ITopologicalOperator2).IsKnownSimple = false;
                (pGeometry as ITopologicalOperator2).Simplify();
            }

        }
        #endregion

    }
}
