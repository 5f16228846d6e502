// Stand-in for the Codejock Xtreme PropertyGrid ActiveX control as Windows Forms hosts it (interop namespace
// AxXtremePropertyGrid): a plain control that lists the categories and items in a two-column grid
// (caption | value, plus a "..." column for items with an expand button). The user types a value into the value
// cell; the item takes it at once in its own type, so the form reads it back with FindItem(caption).Value.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XtremePropertyGrid;

namespace AxXtremePropertyGrid
{
    /// <summary>
    /// Handler of InplaceButtonDown.
    /// </summary>
    public delegate void _DPropertyGridEvents_InplaceButtonDownEventHandler(object sender, _DPropertyGridEvents_InplaceButtonDownEvent e);

    /// <summary>
    /// Argument of InplaceButtonDown: the item whose expand button was pressed.
    /// </summary>
    public class _DPropertyGridEvents_InplaceButtonDownEvent
    {
        public PropertyGridItem item;

        public _DPropertyGridEvents_InplaceButtonDownEvent(PropertyGridItem item)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// The property grid control.
    /// </summary>
    public class AxPropertyGrid : UserControl, ISupportInitialize
    {
        private const int COL_CAPTION = 0;
        private const int COL_VALUE = 1;
        private const int COL_BUTTON = 2;

        private readonly DataGridView m_dgvItems;
        private readonly PropertyGridItems m_pCategories;
        private readonly Font m_fntCategory;
        private XTPPropertyGridVisualTheme m_eVisualTheme = XTPPropertyGridVisualTheme.xtpGridThemeDefault;
        private AxHost.State m_pOcxState;
        private bool m_bInitializing;
        private bool m_bUpdatingRows;
        private TextBox m_txtEditor;
        private PropertyGridItem m_pEditedItem;

        /// <summary>
        /// Raised when the expand ("...") button of an item with PropertyItemFlags.ItemHasExpandButton is pressed.
        /// </summary>
        public event _DPropertyGridEvents_InplaceButtonDownEventHandler InplaceButtonDown;

        public AxPropertyGrid()
        {
            m_pCategories = new PropertyGridItems(this);

            m_dgvItems = new DataGridView();
            m_dgvItems.Dock = DockStyle.Fill;
            m_dgvItems.AllowUserToAddRows = false;
            m_dgvItems.AllowUserToDeleteRows = false;
            m_dgvItems.AllowUserToResizeRows = false;
            m_dgvItems.RowHeadersVisible = false;
            m_dgvItems.ColumnHeadersVisible = false;
            m_dgvItems.MultiSelect = false;
            m_dgvItems.SelectionMode = DataGridViewSelectionMode.CellSelect;
            m_dgvItems.EditMode = DataGridViewEditMode.EditOnEnter;
            m_dgvItems.BackgroundColor = SystemColors.Window;
            m_dgvItems.GridColor = Color.LightGray;
            m_dgvItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            m_fntCategory = new Font(m_dgvItems.Font, FontStyle.Bold);

            DataGridViewTextBoxColumn colCaption = new DataGridViewTextBoxColumn();
            colCaption.Name = "Caption";
            colCaption.ReadOnly = true;
            colCaption.SortMode = DataGridViewColumnSortMode.NotSortable;
            colCaption.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colCaption.FillWeight = 50;
            DataGridViewTextBoxColumn colValue = new DataGridViewTextBoxColumn();
            colValue.Name = "Value";
            colValue.ValueType = typeof(string);
            colValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            colValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colValue.FillWeight = 50;
            DataGridViewButtonColumn colButton = new DataGridViewButtonColumn();
            colButton.Name = "Button";
            colButton.Text = "...";
            colButton.UseColumnTextForButtonValue = true;
            colButton.Width = 24;
            colButton.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_dgvItems.Columns.Add(colCaption);
            m_dgvItems.Columns.Add(colValue);
            m_dgvItems.Columns.Add(colButton);

            m_dgvItems.CellClick += new DataGridViewCellEventHandler(dgvItems_CellClick);
            m_dgvItems.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgvItems_EditingControlShowing);
            m_dgvItems.CellEndEdit += new DataGridViewCellEventHandler(dgvItems_CellEndEdit);
            Controls.Add(m_dgvItems);
        }

        /// <summary>
        /// The saved state of the ActiveX control from the form's resources (a blank placeholder here); kept, not used.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState
        {
            get { return m_pOcxState; }
            set { m_pOcxState = value; }
        }

        /// <summary>
        /// Look of the grid.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XTPPropertyGridVisualTheme VisualTheme
        {
            get { return m_eVisualTheme; }
            set
            {
                m_eVisualTheme = value;
                RebuildRows();
            }
        }

        /// <summary>
        /// The categories of the grid; Categories.Clear() empties the grid.
        /// </summary>
        [Browsable(false)]
        public PropertyGridItems Categories
        {
            get { return m_pCategories; }
        }

        /// <summary>
        /// Adds a category (a top-level row whose children are the value items) and returns it.
        /// </summary>
        public PropertyGridItem AddCategory(string strCaption)
        {
            PropertyGridItem pCategory = new PropertyGridItem(this, true, PropertyItemType.PropertyItemString, strCaption, null);
            m_pCategories.Add(pCategory);
            return pCategory;
        }

        /// <summary>
        /// The first category or item (depth first, in the order added) whose caption is strCaption, or null.
        /// </summary>
        public PropertyGridItem FindItem(string strCaption)
        {
            return FindItemIn(m_pCategories, strCaption);
        }

        private static PropertyGridItem FindItemIn(PropertyGridItems pItems, string strCaption)
        {
            foreach (PropertyGridItem pItem in pItems.Items)
            {
                if (pItem.Caption == strCaption)
                    return pItem;
                PropertyGridItem pFound = FindItemIn(pItem.Childs, strCaption);
                if (pFound != null)
                    return pFound;
            }
            return null;
        }

        public void BeginInit()
        {
            m_bInitializing = true;
        }

        public void EndInit()
        {
            m_bInitializing = false;
            RebuildRows();
        }

        /// <summary>
        /// Called by the items when categories or items were added or removed, or an item's look changed.
        /// </summary>
        internal void OnItemsChanged()
        {
            RebuildRows();
        }

        /// <summary>
        /// Called by an item whose value was set in code: the row shows the new value, even while the user edits it.
        /// </summary>
        internal void OnItemValueChanged(PropertyGridItem pItem)
        {
            if (m_bInitializing)
                return;
            foreach (DataGridViewRow row in m_dgvItems.Rows)
            {
                if (row.Tag != pItem)
                    continue;
                DataGridViewCell cell = row.Cells[COL_VALUE];
                if (m_pEditedItem == pItem)
                    StopEditing();
                cell.Value = pItem.DisplayText;
                break;
            }
        }

        /// <summary>
        /// Lists every category and, under each expanded one, its items.
        /// </summary>
        private void RebuildRows()
        {
            if (m_bInitializing)
                return;
            StopEditing();
            m_bUpdatingRows = true;
            try
            {
                m_dgvItems.Rows.Clear();
                foreach (PropertyGridItem pCategory in m_pCategories.Items)
                    AddItemRows(pCategory, 0);
                if (m_dgvItems.Rows.Count > 0)
                    m_dgvItems.CurrentCell = null;
            }
            finally
            {
                m_bUpdatingRows = false;
            }
        }

        private void AddItemRows(PropertyGridItem pItem, int nDepth)
        {
            string strSign = pItem.Childs.Count > 0 ? (pItem.Expanded ? "- " : "+ ") : "  ";
            string strCaption = new string(' ', nDepth * 3) + strSign + pItem.Caption;
            int nRow = m_dgvItems.Rows.Add(strCaption, pItem.DisplayText, null);
            DataGridViewRow row = m_dgvItems.Rows[nRow];
            row.Tag = pItem;
            row.Cells[COL_VALUE].ReadOnly = !pItem.IsEditable;
            if (!pItem.HasExpandButton)
            {
                // Only items with an expand button show the "..." button.
                DataGridViewTextBoxCell cellEmpty = new DataGridViewTextBoxCell();
                row.Cells[COL_BUTTON] = cellEmpty;
                cellEmpty.ReadOnly = true;
            }
            if (pItem.IsCategory)
            {
                row.DefaultCellStyle.Font = m_fntCategory;
                row.DefaultCellStyle.BackColor = m_eVisualTheme == XTPPropertyGridVisualTheme.xtpGridThemeOffice2003
                    ? Color.FromArgb(196, 217, 240) : SystemColors.Control;
            }
            else if (!pItem.IsEditable)
            {
                row.Cells[COL_VALUE].Style.ForeColor = SystemColors.GrayText;
            }
            if (!pItem.Expanded)
                return;
            foreach (PropertyGridItem pChild in pItem.Childs.Items)
                AddItemRows(pChild, nDepth + 1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_fntCategory.Dispose();
            base.Dispose(disposing);
        }

        private PropertyGridItem ItemOfRow(int nRow)
        {
            if (nRow < 0 || nRow >= m_dgvItems.Rows.Count)
                return null;
            return m_dgvItems.Rows[nRow].Tag as PropertyGridItem;
        }

        /// <summary>
        /// Ends an edit in progress without taking the editor's text (the item already holds what was valid).
        /// </summary>
        private void StopEditing()
        {
            if (!m_dgvItems.IsCurrentCellInEditMode)
                return;
            bool bUpdating = m_bUpdatingRows;
            m_bUpdatingRows = true;
            try
            {
                m_dgvItems.CancelEdit();
                m_dgvItems.EndEdit();
            }
            finally
            {
                m_bUpdatingRows = bUpdating;
            }
            m_pEditedItem = null;
        }

        private void dgvItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            PropertyGridItem pItem = ItemOfRow(e.RowIndex);
            if (pItem == null)
                return;
            if (e.ColumnIndex == COL_CAPTION && pItem.Childs.Count > 0)
            {
                // The rows are rebuilt after the click has been handled, not inside it.
                BeginInvoke(new MethodInvoker(delegate { pItem.Expanded = !pItem.Expanded; }));
            }
            else if (e.ColumnIndex == COL_BUTTON && pItem.HasExpandButton)
            {
                if (InplaceButtonDown != null)
                    InplaceButtonDown(this, new _DPropertyGridEvents_InplaceButtonDownEvent(pItem));
            }
        }

        private void dgvItems_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (m_txtEditor != null)
                m_txtEditor.TextChanged -= new EventHandler(txtEditor_TextChanged);
            m_txtEditor = e.Control as TextBox;
            m_pEditedItem = m_dgvItems.CurrentCell == null ? null : ItemOfRow(m_dgvItems.CurrentCell.RowIndex);
            if (m_txtEditor != null)
                m_txtEditor.TextChanged += new EventHandler(txtEditor_TextChanged);
        }

        /// <summary>
        /// Each valid text the user types goes into the item at once, so a toolbar button that reads the item
        /// while the cell is still being edited gets the typed value.
        /// </summary>
        private void txtEditor_TextChanged(object sender, EventArgs e)
        {
            if (m_bUpdatingRows || m_pEditedItem == null || !m_pEditedItem.IsEditable)
                return;
            if (m_txtEditor.Text == m_pEditedItem.DisplayText)
                return;
            m_pEditedItem.SetValueFromText(m_txtEditor.Text);
        }

        /// <summary>
        /// After an edit the cell shows the item's value (text that was no valid value is dropped).
        /// </summary>
        private void dgvItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            PropertyGridItem pItem = ItemOfRow(e.RowIndex);
            m_pEditedItem = null;
            if (pItem == null || e.ColumnIndex != COL_VALUE)
                return;
            m_dgvItems.Rows[e.RowIndex].Cells[COL_VALUE].Value = pItem.DisplayText;
        }
    }
}
