// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase): a feature class kept in one SQLite table of a GdbWorkspace.
// Its fields come from the table's columns (INTEGER/REAL/TEXT/DATETIME/BLOB → Integer/Double/String/Date/Blob,
// OBJECTID → OID, SHAPE → geometry) with the captions of GDB_FieldAliases; a search sends the where clause to
// SQLite as it is and tests a spatial filter's relation on the shapes with NetTopologySuite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;
using Mono.Data.Sqlite;
using NetTopologySuite.IO;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// A feature class on one table. Annotation classes (esriFTAnnotation) hand out annotation features whose
    /// element is kept in the column ELEMENT.
    /// </summary>
    internal class GdbFeatureClass : IFeatureClass, IDataset, IGeoDataset
    {
        internal const string CShapeColumn = "SHAPE";
        internal const string COIDColumn = "OBJECTID";
        internal const string CGlobalIDColumn = "GlobalID";
        internal const string CElementColumn = "ELEMENT";
        internal const string CAnnotationClassIDColumn = "AnnotationClassID";

        private readonly GdbWorkspace m_pWorkspace;
        private readonly string m_strTableName;
        private readonly string m_strAliasName;
        private readonly esriGeometryType m_eShapeType;
        private readonly esriFeatureType m_eFeatureType;
        private readonly bool m_bHasZ;
        private readonly ISpatialReference m_pSpatialReference;

        private FieldsClass m_pFields;
        private int m_nOIDIndex;
        private int m_nShapeIndex;
        private int m_nGlobalIDIndex;
        private int m_nElementIndex;
        private int m_nAnnotationClassIDIndex;
        private string m_strSelectColumns;
        private object[] m_arrDefaultValues;
        private int m_nLastReservedOID;

        internal GdbFeatureClass(GdbWorkspace pWorkspace, string strTableName, string strAliasName, esriGeometryType eShapeType,
            esriFeatureType eFeatureType, bool bHasZ, ISpatialReference pSpatialReference)
        {
            m_pWorkspace = pWorkspace;
            m_strTableName = strTableName;
            m_strAliasName = string.IsNullOrEmpty(strAliasName) ? strTableName : strAliasName;
            m_eShapeType = eShapeType;
            m_eFeatureType = eFeatureType;
            m_bHasZ = bHasZ;
            m_pSpatialReference = pSpatialReference;
            LoadFields();
        }

        #region internal state used by the features

        internal int OIDIndex { get { return m_nOIDIndex; } }
        internal int ShapeIndex { get { return m_nShapeIndex; } }
        internal int ElementIndex { get { return m_nElementIndex; } }
        internal int AnnotationClassIDIndex { get { return m_nAnnotationClassIDIndex; } }
        internal ISpatialReference SpatialReference { get { return m_pSpatialReference; } }

        /// <summary>Whether the class holds annotation (GDB_Items.FeatureType 11).</summary>
        internal bool IsAnnotationClass
        {
            get { return m_eFeatureType == esriFeatureType.esriFTAnnotation; }
        }

        #endregion

        /// <summary>
        /// Reads the columns of the table (PRAGMA table_info) and the field captions of GDB_FieldAliases.
        /// </summary>
        private void LoadFields()
        {
            Dictionary<string, string> dicAliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (m_pWorkspace.TableExists("GDB_FieldAliases"))
            {
                using (SqliteCommand pCommand = m_pWorkspace.CreateCommand("SELECT FieldName, AliasName FROM GDB_FieldAliases WHERE TableName = @p0 COLLATE NOCASE", m_strTableName))
                using (SqliteDataReader pReader = pCommand.ExecuteReader())
                {
                    while (pReader.Read())
                    {
                        if (pReader.IsDBNull(0) || pReader.IsDBNull(1)) continue;
                        dicAliases[Convert.ToString(pReader.GetValue(0), CultureInfo.InvariantCulture)] = Convert.ToString(pReader.GetValue(1), CultureInfo.InvariantCulture);
                    }
                }
            }

            FieldsClass pFields = new FieldsClass();
            List<string> lstColumns = new List<string>();
            List<object> lstDefaultValues = new List<object>();
            m_nOIDIndex = -1;
            m_nShapeIndex = -1;
            m_nGlobalIDIndex = -1;
            m_nElementIndex = -1;
            m_nAnnotationClassIDIndex = -1;
            using (SqliteCommand pCommand = m_pWorkspace.CreateCommand("PRAGMA table_info(" + GdbWorkspace.QuoteName(m_strTableName) + ")"))
            using (SqliteDataReader pReader = pCommand.ExecuteReader())
            {
                while (pReader.Read())
                {
                    string strName = Convert.ToString(pReader["name"], CultureInfo.InvariantCulture);
                    string strType = pReader["type"] == DBNull.Value ? "" : Convert.ToString(pReader["type"], CultureInfo.InvariantCulture).ToUpperInvariant();
                    bool bPrimaryKey = pReader["pk"] != DBNull.Value && Convert.ToInt32(pReader["pk"], CultureInfo.InvariantCulture) > 0;

                    esriFieldType eType;
                    if (m_nOIDIndex < 0 && (string.Equals(strName, COIDColumn, StringComparison.OrdinalIgnoreCase) || (bPrimaryKey && strType == "INTEGER")))
                    {
                        eType = esriFieldType.esriFieldTypeOID;
                        m_nOIDIndex = lstColumns.Count;
                    }
                    else if (m_nShapeIndex < 0 && string.Equals(strName, CShapeColumn, StringComparison.OrdinalIgnoreCase))
                    {
                        eType = esriFieldType.esriFieldTypeGeometry;
                        m_nShapeIndex = lstColumns.Count;
                    }
                    else
                    {
                        eType = GetFieldType(strType);
                    }
                    if (string.Equals(strName, CGlobalIDColumn, StringComparison.OrdinalIgnoreCase)) m_nGlobalIDIndex = lstColumns.Count;
                    if (string.Equals(strName, CElementColumn, StringComparison.OrdinalIgnoreCase)) m_nElementIndex = lstColumns.Count;
                    if (string.Equals(strName, CAnnotationClassIDColumn, StringComparison.OrdinalIgnoreCase)) m_nAnnotationClassIDIndex = lstColumns.Count;

                    FieldClass pField = new FieldClass();
                    IFieldEdit pFieldEdit = pField;
                    pFieldEdit.Name_2 = strName;
                    string strAlias;
                    if (dicAliases.TryGetValue(strName, out strAlias)) pFieldEdit.AliasName_2 = strAlias;
                    pFieldEdit.Type_2 = eType;
                    if (eType == esriFieldType.esriFieldTypeGeometry)
                    {
                        GeometryDefClass pGeometryDef = new GeometryDefClass();
                        IGeometryDefEdit pGeometryDefEdit = pGeometryDef;
                        pGeometryDefEdit.GeometryType_2 = m_eShapeType;
                        pGeometryDefEdit.HasZ_2 = m_bHasZ;
                        pGeometryDefEdit.SpatialReference_2 = m_pSpatialReference;
                        pFieldEdit.GeometryDef_2 = pGeometryDef;
                    }
                    pFields.AddField(pField);
                    lstColumns.Add(GdbWorkspace.QuoteName(strName));
                    lstDefaultValues.Add(GetDefaultValue(pReader["dflt_value"], eType));
                }
            }
            if (m_nOIDIndex < 0) throw new COMException("The table " + m_strTableName + " has no OBJECTID column.");
            m_pFields = pFields;
            m_strSelectColumns = string.Join(", ", lstColumns.ToArray());
            m_arrDefaultValues = lstDefaultValues.ToArray();
        }

        /// <summary>
        /// The value of a column's DEFAULT clause (a number or a quoted text) in the field type; DBNull when the
        /// column has none or another expression.
        /// </summary>
        private static object GetDefaultValue(object oDefault, esriFieldType eType)
        {
            string strDefault = oDefault == DBNull.Value ? "" : Convert.ToString(oDefault, CultureInfo.InvariantCulture).Trim();
            if (strDefault.Length >= 2 && strDefault[0] == '\'' && strDefault[strDefault.Length - 1] == '\'')
            {
                if (eType == esriFieldType.esriFieldTypeString) return strDefault.Substring(1, strDefault.Length - 2).Replace("''", "'");
                strDefault = strDefault.Substring(1, strDefault.Length - 2);
            }
            double dblDefault;
            if (!double.TryParse(strDefault, NumberStyles.Float, CultureInfo.InvariantCulture, out dblDefault)) return DBNull.Value;
            if (eType == esriFieldType.esriFieldTypeInteger) return Convert.ToInt32(dblDefault);
            if (eType == esriFieldType.esriFieldTypeDouble) return dblDefault;
            if (eType == esriFieldType.esriFieldTypeString) return strDefault;
            return DBNull.Value;
        }

        /// <summary>The field type of a declared SQLite column type.</summary>
        private static esriFieldType GetFieldType(string strDeclaredType)
        {
            if (strDeclaredType.Contains("INT")) return esriFieldType.esriFieldTypeInteger;
            if (strDeclaredType.Contains("REAL") || strDeclaredType.Contains("FLOA") || strDeclaredType.Contains("DOUB")
                || strDeclaredType.Contains("NUMERIC") || strDeclaredType.Contains("DECIMAL")) return esriFieldType.esriFieldTypeDouble;
            if (strDeclaredType.Contains("DATE") || strDeclaredType.Contains("TIME")) return esriFieldType.esriFieldTypeDate;
            if (strDeclaredType.Contains("BLOB")) return esriFieldType.esriFieldTypeBlob;
            return esriFieldType.esriFieldTypeString;
        }

        #region IDataset, IObjectClass, IClass

        public string Name
        {
            get { return m_strTableName; }
        }

        public string AliasName
        {
            get { return m_strAliasName; }
        }

        public IFields Fields
        {
            get { return m_pFields; }
        }

        public int FindField(string Name)
        {
            return m_pFields.FindField(Name);
        }

        /// <summary>
        /// Adds a column for the field (ALTER TABLE) and its caption to GDB_FieldAliases.
        /// </summary>
        public void AddField(IField Field)
        {
            if (Field == null) throw new ArgumentNullException("Field");
            if (m_pFields.FindField(Field.Name) >= 0) throw new COMException("The field already exists: " + Field.Name);
            if (Field.Type == esriFieldType.esriFieldTypeOID || Field.Type == esriFieldType.esriFieldTypeGeometry)
            {
                throw new COMException("An OID or geometry field cannot be added to an existing feature class.");
            }
            m_pWorkspace.ExecuteNonQuery("ALTER TABLE " + GdbWorkspace.QuoteName(m_strTableName) + " ADD COLUMN "
                + GdbWorkspace.QuoteName(Field.Name) + " " + GdbWorkspace.GetColumnType(Field.Type));
            m_pWorkspace.RegisterFieldAlias(m_strTableName, Field);
            LoadFields();
        }

        #endregion

        #region IFeatureClass

        public esriGeometryType ShapeType
        {
            get { return m_eShapeType; }
        }

        public esriFeatureType FeatureType
        {
            get { return m_eFeatureType; }
        }

        /// <summary>
        /// The features that pass the filter (null: all), read when the search runs.
        /// </summary>
        public IFeatureCursor Search(IQueryFilter filter, bool Recycling)
        {
            // Recycling is ignored in this stub, so each feature the cursor hands out is a
            // separate object that keeps its values. In ArcGIS, Recycling true returns the same
            // feature object, refilled on each NextFeature, so a kept reference there sees the
            // next row's values. All matching rows are also read into memory here before the
            // cursor is returned, whereas an ArcGIS cursor fetches rows as it advances.
            return new GdbFeatureCursor(this, Select(filter));
        }

        /// <summary>
        /// A new feature with a reserved object ID, a new GlobalID (where the table has one) and the columns'
        /// defaults (the table's DEFAULT clauses, which the insert of every column would otherwise override) or null
        /// values; it is written to the table by Store.
        /// </summary>
        public IFeature CreateFeature()
        {
            object[] arrValues = new object[m_pFields.FieldCount];
            for (int i = 0; i < arrValues.Length; i++) arrValues[i] = m_arrDefaultValues[i];
            arrValues[m_nOIDIndex] = ReserveOID();
            if (m_nGlobalIDIndex >= 0) arrValues[m_nGlobalIDIndex] = Guid.NewGuid().ToString("B").ToUpperInvariant();
            return NewFeature(arrValues, false);
        }

        public IFeature GetFeature(int ID)
        {
            List<object[]> lstRows = SelectRows(GdbWorkspace.QuoteName(m_pFields.get_Field(m_nOIDIndex).Name) + " = @p0", ID);
            if (lstRows.Count == 0) throw new COMException("A feature with object ID " + ID.ToString(CultureInfo.InvariantCulture) + " was not found in " + m_strTableName + ".");
            return NewFeature(lstRows[0], true);
        }

        #endregion

        #region IGeoDataset

        /// <summary>The envelope of all shapes (empty when there are none).</summary>
        public IEnvelope Extent
        {
            get
            {
                NetTopologySuite.Geometries.Envelope pNtsEnvelope = new NetTopologySuite.Geometries.Envelope();
                if (m_nShapeIndex >= 0)
                {
                    WKTReader pReader = new WKTReader();
                    using (SqliteCommand pCommand = m_pWorkspace.CreateCommand("SELECT " + GdbWorkspace.QuoteName(m_pFields.get_Field(m_nShapeIndex).Name)
                        + " FROM " + GdbWorkspace.QuoteName(m_strTableName)))
                    using (SqliteDataReader pDataReader = pCommand.ExecuteReader())
                    {
                        while (pDataReader.Read())
                        {
                            if (pDataReader.IsDBNull(0)) continue;
                            string strWkt = Convert.ToString(pDataReader.GetValue(0), CultureInfo.InvariantCulture);
                            if (strWkt.Trim().Length == 0) continue;
                            pNtsEnvelope.ExpandToInclude(pReader.Read(strWkt).EnvelopeInternal);
                        }
                    }
                }
                IEnvelope pEnvelope = pNtsEnvelope.IsNull ? new EnvelopeClass()
                    : NtsBridge.FromNts(NetTopologySuite.Geometries.GeometryFactory.Default.ToGeometry(pNtsEnvelope)).Envelope;
                if (m_pSpatialReference != null) pEnvelope.SpatialReference = m_pSpatialReference;
                return pEnvelope;
            }
        }

        #endregion

        #region reading and writing rows

        /// <summary>A feature object on row values (the shape as well-known text at the shape index).</summary>
        internal GdbFeature NewFeature(object[] arrValues, bool bStored)
        {
            if (IsAnnotationClass) return new GdbAnnotationFeature(this, arrValues, bStored);
            return new GdbFeature(this, arrValues, bStored);
        }

        /// <summary>
        /// The rows that pass the filter: its where clause in SQLite, then its spatial relation on the shapes.
        /// </summary>
        private List<object[]> Select(IQueryFilter pFilter)
        {
            string strWhere = pFilter == null ? null : pFilter.WhereClause;
            List<object[]> lstRows = SelectRows(strWhere);
            ISpatialFilter pSpatialFilter = pFilter as ISpatialFilter;
            if (pSpatialFilter == null || pSpatialFilter.Geometry == null) return lstRows;
            if (m_nShapeIndex < 0) return new List<object[]>();

            NetTopologySuite.Geometries.Geometry pQueryGeometry = ToNtsGeometry(pSpatialFilter.Geometry);
            WKTReader pReader = new WKTReader();
            List<object[]> lstResult = new List<object[]>();
            foreach (object[] arrRow in lstRows)
            {
                string strWkt = arrRow[m_nShapeIndex] as string;
                if (string.IsNullOrEmpty(strWkt) || strWkt.Trim().Length == 0) continue;
                if (SpatialFilterClass.Relates(pQueryGeometry, pSpatialFilter.SpatialRel, pReader.Read(strWkt))) lstResult.Add(arrRow);
            }
            return lstResult;
        }

        /// <summary>A filter geometry as NetTopologySuite geometry; an envelope becomes its rectangle.</summary>
        private static NetTopologySuite.Geometries.Geometry ToNtsGeometry(IGeometry pGeometry)
        {
            IEnvelope pEnvelope = pGeometry as IEnvelope;
            if (pEnvelope != null)
            {
                if (pEnvelope.IsEmpty) return NetTopologySuite.Geometries.GeometryFactory.Default.CreatePolygon();
                return NetTopologySuite.Geometries.GeometryFactory.Default.ToGeometry(
                    new NetTopologySuite.Geometries.Envelope(pEnvelope.XMin, pEnvelope.XMax, pEnvelope.YMin, pEnvelope.YMax));
            }
            return NtsBridge.ToNts(pGeometry);
        }

        /// <summary>Reads the rows of the table that satisfy a where clause (empty: all), ordered by object ID.</summary>
        private List<object[]> SelectRows(string strWhere, params object[] arrValues)
        {
            string strSql = "SELECT " + m_strSelectColumns + " FROM " + GdbWorkspace.QuoteName(m_strTableName);
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim().Length > 0) strSql += " WHERE " + strWhere;
            strSql += " ORDER BY " + GdbWorkspace.QuoteName(m_pFields.get_Field(m_nOIDIndex).Name);

            List<object[]> lstRows = new List<object[]>();
            using (SqliteCommand pCommand = m_pWorkspace.CreateCommand(strSql, arrValues))
            using (SqliteDataReader pReader = pCommand.ExecuteReader())
            {
                int nCount = m_pFields.FieldCount;
                while (pReader.Read())
                {
                    object[] arrRow = new object[nCount];
                    for (int i = 0; i < nCount; i++)
                    {
                        arrRow[i] = ReadValue(pReader, i, m_pFields.get_Field(i).Type);
                    }
                    lstRows.Add(arrRow);
                }
            }
            return lstRows;
        }

        /// <summary>A column value as the field type holds it (int, double, string, DateTime; DBNull for NULL).</summary>
        private static object ReadValue(SqliteDataReader pReader, int nIndex, esriFieldType eType)
        {
            if (pReader.IsDBNull(nIndex)) return DBNull.Value;
            object oValue;
            try
            {
                oValue = pReader.GetValue(nIndex);
            }
            catch (FormatException)
            {
                oValue = pReader.GetString(nIndex);
            }
            if (oValue == null || oValue == DBNull.Value) return DBNull.Value;
            try
            {
                switch (eType)
                {
                    case esriFieldType.esriFieldTypeOID:
                    case esriFieldType.esriFieldTypeInteger:
                        if (oValue is string && ((string)oValue).Trim().Length == 0) return DBNull.Value;
                        return Convert.ToInt32(oValue, CultureInfo.InvariantCulture);
                    case esriFieldType.esriFieldTypeDouble:
                        if (oValue is string && ((string)oValue).Trim().Length == 0) return DBNull.Value;
                        // Mono.Data.Sqlite hands a REAL column out as a float; the stored double is read in full
                        if (oValue is float) return pReader.GetDouble(nIndex);
                        return Convert.ToDouble(oValue, CultureInfo.InvariantCulture);
                    case esriFieldType.esriFieldTypeDate:
                        if (oValue is DateTime) return oValue;
                        if (oValue is string && ((string)oValue).Trim().Length == 0) return DBNull.Value;
                        return Convert.ToDateTime(oValue, CultureInfo.InvariantCulture);
                    case esriFieldType.esriFieldTypeBlob:
                        return oValue;
                    default:
                        return oValue as string ?? Convert.ToString(oValue, CultureInfo.InvariantCulture);
                }
            }
            catch (FormatException)
            {
                return oValue;
            }
            catch (InvalidCastException)
            {
                return oValue;
            }
            catch (OverflowException)
            {
                return oValue;
            }
        }

        /// <summary>
        /// The next free object ID: above the table's AUTOINCREMENT counter, its largest ID and the IDs already
        /// handed to features not yet stored.
        /// </summary>
        private int ReserveOID()
        {
            long nMax = m_nLastReservedOID;
            object oSeq = m_pWorkspace.ExecuteScalar("SELECT seq FROM sqlite_sequence WHERE name = @p0", m_strTableName);
            if (oSeq != null && oSeq != DBNull.Value) nMax = Math.Max(nMax, Convert.ToInt64(oSeq, CultureInfo.InvariantCulture));
            object oMaxOID = m_pWorkspace.ExecuteScalar("SELECT MAX(" + GdbWorkspace.QuoteName(m_pFields.get_Field(m_nOIDIndex).Name) + ") FROM " + GdbWorkspace.QuoteName(m_strTableName));
            if (oMaxOID != null && oMaxOID != DBNull.Value) nMax = Math.Max(nMax, Convert.ToInt64(oMaxOID, CultureInfo.InvariantCulture));
            m_nLastReservedOID = (int)(nMax + 1);
            return m_nLastReservedOID;
        }

        /// <summary>Inserts a new row with all its values.</summary>
        internal void InsertRow(object[] arrValues)
        {
            List<string> lstColumns = new List<string>();
            List<string> lstParameters = new List<string>();
            List<object> lstValues = new List<object>();
            for (int i = 0; i < arrValues.Length && i < m_pFields.FieldCount; i++)
            {
                lstColumns.Add(GdbWorkspace.QuoteName(m_pFields.get_Field(i).Name));
                lstParameters.Add("@p" + lstValues.Count.ToString(CultureInfo.InvariantCulture));
                lstValues.Add(arrValues[i]);
            }
            m_pWorkspace.ExecuteNonQuery("INSERT INTO " + GdbWorkspace.QuoteName(m_strTableName) + " (" + string.Join(", ", lstColumns.ToArray())
                + ") VALUES (" + string.Join(", ", lstParameters.ToArray()) + ")", lstValues.ToArray());
        }

        /// <summary>Writes the given columns of a stored row.</summary>
        internal void UpdateRow(int nOID, IList<int> lstIndexes, object[] arrValues)
        {
            if (lstIndexes.Count == 0) return;
            List<string> lstAssignments = new List<string>();
            List<object> lstValues = new List<object>();
            foreach (int nIndex in lstIndexes)
            {
                lstAssignments.Add(GdbWorkspace.QuoteName(m_pFields.get_Field(nIndex).Name) + " = @p" + lstValues.Count.ToString(CultureInfo.InvariantCulture));
                lstValues.Add(arrValues[nIndex]);
            }
            string strOIDParameter = "@p" + lstValues.Count.ToString(CultureInfo.InvariantCulture);
            lstValues.Add(nOID);
            m_pWorkspace.ExecuteNonQuery("UPDATE " + GdbWorkspace.QuoteName(m_strTableName) + " SET " + string.Join(", ", lstAssignments.ToArray())
                + " WHERE " + GdbWorkspace.QuoteName(m_pFields.get_Field(m_nOIDIndex).Name) + " = " + strOIDParameter, lstValues.ToArray());
        }

        /// <summary>Deletes a stored row.</summary>
        internal void DeleteRow(int nOID)
        {
            m_pWorkspace.ExecuteNonQuery("DELETE FROM " + GdbWorkspace.QuoteName(m_strTableName) + " WHERE "
                + GdbWorkspace.QuoteName(m_pFields.get_Field(m_nOIDIndex).Name) + " = @p0", nOID);
        }

        #endregion
    }

    /// <summary>
    /// A cursor over the rows a search read; each NextFeature makes a new feature object.
    /// </summary>
    internal class GdbFeatureCursor : IFeatureCursor
    {
        private readonly GdbFeatureClass m_pFeatureClass;
        private readonly List<object[]> m_lstRows;
        private int m_nIndex;

        internal GdbFeatureCursor(GdbFeatureClass pFeatureClass, List<object[]> lstRows)
        {
            m_pFeatureClass = pFeatureClass;
            m_lstRows = lstRows;
        }

        public IFeature NextFeature()
        {
            if (m_nIndex >= m_lstRows.Count) return null;
            return m_pFeatureClass.NewFeature(m_lstRows[m_nIndex++], true);
        }
    }
}
