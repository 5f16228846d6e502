/*
 * Connects one feature layer to a data table and a property grid through a fixed list of field
 * names. InitManagerBase must run first: it resolves each requested name against the layer's
 * fields and fills CureLayerFieldList, which every other method reads, with a null entry for names
 * the layer lacks. Reading goes from feature to table row or from feature to grid items, matched
 * by field alias. Writing goes from grid items to the feature through ConvertToFieldValue, inside
 * an optional edit operation. After that, the caller can refresh the matching row with
 * InsertNewFeatureValueToDataTable or UpdateFeatureValueToDataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using AxXtremePropertyGrid;
using XtremePropertyGrid;

namespace IXVOTEC.MSRP.MSRPCommonSupportLib
{
    /// <summary>
    /// 图层属性字段管理器
    /// 管理一个图层中需要加载的字段: 把要素列到表格(DataTable)中, 把字段加载到属性表控件中,
    /// 并把属性表中的值写回要素(新增/修改), 同时保持表格与要素一致.
    /// 表格的列名和属性表项的标题都是字段的中文名(字段别名); 表格的最后一列存放要素本身.
    /// </summary>
    public class LayerFilterFiledInfoManager
    {
        /// <summary>
        /// 需要加载的字段名列表
        /// </summary>
        private List<string> m_lstNeedLoadFiledNames = null;
        /// <summary>
        /// 当前管理的图层
        /// </summary>
        private IFeatureLayer m_pFeatureLayer = null;
        /// <summary>
        /// 字段名 - 字段信息, 按字段名列表的顺序; 图层中没有的字段其值为null
        /// </summary>
        private Dictionary<string, LayerFieldInfo> m_DicCureLayerFieldList = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="lstNeedLoadFiledNames">需要加载的字段名列表</param>
        public LayerFilterFiledInfoManager(List<string> lstNeedLoadFiledNames)
        {
            // A null list becomes empty. Otherwise the caller's list object is kept, so changes
            // the caller makes to it are seen by the next InitManagerBase.
            m_lstNeedLoadFiledNames = lstNeedLoadFiledNames == null ? new List<string>() : lstNeedLoadFiledNames;
            // Keys compare case-insensitively, so lookups by name ignore case throughout this
            // class.
            m_DicCureLayerFieldList = new Dictionary<string, LayerFieldInfo>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 当前图层的字段信息: 字段名 - 字段信息(图层中没有该字段时为null), 按字段名列表的顺序
        /// </summary>
        public Dictionary<string, LayerFieldInfo> CureLayerFieldList
        {
            get { return m_DicCureLayerFieldList; }
        }

        #region 初始化

        /// <summary>
        /// 以图层初始化管理器: 在图层的字段中查找需要加载的每个字段
        /// </summary>
        /// <param name="pFeatureLayer">图层</param>
        public void InitManagerBase(IFeatureLayer pFeatureLayer)
        {
            m_pFeatureLayer = pFeatureLayer;
            // Cleared on every call, so initializing again with another layer drops the previous
            // layer's fields.
            m_DicCureLayerFieldList.Clear();

            IFields pFields = null;
            // With no layer or no feature class, every requested name is still added, each with a
            // null entry.
            if (pFeatureLayer != null && pFeatureLayer.FeatureClass != null)
            {
                pFields = pFeatureLayer.FeatureClass.Fields;
            }

            foreach (string strFieldName in m_lstNeedLoadFiledNames)
            {
                // Blank names are ignored, and a repeated name keeps its first entry; for example,
                // the list A, a, B gives the keys A and B.
                if (string.IsNullOrEmpty(strFieldName) || m_DicCureLayerFieldList.ContainsKey(strFieldName)) continue;

                LayerFieldInfo pLayerFieldInfo = null;
                if (pFields != null)
                {
                    // FindField returns -1 when the layer has no such field. The name is then kept
                    // with a null value, which every reader of the dictionary skips.
                    int nFieldIndex = pFields.FindField(strFieldName);
                    if (nFieldIndex >= 0)
                    {
                        pLayerFieldInfo = new LayerFieldInfo(pFields.get_Field(nFieldIndex));
                    }
                }
                m_DicCureLayerFieldList.Add(strFieldName, pLayerFieldInfo);
            }
        }

        #endregion

        #region 表格(DataTable)

        /// <summary>
        /// 把图层中满足条件的要素加载到表格中, 每个要素一行, 要素本身放在最后一列.
        /// 表格的列由调用者按CureLayerFieldList的中文名建立.
        /// </summary>
        /// <param name="dtFeatureValue">表格</param>
        /// <param name="strWhereClause">查询条件, 空串为全部要素</param>
        public void LoadFeatueFieldValueToDataGridView(DataTable dtFeatureValue, string strWhereClause)
        {
            if (dtFeatureValue == null) return;
            // Rows are cleared before the layer check, so with no layer the table ends up empty
            // instead of keeping old rows.
            dtFeatureValue.Rows.Clear();
            if (m_pFeatureLayer == null || m_pFeatureLayer.FeatureClass == null) return;

            IQueryFilter pQueryFilter = null;
            if (!string.IsNullOrEmpty(strWhereClause))
            {
                // A null filter makes Search return every feature, so an empty where clause never
                // reaches the query.
                pQueryFilter = new QueryFilterClass();
                pQueryFilter.WhereClause = strWhereClause;
            }

            // 要素保存在表格中, 所以不用循环游标
            IFeatureCursor pFeatureCursor = m_pFeatureLayer.FeatureClass.Search(pQueryFilter, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                DataRow pDataRow = dtFeatureValue.NewRow();
                // Each row also keeps the feature object itself in its last column.
                FillDataRowFromFeature(pDataRow, pFeature);
                dtFeatureValue.Rows.Add(pDataRow);
                pFeature = pFeatureCursor.NextFeature();
            }
        }

        /// <summary>
        /// 新增要素后, 在表格末尾加入该要素的一行
        /// </summary>
        public void InsertNewFeatureValueToDataTable(DataTable dtFeatureValue, IFeature pFeature)
        {
            if (dtFeatureValue == null || pFeature == null) return;
            DataRow pDataRow = dtFeatureValue.NewRow();
            FillDataRowFromFeature(pDataRow, pFeature);
            dtFeatureValue.Rows.Add(pDataRow);
        }

        /// <summary>
        /// 修改要素后, 以要素的值更新表格中对应的行
        /// </summary>
        public void UpdateFeatureValueToDataTable(DataRowView pDataRowView, IFeature pFeature)
        {
            if (pDataRowView == null || pFeature == null) return;
            // Overwrites the row in place. Columns for fields with no info or no matching column
            // keep their old values.
            FillDataRowFromFeature(pDataRowView.Row, pFeature);
        }

        /// <summary>
        /// 以要素的字段值填写一行; 列按字段中文名对应, 最后一列为要素本身
        /// </summary>
        private void FillDataRowFromFeature(DataRow pDataRow, IFeature pFeature)
        {
            // Walks only the managed fields, so table columns that match no field alias are never
            // written.
            DataTable dtFeatureValue = pDataRow.Table;
            foreach (LayerFieldInfo pLayerFieldInfo in m_DicCureLayerFieldList.Values)
            {
                if (pLayerFieldInfo == null) continue;
                // Matched by column name, so the table's columns must be named with the field
                // aliases. An alias that names the last column is still skipped, because that
                // column holds the feature.
                int nColumnIndex = dtFeatureValue.Columns.IndexOf(pLayerFieldInfo.FieldChName);
                // 最后一列是要素列
                if (nColumnIndex < 0 || nColumnIndex == dtFeatureValue.Columns.Count - 1) continue;

                object objValue = GetFeatureFieldValue(pFeature, pLayerFieldInfo);
                DataColumn pDataColumn = dtFeatureValue.Columns[nColumnIndex];
                if (objValue == null)
                {
                    // A missing value becomes DBNull, so refilling a row blanks a cell instead of
                    // leaving the previous value.
                    pDataRow[nColumnIndex] = DBNull.Value;
                }
                else if (pDataColumn.DataType == typeof(string))
                {
                    // Text columns get display text; for example, a date at midnight becomes only
                    // the date.
                    pDataRow[nColumnIndex] = FormatFieldValue(objValue);
                }
                else
                {
                    // Other columns take the raw value, which must fit the column's data type or
                    // the DataRow assignment throws.
                    pDataRow[nColumnIndex] = objValue;
                }
            }
            // The last column must accept an IFeature, for example a column of type object.
            pDataRow[dtFeatureValue.Columns.Count - 1] = pFeature;
        }

        /// <summary>
        /// 字段值显示为文字; 没有时刻的日期只显示日期
        /// </summary>
        private static string FormatFieldValue(object objValue)
        {
            if (objValue is DateTime)
            {
                DateTime dtValue = (DateTime)objValue;
                // A time of day of exactly zero prints the date only; any other time adds hours,
                // minutes and seconds.
                return dtValue.TimeOfDay == TimeSpan.Zero ? dtValue.ToString("yyyy-MM-dd") : dtValue.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // Convert.ToString follows the current culture, so numbers show with that culture's
            // decimal separator.
            return Convert.ToString(objValue);
        }

        #endregion

        #region 属性表

        /// <summary>
        /// 把全部管理字段作为一个分类加载到属性表中
        /// </summary>
        /// <param name="pPropertyGrid">属性表控件</param>
        /// <param name="strCategoryName">分类名</param>
        public void LoadFieldInfoToFeaturePropGrid(AxPropertyGrid pPropertyGrid, string strCategoryName)
        {
            // Passes every managed key, including names missing from the layer; the overload skips
            // those, and the items are editable.
            LoadFieldInfoToFeaturePropGrid(pPropertyGrid, strCategoryName, new List<string>(m_DicCureLayerFieldList.Keys), false);
        }

        /// <summary>
        /// 把指定的字段作为一个分类加载到属性表中, 属性项的标题为字段中文名, 值为空
        /// </summary>
        /// <param name="pPropertyGrid">属性表控件</param>
        /// <param name="strCategoryName">分类名</param>
        /// <param name="lstFieldNames">该分类的字段名(须是管理的字段; 图层中没有的字段不加载)</param>
        /// <param name="bIsReadOnly">属性项是否只读</param>
        public void LoadFieldInfoToFeaturePropGrid(AxPropertyGrid pPropertyGrid, string strCategoryName, List<string> lstFieldNames, bool bIsReadOnly)
        {
            if (pPropertyGrid == null) return;
            // The category is added and expanded even if no field ends up under it.
            PropertyGridItem pCategory = pPropertyGrid.AddCategory(strCategoryName);
            if (lstFieldNames != null)
            {
                foreach (string strFieldName in lstFieldNames)
                {
                    LayerFieldInfo pLayerFieldInfo = null;
                    // Names that are not managed, or are managed but absent from the layer, add no
                    // item.
                    if (!m_DicCureLayerFieldList.TryGetValue(strFieldName, out pLayerFieldInfo) || pLayerFieldInfo == null) continue;

                    // The item's caption is the alias; LoadManageFieldValue and
                    // SetFeatureValueFromPropGrid find the item again by that caption.
                    PropertyGridItem pItem = pCategory.AddChildItem(GetPropertyItemType(pLayerFieldInfo.FieldType), pLayerFieldInfo.FieldChName, null);
                    pItem.ReadOnly = bIsReadOnly;
                }
            }
            pCategory.Expanded = true;
        }

        /// <summary>
        /// 把要素的字段值加载到属性表中(按字段中文名找属性项)
        /// </summary>
        /// <param name="pFeature">要素</param>
        /// <param name="pPropertyGrid">属性表控件</param>
        /// <param name="lstExcludedFieldNames">不加载的字段名</param>
        public void LoadManageFieldValue(IFeature pFeature, AxPropertyGrid pPropertyGrid, List<string> lstExcludedFieldNames)
        {
            if (pFeature == null || pPropertyGrid == null) return;
            foreach (KeyValuePair<string, LayerFieldInfo> pFieldPair in m_DicCureLayerFieldList)
            {
                // Fields absent from the layer and excluded names are skipped; the exclusion check
                // also ignores case.
                if (pFieldPair.Value == null) continue;
                if (IsFieldInList(pFieldPair.Key, lstExcludedFieldNames)) continue;

                // Items missing from the grid, such as fields never loaded into a category, are
                // skipped without error.
                PropertyGridItem pItem = pPropertyGrid.FindItem(pFieldPair.Value.FieldChName);
                if (pItem == null) continue;
                // A null or DBNull field value sets the item to null.
                pItem.Value = GetFeatureFieldValue(pFeature, pFieldPair.Value);
            }
        }

        /// <summary>
        /// 以属性表中的值和给定的几何新增一个要素; 失败返回null
        /// </summary>
        /// <param name="pWorkspaceEdit">编辑工作空间</param>
        /// <param name="pPropertyGrid">属性表控件</param>
        /// <param name="pFeatureLayer">要素所在图层</param>
        /// <param name="pGeometry">要素的几何</param>
        public IFeature InsertNewFeatureFieldValue(IWorkspaceEdit pWorkspaceEdit, AxPropertyGrid pPropertyGrid, IFeatureLayer pFeatureLayer, IGeometry pGeometry)
        {
            // Returns null before any edit operation starts, so nothing needs undoing.
            if (pFeatureLayer == null || pFeatureLayer.FeatureClass == null || pGeometry == null || pGeometry.IsEmpty) return null;

            bool bIsOperationStarted = false;
            try
            {
                // The edit operation is optional. Without a workspace edit the feature is stored
                // outside any operation, and the catch has nothing to abort.
                if (pWorkspaceEdit != null)
                {
                    pWorkspaceEdit.StartEditOperation();
                    bIsOperationStarted = true;
                }

                IFeature pNewFeature = pFeatureLayer.FeatureClass.CreateFeature();
                pNewFeature.Shape = pGeometry;
                // Can throw FormatException for an editable item whose text does not convert; the
                // catch then aborts the operation, and the method returns null.
                SetFeatureValueFromPropGrid(pNewFeature, pPropertyGrid);
                // The operation is stopped only after Store succeeds.
                pNewFeature.Store();

                if (bIsOperationStarted)
                {
                    pWorkspaceEdit.StopEditOperation();
                }
                return pNewFeature;
            }
            catch (Exception ex)
            {
                // Only an operation this method started is aborted. The error is logged and not
                // rethrown.
                if (bIsOperationStarted) AbortEditOperation(pWorkspaceEdit);
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return null;
            }
        }

        /// <summary>
        /// 以属性表中的值(和给定的几何)修改要素; 几何为null时保留原几何
        /// </summary>
        /// <param name="pWorkspaceEdit">编辑工作空间</param>
        /// <param name="pFeature">要修改的要素</param>
        /// <param name="pPropertyGrid">属性表控件</param>
        /// <param name="pGeometry">新的几何, 可为null</param>
        public bool UpdateManageFieldValue(IWorkspaceEdit pWorkspaceEdit, IFeature pFeature, AxPropertyGrid pPropertyGrid, IGeometry pGeometry)
        {
            if (pFeature == null) return false;

            bool bIsOperationStarted = false;
            try
            {
                if (pWorkspaceEdit != null)
                {
                    pWorkspaceEdit.StartEditOperation();
                    bIsOperationStarted = true;
                }

                // An empty geometry is treated like null, and the current shape is kept.
                if (pGeometry != null && !pGeometry.IsEmpty)
                {
                    pFeature.Shape = pGeometry;
                }
                // Same attribute path as inserting, so the same FormatException rule applies.
                SetFeatureValueFromPropGrid(pFeature, pPropertyGrid);
                pFeature.Store();

                if (bIsOperationStarted)
                {
                    pWorkspaceEdit.StopEditOperation();
                }
                return true;
            }
            catch (Exception ex)
            {
                if (bIsOperationStarted) AbortEditOperation(pWorkspaceEdit);
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 把属性表中各管理字段的值写入要素(不保存).
        /// 只读项(程序填写的说明文字)的值不能转换成字段类型时不写入; 可编辑项的值不能转换时抛出异常.
        /// </summary>
        private void SetFeatureValueFromPropGrid(IFeature pFeature, AxPropertyGrid pPropertyGrid)
        {
            if (pPropertyGrid == null) return;
            foreach (LayerFieldInfo pLayerFieldInfo in m_DicCureLayerFieldList.Values)
            {
                // Only Integer, Double, Date and String fields are written; grid items for other
                // field types are ignored on save.
                if (pLayerFieldInfo == null || !IsEditableFieldType(pLayerFieldInfo.FieldType)) continue;
                PropertyGridItem pItem = pPropertyGrid.FindItem(pLayerFieldInfo.FieldChName);
                if (pItem == null) continue;
                // The index comes from the feature's own fields by real name, not by the alias
                // used for the grid item.
                int nFieldIndex = pFeature.Fields.FindField(pLayerFieldInfo.FieldName);
                if (nFieldIndex < 0) continue;

                object objFieldValue;
                // Blank items convert to DBNull and so clear the field.
                if (ConvertToFieldValue(pItem.Value, pLayerFieldInfo.FieldType, out objFieldValue))
                {
                    pFeature.set_Value(nFieldIndex, objFieldValue);
                }
                else if (!pItem.ReadOnly)
                {
                    // Thrown only for editable items, for example abc typed into a Double field's
                    // item; read-only items that do not convert are left out instead.
                    throw new FormatException("\"" + pLayerFieldInfo.FieldChName + "\" 的值 \"" + Convert.ToString(pItem.Value) + "\" 无效!");
                }
            }
        }

        /// <summary>
        /// 撤销编辑操作, 撤销失败不再抛出
        /// </summary>
        private static void AbortEditOperation(IWorkspaceEdit pWorkspaceEdit)
        {
            try
            {
                // A failing abort is swallowed, so the exception that gets logged is the original
                // one.
                pWorkspaceEdit.AbortEditOperation();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region 字段值转换

        /// <summary>
        /// 要素的字段值, 空值为null
        /// </summary>
        private static object GetFeatureFieldValue(IFeature pFeature, LayerFieldInfo pLayerFieldInfo)
        {
            int nFieldIndex = pFeature.Fields.FindField(pLayerFieldInfo.FieldName);
            if (nFieldIndex < 0) return null;
            object objValue = pFeature.get_Value(nFieldIndex);
            // DBNull from the geodatabase and a plain null both become null, which every caller
            // here treats as an empty value.
            if (objValue == null || objValue is DBNull) return null;
            return objValue;
        }

        /// <summary>
        /// 字段类型对应的属性项类型: 日期字段为日期项, 其余(包括数值字段)为文字项.
        /// 数值字段以文字编辑, 空值保持为空(数值项不能为空), 保存时再转换成数值.
        /// </summary>
        private static PropertyItemType GetPropertyItemType(esriFieldType eFieldType)
        {
            if (eFieldType == esriFieldType.esriFieldTypeDate) return PropertyItemType.PropertyItemDate;
            return PropertyItemType.PropertyItemString;
        }

        /// <summary>
        /// 属性表可写入的字段类型: 数值, 文字, 日期
        /// </summary>
        private static bool IsEditableFieldType(esriFieldType eFieldType)
        {
            switch (eFieldType)
            {
                case esriFieldType.esriFieldTypeInteger:
                case esriFieldType.esriFieldTypeDouble:
                case esriFieldType.esriFieldTypeDate:
                case esriFieldType.esriFieldTypeString:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 把属性项的值转换成字段的值; 空值(null或空串)为DBNull. 不能转换时返回false
        /// </summary>
        private static bool ConvertToFieldValue(object objItemValue, esriFieldType eFieldType, out object objFieldValue)
        {
            objFieldValue = DBNull.Value;
            string strValue = objItemValue as string;
            // Null, DBNull and whitespace-only text all count as empty and succeed as DBNull; for
            // example, spaces alone clear an Integer field.
            if (objItemValue == null || objItemValue is DBNull || (strValue != null && strValue.Trim() == ""))
            {
                return true;
            }

            try
            {
                switch (eFieldType)
                {
                    case esriFieldType.esriFieldTypeInteger:
                        {
                            if (strValue == null)
                            {
                                // Non-string values use Convert.ToInt32, which rounds to the
                                // nearest integer with ties to even: 2.6 gives 3 and 2.5 gives 2.
                                // Values outside the Int32 range throw and end in false.
                                objFieldValue = Convert.ToInt32(objItemValue);
                                return true;
                            }
                            int nValue;
                            // Tries the current culture first, then the invariant culture.
                            // NumberStyles.Integer allows only a sign and surrounding spaces, so
                            // 12 passes, while 1,000 and 1.5 fail both parses and return false.
                            if (int.TryParse(strValue.Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out nValue)
                                || int.TryParse(strValue.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out nValue))
                            {
                                objFieldValue = nValue;
                                return true;
                            }
                            return false;
                        }
                    case esriFieldType.esriFieldTypeDouble:
                        {
                            if (strValue == null)
                            {
                                objFieldValue = Convert.ToDouble(objItemValue);
                                return true;
                            }
                            double dblValue;
                            // NumberStyles.Float allows a decimal point and an exponent but no
                            // thousands separators, so 1.5e3 gives 1500. Where the current decimal
                            // separator is a comma, 1,5 gives 1.5, and 1.5 falls through to the
                            // invariant parse.
                            if (double.TryParse(strValue.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out dblValue)
                                || double.TryParse(strValue.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out dblValue))
                            {
                                objFieldValue = dblValue;
                                return true;
                            }
                            return false;
                        }
                    case esriFieldType.esriFieldTypeDate:
                        {
                            if (objItemValue is DateTime)
                            {
                                objFieldValue = objItemValue;
                                return true;
                            }
                            DateTime dtValue;
                            // Strings are parsed with the current culture's date formats; values
                            // that are neither DateTime nor string return false.
                            if (strValue != null && DateTime.TryParse(strValue.Trim(), out dtValue))
                            {
                                objFieldValue = dtValue;
                                return true;
                            }
                            return false;
                        }
                    case esriFieldType.esriFieldTypeString:
                        // A DateTime is written as the same text the table shows, and anything
                        // else goes through Convert.ToString, so any non-empty item value converts
                        // for a String field.
                        objFieldValue = objItemValue is DateTime ? FormatFieldValue(objItemValue) : Convert.ToString(objItemValue);
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception)
            {
                // Conversion exceptions such as overflow become false, so callers see them as
                // invalid values rather than errors.
                return false;
            }
        }

        /// <summary>
        /// 字段名是否在列表中(不区分大小写)
        /// </summary>
        private static bool IsFieldInList(string strFieldName, List<string> lstFieldNames)
        {
            // A null list excludes nothing.
            if (lstFieldNames == null) return false;
            foreach (string strName in lstFieldNames)
            {
                if (string.Equals(strName, strFieldName, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        #endregion
    }
}
