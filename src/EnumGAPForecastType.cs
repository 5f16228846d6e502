namespace IXVOTEC.MSRP.GGMS.GAPClient
{

    /// <summary>
    /// The values 1, 2 and 4 are distinct bits, but there is no Flags attribute. Since 0 is
    /// unnamed, default(ENumGAPOccurrenceType) is no member. GasRush is 4 here but 3 in
    /// EnumGasValueType, so converting between them by number mixes types.
    /// </summary>
    public enum ENumGAPOccurrenceType
    {
        /// <summary>
        /// 瓦斯压力
        /// </summary>
        GasPressure = 1,
        /// <summary>
        /// 瓦斯含量
        /// </summary>
        GasContent = 2,
        /// <summary>
        /// 瓦斯涌出量
        /// </summary>
        GasRush = 4,
        /// <summary>
        /// 未知类型瓦斯预测值
        /// </summary>
        UnknownType = 0XFFFF
    }
    /// <summary>
    /// Values 0 to 7 follow rising coal rank from lignite to anthracite. Because WoodCoal is 0, an
    /// unset field reads as lignite, not UnknownRType (0xFFFF).
    /// </summary>
    public enum EnumCoalyType
    {
        /// <summary>
        /// 褐煤
        /// </summary>
        WoodCoal = 0,

        /// <summary>
        /// 长焰煤
        /// </summary>
        LongFlameCoal = 1,

        /// <summary>
        /// 气煤
        /// </summary>
        GasCoal = 2,

        /// <summary>
        /// 肥煤
        /// </summary>
        FatCoal = 3,

        /// <summary>
        /// 焦煤
        /// </summary>
        PrimaryCokingCoal = 4,

        /// <summary>
        /// 瘦煤
        /// </summary>
        LeanCoal = 5,

        /// <summary>
        /// 贫煤
        /// </summary>
        MeagerCoal = 6,

        /// <summary>
        /// 无烟煤
        /// </summary>
        Anthracite = 7,

        /// <summary>
        /// 煤的变质类型未知
        /// </summary>
        UnknownRType = 0xFFFF
    }
    /// <summary>
    /// TopElevation is 0, so an unset field reads as TopElevation.
    /// </summary>
    public enum EnumElevationValueType
    {
        /// <summary>
        /// 标高
        /// </summary>
        TopElevation = 0,
        /// <summary>
        /// 底板标高
        /// </summary>
        BottomElevation = 1,
        /// <summary>
        /// 底板埋深
        /// </summary>
        DepthElevation = 2
    }
    /// <summary>
    /// Numbering starts at 1, so 0 is no member.
    /// </summary>
    public enum EnumFillRangeType
    {
        /// <summary>
        /// 小于某值
        /// </summary>
        LessThanSomeValue = 1,
        /// <summary>
        /// 大于某值
        /// </summary>
        MoreThanSomeValue = 2,
        /// <summary>
        /// 在某些值之间
        /// </summary>
        BetweenInSomeValue = 3
    }
    /// <summary>
    /// Values 1 to 3 match EnumGasValueType but not ENumGAPOccurrenceType, where 4 is GasRush and
    /// here 4 is DepthFill.
    /// </summary>
    public enum EnumFillValueType
    {
        /// <summary>
        /// 瓦斯压力值
        /// </summary>
        GasPFill = 1,
        /// <summary>
        /// 瓦斯含量值
        /// </summary>
        GasCFill = 2,
        /// <summary>
        /// 瓦斯瓦斯涌出量
        /// </summary>
        GasRFill = 3,
        /// <summary>
        /// 底板高程或埋深
        /// </summary>
        DepthFill = 4
    }
    /// <summary>
    /// Powers of two from 1 to 16. UnknownAreaType 0xFFFF has all those bits set, so a bitwise test
    /// against it matches every area type.
    /// </summary>
    public enum EnumGAPForecastAreaType
    {
        /// <summary>
        /// 煤层
        /// </summary>
        CoalSeam = 1,
        /// <summary>
        /// 地质单元
        /// </summary>
        GeoCell = 2,
        /// <summary>
        /// 采区
        /// </summary>
        MineSection = 4,
        /// <summary>
        /// 工作面
        /// </summary>
        WorkFace = 8,
        /// <summary>
        /// 单点
        /// </summary>
        SinglePoint = 16,
        /// <summary>
        /// 未知区域类型
        /// </summary>
        UnknownAreaType = 0XFFFF
    }
    /// <summary>
    /// Same layout as the area types: bits 1 to 8, and 0xFFFF as unknown.
    /// </summary>
    public enum EnumGAPForecastTaskType
    {
        /// <summary>
        /// 单点瓦斯预测
        /// </summary>
        PoingGasValueForecast = 1,
        /// <summary>
        /// 建立瓦斯等值线
        /// </summary>
        CreateGasValueIsoline = 2,
        /// <summary>
        /// 危险区域填充
        /// </summary>
        FillGasIsolineArea = 4,
        /// <summary>
        /// 区域危险性预测
        /// </summary>
        AreaDangerForecast = 8,
        /// <summary>
        /// 未知预测任务类型
        /// </summary>
        UnknownTaskType = 0XFFFF
    }
    /// <summary>
    /// OriginalState is 0, so an unset field reads as the original state.
    /// </summary>
    public enum EnumGAPGasValueForecastState
    {
        /// <summary>
        /// 原始态
        /// </summary>
        OriginalState = 0,
        /// <summary>
        /// 钻孔卸压态
        /// </summary>
        GasPumpEffectState = 1,
        /// <summary>
        /// 被保护煤层回采态
        /// </summary>
        ProtectedCoalSeamMiningState = 2,
        /// <summary>
        /// 开采态
        /// </summary>
        CorporateState = 3
    }

    /// <summary>
    /// Bits 1 to 256 without a Flags attribute. UnknownType 0xFFFF contains every one of them, so a
    /// bitwise test against it matches all data types.
    /// </summary>
    public enum EnumGAPServicingType
    {

        /// <summary>
        /// 煤样管理数据
        /// </summary>
        CoalParam = 1,

        /// <summary>
        /// 采面数据
        /// </summary>
        CoalArea = 2,

        /// <summary>
        /// 构造数据
        /// </summary>
        Tectonic = 4,
        /// <summary>
        /// 地质单元数据
        /// </summary>
        GeoCell = 8,
        /// <summary>
        /// 两地质单元关系数据
        /// </summary>
        GeoCellRelate = 16,
        /// <summary>
        /// 预测钻孔或点数据
        /// </summary>
        AreaForecastPoint = 32,
        /// <summary>
        /// 突出危险性预测钻孔或点数据
        /// </summary>
        OutburstPoint = 64,
        /// <summary>
        /// 预测规则参数数据
        /// </summary>
        ForecastRuleParam = 128,
        /// <summary>
        /// 预测记录数据
        /// </summary>
        ForecastLogInfo = 256,
        /// <summary>
        /// 未知数据类型
        /// </summary>
        UnknownType = 0xFFFF
    }
    /// <summary>
    /// 资料来源数据类型;1 煤质分析样管理  2 钻孔测井柱状图数据  3 钻孔瓦斯涌出随钻压力柱状图
    /// </summary>
    public enum EnumGAPSourceDataType
    {
        /// <summary>
        /// 煤质分析样管理
        /// </summary>
        CoalSampleManageData = 1,
        /// <summary>
        /// 钻孔测井柱状图数据
        /// </summary>
        GeologicBoreSampleData = 2,
        /// <summary>
        /// 钻孔瓦斯涌出随钻压力柱状图
        /// </summary>
        PressureBoreSampleData = 3
    }


    /// <summary>
    /// None is 999, not 0, so default(EnumGasValueForecastMethod) is neither None nor any other
    /// member.
    /// </summary>
    public enum EnumGasValueForecastMethod
    {
        /// <summary>
        /// 根据目标层的参数直接计算压力
        /// </summary>
        GasPDirectForecast = 1,
        /// <summary>
        /// 根据吸附常数由含量计算压力
        /// </summary>
        GasPFromCByAdsorbConstant = 2,
        /// <summary>
        /// 根据目标层的参数直接计算含量
        /// </summary>
        GasCDirectForecast = 3,
        /// <summary>
        /// 根据煤样参数由压力计算含量
        /// </summary>
        GasCFromPByCoalSampleParameter = 4,
        /// <summary>
        /// 根据目标层的压力直接计算含量
        /// </summary>
        GasCFromPByAdsorbConstant = 5,
        /// <summary>
        /// 根据煤类瓦斯涌出比表计算涌出量
        /// </summary>
        GasRFromSeparateSource = 6,
        /// <summary>
        /// 根据矿井瓦斯涌出参数表计算瓦斯涌出量
        /// </summary>
        GasRFromMineStat = 7,
        /// <summary>
        /// 无
        /// </summary>
        None = 999
    }

    /// <summary>
    /// 瓦斯预测参数类型
    /// </summary>
    public enum EnumGasValueType
    {
        /// <summary>
        /// Numbering differs from ENumGAPOccurrenceType: here GasRush is 3, there it is 4.
        /// </summary>
        GasPressure = 1, // 瓦斯压力
        GasContent = 2, // 瓦斯含量
        GasRush = 3, // 瓦斯涌出量,
        CoalThick = 4,//煤层厚度
        SoftLayerThick = 5 // 软分层厚度 
    }
    /// <summary>
    /// 地质灾难矢量绘制中用到的存储几何数据的要素（polygon）的类型
    /// </summary>
    public enum EnumMineBorderPurposeType
    {
        /// <summary>
        /// 矿井全部边界
        /// </summary>
        WholeMineBorder = 1,
        /// <summary>
        /// 可采边界
        /// </summary>
        MiningeableBorder = 2,
        /// <summary>
        /// 类型为ZeroCoalSeamThicknessBorder 煤层0厚线
        /// </summary>
        ZeroCoalSeamThicknessBorder = 3,
        /// <summary>
        /// 预测边界
        /// </summary>
        ForeseeableBorder = 4

    };
    /// <summary>
    /// 几何拓扑关系
    /// </summary>
    public enum enumGAPGeoCellToGeoCellRelation
    {
        /// <summary>
        /// 地质单元之间是水平关系
        /// </summary>
        enumHorizontal = 1,
        /// <summary>
        /// 地质单元之间是垂直关系
        /// </summary>
        enumVertical = 2
    }
    public enum enumGAPTectonicToGeoCellRelation
    {
        /// <summary>
        /// 构造深部
        /// </summary>
        enumDeepLoacation = 1,
        /// <summary>
        /// 构造浅部
        /// </summary>
        enumLowLocation = 2,
        /// <summary>
        /// 构造接触带
        /// </summary>
        enumTouchLocation = 3
    }

    /// <summary>   
    /// 各钻孔测量参数点数保证在同一地质单元内比较合适还是不同地质单元内比较合适。
    /// 即统一比较模式：kTectnicParaFGeoCell  2
    /// </summary>
    public enum enumFParaPointCountGasPType
    {
        /// <summary>
        /// 没有测量参数钻孔
        /// </summary>
        NoFPPoint = 1,
        /// <summary>
        /// 只有1个测量参数点
        /// </summary>
        OneFPPoint = 2,
        /// <summary>
        /// 绝大多数钻孔是同一地质单元内
        /// </summary>
        MultiPointsInSameGeoCell = 3,
        /// <summary>
        /// 绝大多数钻孔是不同地质单元内
        /// </summary>
        MultiPointsNotInSameGeoCell = 4
    }

    /// <summary>
    /// 煤层危险性判断标准
    /// </summary>
    public enum EnumOutburstDangerGrade
    {
        /// <summary>
        /// 无危险
        /// </summary>
        None = 0,
        /// <summary>
        /// 威胁（警告）
        /// </summary>
        Intimidatory = 1,
        /// <summary>
        /// 一般危险
        /// </summary>
        Normal = 2,
        /// <summary>
        /// 严重危险
        /// </summary>
        Serious = 3
    }
}
