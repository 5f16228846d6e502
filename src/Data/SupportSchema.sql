-- 瓦斯地质支持库的数据表 (SQLite). 与 Schema.sql 一样在建库时执行一次.

-- 煤层信息 (CoalSeamInfo 由此读入全部煤层; 每个煤层再执行一次 SeamLayers.sql, {SEAM} 为 CoalSeamCode)
-- CoalSeamCode 煤层编码, CoalSeamName 煤层名称, Toward 煤层倾角(度), CoalType 煤类
CREATE TABLE IF NOT EXISTS CoalSeam (CoalSeamCode TEXT PRIMARY KEY, CoalSeamName TEXT, Toward REAL DEFAULT 0, CoalType INTEGER DEFAULT 0);
