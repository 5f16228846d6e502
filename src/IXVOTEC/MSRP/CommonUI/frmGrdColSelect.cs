/*
 * Lets the user choose which columns of a DataGridView are shown. GridColSelect builds the dialog.
 * The dialog collects the grid's visible columns, plus those it hid itself earlier, into
 * m_lstColumns in display order and mirrors them one-to-one as items of clbColumns. On OK, each
 * item's check state is written back as Visible to the column at the same index. A shared marker
 * object placed in Tag remembers which columns the dialog hid, so they are listed again next time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.CommonUI
{
    /// <summary>
    /// 表格列选择: 勾选表格中要显示的列
    /// </summary>
    public partial class frmGrdColSelect : Form
    {
        /// <summary>
        /// 记在列的 Tag 上, 表示该列是在本对话框中被隐藏的;
        /// 程序自己隐藏的列(如"图元")没有此标记, 不列出
        /// </summary>
        private static readonly object m_objHiddenBySelectTag = new object();

        private DataGridView m_pDataGridView = null;
        /// <summary>
        /// Same order and count as clbColumns.Items; btnOK_Click relies on index i meaning the same
        /// column in both.
        /// </summary>
        private List<DataGridViewColumn> m_lstColumns = new List<DataGridViewColumn>();

        /// <summary>
        /// 打开列选择对话框
        /// </summary>
        /// <param name="pDataGridView">表格</param>
        /// <param name="pfrmOwner">所属窗体</param>
        public static void GridColSelect(DataGridView pDataGridView, Form pfrmOwner)
        {
            using (frmGrdColSelect pfrmGrdColSelect = new frmGrdColSelect(pDataGridView))
            {
                // Empty when the grid has no columns or every column was hidden by code other than
                // this dialog; the dialog is then never shown.
                if (pfrmGrdColSelect.m_lstColumns.Count == 0)
                {
                    MessageBox.Show(pfrmOwner, "表格中没有可选择的列!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                pfrmGrdColSelect.ShowDialog(pfrmOwner);
            }
        }

        /// <summary>
        /// 构造函数: 按显示顺序列出可见的列和曾在本对话框中隐藏的列
        /// </summary>
        /// <param name="pDataGridView">表格</param>
        private frmGrdColSelect(DataGridView pDataGridView)
        {
            InitializeComponent();
            m_pDataGridView = pDataGridView;

            foreach (DataGridViewColumn pColumn in pDataGridView.Columns)
            {
                // Tag is typed object, so == compares references: only columns carrying this exact
                // marker instance count, whatever else a Tag may hold.
                if (pColumn.Visible || pColumn.Tag == m_objHiddenBySelectTag)
                    m_lstColumns.Add(pColumn);
            }
            // E.g. column C (DisplayIndex 0, hidden earlier here) and column A (DisplayIndex 2,
            // visible) are listed as C unchecked, then A checked.
            m_lstColumns.Sort(delegate (DataGridViewColumn pColumnA, DataGridViewColumn pColumnB)
            {
                return pColumnA.DisplayIndex.CompareTo(pColumnB.DisplayIndex);
            });

            for (int i = 0; i < m_lstColumns.Count; i++)
            {
                clbColumns.Items.Add(m_lstColumns[i].HeaderText, m_lstColumns[i].Visible);
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbColumns.Items.Count; i++)
            {
                clbColumns.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// 确定: 勾选的列显示, 未勾选的列隐藏
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Keeps at least one listed column visible.
            if (clbColumns.CheckedItems.Count == 0)
            {
                MessageBox.Show(this, "请至少选择一列!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            for (int i = 0; i < m_lstColumns.Count; i++)
            {
                DataGridViewColumn pColumn = m_lstColumns[i];
                bool bChecked = clbColumns.GetItemChecked(i);
                //正在编辑的单元格所在列不能隐藏, 先结束编辑
                if (!bChecked && m_pDataGridView.CurrentCell != null && m_pDataGridView.CurrentCell.ColumnIndex == pColumn.Index)
                {
                    m_pDataGridView.EndEdit();
                }
                pColumn.Visible = bChecked;
                // Clearing Tag on shown columns means a hidden column is listed again only if this
                // dialog was what hid it.
                pColumn.Tag = bChecked ? null : m_objHiddenBySelectTag;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
