/*
 * Filters the rows a DataGridView shows by setting RowFilter on the DataView behind it, built from
 * a chosen column, operator and typed value. FilterRow finds that view, builds the dialog (which
 * collects the grid's visible, data-bound columns in display order) and shows it modally. Query
 * runs BuildFilterExpression, which escapes and formats the value by the column's data type, then
 * applies the result and restores the previous filter if the view rejects it. The filter is set on
 * the grid's shared view, so it stays after the dialog closes and is shown as the current
 * condition the next time it opens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.CommonUI
{
    /// <summary>
    /// 表格记录查询: 按"字段 条件 值"筛选表格中显示的记录(设置所绑定数据表视图的 RowFilter)
    /// </summary>
    public partial class frmFilterRow : Form
    {
        /// <summary>
        /// The view whose RowFilter is changed; it comes from the grid's data source, so changes
        /// show in the grid at once.
        /// </summary>
        private DataView m_pDataView = null;
        /// <summary>
        /// Item i of cboField is the header of element i here, so cboField.SelectedIndex maps
        /// straight back to a column.
        /// </summary>
        private List<DataGridViewColumn> m_lstColumns = new List<DataGridViewColumn>();

        /// <summary>
        /// 条件运算符, 与 cboOperator 的各项一一对应
        /// </summary>
        private static readonly string[] m_strOperators = new string[] { "=", "<>", ">", ">=", "<", "<=", "LIKE" };

        /// <summary>
        /// 打开查询对话框, 对表格进行筛选
        /// </summary>
        /// <param name="pfrmOwner">所属窗体</param>
        /// <param name="pDataGridView">要筛选的表格</param>
        public static void FilterRow(Form pfrmOwner, DataGridView pDataGridView)
        {
            // Data sources that resolve to no DataView get a message and no dialog.
            DataView pDataView = GetBoundDataView(pDataGridView);
            if (pDataView == null)
            {
                MessageBox.Show(pfrmOwner, "表格没有绑定数据表, 无法查询!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (frmFilterRow pfrmFilterRow = new frmFilterRow(pDataGridView, pDataView))
            {
                // Checked after construction because the constructor is what fills the column
                // list.
                if (pfrmFilterRow.m_lstColumns.Count == 0)
                {
                    MessageBox.Show(pfrmOwner, "表格中没有可查询的列!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                pfrmFilterRow.ShowDialog(pfrmOwner);
            }
        }

        /// <summary>
        /// 构造函数: 列出表格中可见且绑定到数据列的列
        /// </summary>
        /// <param name="pDataGridView">要筛选的表格</param>
        /// <param name="pDataView">表格绑定的数据视图</param>
        private frmFilterRow(DataGridView pDataGridView, DataView pDataView)
        {
            InitializeComponent();
            m_pDataView = pDataView;

            foreach (DataGridViewColumn pColumn in pDataGridView.Columns)
            {
                if (!pColumn.Visible) continue;
                // Columns without a DataPropertyName matching a table column are skipped, since
                // BuildFilterExpression looks the DataColumn up by that name.
                if (string.IsNullOrEmpty(pColumn.DataPropertyName) || !pDataView.Table.Columns.Contains(pColumn.DataPropertyName)) continue;
                m_lstColumns.Add(pColumn);
            }
            // Sorting by DisplayIndex makes the drop-down follow the on-screen column order even
            // if the user has dragged columns around.
            m_lstColumns.Sort(delegate (DataGridViewColumn pColumnA, DataGridViewColumn pColumnB)
            {
                return pColumnA.DisplayIndex.CompareTo(pColumnB.DisplayIndex);
            });

            for (int i = 0; i < m_lstColumns.Count; i++)
            {
                cboField.Items.Add(m_lstColumns[i].HeaderText);
            }
            if (cboField.Items.Count > 0) cboField.SelectedIndex = 0;
            // Index 0 is "equals", matching m_strOperators[0] "=".
            cboOperator.SelectedIndex = 0;
            lblCurrentFilter.Text = "当前条件: " + (string.IsNullOrEmpty(m_pDataView.RowFilter) ? "无" : m_pDataView.RowFilter);
        }

        /// <summary>
        /// 表格绑定的数据视图(DataTable, DataView, DataSet+DataMember 或其上的 BindingSource); 未绑定时返回 null
        /// </summary>
        private static DataView GetBoundDataView(DataGridView pDataGridView)
        {
            object pDataSource = pDataGridView.DataSource;
            string strDataMember = pDataGridView.DataMember;

            BindingSource pBindingSource = pDataSource as BindingSource;
            if (pBindingSource != null)
            {
                // The as cast yields null when the BindingSource's list is not a DataView, which
                // the caller reports as unbound.
                return pBindingSource.List as DataView;
            }

            DataSet pDataSet = pDataSource as DataSet;
            if (pDataSet != null)
            {
                // A DataSet without a DataMember naming one of its tables gives null.
                if (!string.IsNullOrEmpty(strDataMember) && pDataSet.Tables.Contains(strDataMember))
                    return pDataSet.Tables[strDataMember].DefaultView;
                return null;
            }

            DataTable pDataTable = pDataSource as DataTable;
            if (pDataTable != null) return pDataTable.DefaultView;

            return pDataSource as DataView;
        }

        /// <summary>
        /// 数值类型的数据列
        /// </summary>
        private static bool IsNumericType(Type pType)
        {
            return pType == typeof(byte) || pType == typeof(sbyte) || pType == typeof(short) || pType == typeof(ushort)
                || pType == typeof(int) || pType == typeof(uint) || pType == typeof(long) || pType == typeof(ulong)
                || pType == typeof(float) || pType == typeof(double) || pType == typeof(decimal);
        }

        /// <summary>
        /// 字符串常量(单引号转义)
        /// </summary>
        private static string ToStringLiteral(string strValue)
        {
            // Example: O'Brien becomes 'O''Brien'.
            return "'" + strValue.Replace("'", "''") + "'";
        }

        /// <summary>
        /// 由界面上的"字段 条件 值"生成 RowFilter 表达式; 值不合法时提示并返回 null
        /// </summary>
        private string BuildFilterExpression()
        {
            // Relies on btnOK_Click having rejected a negative SelectedIndex on either combo box.
            DataGridViewColumn pGridColumn = m_lstColumns[cboField.SelectedIndex];
            DataColumn pDataColumn = m_pDataView.Table.Columns[pGridColumn.DataPropertyName];
            string strOperator = m_strOperators[cboOperator.SelectedIndex];
            string strValue = txtValue.Text.Trim();

            //列名放在方括号中, 其中的 ] 和 \ 用 \ 转义
            string strColumn = "[" + pDataColumn.ColumnName.Replace("\\", "\\\\").Replace("]", "\\]") + "]";
            Type pType = pDataColumn.DataType;

            // LIKE runs before the empty-value check and converts any column type to text, so it
            // accepts an empty value.
            if (strOperator == "LIKE")
            {
                //包含: 通配符 * % [ ] 放入方括号按原字符匹配
                string strPattern = EscapeLikePattern(strValue);
                // Example: input 50% becomes the pattern '%50[%]%'.
                return "CONVERT(" + strColumn + ", 'System.String') LIKE " + ToStringLiteral("%" + strPattern + "%");
            }

            // Only reached for non-LIKE operators; "equals" and "not equals" get a null test, the
            // ordering operators are refused.
            if (strValue.Length == 0)
            {
                //值为空: 等于为空或空串, 不等于为有值
                if (strOperator == "=")
                    return strColumn + " IS NULL" + (pType == typeof(string) ? " OR " + strColumn + " = ''" : "");
                if (strOperator == "<>")
                    return strColumn + " IS NOT NULL" + (pType == typeof(string) ? " AND " + strColumn + " <> ''" : "");
                MessageBox.Show(this, "请输入比较的值!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            if (IsNumericType(pType))
            {
                double dblValue;
                // Parsed in the current culture as the user types it, then written with the
                // invariant "R" format so the literal always uses a period decimal separator; a
                // user typing 1,5 where comma is the decimal mark yields 1.5.
                if (!double.TryParse(strValue, NumberStyles.Float, CultureInfo.CurrentCulture, out dblValue))
                {
                    MessageBox.Show(this, "字段[" + pGridColumn.HeaderText + "]为数值型, 请输入数值!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
                return strColumn + " " + strOperator + " " + dblValue.ToString("R", CultureInfo.InvariantCulture);
            }

            if (pType == typeof(DateTime))
            {
                DateTime dtValue;
                if (!DateTime.TryParse(strValue, out dtValue))
                {
                    MessageBox.Show(this, "字段[" + pGridColumn.HeaderText + "]为日期型, 请输入日期!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
                // Date literals go between # signs in invariant month/day/year order with a
                // 24-hour time.
                return strColumn + " " + strOperator + " #" + dtValue.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            }

            if (pType == typeof(bool))
            {
                bool bValue;
                // bool.TryParse accepts only True or False (any case), and ordering operators make
                // no sense for booleans, so both cases are refused.
                if (!bool.TryParse(strValue, out bValue) || (strOperator != "=" && strOperator != "<>"))
                {
                    MessageBox.Show(this, "字段[" + pGridColumn.HeaderText + "]为逻辑型, 只能用等于或不等于 True/False!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
                return strColumn + " " + strOperator + " " + (bValue ? "true" : "false");
            }

            //文本列: 大小比较且输入为数值时按数值比较(空值不参与), 否则按文本比较
            double dblTextValue;
            // For a text column, an ordering operator with a numeric input compares numerically;
            // the first clause drops null or blank cells. A non-numeric cell can still make the
            // conversion to double fail, which btnOK_Click catches.
            if (strOperator != "=" && strOperator != "<>"
                && double.TryParse(strValue, NumberStyles.Float, CultureInfo.CurrentCulture, out dblTextValue))
            {
                string strText = "CONVERT(" + strColumn + ", 'System.String')";
                return "TRIM(ISNULL(" + strText + ", '')) <> '' AND CONVERT(" + strText + ", 'System.Double') " + strOperator + " "
                    + dblTextValue.ToString("R", CultureInfo.InvariantCulture);
            }
            // Otherwise a plain text comparison, e.g. > with abc gives CONVERT([Col],
            // 'System.String') > 'abc'.
            return "CONVERT(" + strColumn + ", 'System.String') " + strOperator + " " + ToStringLiteral(strValue);
        }

        /// <summary>
        /// LIKE 模式中的 * % [ ] 放入方括号, 按原字符匹配
        /// </summary>
        private static string EscapeLikePattern(string strValue)
        {
            System.Text.StringBuilder pBuilder = new System.Text.StringBuilder();
            foreach (char c in strValue)
            {
                // Example: a*b becomes a[*]b, so the asterisk is matched literally rather than as
                // a wildcard.
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    pBuilder.Append('[').Append(c).Append(']');
                else
                    pBuilder.Append(c);
            }
            return pBuilder.ToString();
        }

        /// <summary>
        /// 查询: 设置视图的 RowFilter, 表达式无法计算时恢复原条件
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Guards the array and list lookups in BuildFilterExpression against index -1.
            if (cboField.SelectedIndex < 0 || cboOperator.SelectedIndex < 0) return;

            string strFilter = BuildFilterExpression();
            // Null means the value was refused and the user was already told; the dialog stays
            // open for correction.
            if (strFilter == null) return;

            // Kept so a rejected expression does not leave the grid with a broken filter.
            string strOldFilter = m_pDataView.RowFilter;
            try
            {
                m_pDataView.RowFilter = strFilter;
            }
            catch (Exception ex)
            {
                try { m_pDataView.RowFilter = strOldFilter; }
                catch (Exception) { m_pDataView.RowFilter = ""; }
                MessageBox.Show(this, "该条件无法用于字段[" + cboField.Text + "](如该列含非数值内容时不能按数值比较): " + ex.Message,
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 显示全部记录: 清除筛选条件
        /// </summary>
        private void btnShowAll_Click(object sender, EventArgs e)
        {
            // Clears any filter, whether or not this dialog set it.
            m_pDataView.RowFilter = "";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves RowFilter untouched.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
