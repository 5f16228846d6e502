// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase): FieldsClass, FieldClass and GeometryDefClass, the field
// descriptions of a feature class (read from its SQLite table, or set up to create one).
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// An ordered list of fields; FindField ignores case, as ArcGIS does.
    /// </summary>
    public class FieldsClass : IFields, IFieldsEdit
    {
        private readonly List<IField> m_lstFields = new List<IField>();

        public int FieldCount
        {
            get { return m_lstFields.Count; }
        }

        public IField get_Field(int Index)
        {
            return m_lstFields[Index];
        }

        public int FindField(string Name)
        {
            if (Name == null) return -1;
            for (int i = 0; i < m_lstFields.Count; i++)
            {
                if (string.Equals(m_lstFields[i].Name, Name.Trim(), StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }

        public void AddField(IField Field)
        {
            if (Field == null) throw new ArgumentNullException("Field");
            m_lstFields.Add(Field);
        }
    }

    /// <summary>
    /// One field: name, alias (the name until set), type and, for the geometry field, its geometry definition.
    /// </summary>
    public class FieldClass : IField, IFieldEdit
    {
        private string m_strName = "";
        private string m_strAliasName;
        private esriFieldType m_eType = esriFieldType.esriFieldTypeString;
        private IGeometryDef m_pGeometryDef;

        public string Name
        {
            get { return m_strName; }
        }

        public string AliasName
        {
            get { return string.IsNullOrEmpty(m_strAliasName) ? m_strName : m_strAliasName; }
        }

        public esriFieldType Type
        {
            get { return m_eType; }
        }

        public IGeometryDef GeometryDef
        {
            get { return m_pGeometryDef; }
        }

        public string Name_2
        {
            set { m_strName = value ?? ""; }
        }

        public string AliasName_2
        {
            set { m_strAliasName = value; }
        }

        public esriFieldType Type_2
        {
            set { m_eType = value; }
        }

        public IGeometryDef GeometryDef_2
        {
            set { m_pGeometryDef = value; }
        }
    }

    /// <summary>
    /// The geometry definition of a geometry field: geometry type, Z and spatial reference.
    /// </summary>
    public class GeometryDefClass : IGeometryDef, IGeometryDefEdit
    {
        private esriGeometryType m_eGeometryType;
        private bool m_bHasZ;
        private ISpatialReference m_pSpatialReference;

        public esriGeometryType GeometryType
        {
            get { return m_eGeometryType; }
        }

        public bool HasZ
        {
            get { return m_bHasZ; }
        }

        public ISpatialReference SpatialReference
        {
            get { return m_pSpatialReference; }
        }

        public esriGeometryType GeometryType_2
        {
            set { m_eGeometryType = value; }
        }

        public bool HasZ_2
        {
            set { m_bHasZ = value; }
        }

        /// <summary>M values are not kept: nothing here reads them.</summary>
        public bool HasM_2
        {
            set { }
        }

        public ISpatialReference SpatialReference_2
        {
            set { m_pSpatialReference = value; }
        }
    }
}
