/*
 * Captures a field's name, display name and type once from an IField. Table and property-grid code
 * then match columns and items by the display name and pick conversions by the type.
 */
using ESRI.ArcGIS.Geodatabase;

namespace IXVOTEC.MSRP.MSRPCommonSupportLib
{
    /// <summary>
    /// 图层字段信息: 字段名, 中文名(字段别名)和字段类型
    /// </summary>
    public class LayerFieldInfo
    {
        private string m_strFieldName = "";
        private string m_strFieldChName = "";
        private esriFieldType m_eFieldType = esriFieldType.esriFieldTypeString;

        /// <summary>
        /// 由图层的字段构造
        /// </summary>
        public LayerFieldInfo(IField pField)
        {
            // Values are read once here, and pField must not be null.
            m_strFieldName = pField.Name;
            m_strFieldChName = pField.AliasName;
            // 没有别名的字段以字段名显示
            if (string.IsNullOrEmpty(m_strFieldChName)) m_strFieldChName = m_strFieldName;
            // The type decides which grid item kind the field gets and whether, and how, grid
            // values are converted back into it.
            m_eFieldType = pField.Type;
        }

        /// <summary>
        /// 字段名
        /// </summary>
        public string FieldName
        {
            get { return m_strFieldName; }
        }

        /// <summary>
        /// 字段中文名(字段别名), 作为表格列名和属性表项的标题
        /// </summary>
        public string FieldChName
        {
            get { return m_strFieldChName; }
        }

        /// <summary>
        /// 字段类型
        /// </summary>
        public esriFieldType FieldType
        {
            get { return m_eFieldType; }
        }
    }
}
