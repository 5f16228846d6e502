-- 瓦斯地质数据库结构 (SQLite). 由 GAPClient.exe -createdb 执行, 每个煤层再执行一次 SeamLayers.sql.

-- 要素类登记: 表名, 别名, 几何类型 (esriGeometryType: 1 点, 3 线, 4 面), 要素类型 (esriFeatureType: 1 简单, 11 注记), 是否有 Z
CREATE TABLE GDB_Items (Name TEXT PRIMARY KEY COLLATE NOCASE, AliasName TEXT, ShapeType INTEGER, FeatureType INTEGER DEFAULT 1, HasZ INTEGER DEFAULT 1);
-- 字段别名
CREATE TABLE GDB_FieldAliases (TableName TEXT COLLATE NOCASE, FieldName TEXT COLLATE NOCASE, AliasName TEXT, PRIMARY KEY (TableName, FieldName));
-- 栅格: 左下角原点, 像元大小, 行列数, 无值, 像元值 (自上而下逐行, 空格分隔)
CREATE TABLE GDB_Rasters (Name TEXT PRIMARY KEY COLLATE NOCASE, OriginX REAL, OriginY REAL, CellSize REAL, ColumnCount INTEGER, RowCount INTEGER, NoData REAL, Cells TEXT);

-- 采区 (A0 采区产量, K 系数)
CREATE TABLE MININGZONE_ASPECTRATIOFACTOR (Code INTEGER PRIMARY KEY, Name TEXT, A0 REAL, K REAL);

-- 采煤工作面瓦斯涌出量参数
CREATE TABLE LN_GAPARASCOALFACE (CoalFaceCode INTEGER PRIMARY KEY AUTOINCREMENT, WorkFaceName TEXT, CoalSeamCode TEXT, ToMiningZone INTEGER,
    CoalThick REAL, Depth REAL, IsLayered BIT, LayeredCount INTEGER, MiningPartedLayer INTEGER, MiningMethod INTEGER, IsUpperNearWkMininged BIT,
    MiningRate REAL, TunnWidth REAL, CoalType INTEGER, CoalUncoverDays INTEGER, ManageMethod INTEGER, SrcC REAL, LeftGasC REAL, WkHeight REAL,
    WkLength REAL, FallCoalType INTEGER, CoalSeamObliquity REAL, NearLayerCount INTEGER, QRelatively REAL, PosX REAL, PosY REAL, AvgDayOutput REAL,
    NearLayer1Location INTEGER, DisNearLayer1To REAL, NearLayer1CoalThick REAL, NearLayer1SrcC REAL, NearLayer1Vadf REAL, NearLayer1CoalType INTEGER,
    NearLayer2Location INTEGER, DisNearLayer2To REAL, NearLayer2CoalThick REAL, NearLayer2SrcC REAL, NearLayer2Vadf REAL, NearLayer2CoalType INTEGER,
    NearLayer3Location INTEGER, DisNearLayer3To REAL, NearLayer3CoalThick REAL, NearLayer3SrcC REAL, NearLayer3Vadf REAL, NearLayer3CoalType INTEGER,
    NearLayer4Location INTEGER, DisNearLayer4To REAL, NearLayer4CoalThick REAL, NearLayer4SrcC REAL, NearLayer4Vadf REAL, NearLayer4CoalType INTEGER,
    NearLayer5Location INTEGER, DisNearLayer5To REAL, NearLayer5CoalThick REAL, NearLayer5SrcC REAL, NearLayer5Vadf REAL, NearLayer5CoalType INTEGER,
    NearLayer6Location INTEGER, DisNearLayer6To REAL, NearLayer6CoalThick REAL, NearLayer6SrcC REAL, NearLayer6Vadf REAL, NearLayer6CoalType INTEGER);

-- 掘进工作面瓦斯涌出量参数
CREATE TABLE GGMS3D_WorkFaceGasRelatively (DugFaceCode INTEGER PRIMARY KEY AUTOINCREMENT, WorkFaceName TEXT, CoalSeamCode TEXT, ToMiningZone INTEGER,
    CoalThick REAL, Depth REAL, DugV REAL, TunnLength REAL, TunnWidth REAL, TunnHeight REAL, Vadf REAL, SrcGasC REAL, TunnArea REAL, ARD REAL,
    LeftGasC REAL, A REAL, QRelatively REAL, PosX REAL, PosY REAL);

-- 抽放日志
CREATE TABLE GASPRD_PUMPLOG (RID INTEGER PRIMARY KEY AUTOINCREMENT, CoalSeamCode TEXT, PumpAreaUID TEXT, PumpAreaName TEXT, PumpBeginTime DATETIME,
    PumpEndTime DATETIME, Qc REAL, x REAL, P1 REAL, T0 REAL, T1 REAL, RcdTime DATETIME);

-- 预测日志
CREATE TABLE GAPForecastLog (LogID INTEGER PRIMARY KEY AUTOINCREMENT, TaskType INTEGER, GasValueType INTEGER, GasValueForecastMethod INTEGER,
    GAPGasValueForecastState INTEGER, MineCode TEXT, CoalSeamCode TEXT, ForecastTime DATETIME, OperatorID TEXT);

-- 预测规则设置
CREATE TABLE GAP_ParameterSet (CoalSeamCode TEXT PRIMARY KEY, AFGridSpace INTEGER, GFGridSpace INTEGER, GasRegolithDepth REAL, GasRegolithPressure REAL,
    GasDefaultGrads REAL, GasRegolithContent REAL, IsNeedAvgPointValue BIT);

-- 构造与地质单元关系, 地质单元之间关系
CREATE TABLE TectonicGeoCellRelation (CoalSeamCode TEXT, TectonicOID INTEGER, GeoCellOID INTEGER, Relation INTEGER);
CREATE TABLE GeoCellToGeoCellRelation (CoalSeamCode TEXT, GeoCellOID INTEGER, OtherGeoCellOID INTEGER, Relation INTEGER);

-- 矿井统计法: 工作面, 涌出量记录
CREATE TABLE enumGGMS_MineStaticGasWkRel (WkCode INTEGER, CoalSeamCode TEXT, WkName TEXT, WkDepth REAL, WkA REAL);
CREATE TABLE enumGGMS_MineStaticGasParaLog (LogID INTEGER PRIMARY KEY AUTOINCREMENT, WkCode INTEGER, CoalSeamCode TEXT, Q REAL, C REAL);

-- 分源预测法: 钻孔工程, 涌出量位置
CREATE TABLE DrillProjectInfo (CoalSeamCode TEXT, QRelatively REAL, Depth REAL, PosX REAL, PosY REAL);
CREATE TABLE GasQPostions (CoalSeamCode TEXT, QRelatively REAL, Depth REAL, PosX REAL, PosY REAL);

-- 采煤、掘进工作面涌出量点
CREATE TABLE H2CoalPhoto (QRelatively REAL, PosX REAL, PosY REAL);
CREATE TABLE H2GasPotho (QRelatively REAL, PosX REAL, PosY REAL);
