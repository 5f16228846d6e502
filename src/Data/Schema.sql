-- 瓦斯地质数据库结构 (SQLite). 由 GAPClient.exe -createdb 执行, 每个煤层再执行一次 SeamLayers.sql.

-- 要素类登记: 表名, 别名, 几何类型 (esriGeometryType: 1 点, 3 线, 4 面), 要素类型 (esriFeatureType: 1 简单, 11 注记), 是否有 Z
CREATE TABLE GDB_Items (Name TEXT PRIMARY KEY COLLATE NOCASE, AliasName TEXT, ShapeType INTEGER, FeatureType INTEGER DEFAULT 1, HasZ INTEGER DEFAULT 1);
-- 字段别名
CREATE TABLE GDB_FieldAliases (TableName TEXT COLLATE NOCASE, FieldName TEXT COLLATE NOCASE, AliasName TEXT, PRIMARY KEY (TableName, FieldName));
-- 栅格: 左下角原点, 像元大小, 行列数, 无值, 像元值 (自上而下逐行, 空格分隔)
CREATE TABLE GDB_Rasters (Name TEXT PRIMARY KEY COLLATE NOCASE, OriginX REAL, OriginY REAL, CellSize REAL, ColumnCount INTEGER, RowCount INTEGER, NoData REAL, Cells TEXT);

-- 采区 (A0 采区产量, K 系数)
CREATE TABLE MININGZONE_ASPECTRATIOFACTOR (Code INTEGER PRIMARY KEY, Name TEXT, A0 FLOAT, K FLOAT);

-- 采煤工作面瓦斯涌出量参数
CREATE TABLE LN_GAPARASCOALFACE (CoalFaceCode INTEGER PRIMARY KEY AUTOINCREMENT, WorkFaceName TEXT, CoalSeamCode TEXT, ToMiningZone INTEGER,
    CoalThick FLOAT, Depth FLOAT, IsLayered BIT, LayeredCount INTEGER, MiningPartedLayer INTEGER, MiningMethod INTEGER, IsUpperNearWkMininged BIT,
    MiningRate FLOAT, TunnWidth FLOAT, CoalType INTEGER, CoalUncoverDays INTEGER, ManageMethod INTEGER, SrcC FLOAT, LeftGasC FLOAT, WkHeight FLOAT,
    WkLength FLOAT, FallCoalType INTEGER, CoalSeamObliquity FLOAT, NearLayerCount INTEGER, QRelatively FLOAT, PosX FLOAT, PosY FLOAT, AvgDayOutput FLOAT,
    NearLayer1Location INTEGER, DisNearLayer1To FLOAT, NearLayer1CoalThick FLOAT, NearLayer1SrcC FLOAT, NearLayer1Vadf FLOAT, NearLayer1CoalType INTEGER,
    NearLayer2Location INTEGER, DisNearLayer2To FLOAT, NearLayer2CoalThick FLOAT, NearLayer2SrcC FLOAT, NearLayer2Vadf FLOAT, NearLayer2CoalType INTEGER,
    NearLayer3Location INTEGER, DisNearLayer3To FLOAT, NearLayer3CoalThick FLOAT, NearLayer3SrcC FLOAT, NearLayer3Vadf FLOAT, NearLayer3CoalType INTEGER,
    NearLayer4Location INTEGER, DisNearLayer4To FLOAT, NearLayer4CoalThick FLOAT, NearLayer4SrcC FLOAT, NearLayer4Vadf FLOAT, NearLayer4CoalType INTEGER,
    NearLayer5Location INTEGER, DisNearLayer5To FLOAT, NearLayer5CoalThick FLOAT, NearLayer5SrcC FLOAT, NearLayer5Vadf FLOAT, NearLayer5CoalType INTEGER,
    NearLayer6Location INTEGER, DisNearLayer6To FLOAT, NearLayer6CoalThick FLOAT, NearLayer6SrcC FLOAT, NearLayer6Vadf FLOAT, NearLayer6CoalType INTEGER);

-- 掘进工作面瓦斯涌出量参数
CREATE TABLE GGMS3D_WorkFaceGasRelatively (DugFaceCode INTEGER PRIMARY KEY AUTOINCREMENT, WorkFaceName TEXT, CoalSeamCode TEXT, ToMiningZone INTEGER,
    CoalThick FLOAT, Depth FLOAT, DugV FLOAT, TunnLength FLOAT, TunnWidth FLOAT, TunnHeight FLOAT, Vadf FLOAT, SrcGasC FLOAT, TunnArea FLOAT, ARD FLOAT,
    LeftGasC FLOAT, A FLOAT, QRelatively FLOAT, PosX FLOAT, PosY FLOAT);

-- 抽放日志
CREATE TABLE GASPRD_PUMPLOG (RID INTEGER PRIMARY KEY AUTOINCREMENT, CoalSeamCode TEXT, PumpAreaUID TEXT, PumpAreaName TEXT, PumpBeginTime DATETIME,
    PumpEndTime DATETIME, Qc FLOAT, x FLOAT, P1 FLOAT, T0 FLOAT, T1 FLOAT, RcdTime DATETIME);

-- 预测日志
CREATE TABLE GAPForecastLog (LogID INTEGER PRIMARY KEY AUTOINCREMENT, TaskType INTEGER, GasValueType INTEGER, GasValueForecastMethod INTEGER,
    GAPGasValueForecastState INTEGER, MineCode TEXT, CoalSeamCode TEXT, ForecastTime DATETIME, OperatorID TEXT);

-- 预测规则设置
CREATE TABLE GAP_ParameterSet (CoalSeamCode TEXT PRIMARY KEY, AFGridSpace INTEGER, GFGridSpace INTEGER, GasRegolithDepth FLOAT, GasRegolithPressure FLOAT,
    GasDefaultGrads FLOAT, GasRegolithContent FLOAT, IsNeedAvgPointValue BIT);

-- 构造与地质单元关系, 地质单元之间关系
CREATE TABLE TectonicGeoCellRelation (CoalSeamCode TEXT, TectonicOID INTEGER, GeoCellOID INTEGER, Relation INTEGER);
CREATE TABLE GeoCellToGeoCellRelation (CoalSeamCode TEXT, GeoCellOID INTEGER, OtherGeoCellOID INTEGER, Relation INTEGER);

-- 矿井统计法: 工作面, 涌出量记录
CREATE TABLE enumGGMS_MineStaticGasWkRel (WkCode INTEGER, CoalSeamCode TEXT, WkName TEXT, WkDepth FLOAT, WkA FLOAT);
CREATE TABLE enumGGMS_MineStaticGasParaLog (LogID INTEGER PRIMARY KEY AUTOINCREMENT, WkCode INTEGER, CoalSeamCode TEXT, Q FLOAT, C FLOAT);

-- 分源预测法: 钻孔工程, 涌出量位置
CREATE TABLE DrillProjectInfo (CoalSeamCode TEXT, QRelatively FLOAT, Depth FLOAT, PosX FLOAT, PosY FLOAT);
CREATE TABLE GasQPostions (CoalSeamCode TEXT, QRelatively FLOAT, Depth FLOAT, PosX FLOAT, PosY FLOAT);

-- 采煤、掘进工作面涌出量点
CREATE TABLE H2CoalPhoto (QRelatively FLOAT, PosX FLOAT, PosY FLOAT);
CREATE TABLE H2GasPotho (QRelatively FLOAT, PosX FLOAT, PosY FLOAT);

-- 煤层信息 (CoalSeamInfo 由此读入全部煤层): 煤层编码, 煤层名称, 煤层倾角(度), 煤类
CREATE TABLE CoalSeam (CoalSeamCode TEXT PRIMARY KEY, CoalSeamName TEXT, Toward FLOAT DEFAULT 0, CoalType INTEGER DEFAULT 0);
