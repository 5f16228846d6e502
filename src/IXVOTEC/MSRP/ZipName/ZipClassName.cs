/*
 * Turns the layer enum values into the table and layer names used in the database. The
 * one-argument GetLayerFullName maps several alias members onto one shared table name. The
 * four-argument form gives per-coal-seam layer names by appending the seam code, after folding two
 * aliases onto their target layer. Names come from each member's ToString(), so the member's
 * spelling is the stored name.
 */
namespace IXVOTEC.MSRP.ZipName
{
    /// <summary>
    /// 图层及数据表名称
    /// </summary>
    public enum EnumLayerName
    {
        /// <summary>
        /// Each member's exact spelling is the name that GetLayerFullName returns, so renaming a
        /// member changes which table or layer is looked up.
        /// </summary>
        DrillProjectInfo,
        EL_CB02PumpArea,
        EL_CB02PumpLogDB,
        EnumLayerName_CoalWkRpara,
        EnumLayerName_DugWkRPara,
        EnumLayerName_MiningZonePara,
        ForecastPotint,
        GAPForecastLog,
        GAP_ParameterSet,
        GASPRD_PUMPLOG,
        GGMS3D_WorkFaceGasRelatively,
        GasQPostions,
        GeoCellToGeoCellRelation,
        GeologicBoreSampleData,
        GeologyRaster,
        GeologyUnit,
        GroundRaster,
        H2CoalPhoto,
        H2GasPotho,
        LN_GAPARASCOALFACE,
        LayerNameCoalSeamTopFloorDepth,
        LayerNameGasContentIsoline,
        LayerNameGasPressureIsoFill,
        LayerNameGasPressureIsoline,
        LayerNameGeoCell,
        MININGZONE_ASPECTRATIOFACTOR,
        PumpGasToday,
        RECOVERABLERESERVE_ABSTRACT,
        Tectonic,
        TectonicGeoCellRelation,
        WORKER_COALFACE_YEARPLAN,
        WORKER_DUGFACE_YEARPLAN,
        enumGGMS_MineStaticGasParaLog,
        enumGGMS_MineStaticGasWkRel,
        /// <summary>煤层信息表</summary>
        CoalSeam,
        /// <summary>煤样点</summary>
        CoalSample,
        /// <summary>测压钻孔</summary>
        PressureBore,
        /// <summary>瓦斯含量测定钻孔</summary>
        ContentBore,
        /// <summary>突出事故点</summary>
        ObrtAcidPoint,
        /// <summary>瓦斯地质符号(注记)</summary>
        GGMSSymbol,
        /// <summary>构造面(陷落柱等)</summary>
        TectonicPolygon,
        /// <summary>构造影响区</summary>
        TectonicEffectArea,
        /// <summary>矿井边界</summary>
        MineBorder,
        /// <summary>保护层开采卸压区</summary>
        ProtectedArea,
        /// <summary>采空区</summary>
        Goaf,
        /// <summary>区域突出危险性预测结果</summary>
        AreaDangerResult,
        /// <summary>瓦斯涌出量等值线</summary>
        LayerNameGasEmissionIsoline,
        /// <summary>煤厚等值线</summary>
        LayerNameCoalThickIsoline,
        /// <summary>软分层厚度等值线</summary>
        LayerNameSoftLayerIsoline,
        /// <summary>煤厚点</summary>
        CoalThickPoint
    }

    /// <summary>
    /// 图层几何类型
    /// </summary>
    public enum EnumGeometryType
    {
        Point,
        POINT,
        PolyLine,
        POLYLINE,
        EGT_polyline,
        Polygon,
        POLYGON,
        RasterBand,
        RASTER
    }

    /// <summary>
    /// 图层所在数据集
    /// </summary>
    public enum EnumLayerDataSetType
    {
        GeoDataBase,
        GAP,
        SldstRawData,
        dynamic
    }

    /// <summary>
    /// 图层及数据表全名
    /// </summary>
    public class ZipClassName
    {
        /// <summary>
        /// 数据表全名; 同一数据的几个名称指向同一张表
        /// </summary>
        public static string GetLayerFullName(EnumLayerName pEnumLayerName)
        {
            // Aliases resolve to another member's name. EL_CB02PumpLogDB and PumpGasToday both
            // give "GASPRD_PUMPLOG", and EnumLayerName_MiningZonePara gives
            // "MININGZONE_ASPECTRATIOFACTOR".
            switch (pEnumLayerName)
            {
                case EnumLayerName.EL_CB02PumpLogDB:
                case EnumLayerName.PumpGasToday:
                    return EnumLayerName.GASPRD_PUMPLOG.ToString();
                // Each face type has a pair of aliases sharing one table. WORKER_COALFACE_YEARPLAN
                // and EnumLayerName_CoalWkRpara give "LN_GAPARASCOALFACE", and the dug-face pair
                // gives "GGMS3D_WorkFaceGasRelatively".
                case EnumLayerName.EnumLayerName_CoalWkRpara:
                case EnumLayerName.WORKER_COALFACE_YEARPLAN:
                    return EnumLayerName.LN_GAPARASCOALFACE.ToString();
                case EnumLayerName.EnumLayerName_DugWkRPara:
                case EnumLayerName.WORKER_DUGFACE_YEARPLAN:
                    return EnumLayerName.GGMS3D_WorkFaceGasRelatively.ToString();
                case EnumLayerName.EnumLayerName_MiningZonePara:
                    return EnumLayerName.MININGZONE_ASPECTRATIOFACTOR.ToString();
                default:
                    // Every other member, including the alias targets themselves, returns its own
                    // name unchanged; for example, CoalSeam gives "CoalSeam".
                    return pEnumLayerName.ToString();
            }
        }

        /// <summary>
        /// 煤层图层全名: 图层名_煤层编码 (同一图层的几个名称指向同一图层; 地表栅格不带煤层编码)
        /// </summary>
        public static string GetLayerFullName(EnumLayerName pEnumLayerName, string strCoalSeamCode, EnumGeometryType pEnumGeometryType, EnumLayerDataSetType pEnumLayerDataSetType)
        {
            // LayerNameGeoCell and ForecastPotint are swapped for their target member, then get
            // the seam suffix like any other member.
            switch (pEnumLayerName)
            {
                case EnumLayerName.LayerNameGeoCell:
                    pEnumLayerName = EnumLayerName.GeologyUnit;
                    break;
                case EnumLayerName.ForecastPotint:
                    //预测参数点即测压钻孔
                    pEnumLayerName = EnumLayerName.PressureBore;
                    break;
                // This returns before the suffix is appended, so GroundRaster gives "GroundRaster"
                // whatever seam code is passed.
                case EnumLayerName.GroundRaster:
                    //地表栅格为全部煤层共用, 不带煤层编码
                    return pEnumLayerName.ToString();
            }
            // For example, LayerNameGeoCell with code "3" gives "GeologyUnit_3", and CoalSeam with
            // code "3" gives "CoalSeam_3". A null code gives "CoalSeam_", since string
            // concatenation treats null as empty.
            return pEnumLayerName.ToString() + "_" + strCoalSeamCode;
        }
    }
}
