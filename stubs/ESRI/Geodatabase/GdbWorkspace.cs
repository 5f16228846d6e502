// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase): a geodatabase workspace kept in one SQLite database
// (Mono.Data.Sqlite): the program's database file (opened by SdeWorkspaceFactoryClass) or an in-memory database
// (InMemoryWorkspaceFactoryClass). A feature class is a table (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT,
// SHAPE as well-known text with Z, attribute columns), registered in GDB_Items with its field captions in
// GDB_FieldAliases (src/Data/Schema.sql). An edit operation is one transaction.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Mono.Data.Sqlite;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// The workspace on one SQLite database. One connection serves every feature class of the workspace, so
    /// reads inside an edit operation see its own uncommitted changes. Partial: the raster part adds
    /// IRasterWorkspaceEx over the same connection.
    /// </summary>
    internal partial class GdbWorkspace : IWorkspace, IFeatureWorkspace, IWorkspaceEdit, IDataset
    {
        /// <summary>The metadata tables as src/Data/Schema.sql creates them; made here only for in-memory workspaces.</summary>
        private const string CMetadataTablesSql =
            "CREATE TABLE IF NOT EXISTS GDB_Items (Name TEXT PRIMARY KEY COLLATE NOCASE, AliasName TEXT, ShapeType INTEGER, FeatureType INTEGER DEFAULT 1, HasZ INTEGER DEFAULT 1);" +
            "CREATE TABLE IF NOT EXISTS GDB_FieldAliases (TableName TEXT COLLATE NOCASE, FieldName TEXT COLLATE NOCASE, AliasName TEXT, PRIMARY KEY (TableName, FieldName));";

        /// <summary>Workspaces opened on files, by full path: a file is opened once, as ArcGIS hands out one workspace per connection.</summary>
        private static readonly Dictionary<string, GdbWorkspace> m_dicFileWorkspaces = new Dictionary<string, GdbWorkspace>(StringComparer.OrdinalIgnoreCase);

        private readonly SqliteConnection m_pConnection;
        private readonly string m_strName;
        private readonly Dictionary<string, GdbFeatureClass> m_dicFeatureClasses = new Dictionary<string, GdbFeatureClass>(StringComparer.OrdinalIgnoreCase);
        private bool m_bIsBeingEdited;
        private bool m_bInEditOperation;

        private GdbWorkspace(string strDataSource, string strName)
        {
            m_strName = strName;
            SqliteConnectionStringBuilder pBuilder = new SqliteConnectionStringBuilder();
            pBuilder.DataSource = strDataSource;
            // Mono.Data.Sqlite's Open sets the connection string's journal mode (Delete unless told), which
            // fails with "database is locked" while another connection has the file open in WAL mode.
            m_pConnection = new SqliteConnection(pBuilder.ConnectionString + ";Journal Mode=WAL");
            m_pConnection.Open();
            ExecuteNonQuery("PRAGMA journal_mode=WAL; PRAGMA busy_timeout=5000;");
        }

        /// <summary>
        /// Opens (once per file) the workspace on a database file. Takes a path or a connection string
        /// "Data Source=path" (the MSRPDB setting). The file must exist.
        /// </summary>
        internal static GdbWorkspace OpenFile(string strFileName)
        {
            if (string.IsNullOrEmpty(strFileName)) throw new ArgumentException("No database file given.", "strFileName");
            string strPath = strFileName.Trim();
            if (strPath.IndexOf('=') > 0)
            {
                SqliteConnectionStringBuilder pBuilder = new SqliteConnectionStringBuilder(strPath);
                strPath = pBuilder.DataSource;
            }
            strPath = Path.GetFullPath(strPath);
            GdbWorkspace pWorkspace;
            lock (m_dicFileWorkspaces)
            {
                if (m_dicFileWorkspaces.TryGetValue(strPath, out pWorkspace)) return pWorkspace;
                if (!File.Exists(strPath)) throw new COMException("The geodatabase file does not exist: " + strPath);
                pWorkspace = new GdbWorkspace(strPath, Path.GetFileNameWithoutExtension(strPath));
                m_dicFileWorkspaces.Add(strPath, pWorkspace);
            }
            return pWorkspace;
        }

        /// <summary>
        /// Creates a workspace on a new in-memory database, with its own metadata tables.
        /// </summary>
        internal static GdbWorkspace CreateInMemory(string strName)
        {
            GdbWorkspace pWorkspace = new GdbWorkspace(":memory:", strName ?? "");
            pWorkspace.ExecuteNonQuery(CMetadataTablesSql);
            return pWorkspace;
        }

        #region IDataset

        public string Name
        {
            get { return m_strName; }
        }

        #endregion

        #region IWorkspace

        /// <summary>
        /// Feature classes: every table registered in GDB_Items that exists. Other dataset types: none.
        /// </summary>
        public IEnumDataset get_Datasets(esriDatasetType DatasetType)
        {
            List<IDataset> lstDatasets = new List<IDataset>();
            if (DatasetType == esriDatasetType.esriDTFeatureClass && TableExists("GDB_Items"))
            {
                List<string> lstNames = new List<string>();
                using (SqliteCommand pCommand = CreateCommand("SELECT Name FROM GDB_Items ORDER BY Name"))
                using (SqliteDataReader pReader = pCommand.ExecuteReader())
                {
                    while (pReader.Read())
                    {
                        if (!pReader.IsDBNull(0)) lstNames.Add(Convert.ToString(pReader.GetValue(0), CultureInfo.InvariantCulture));
                    }
                }
                foreach (string strName in lstNames)
                {
                    if (TableExists(strName)) lstDatasets.Add((IDataset)OpenFeatureClass(strName));
                }
            }
            return new GdbEnumDataset(lstDatasets);
        }

        #endregion

        #region IFeatureWorkspace

        /// <summary>
        /// Opens the feature class kept in the table of that name; the same object for the same name.
        /// </summary>
        public IFeatureClass OpenFeatureClass(string Name)
        {
            if (string.IsNullOrEmpty(Name)) throw new ArgumentException("No feature class name given.", "Name");
            GdbFeatureClass pFeatureClass;
            if (m_dicFeatureClasses.TryGetValue(Name, out pFeatureClass)) return pFeatureClass;
            if (!TableExists(Name)) throw new COMException("The feature class does not exist: " + Name);

            string strTableName = Name;
            string strAliasName = Name;
            int nShapeType = 0;
            int nFeatureType = (int)esriFeatureType.esriFTSimple;
            bool bHasZ = true;
            if (TableExists("GDB_Items"))
            {
                using (SqliteCommand pCommand = CreateCommand("SELECT Name, AliasName, ShapeType, FeatureType, HasZ FROM GDB_Items WHERE Name = @p0", Name))
                using (SqliteDataReader pReader = pCommand.ExecuteReader())
                {
                    if (pReader.Read())
                    {
                        if (!pReader.IsDBNull(1)) strAliasName = Convert.ToString(pReader.GetValue(1), CultureInfo.InvariantCulture);
                        if (!pReader.IsDBNull(2)) nShapeType = Convert.ToInt32(pReader.GetValue(2), CultureInfo.InvariantCulture);
                        if (!pReader.IsDBNull(3)) nFeatureType = Convert.ToInt32(pReader.GetValue(3), CultureInfo.InvariantCulture);
                        if (!pReader.IsDBNull(4)) bHasZ = Convert.ToInt32(pReader.GetValue(4), CultureInfo.InvariantCulture) != 0;
                    }
                }
            }
            // The table's own spelling of its name.
            using (SqliteCommand pCommand = CreateCommand("SELECT name FROM sqlite_master WHERE type = 'table' AND name = @p0 COLLATE NOCASE", Name))
            {
                object oName = pCommand.ExecuteScalar();
                if (oName != null && oName != DBNull.Value) strTableName = Convert.ToString(oName, CultureInfo.InvariantCulture);
            }

            pFeatureClass = new GdbFeatureClass(this, strTableName, strAliasName, (ESRI.ArcGIS.Geometry.esriGeometryType)nShapeType,
                (esriFeatureType)nFeatureType, bHasZ, null);
            m_dicFeatureClasses[Name] = pFeatureClass;
            return pFeatureClass;
        }

        /// <summary>
        /// Creates the table of a new feature class from the fields (an OID field becomes
        /// INTEGER PRIMARY KEY AUTOINCREMENT, the geometry field a TEXT column of well-known text), registers it in
        /// GDB_Items and its field aliases in GDB_FieldAliases. CLSID, EXTCLSID and ConfigKeyword are not used.
        /// </summary>
        public IFeatureClass CreateFeatureClass(string Name, IFields Fields, ESRI.ArcGIS.esriSystem.UID CLSID, ESRI.ArcGIS.esriSystem.UID EXTCLSID, esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword)
        {
            if (string.IsNullOrEmpty(Name)) throw new ArgumentException("No feature class name given.", "Name");
            if (Fields == null) throw new ArgumentNullException("Fields");
            if (TableExists(Name)) throw new COMException("The feature class already exists: " + Name);

            List<string> lstColumns = new List<string>();
            bool bHasOID = false;
            IGeometryDef pGeometryDef = null;
            for (int i = 0; i < Fields.FieldCount; i++)
            {
                IField pField = Fields.get_Field(i);
                string strColumn = QuoteName(pField.Name) + " " + GetColumnType(pField.Type);
                if (pField.Type == esriFieldType.esriFieldTypeOID) bHasOID = true;
                if (pField.Type == esriFieldType.esriFieldTypeGeometry && (pGeometryDef == null || string.Equals(pField.Name, ShapeFieldName, StringComparison.OrdinalIgnoreCase)))
                {
                    pGeometryDef = pField.GeometryDef;
                }
                lstColumns.Add(strColumn);
            }
            if (!bHasOID) lstColumns.Insert(0, QuoteName("OBJECTID") + " " + GetColumnType(esriFieldType.esriFieldTypeOID));

            ESRI.ArcGIS.Geometry.esriGeometryType eShapeType = pGeometryDef != null ? pGeometryDef.GeometryType : (ESRI.ArcGIS.Geometry.esriGeometryType)0;
            bool bHasZ = pGeometryDef != null && pGeometryDef.HasZ;

            bool bOwnTransaction = !m_bInEditOperation;
            if (bOwnTransaction) ExecuteNonQuery("BEGIN IMMEDIATE");
            try
            {
                ExecuteNonQuery("CREATE TABLE " + QuoteName(Name) + " (" + string.Join(", ", lstColumns.ToArray()) + ")");
                if (TableExists("GDB_Items"))
                {
                    ExecuteNonQuery("INSERT OR REPLACE INTO GDB_Items (Name, AliasName, ShapeType, FeatureType, HasZ) VALUES (@p0, @p1, @p2, @p3, @p4)",
                        Name, Name, (int)eShapeType, (int)FeatureType, bHasZ ? 1 : 0);
                }
                for (int i = 0; i < Fields.FieldCount; i++)
                {
                    IField pField = Fields.get_Field(i);
                    RegisterFieldAlias(Name, pField);
                }
                if (bOwnTransaction) ExecuteNonQuery("COMMIT");
            }
            catch
            {
                if (bOwnTransaction) ExecuteNonQuery("ROLLBACK");
                throw;
            }

            GdbFeatureClass pFeatureClass = new GdbFeatureClass(this, Name, Name, eShapeType, FeatureType, bHasZ,
                pGeometryDef != null ? pGeometryDef.SpatialReference : null);
            m_dicFeatureClasses[Name] = pFeatureClass;
            return pFeatureClass;
        }

        #endregion

        #region IWorkspaceEdit

        public void StartEditing(bool withUndoRedo)
        {
            m_bIsBeingEdited = true;
        }

        /// <summary>
        /// Ends the edit session. Edit operations are committed when they stop, so only an edit operation still
        /// open is committed (saveEdits) or rolled back here.
        /// </summary>
        public void StopEditing(bool saveEdits)
        {
            if (m_bInEditOperation)
            {
                if (saveEdits) StopEditOperation();
                else AbortEditOperation();
            }
            m_bIsBeingEdited = false;
        }

        /// <summary>
        /// Begins a transaction (BEGIN IMMEDIATE: it waits for other writers up to the busy timeout). An edit
        /// operation that is already open goes on.
        /// </summary>
        public void StartEditOperation()
        {
            if (m_bInEditOperation) return;
            ExecuteNonQuery("BEGIN IMMEDIATE");
            m_bInEditOperation = true;
        }

        /// <summary>Commits the edit operation; when the commit fails, the operation is rolled back and the error raised.</summary>
        public void StopEditOperation()
        {
            if (!m_bInEditOperation) return;
            m_bInEditOperation = false;
            try
            {
                ExecuteNonQuery("COMMIT");
            }
            catch (SqliteException)
            {
                RollbackQuietly();
                throw;
            }
        }

        /// <summary>Rolls the edit operation back.</summary>
        public void AbortEditOperation()
        {
            if (!m_bInEditOperation) return;
            m_bInEditOperation = false;
            RollbackQuietly();
        }

        /// <summary>Rolls back; SQLite may already have ended the transaction after an error.</summary>
        private void RollbackQuietly()
        {
            try
            {
                ExecuteNonQuery("ROLLBACK");
            }
            catch (SqliteException)
            {
            }
        }

        public bool IsBeingEdited()
        {
            return m_bIsBeingEdited;
        }

        #endregion

        #region SQL helpers

        /// <summary>Quotes a table or column name for SQLite.</summary>
        internal static string QuoteName(string strName)
        {
            return "\"" + strName.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>The SQLite column type of a field type.</summary>
        internal static string GetColumnType(esriFieldType eType)
        {
            switch (eType)
            {
                case esriFieldType.esriFieldTypeOID: return "INTEGER PRIMARY KEY AUTOINCREMENT";
                case esriFieldType.esriFieldTypeInteger: return "INTEGER";
                case esriFieldType.esriFieldTypeDouble: return "REAL";
                case esriFieldType.esriFieldTypeDate: return "DATETIME";
                case esriFieldType.esriFieldTypeBlob: return "BLOB";
                default: return "TEXT";
            }
        }

        /// <summary>A command with parameters @p0, @p1, … taking the values in order (null → NULL).</summary>
        internal SqliteCommand CreateCommand(string strSql, params object[] arrValues)
        {
            SqliteCommand pCommand = new SqliteCommand(strSql, m_pConnection);
            if (arrValues != null)
            {
                for (int i = 0; i < arrValues.Length; i++)
                {
                    pCommand.Parameters.AddWithValue("@p" + i.ToString(CultureInfo.InvariantCulture), arrValues[i] ?? DBNull.Value);
                }
            }
            return pCommand;
        }

        internal int ExecuteNonQuery(string strSql, params object[] arrValues)
        {
            using (SqliteCommand pCommand = CreateCommand(strSql, arrValues))
            {
                return pCommand.ExecuteNonQuery();
            }
        }

        internal object ExecuteScalar(string strSql, params object[] arrValues)
        {
            using (SqliteCommand pCommand = CreateCommand(strSql, arrValues))
            {
                return pCommand.ExecuteScalar();
            }
        }

        /// <summary>Whether a table of that name (any case) exists.</summary>
        internal bool TableExists(string strTableName)
        {
            object oCount = ExecuteScalar("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @p0 COLLATE NOCASE", strTableName);
            return Convert.ToInt64(oCount, CultureInfo.InvariantCulture) > 0;
        }

        /// <summary>Writes a field's alias to GDB_FieldAliases when it differs from the name.</summary>
        internal void RegisterFieldAlias(string strTableName, IField pField)
        {
            if (!TableExists("GDB_FieldAliases")) return;
            if (string.IsNullOrEmpty(pField.AliasName) || pField.AliasName == pField.Name) return;
            ExecuteNonQuery("INSERT OR REPLACE INTO GDB_FieldAliases (TableName, FieldName, AliasName) VALUES (@p0, @p1, @p2)",
                strTableName, pField.Name, pField.AliasName);
        }

        #endregion
    }

    /// <summary>
    /// An enumeration over a list of datasets.
    /// </summary>
    internal class GdbEnumDataset : IEnumDataset
    {
        private readonly List<IDataset> m_lstDatasets;
        private int m_nIndex;

        internal GdbEnumDataset(IEnumerable<IDataset> pDatasets)
        {
            m_lstDatasets = new List<IDataset>(pDatasets);
        }

        public IDataset Next()
        {
            if (m_nIndex >= m_lstDatasets.Count) return null;
            return m_lstDatasets[m_nIndex++];
        }
    }

    /// <summary>
    /// The name of a workspace: Open returns the workspace (an in-memory one made by Create, or the one on a file).
    /// </summary>
    internal class GdbWorkspaceName : IWorkspaceName, ESRI.ArcGIS.esriSystem.IName
    {
        private readonly GdbWorkspace m_pWorkspace;
        private readonly string m_strFilePath;

        internal GdbWorkspaceName(GdbWorkspace pWorkspace)
        {
            m_pWorkspace = pWorkspace;
        }

        internal GdbWorkspaceName(string strFilePath)
        {
            m_strFilePath = strFilePath;
        }

        public object Open()
        {
            if (m_pWorkspace != null) return m_pWorkspace;
            return GdbWorkspace.OpenFile(m_strFilePath);
        }
    }
}
