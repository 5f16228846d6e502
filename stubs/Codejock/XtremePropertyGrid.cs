// Stand-in for the Codejock Xtreme PropertyGrid ActiveX control (interop namespace XtremePropertyGrid):
// the items of the grid (categories and typed value items), their collections and the enums the forms use.
// The control itself is AxXtremePropertyGrid.AxPropertyGrid (AxPropertyGrid.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using AxXtremePropertyGrid;

namespace XtremePropertyGrid
{
    /// <summary>
    /// Kind of value an item edits. The item keeps its value in that type: a string item holds a string
    /// (never null, empty is ""), a double item a double (empty is 0), a date item a DateTime (or null when empty).
    /// </summary>
    public enum PropertyItemType
    {
        PropertyItemString,
        PropertyItemDouble,
        PropertyItemDate
    }

    /// <summary>
    /// Item flags. An item with ItemHasExpandButton shows a "..." button that raises InplaceButtonDown;
    /// its value is not typed in by the user.
    /// </summary>
    [Flags]
    public enum PropertyItemFlags
    {
        ItemHasExpandButton = 2
    }

    /// <summary>
    /// Look of the grid. Office 2003 draws the category rows in a light blue.
    /// </summary>
    public enum XTPPropertyGridVisualTheme
    {
        xtpGridThemeDefault,
        xtpGridThemeOffice2003
    }

    /// <summary>
    /// One row of the grid: a category (from AddCategory) or a value item (from AddChildItem).
    /// </summary>
    public interface IPropertyGridItem
    {
        string Caption { get; }
        object Value { get; set; }
        bool Expanded { get; set; }
        PropertyItemFlags Flags { get; set; }
        PropertyGridItem AddChildItem(PropertyItemType eType, string strCaption, object objValue);
    }

    /// <summary>
    /// A collection of items (the grid's categories or an item's children).
    /// </summary>
    public interface IPropertyGridItems
    {
        void Clear();
    }

    /// <summary>
    /// A collection of items. Like the ActiveX collection that the forms index from 1
    /// (frmPumpLogInfo: Childs[1] is the first item after the hidden key column), the index runs from 1 to Count.
    /// </summary>
    public class PropertyGridItems : IPropertyGridItems
    {
        private readonly AxPropertyGrid m_pGrid;
        private readonly List<PropertyGridItem> m_lstItems = new List<PropertyGridItem>();

        internal PropertyGridItems(AxPropertyGrid pGrid)
        {
            m_pGrid = pGrid;
        }

        /// <summary>
        /// Number of items.
        /// </summary>
        public int Count
        {
            get { return m_lstItems.Count; }
        }

        /// <summary>
        /// The item at nIndex, counted from 1.
        /// </summary>
        public PropertyGridItem this[int nIndex]
        {
            get
            {
                if (nIndex < 1 || nIndex > m_lstItems.Count)
                    throw new ArgumentOutOfRangeException("nIndex", nIndex, "The index runs from 1 to " + m_lstItems.Count + ".");
                return m_lstItems[nIndex - 1];
            }
        }

        /// <summary>
        /// Removes every item (and with it their children) from the grid.
        /// </summary>
        public void Clear()
        {
            m_lstItems.Clear();
            m_pGrid.OnItemsChanged();
        }

        internal void Add(PropertyGridItem pItem)
        {
            m_lstItems.Add(pItem);
            m_pGrid.OnItemsChanged();
        }

        internal List<PropertyGridItem> Items
        {
            get { return m_lstItems; }
        }
    }

    /// <summary>
    /// A category or a value item of the grid.
    /// </summary>
    public class PropertyGridItem : IPropertyGridItem
    {
        private readonly AxPropertyGrid m_pGrid;
        private readonly bool m_bIsCategory;
        private readonly PropertyItemType m_eType;
        private readonly string m_strCaption;
        private readonly PropertyGridItems m_pChilds;
        private object m_objValue;
        private bool m_bReadOnly;
        private bool m_bExpanded;
        private PropertyItemFlags m_eFlags;

        internal PropertyGridItem(AxPropertyGrid pGrid, bool bIsCategory, PropertyItemType eType, string strCaption, object objValue)
        {
            m_pGrid = pGrid;
            m_bIsCategory = bIsCategory;
            m_eType = eType;
            m_strCaption = strCaption ?? "";
            m_pChilds = new PropertyGridItems(pGrid);
            m_objValue = bIsCategory ? null : ToItemType(eType, objValue);
        }

        /// <summary>
        /// The text in the left column; FindItem looks items up by it.
        /// </summary>
        public string Caption
        {
            get { return m_strCaption; }
        }

        /// <summary>
        /// The item's value, kept in the item's type (see PropertyItemType). A value of another type is
        /// converted (30 into a double item gives 30.0, a DateTime's text into a date item gives the DateTime);
        /// one that cannot be converted throws, as the ActiveX control refuses a wrong type.
        /// </summary>
        public object Value
        {
            get { return m_objValue; }
            set
            {
                if (m_bIsCategory)
                    return;
                m_objValue = ToItemType(m_eType, value);
                m_pGrid.OnItemValueChanged(this);
            }
        }

        /// <summary>
        /// A read-only item cannot be typed into.
        /// </summary>
        public bool ReadOnly
        {
            get { return m_bReadOnly; }
            set
            {
                m_bReadOnly = value;
                m_pGrid.OnItemsChanged();
            }
        }

        /// <summary>
        /// Whether the children are shown. Items start collapsed.
        /// </summary>
        public bool Expanded
        {
            get { return m_bExpanded; }
            set
            {
                m_bExpanded = value;
                m_pGrid.OnItemsChanged();
            }
        }

        /// <summary>
        /// ItemHasExpandButton gives the item a "..." button (InplaceButtonDown) instead of a typed value.
        /// </summary>
        public PropertyItemFlags Flags
        {
            get { return m_eFlags; }
            set
            {
                m_eFlags = value;
                m_pGrid.OnItemsChanged();
            }
        }

        /// <summary>
        /// The item's children, in the order they were added.
        /// </summary>
        public PropertyGridItems Childs
        {
            get { return m_pChilds; }
        }

        /// <summary>
        /// Adds a value item of the given type under this item and returns it.
        /// </summary>
        public PropertyGridItem AddChildItem(PropertyItemType eType, string strCaption, object objValue)
        {
            PropertyGridItem pItem = new PropertyGridItem(m_pGrid, false, eType, strCaption, objValue);
            m_pChilds.Add(pItem);
            return pItem;
        }

        internal bool IsCategory
        {
            get { return m_bIsCategory; }
        }

        internal bool HasExpandButton
        {
            get { return !m_bIsCategory && (m_eFlags & PropertyItemFlags.ItemHasExpandButton) != 0; }
        }

        /// <summary>
        /// Whether the user may type the value.
        /// </summary>
        internal bool IsEditable
        {
            get { return !m_bIsCategory && !m_bReadOnly && !HasExpandButton; }
        }

        /// <summary>
        /// The value as the grid shows it (and as the user types it).
        /// </summary>
        internal string DisplayText
        {
            get
            {
                if (m_objValue == null)
                    return "";
                if (m_objValue is double)
                    return ((double)m_objValue).ToString("R", CultureInfo.CurrentCulture);
                if (m_objValue is DateTime)
                    return ((DateTime)m_objValue).ToString(CultureInfo.CurrentCulture);
                return m_objValue.ToString();
            }
        }

        /// <summary>
        /// Takes a value typed by the user. Text that is no value of the item's type is refused (false)
        /// and the item keeps its value.
        /// </summary>
        internal bool SetValueFromText(string strText)
        {
            if (m_bIsCategory)
                return false;
            strText = strText ?? "";
            switch (m_eType)
            {
                case PropertyItemType.PropertyItemDouble:
                    {
                        double dblValue = 0.0;
                        if (strText.Trim().Length > 0 &&
                            !double.TryParse(strText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out dblValue))
                            return false;
                        m_objValue = dblValue;
                        return true;
                    }
                case PropertyItemType.PropertyItemDate:
                    {
                        if (strText.Trim().Length == 0)
                        {
                            m_objValue = null;
                            return true;
                        }
                        DateTime dtValue;
                        if (!DateTime.TryParse(strText, CultureInfo.CurrentCulture, DateTimeStyles.None, out dtValue))
                            return false;
                        m_objValue = dtValue;
                        return true;
                    }
                default:
                    m_objValue = strText;
                    return true;
            }
        }

        /// <summary>
        /// Converts a value into the item's type; null and DBNull give the empty value of that type.
        /// </summary>
        private static object ToItemType(PropertyItemType eType, object objValue)
        {
            bool bEmpty = objValue == null || objValue is DBNull ||
                (objValue is string && ((string)objValue).Trim().Length == 0 && eType != PropertyItemType.PropertyItemString);
            switch (eType)
            {
                case PropertyItemType.PropertyItemDouble:
                    if (bEmpty)
                        return 0.0;
                    return Convert.ToDouble(objValue, CultureInfo.CurrentCulture);
                case PropertyItemType.PropertyItemDate:
                    if (bEmpty)
                        return null;
                    return Convert.ToDateTime(objValue, CultureInfo.CurrentCulture);
                default:
                    if (bEmpty)
                        return "";
                    return Convert.ToString(objValue, CultureInfo.CurrentCulture);
            }
        }
    }
}
