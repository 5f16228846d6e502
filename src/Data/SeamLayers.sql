-- 一个煤层的全部要素类 (SQLite). 每个煤层执行一次, {SEAM} 换成煤层编码 (煤层登记于 Schema.sql 的煤层信息表 CoalSeam).
-- 表名为 ZipClassName.GetLayerFullName(图层, 煤层编码, ...) = <图层名>_<煤层编码>; 主窗口按这些名称打开图层并存入 MapLayersRefrence.
-- 要素类: OBJECTID, SHAPE (带 Z 的 WKT), 属性字段; 在 GDB_Items 中登记, 字段别名 (对话框按别名查找的标题) 在 GDB_FieldAliases 中.
-- GDB_Items.ShapeType (esriGeometryType): 1 点, 3 线, 4 面; FeatureType (esriFeatureType): 1 简单, 11 注记.
-- 栅格不在此建表, 以数据导入 GDB_Rasters: GeologyRaster_{SEAM} (煤层底板标高, DicCSBRRasterLayer), LayerNameCoalSeamTopFloorDepth_{SEAM} (煤层埋深, DicDepthRaterLayer), GroundRaster (地表标高, 全部煤层共用).

-- 煤样点 (MapLayersRefrence.DicCoalSampleFeatureLayer; 煤样管理数据 DataType=1)
CREATE TABLE IF NOT EXISTS CoalSample_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, NAME TEXT, LOCATION TEXT, BOREOBLIQUITY REAL, BOREAZIMUTH REAL, BOREDEPTH REAL, APPEARCOALDEPTH REAL, THROUGHCOALLENGTH REAL, ELEVATION REAL, COALTHICK REAL, CH4PRESSURE REAL, GASCONTENT REAL, AMENDGASCONTENT REAL, GASCOMPONENT REAL, STOPDRILL INTEGER, BLOCKPIPE INTEGER, GASGUSH INTEGER, MAD REAL, AAD REAL, VADF REAL, TAD REAL, ARD REAL, F0 REAL, CH4A REAL, CH4B REAL, T REAL, TS REAL, DELTAP REAL, LOOSEFIRM REAL, TSTPERSON TEXT, TSTDATE DATETIME, DATATYPE INTEGER DEFAULT 1, USERID TEXT, RELIABILITY INTEGER, GlobalID TEXT);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('CoalSample_{SEAM}', '煤样点', 1, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('CoalSample_{SEAM}', 'NAME', '名称'),
  ('CoalSample_{SEAM}', 'LOCATION', '施工地点'),
  ('CoalSample_{SEAM}', 'BOREOBLIQUITY', '钻孔倾角'),
  ('CoalSample_{SEAM}', 'BOREAZIMUTH', '钻孔方位角'),
  ('CoalSample_{SEAM}', 'BOREDEPTH', '钻孔深度'),
  ('CoalSample_{SEAM}', 'APPEARCOALDEPTH', '见煤深度'),
  ('CoalSample_{SEAM}', 'THROUGHCOALLENGTH', '穿煤长度'),
  ('CoalSample_{SEAM}', 'ELEVATION', '标高'),
  ('CoalSample_{SEAM}', 'COALTHICK', '煤层厚度'),
  ('CoalSample_{SEAM}', 'CH4PRESSURE', '煤层瓦斯压力'),
  ('CoalSample_{SEAM}', 'GASCONTENT', '煤层瓦斯含量'),
  ('CoalSample_{SEAM}', 'AMENDGASCONTENT', '修正瓦斯含量'),
  ('CoalSample_{SEAM}', 'GASCOMPONENT', '瓦斯成分'),
  ('CoalSample_{SEAM}', 'STOPDRILL', '顶钻'),
  ('CoalSample_{SEAM}', 'BLOCKPIPE', '夹钻'),
  ('CoalSample_{SEAM}', 'GASGUSH', '喷孔'),
  ('CoalSample_{SEAM}', 'MAD', '水分'),
  ('CoalSample_{SEAM}', 'AAD', '灰分'),
  ('CoalSample_{SEAM}', 'VADF', '挥发分'),
  ('CoalSample_{SEAM}', 'TAD', '全硫'),
  ('CoalSample_{SEAM}', 'ARD', '真密度'),
  ('CoalSample_{SEAM}', 'F0', '孔隙率'),
  ('CoalSample_{SEAM}', 'CH4A', '兰氏体积'),
  ('CoalSample_{SEAM}', 'CH4B', '兰氏压力'),
  ('CoalSample_{SEAM}', 'T', '煤样原始温度'),
  ('CoalSample_{SEAM}', 'TS', '实验室温度'),
  ('CoalSample_{SEAM}', 'DELTAP', '瓦斯放散初速度'),
  ('CoalSample_{SEAM}', 'LOOSEFIRM', '坚固性系数'),
  ('CoalSample_{SEAM}', 'TSTPERSON', '记录人'),
  ('CoalSample_{SEAM}', 'TSTDATE', '记录日期'),
  ('CoalSample_{SEAM}', 'DATATYPE', '数据类型'),
  ('CoalSample_{SEAM}', 'USERID', '用户名'),
  ('CoalSample_{SEAM}', 'RELIABILITY', '可靠性');

-- 测压钻孔 (DicPressureBoreFeatureLayer; 按名称 ForecastPotint 查找的也是此图层; RELATECOALSAMPLE 为关联煤样的 OBJECTID 列表 "a,b,c")
CREATE TABLE IF NOT EXISTS PressureBore_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, NAME TEXT, LOCATION TEXT, BOREOBLIQUITY REAL, BOREAZIMUTH REAL, BOREDEPTH REAL, APPEARCOALDEPTH REAL, THROUGHCOALLENGTH REAL, ELEVATION REAL, COALTHICK REAL, CH4PRESSURE REAL, GASCONTENT REAL, AMENDGASCONTENT REAL, GASCOMPONENT REAL, STOPDRILL INTEGER, BLOCKPIPE INTEGER, GASGUSH INTEGER, MAD REAL, AAD REAL, VADF REAL, TAD REAL, ARD REAL, F0 REAL, CH4A REAL, CH4B REAL, T REAL, TS REAL, DELTAP REAL, LOOSEFIRM REAL, TSTPERSON TEXT, TSTDATE DATETIME, DATATYPE INTEGER DEFAULT 3, USERID TEXT, RELIABILITY INTEGER, RELATECOALSAMPLE TEXT, GlobalID TEXT);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('PressureBore_{SEAM}', '测压钻孔', 1, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('PressureBore_{SEAM}', 'NAME', '名称'),
  ('PressureBore_{SEAM}', 'LOCATION', '施工地点'),
  ('PressureBore_{SEAM}', 'BOREOBLIQUITY', '钻孔倾角'),
  ('PressureBore_{SEAM}', 'BOREAZIMUTH', '钻孔方位角'),
  ('PressureBore_{SEAM}', 'BOREDEPTH', '钻孔深度'),
  ('PressureBore_{SEAM}', 'APPEARCOALDEPTH', '见煤深度'),
  ('PressureBore_{SEAM}', 'THROUGHCOALLENGTH', '穿煤长度'),
  ('PressureBore_{SEAM}', 'ELEVATION', '标高'),
  ('PressureBore_{SEAM}', 'COALTHICK', '煤层厚度'),
  ('PressureBore_{SEAM}', 'CH4PRESSURE', '煤层瓦斯压力'),
  ('PressureBore_{SEAM}', 'GASCONTENT', '煤层瓦斯含量'),
  ('PressureBore_{SEAM}', 'AMENDGASCONTENT', '修正瓦斯含量'),
  ('PressureBore_{SEAM}', 'GASCOMPONENT', '瓦斯成分'),
  ('PressureBore_{SEAM}', 'STOPDRILL', '顶钻'),
  ('PressureBore_{SEAM}', 'BLOCKPIPE', '夹钻'),
  ('PressureBore_{SEAM}', 'GASGUSH', '喷孔'),
  ('PressureBore_{SEAM}', 'MAD', '水分'),
  ('PressureBore_{SEAM}', 'AAD', '灰分'),
  ('PressureBore_{SEAM}', 'VADF', '挥发分'),
  ('PressureBore_{SEAM}', 'TAD', '全硫'),
  ('PressureBore_{SEAM}', 'ARD', '真密度'),
  ('PressureBore_{SEAM}', 'F0', '孔隙率'),
  ('PressureBore_{SEAM}', 'CH4A', '兰氏体积'),
  ('PressureBore_{SEAM}', 'CH4B', '兰氏压力'),
  ('PressureBore_{SEAM}', 'T', '煤样原始温度'),
  ('PressureBore_{SEAM}', 'TS', '实验室温度'),
  ('PressureBore_{SEAM}', 'DELTAP', '瓦斯放散初速度'),
  ('PressureBore_{SEAM}', 'LOOSEFIRM', '坚固性系数'),
  ('PressureBore_{SEAM}', 'TSTPERSON', '记录人'),
  ('PressureBore_{SEAM}', 'TSTDATE', '记录日期'),
  ('PressureBore_{SEAM}', 'DATATYPE', '数据类型'),
  ('PressureBore_{SEAM}', 'USERID', '用户名'),
  ('PressureBore_{SEAM}', 'RELIABILITY', '可靠性'),
  ('PressureBore_{SEAM}', 'RELATECOALSAMPLE', '测压钻孔关联的煤样');

-- 瓦斯含量测定钻孔 (DicContentBoreFeatureLayer)
CREATE TABLE IF NOT EXISTS ContentBore_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, NAME TEXT, LOCATION TEXT, BOREOBLIQUITY REAL, BOREAZIMUTH REAL, BOREDEPTH REAL, APPEARCOALDEPTH REAL, THROUGHCOALLENGTH REAL, ELEVATION REAL, COALTHICK REAL, CH4PRESSURE REAL, GASCONTENT REAL, AMENDGASCONTENT REAL, GASCOMPONENT REAL, STOPDRILL INTEGER, BLOCKPIPE INTEGER, GASGUSH INTEGER, MAD REAL, AAD REAL, VADF REAL, TAD REAL, ARD REAL, F0 REAL, CH4A REAL, CH4B REAL, T REAL, TS REAL, DELTAP REAL, LOOSEFIRM REAL, TSTPERSON TEXT, TSTDATE DATETIME, DATATYPE INTEGER, USERID TEXT, RELIABILITY INTEGER, GlobalID TEXT);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('ContentBore_{SEAM}', '瓦斯含量测定钻孔', 1, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('ContentBore_{SEAM}', 'NAME', '名称'),
  ('ContentBore_{SEAM}', 'LOCATION', '施工地点'),
  ('ContentBore_{SEAM}', 'BOREOBLIQUITY', '钻孔倾角'),
  ('ContentBore_{SEAM}', 'BOREAZIMUTH', '钻孔方位角'),
  ('ContentBore_{SEAM}', 'BOREDEPTH', '钻孔深度'),
  ('ContentBore_{SEAM}', 'APPEARCOALDEPTH', '见煤深度'),
  ('ContentBore_{SEAM}', 'THROUGHCOALLENGTH', '穿煤长度'),
  ('ContentBore_{SEAM}', 'ELEVATION', '标高'),
  ('ContentBore_{SEAM}', 'COALTHICK', '煤层厚度'),
  ('ContentBore_{SEAM}', 'CH4PRESSURE', '煤层瓦斯压力'),
  ('ContentBore_{SEAM}', 'GASCONTENT', '煤层瓦斯含量'),
  ('ContentBore_{SEAM}', 'AMENDGASCONTENT', '修正瓦斯含量'),
  ('ContentBore_{SEAM}', 'GASCOMPONENT', '瓦斯成分'),
  ('ContentBore_{SEAM}', 'STOPDRILL', '顶钻'),
  ('ContentBore_{SEAM}', 'BLOCKPIPE', '夹钻'),
  ('ContentBore_{SEAM}', 'GASGUSH', '喷孔'),
  ('ContentBore_{SEAM}', 'MAD', '水分'),
  ('ContentBore_{SEAM}', 'AAD', '灰分'),
  ('ContentBore_{SEAM}', 'VADF', '挥发分'),
  ('ContentBore_{SEAM}', 'TAD', '全硫'),
  ('ContentBore_{SEAM}', 'ARD', '真密度'),
  ('ContentBore_{SEAM}', 'F0', '孔隙率'),
  ('ContentBore_{SEAM}', 'CH4A', '兰氏体积'),
  ('ContentBore_{SEAM}', 'CH4B', '兰氏压力'),
  ('ContentBore_{SEAM}', 'T', '煤样原始温度'),
  ('ContentBore_{SEAM}', 'TS', '实验室温度'),
  ('ContentBore_{SEAM}', 'DELTAP', '瓦斯放散初速度'),
  ('ContentBore_{SEAM}', 'LOOSEFIRM', '坚固性系数'),
  ('ContentBore_{SEAM}', 'TSTPERSON', '记录人'),
  ('ContentBore_{SEAM}', 'TSTDATE', '记录日期'),
  ('ContentBore_{SEAM}', 'DATATYPE', '数据类型'),
  ('ContentBore_{SEAM}', 'USERID', '用户名'),
  ('ContentBore_{SEAM}', 'RELIABILITY', '可靠性');

-- 地勘钻孔 (地勘钻孔采样数据 DataType=2)
CREATE TABLE IF NOT EXISTS GeologicBoreSampleData_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, NAME TEXT, LOCATION TEXT, BOREOBLIQUITY REAL, BOREAZIMUTH REAL, BOREDEPTH REAL, APPEARCOALDEPTH REAL, THROUGHCOALLENGTH REAL, ELEVATION REAL, COALTHICK REAL, CH4PRESSURE REAL, GASCONTENT REAL, AMENDGASCONTENT REAL, GASCOMPONENT REAL, STOPDRILL INTEGER, BLOCKPIPE INTEGER, GASGUSH INTEGER, MAD REAL, AAD REAL, VADF REAL, TAD REAL, ARD REAL, F0 REAL, CH4A REAL, CH4B REAL, T REAL, TS REAL, DELTAP REAL, LOOSEFIRM REAL, TSTPERSON TEXT, TSTDATE DATETIME, DATATYPE INTEGER DEFAULT 2, USERID TEXT, RELIABILITY INTEGER, GlobalID TEXT);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('GeologicBoreSampleData_{SEAM}', '地勘钻孔', 1, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('GeologicBoreSampleData_{SEAM}', 'NAME', '名称'),
  ('GeologicBoreSampleData_{SEAM}', 'LOCATION', '施工地点'),
  ('GeologicBoreSampleData_{SEAM}', 'BOREOBLIQUITY', '钻孔倾角'),
  ('GeologicBoreSampleData_{SEAM}', 'BOREAZIMUTH', '钻孔方位角'),
  ('GeologicBoreSampleData_{SEAM}', 'BOREDEPTH', '钻孔深度'),
  ('GeologicBoreSampleData_{SEAM}', 'APPEARCOALDEPTH', '见煤深度'),
  ('GeologicBoreSampleData_{SEAM}', 'THROUGHCOALLENGTH', '穿煤长度'),
  ('GeologicBoreSampleData_{SEAM}', 'ELEVATION', '标高'),
  ('GeologicBoreSampleData_{SEAM}', 'COALTHICK', '煤层厚度'),
  ('GeologicBoreSampleData_{SEAM}', 'CH4PRESSURE', '煤层瓦斯压力'),
  ('GeologicBoreSampleData_{SEAM}', 'GASCONTENT', '煤层瓦斯含量'),
  ('GeologicBoreSampleData_{SEAM}', 'AMENDGASCONTENT', '修正瓦斯含量'),
  ('GeologicBoreSampleData_{SEAM}', 'GASCOMPONENT', '瓦斯成分'),
  ('GeologicBoreSampleData_{SEAM}', 'STOPDRILL', '顶钻'),
  ('GeologicBoreSampleData_{SEAM}', 'BLOCKPIPE', '夹钻'),
  ('GeologicBoreSampleData_{SEAM}', 'GASGUSH', '喷孔'),
  ('GeologicBoreSampleData_{SEAM}', 'MAD', '水分'),
  ('GeologicBoreSampleData_{SEAM}', 'AAD', '灰分'),
  ('GeologicBoreSampleData_{SEAM}', 'VADF', '挥发分'),
  ('GeologicBoreSampleData_{SEAM}', 'TAD', '全硫'),
  ('GeologicBoreSampleData_{SEAM}', 'ARD', '真密度'),
  ('GeologicBoreSampleData_{SEAM}', 'F0', '孔隙率'),
  ('GeologicBoreSampleData_{SEAM}', 'CH4A', '兰氏体积'),
  ('GeologicBoreSampleData_{SEAM}', 'CH4B', '兰氏压力'),
  ('GeologicBoreSampleData_{SEAM}', 'T', '煤样原始温度'),
  ('GeologicBoreSampleData_{SEAM}', 'TS', '实验室温度'),
  ('GeologicBoreSampleData_{SEAM}', 'DELTAP', '瓦斯放散初速度'),
  ('GeologicBoreSampleData_{SEAM}', 'LOOSEFIRM', '坚固性系数'),
  ('GeologicBoreSampleData_{SEAM}', 'TSTPERSON', '记录人'),
  ('GeologicBoreSampleData_{SEAM}', 'TSTDATE', '记录日期'),
  ('GeologicBoreSampleData_{SEAM}', 'DATATYPE', '数据类型'),
  ('GeologicBoreSampleData_{SEAM}', 'USERID', '用户名'),
  ('GeologicBoreSampleData_{SEAM}', 'RELIABILITY', '可靠性');

-- 突出事故点 (DicObrtAcidFeatureLayer)
CREATE TABLE IF NOT EXISTS ObrtAcidPoint_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, NAME TEXT, ADDRESS TEXT, FACETYPE TEXT, OBRTSTYLE TEXT, DEPTHVALUE REAL, ELEVATION REAL, COALTUN REAL, GASPUSH REAL, COALTHICKNESS REAL, TETOCMARKS TEXT, GASP REAL, DIEDPERSON INTEGER, CURPERSON INTEGER, OCUDATE DATETIME, PREMEASUER TEXT, PREWKTYPE TEXT, ISWORK INTEGER, ToCoal TEXT, GlobalID TEXT);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('ObrtAcidPoint_{SEAM}', '突出事故点', 1, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('ObrtAcidPoint_{SEAM}', 'NAME', '名称'),
  ('ObrtAcidPoint_{SEAM}', 'ADDRESS', '突出地点'),
  ('ObrtAcidPoint_{SEAM}', 'FACETYPE', '工作面类型'),
  ('ObrtAcidPoint_{SEAM}', 'OBRTSTYLE', '突出类型'),
  ('ObrtAcidPoint_{SEAM}', 'DEPTHVALUE', '埋深'),
  ('ObrtAcidPoint_{SEAM}', 'ELEVATION', '标高'),
  ('ObrtAcidPoint_{SEAM}', 'COALTUN', '突出煤量'),
  ('ObrtAcidPoint_{SEAM}', 'GASPUSH', '涌出瓦斯量'),
  ('ObrtAcidPoint_{SEAM}', 'COALTHICKNESS', '煤层厚度'),
  ('ObrtAcidPoint_{SEAM}', 'TETOCMARKS', '地质构造'),
  ('ObrtAcidPoint_{SEAM}', 'GASP', '瓦斯压力'),
  ('ObrtAcidPoint_{SEAM}', 'DIEDPERSON', '死亡人数'),
  ('ObrtAcidPoint_{SEAM}', 'CURPERSON', '受伤人数'),
  ('ObrtAcidPoint_{SEAM}', 'OCUDATE', '发生日期'),
  ('ObrtAcidPoint_{SEAM}', 'PREMEASUER', '预防措施'),
  ('ObrtAcidPoint_{SEAM}', 'PREWKTYPE', '突出前作业方式'),
  ('ObrtAcidPoint_{SEAM}', 'ISWORK', '是否作业中'),
  ('ObrtAcidPoint_{SEAM}', 'ToCoal', '所属煤层');

-- 煤厚点 (DicCoalThickPointFeatureLayer; 煤厚等值线由 UseThick 插值)
CREATE TABLE IF NOT EXISTS CoalThickPoint_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, NAME TEXT, UseThick REAL);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('CoalThickPoint_{SEAM}', '煤厚点', 1, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('CoalThickPoint_{SEAM}', 'NAME', '名称'),
  ('CoalThickPoint_{SEAM}', 'UseThick', '煤厚');

-- 地质单元 (DicGeoCellTopFeatureLayer = DicGeoCellFeatureLayer; 按名称 LayerNameGeoCell 查找的也是此图层)
CREATE TABLE IF NOT EXISTS GeologyUnit_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, NAME TEXT);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('GeologyUnit_{SEAM}', '地质单元', 4, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('GeologyUnit_{SEAM}', 'NAME', '地质单元名称');

-- 构造线/断层 (DicTetocLineFeatureLayer)
CREATE TABLE IF NOT EXISTS Tectonic_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, NAME TEXT, TYPE INTEGER, SProperty INTEGER, Fall REAL);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('Tectonic_{SEAM}', '构造线', 3, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('Tectonic_{SEAM}', 'NAME', '构造名称'),
  ('Tectonic_{SEAM}', 'TYPE', '构造类型'),
  ('Tectonic_{SEAM}', 'SProperty', '力学性质'),
  ('Tectonic_{SEAM}', 'Fall', '落差');

-- 构造面 (DicTectocPolygonFeatureLayer)
CREATE TABLE IF NOT EXISTS TectonicPolygon_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, NAME TEXT);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('TectonicPolygon_{SEAM}', '构造面', 4, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('TectonicPolygon_{SEAM}', 'NAME', '构造名称');

-- 构造影响区 (DicEffectAreaFeatureLayer)
CREATE TABLE IF NOT EXISTS TectonicEffectArea_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, NAME TEXT);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('TectonicEffectArea_{SEAM}', '构造影响区', 4, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('TectonicEffectArea_{SEAM}', 'NAME', '名称');

-- 矿井边界 (DicMineBorederFeaturelLayer; PurposeType 见 EnumMineBorderPurposeType)
CREATE TABLE IF NOT EXISTS MineBorder_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, NAME TEXT, PurposeType INTEGER);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('MineBorder_{SEAM}', '矿井边界', 4, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('MineBorder_{SEAM}', 'NAME', '边界名称'),
  ('MineBorder_{SEAM}', 'PurposeType', '边界用途');

-- 抽放区域 (DicPumpAreaFeatureLayer)
CREATE TABLE IF NOT EXISTS EL_CB02PumpArea_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, NAME TEXT, COALSEAMTHICKNESS REAL, COALDENSITY REAL, CoalSeamThick REAL, DepressedGasP REAL, DepressedGasC REAL, GlobalID TEXT);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('EL_CB02PumpArea_{SEAM}', '抽放区域', 4, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('EL_CB02PumpArea_{SEAM}', 'NAME', '名称'),
  ('EL_CB02PumpArea_{SEAM}', 'COALSEAMTHICKNESS', '煤层厚度'),
  ('EL_CB02PumpArea_{SEAM}', 'COALDENSITY', '煤的密度'),
  ('EL_CB02PumpArea_{SEAM}', 'CoalSeamThick', '统计煤层厚度'),
  ('EL_CB02PumpArea_{SEAM}', 'DepressedGasP', '瓦斯压力降低值'),
  ('EL_CB02PumpArea_{SEAM}', 'DepressedGasC', '瓦斯含量降低值');

-- 保护层开采卸压区 (DicProtectedAreaFeatureLayer)
CREATE TABLE IF NOT EXISTS ProtectedArea_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, DepressedGasP REAL, DepressedGasC REAL, GasP REAL, GasC REAL, GasR REAL);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('ProtectedArea_{SEAM}', '保护层卸压区', 4, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('ProtectedArea_{SEAM}', 'DepressedGasP', '卸压后瓦斯压力'),
  ('ProtectedArea_{SEAM}', 'DepressedGasC', '卸压后瓦斯含量'),
  ('ProtectedArea_{SEAM}', 'GasP', '瓦斯压力'),
  ('ProtectedArea_{SEAM}', 'GasC', '瓦斯含量'),
  ('ProtectedArea_{SEAM}', 'GasR', '瓦斯涌出量');

-- 采空区 (DicGolfFeatureLayer)
CREATE TABLE IF NOT EXISTS Goaf_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, NAME TEXT);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('Goaf_{SEAM}', '采空区', 4, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('Goaf_{SEAM}', 'NAME', '采空区名称');

-- 区域突出危险性预测结果 (DicAreaDngRsltFeaturelLayer)
CREATE TABLE IF NOT EXISTS AreaDangerResult_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, NAME TEXT, DNGGRADE INTEGER);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('AreaDangerResult_{SEAM}', '区域突出危险性预测结果', 4, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('AreaDangerResult_{SEAM}', 'NAME', '危险区名称'),
  ('AreaDangerResult_{SEAM}', 'DNGGRADE', '危险等级');

-- 瓦斯压力等值线 (DicCH4PFeatureLayer)
CREATE TABLE IF NOT EXISTS LayerNameGasPressureIsoline_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, VALUE REAL);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('LayerNameGasPressureIsoline_{SEAM}', '瓦斯压力等值线', 3, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('LayerNameGasPressureIsoline_{SEAM}', 'VALUE', '等值线值');

-- 瓦斯含量等值线 (DicCH4CFeatureLayer)
CREATE TABLE IF NOT EXISTS LayerNameGasContentIsoline_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, VALUE REAL);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('LayerNameGasContentIsoline_{SEAM}', '瓦斯含量等值线', 3, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('LayerNameGasContentIsoline_{SEAM}', 'VALUE', '等值线值');

-- 瓦斯涌出量等值线 (DicCH4RFeatureLayer)
CREATE TABLE IF NOT EXISTS LayerNameGasEmissionIsoline_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, VALUE REAL);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('LayerNameGasEmissionIsoline_{SEAM}', '瓦斯涌出量等值线', 3, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('LayerNameGasEmissionIsoline_{SEAM}', 'VALUE', '等值线值');

-- 煤厚等值线 (DicCoalThickIsoLineFeatureLayer)
CREATE TABLE IF NOT EXISTS LayerNameCoalThickIsoline_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, VALUE REAL);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('LayerNameCoalThickIsoline_{SEAM}', '煤厚等值线', 3, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('LayerNameCoalThickIsoline_{SEAM}', 'VALUE', '等值线值');

-- 软分层厚度等值线 (DicSoftLayerIsoLineFeatureLayer)
CREATE TABLE IF NOT EXISTS LayerNameSoftLayerIsoline_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, VALUE REAL);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('LayerNameSoftLayerIsoline_{SEAM}', '软分层厚度等值线', 3, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('LayerNameSoftLayerIsoline_{SEAM}', 'VALUE', '等值线值');

-- 瓦斯压力等值线填充 (按名称在地图中查找)
CREATE TABLE IF NOT EXISTS LayerNameGasPressureIsoFill_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, UserID TEXT, ISFILLED INTEGER);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('LayerNameGasPressureIsoFill_{SEAM}', '瓦斯压力等值线填充', 4, 1, 1);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('LayerNameGasPressureIsoFill_{SEAM}', 'UserID', '用户名'),
  ('LayerNameGasPressureIsoFill_{SEAM}', 'ISFILLED', '填充分级');

-- 瓦斯地质符号, 注记类 (DicGGMSSymbolFeatureLayer; 注记元素以文本存于 ELEMENT, RelateFeatureUID 为所注要素的 GlobalID)
CREATE TABLE IF NOT EXISTS GGMSSymbol_{SEAM} (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT, SHAPE TEXT, RelateFeatureUID TEXT, AnnotationClassID INTEGER, ELEMENT TEXT);
INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES ('GGMSSymbol_{SEAM}', '瓦斯地质符号', 4, 11, 0);
INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES
  ('GGMSSymbol_{SEAM}', 'RelateFeatureUID', '关联图元'),
  ('GGMSSymbol_{SEAM}', 'AnnotationClassID', '注记分类');
