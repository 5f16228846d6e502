// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase): a feature, i.e. one row of a feature class table. Values
// are held as the field types give them (DBNull for NULL); the shape is parsed from its well-known text when it
// is first asked for (NtsBridge). Store inserts a new row or writes the changed columns; Delete removes the row.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// A feature of a GdbFeatureClass.
    /// </summary>
    internal class GdbFeature : IFeature
    {
        protected readonly GdbFeatureClass m_pFeatureClass;
        protected object[] m_arrValues;
        private bool[] m_arrChanged;
        private bool m_bStored;
        private bool m_bDeleted;
        private readonly int m_nOID;
        private IGeometry m_pShape;
        private bool m_bShapeParsed;
        private bool m_bShapeTouched;

        internal GdbFeature(GdbFeatureClass pFeatureClass, object[] arrValues, bool bStored)
        {
            m_pFeatureClass = pFeatureClass;
            m_arrValues = arrValues;
            m_arrChanged = new bool[arrValues.Length];
            m_bStored = bStored;
            m_nOID = Convert.ToInt32(arrValues[pFeatureClass.OIDIndex], CultureInfo.InvariantCulture);
        }

        #region IRowBuffer, IRow

        public IFields Fields
        {
            get { return m_pFeatureClass.Fields; }
        }

        public int OID
        {
            get { return m_nOID; }
        }

        /// <summary>
        /// The value of a field: DBNull for NULL, the shape for the geometry field.
        /// </summary>
        public object get_Value(int Index)
        {
            CheckIndex(Index);
            if (Index == m_pFeatureClass.ShapeIndex)
            {
                IGeometry pShape = Shape;
                return pShape == null ? (object)DBNull.Value : pShape;
            }
            if (Index >= m_arrValues.Length) return DBNull.Value;
            return m_arrValues[Index] ?? DBNull.Value;
        }

        /// <summary>
        /// Sets the value of a field, converted to the field type (null, DBNull or an empty string → NULL).
        /// The object ID cannot be set; the geometry field takes a geometry.
        /// </summary>
        public void set_Value(int Index, object Value)
        {
            CheckIndex(Index);
            if (Index == m_pFeatureClass.ShapeIndex)
            {
                Shape = (Value == null || Value == DBNull.Value) ? null : (IGeometry)Value;
                return;
            }
            IField pField = m_pFeatureClass.Fields.get_Field(Index);
            if (pField.Type == esriFieldType.esriFieldTypeOID) throw new COMException("The object ID field cannot be set.");
            SetValueInternal(Index, ConvertValue(pField, Value));
        }

        /// <summary>
        /// Writes the feature: a new feature is inserted with all its values, a stored one gets the changed
        /// columns (and the shape, once it was handed out or set).
        /// </summary>
        public void Store()
        {
            if (m_bDeleted) throw new COMException("The feature " + m_nOID.ToString(CultureInfo.InvariantCulture) + " has been deleted.");
            OnStoring();
            int nShapeIndex = m_pFeatureClass.ShapeIndex;
            if (nShapeIndex >= 0 && m_bShapeTouched)
            {
                EnsureLength(nShapeIndex + 1);
                m_arrValues[nShapeIndex] = m_pShape == null ? (object)DBNull.Value : NtsBridge.ToWkt(m_pShape);
                m_arrChanged[nShapeIndex] = true;
            }
            if (!m_bStored)
            {
                m_pFeatureClass.InsertRow(m_arrValues);
                m_bStored = true;
            }
            else
            {
                List<int> lstChanged = new List<int>();
                for (int i = 0; i < m_arrChanged.Length; i++)
                {
                    if (m_arrChanged[i] && i != m_pFeatureClass.OIDIndex) lstChanged.Add(i);
                }
                m_pFeatureClass.UpdateRow(m_nOID, lstChanged, m_arrValues);
            }
            for (int i = 0; i < m_arrChanged.Length; i++) m_arrChanged[i] = false;
        }

        /// <summary>Deletes the row of the feature.</summary>
        public void Delete()
        {
            if (m_bDeleted) return;
            if (m_bStored) m_pFeatureClass.DeleteRow(m_nOID);
            m_bDeleted = true;
        }

        #endregion

        #region IFeature

        /// <summary>
        /// The feature's geometry (the same object each time; changes to it are written by Store). Null when the
        /// row has no shape.
        /// </summary>
        public IGeometry Shape
        {
            get
            {
                if (!m_bShapeParsed)
                {
                    m_pShape = ParseShape();
                    m_bShapeParsed = true;
                }
                m_bShapeTouched = true;
                return m_pShape;
            }
            set
            {
                m_pShape = value;
                m_bShapeParsed = true;
                m_bShapeTouched = true;
            }
        }

        /// <summary>A new copy of the geometry, with the class's spatial reference where it has one.</summary>
        public IGeometry ShapeCopy
        {
            get
            {
                IGeometry pCopy;
                if (m_bShapeParsed)
                {
                    pCopy = m_pShape == null ? null : NtsBridge.FromNts(NtsBridge.ToNts(m_pShape).Copy());
                    if (pCopy != null && m_pShape.SpatialReference != null) pCopy.SpatialReference = m_pShape.SpatialReference;
                }
                else
                {
                    pCopy = ParseShape();
                }
                return pCopy;
            }
        }

        /// <summary>The envelope of the shape (an empty envelope when there is none).</summary>
        public IEnvelope Extent
        {
            get
            {
                IGeometry pShape = Shape;
                if (pShape == null) return new EnvelopeClass();
                return pShape.Envelope;
            }
        }

        #endregion

        #region helpers

        /// <summary>Called by Store before the values are written (annotation features write their element).</summary>
        protected virtual void OnStoring()
        {
        }

        /// <summary>Sets a column value and marks it for Store.</summary>
        protected void SetValueInternal(int nIndex, object oValue)
        {
            EnsureLength(nIndex + 1);
            m_arrValues[nIndex] = oValue ?? DBNull.Value;
            m_arrChanged[nIndex] = true;
        }

        /// <summary>Makes room for fields added to the class after the feature was read.</summary>
        private void EnsureLength(int nLength)
        {
            int nFieldCount = Math.Max(nLength, m_pFeatureClass.Fields.FieldCount);
            if (m_arrValues.Length >= nFieldCount) return;
            int nOldLength = m_arrValues.Length;
            Array.Resize(ref m_arrValues, nFieldCount);
            Array.Resize(ref m_arrChanged, nFieldCount);
            for (int i = nOldLength; i < nFieldCount; i++) m_arrValues[i] = DBNull.Value;
        }

        private void CheckIndex(int nIndex)
        {
            if (nIndex < 0 || nIndex >= m_pFeatureClass.Fields.FieldCount)
            {
                throw new COMException("The field index " + nIndex.ToString(CultureInfo.InvariantCulture) + " is not a field of " + m_pFeatureClass.Name + ".");
            }
        }

        /// <summary>A new geometry from the stored well-known text, with the class's spatial reference.</summary>
        private IGeometry ParseShape()
        {
            int nShapeIndex = m_pFeatureClass.ShapeIndex;
            if (nShapeIndex < 0 || nShapeIndex >= m_arrValues.Length) return null;
            string strWkt = m_arrValues[nShapeIndex] as string;
            if (string.IsNullOrEmpty(strWkt) || strWkt.Trim().Length == 0) return null;
            IGeometry pGeometry = NtsBridge.FromWkt(strWkt);
            if (pGeometry != null && m_pFeatureClass.SpatialReference != null) pGeometry.SpatialReference = m_pFeatureClass.SpatialReference;
            return pGeometry;
        }

        /// <summary>
        /// Converts a value to the type of a field, as ArcGIS coerces values: numbers and dates from strings in
        /// the current culture (then the invariant one), booleans to 1/0, anything to text for a text field.
        /// </summary>
        private static object ConvertValue(IField pField, object oValue)
        {
            if (oValue == null || oValue == DBNull.Value) return DBNull.Value;
            string strValue = oValue as string;
            try
            {
                switch (pField.Type)
                {
                    case esriFieldType.esriFieldTypeInteger:
                        if (strValue != null)
                        {
                            if (strValue.Trim().Length == 0) return DBNull.Value;
                            double dblValue = ParseDouble(strValue);
                            return Convert.ToInt32(dblValue);
                        }
                        if (oValue is bool) return (bool)oValue ? 1 : 0;
                        return Convert.ToInt32(oValue, CultureInfo.InvariantCulture);
                    case esriFieldType.esriFieldTypeDouble:
                        if (strValue != null)
                        {
                            if (strValue.Trim().Length == 0) return DBNull.Value;
                            return ParseDouble(strValue);
                        }
                        if (oValue is bool) return (bool)oValue ? 1.0 : 0.0;
                        return Convert.ToDouble(oValue, CultureInfo.InvariantCulture);
                    case esriFieldType.esriFieldTypeDate:
                        if (strValue != null)
                        {
                            if (strValue.Trim().Length == 0) return DBNull.Value;
                            DateTime dtValue;
                            if (DateTime.TryParse(strValue, CultureInfo.CurrentCulture, DateTimeStyles.None, out dtValue)) return dtValue;
                            return DateTime.Parse(strValue, CultureInfo.InvariantCulture);
                        }
                        return Convert.ToDateTime(oValue, CultureInfo.InvariantCulture);
                    case esriFieldType.esriFieldTypeBlob:
                        return oValue;
                    default:
                        return strValue ?? Convert.ToString(oValue, CultureInfo.CurrentCulture);
                }
            }
            catch (Exception ex)
            {
                if (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                {
                    throw new COMException("The value '" + oValue + "' does not suit the field " + pField.Name + " (" + pField.Type + ").", ex);
                }
                throw;
            }
        }

        private static double ParseDouble(string strValue)
        {
            double dblValue;
            if (double.TryParse(strValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out dblValue)) return dblValue;
            return double.Parse(strValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
