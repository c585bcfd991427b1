// Stands in for the DevExpress library (DevExpress.XtraTreeList.Columns): the called members only, written from
// the program's callers. Columns and bands of a tree list, with their options and appearances.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public bool CanFocus { get { return AllowFocus; } set { AllowFocus = value; } }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool AllowIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; }
        public object Tag { get; set; }
    }

    public class TreeListOptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    /// <summary>A column of a tree list: which field it shows, how, and where.</summary>
    public class TreeListColumn : Component
    {
        private int visibleIndex = -1;
        private bool visible;
        private int width = 75;

        public TreeListColumn()
        {
            OptionsColumn = new TreeListOptionsColumn();
            OptionsFilter = new TreeListOptionsColumnFilter();
            AppearanceHeader = new AppearanceObject();
            AppearanceCell = new AppearanceObject();
            Format = new FormatInfo();
            FieldName = string.Empty;
            Caption = string.Empty;
            MinWidth = 20;
            UnboundType = Data.UnboundColumnType.Bound;
        }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; private set; }
        public TreeListOptionsColumnFilter OptionsFilter { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public FormatInfo Format { get; private set; }
        public FormatInfo DisplayFormat { get { return Format; } }

        /// <summary>The filter on this column's values; nodes that fail it are hidden.</summary>
        public ViewInfo.ColumnFilterInfo FilterInfo
        {
            get { return filterInfo; }
            set { filterInfo = value; TreeList?.LayoutChangedInternal(); }
        }

        private ViewInfo.ColumnFilterInfo filterInfo;

        /// <summary>The column's left edge in the tree list's client area, or -1 when hidden.</summary>
        public int X { get { return TreeList == null ? -1 : TreeList.GetColumnX(this); } }

        /// <summary>Widens or narrows the column to fit its caption and the texts it shows.</summary>
        public void BestFit() { TreeList?.BestFitColumn(this); }
        public RepositoryItem ColumnEdit { get; set; }
        public FixedStyle Fixed { get; set; }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int SortIndex { get; set; } = -1;
        public System.Windows.Forms.SortOrder SortOrder { get; set; }
        public Data.UnboundColumnType UnboundType { get; set; }
        public int RowIndex { get; set; }

        /// <summary>The tree list the column belongs to.</summary>
        public TreeList TreeList { get; internal set; }

        /// <summary>The band that holds the column, if any.</summary>
        public TreeListBand ParentBand { get; internal set; }

        /// <summary>The column's position in the tree list's column collection.</summary>
        public int AbsoluteIndex { get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); } }

        public string GetCaption() { return string.IsNullOrEmpty(Caption) ? (FieldName ?? string.Empty) : Caption; }

        public int Width
        {
            get { return width; }
            set { width = Math.Max(MinWidth, MaxWidth > 0 ? Math.Min(MaxWidth, value) : value); TreeList?.LayoutChangedInternal(); }
        }

        public int VisibleWidth { get { return Visible ? Width : 0; } }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (value && visibleIndex < 0) visibleIndex = TreeList == null ? 0 : TreeList.NextVisibleIndex();
                if (!value) visibleIndex = -1;
                TreeList?.LayoutChangedInternal();
            }
        }

        /// <summary>The column's place among the visible columns; -1 hides it.</summary>
        public int VisibleIndex
        {
            get { return visibleIndex; }
            // The value is stored as given, so two visible columns can end up with the same index.
            // DevExpress instead moves the column and renumbers the other visible columns.
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                TreeList?.LayoutChangedInternal();
            }
        }

        public override string ToString() { return GetCaption(); }
    }

    /// <summary>The columns of a tree list.</summary>
    public class TreeListColumnCollection : System.Collections.ObjectModel.Collection<TreeListColumn>
    {
        private readonly TreeList treeList;

        public TreeListColumnCollection(TreeList treeList) { this.treeList = treeList; }

        public TreeList TreeList { get { return treeList; } }

        public event CollectionChangeEventHandler CollectionChanged;

        private void OnCollectionChanged(CollectionChangeAction action, object element)
        {
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(action, element));
        }

        public TreeListColumn Add() { var column = new TreeListColumn(); Add(column); return column; }

        public TreeListColumn AddField(string fieldName)
        {
            var column = new TreeListColumn { FieldName = fieldName, Caption = fieldName, Name = "col" + fieldName };
            Add(column);
            return column;
        }

        public TreeListColumn AddVisible(string fieldName)
        {
            TreeListColumn column = AddField(fieldName);
            column.Visible = true;
            return column;
        }

        public TreeListColumn AddVisible(string fieldName, string caption)
        {
            TreeListColumn column = AddVisible(fieldName);
            column.Caption = caption;
            return column;
        }

        public void AddRange(TreeListColumn[] columns) { foreach (TreeListColumn column in columns) Add(column); }

        public TreeListColumn ColumnByFieldName(string fieldName)
        {
            foreach (TreeListColumn column in this) if (string.Equals(column.FieldName, fieldName, StringComparison.Ordinal)) return column;
            foreach (TreeListColumn column in this) if (string.Equals(column.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return column;
            return null;
        }

        public TreeListColumn ColumnByName(string name)
        {
            foreach (TreeListColumn column in this) if (column.Name == name) return column;
            return null;
        }

        /// <summary>The column with this field name (or, failing that, this name).</summary>
        public TreeListColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }


        protected override void InsertItem(int index, TreeListColumn item)
        {
            base.InsertItem(index, item);
            item.TreeList = treeList;
            if (item.Visible && item.VisibleIndex < 0) item.VisibleIndex = treeList.NextVisibleIndex();
            treeList?.LayoutChangedInternal();
            OnCollectionChanged(CollectionChangeAction.Add, item);
        }

        protected override void RemoveItem(int index)
        {
            TreeListColumn column = this[index];
            base.RemoveItem(index);
            column.TreeList = null;
            column.ParentBand?.Columns.Remove(column);
            treeList?.LayoutChangedInternal();
            OnCollectionChanged(CollectionChangeAction.Remove, column);
        }

        protected override void ClearItems()
        {
            foreach (TreeListColumn column in this) { column.TreeList = null; column.ParentBand?.Columns.Remove(column); }
            base.ClearItems();
            treeList?.LayoutChangedInternal();
            OnCollectionChanged(CollectionChangeAction.Refresh, null);
        }
    }

    public class TreeListOptionsBand
    {
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    /// <summary>A band: a caption over a group of columns or of child bands.</summary>
    public class TreeListBand : Component
    {
        private int width = 75;
        private bool visible = true;

        public TreeListBand()
        {
            Columns = new TreeListBandColumnCollection(this);
            Bands = new TreeListBandCollection(null, this);
            AppearanceHeader = new AppearanceObject();
            OptionsBand = new TreeListOptionsBand();
            Caption = string.Empty;
            MinWidth = 20;
        }

        public string Name { get; set; }
        public string Caption { get; set; }
        public string CustomizationCaption { get; set; }
        public object Tag { get; set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public TreeListOptionsBand OptionsBand { get; private set; }
        public TreeListBandColumnCollection Columns { get; private set; }
        public TreeListBandCollection Bands { get; private set; }
        public TreeListBandCollection Children { get { return Bands; } }
        public bool ShowCaption { get { return OptionsBand.ShowCaption; } set { OptionsBand.ShowCaption = value; } }
        public bool ShowHint { get; set; } = true;
        public FixedStyle Fixed { get; set; }
        public int MinWidth { get; set; }
        public int ImageIndex { get; set; } = -1;
        public string ToolTip { get; set; }

        /// <summary>The band above this one, or null for a root band.</summary>
        public TreeListBand ParentBand { get; internal set; }

        public TreeList TreeList { get; internal set; }

        public bool HasChildren { get { return Bands.Count > 0; } }

        /// <summary>The band's place among its parent's bands.</summary>
        public int Index { get { return ParentBand != null ? ParentBand.Bands.IndexOf(this) : TreeList != null ? TreeList.Bands.IndexOf(this) : -1; } }

        public int VisibleIndex
        {
            get { return Visible ? Index : -1; }
            set { Visible = value >= 0; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; TreeList?.LayoutChangedInternal(); }
        }

        /// <summary>The band's width: the sum of its visible columns or child bands, or its own width when it has none.</summary>
        public int Width
        {
            get
            {
                int sum = 0;
                bool any = false;
                if (Bands.Count > 0) foreach (TreeListBand band in Bands) { if (band.Visible) { sum += band.Width; any = true; } }
                else foreach (TreeListColumn column in Columns) { if (column.Visible) { sum += column.Width; any = true; } }
                return any ? sum : width;
            }
            set { width = Math.Max(MinWidth, value); TreeList?.LayoutChangedInternal(); }
        }

        public override string ToString() { return Caption; }
    }

    /// <summary>The columns a band holds.</summary>
    public class TreeListBandColumnCollection : System.Collections.ObjectModel.Collection<TreeListColumn>
    {
        private readonly TreeListBand band;

        public TreeListBandColumnCollection(TreeListBand band) { this.band = band; }

        public void AddRange(TreeListColumn[] columns) { foreach (TreeListColumn column in columns) Add(column); }

        protected override void InsertItem(int index, TreeListColumn item)
        {
            if (item.ParentBand != null && item.ParentBand != band) item.ParentBand.Columns.Remove(item);
            base.InsertItem(index, item);
            item.ParentBand = band;
            band.TreeList?.LayoutChangedInternal();
        }

        protected override void RemoveItem(int index)
        {
            TreeListColumn column = this[index];
            base.RemoveItem(index);
            if (column.ParentBand == band) column.ParentBand = null;
            band.TreeList?.LayoutChangedInternal();
        }

        protected override void ClearItems()
        {
            foreach (TreeListColumn column in this) if (column.ParentBand == band) column.ParentBand = null;
            base.ClearItems();
        }

        public TreeListColumn this[string fieldName]
        {
            get { foreach (TreeListColumn column in this) if (column.FieldName == fieldName) return column; return null; }
        }
    }

    /// <summary>The root bands of a tree list, or the child bands of a band.</summary>
    public class TreeListBandCollection : System.Collections.ObjectModel.Collection<TreeListBand>
    {
        private TreeList treeList;
        private readonly TreeListBand owner;

        public TreeListBandCollection(TreeList treeList, TreeListBand owner) { this.treeList = treeList; this.owner = owner; }

        private TreeList OwnerTreeList { get { return owner != null ? owner.TreeList : treeList; } }

        public TreeListBand Add() { return AddBand(string.Empty); }

        public TreeListBand AddBand(string caption)
        {
            var band = new TreeListBand { Caption = caption };
            Add(band);
            return band;
        }

        public void AddRange(TreeListBand[] bands) { foreach (TreeListBand band in bands) Add(band); }

        public TreeListBand this[string name]
        {
            get { foreach (TreeListBand band in this) if (band.Name == name || band.Caption == name) return band; return null; }
        }

        internal void SetTreeList(TreeList list)
        {
            foreach (TreeListBand band in this) { band.TreeList = list; band.Bands.SetTreeList(list); }
        }

        protected override void InsertItem(int index, TreeListBand item)
        {
            base.InsertItem(index, item);
            item.ParentBand = owner;
            item.TreeList = OwnerTreeList;
            item.Bands.SetTreeList(OwnerTreeList);
            OwnerTreeList?.LayoutChangedInternal();
        }

        protected override void RemoveItem(int index)
        {
            TreeListBand band = this[index];
            base.RemoveItem(index);
            band.ParentBand = null;
            band.TreeList = null;
            band.Bands.SetTreeList(null);
            OwnerTreeList?.LayoutChangedInternal();
        }

        protected override void ClearItems()
        {
            foreach (TreeListBand band in this) { band.ParentBand = null; band.TreeList = null; band.Bands.SetTreeList(null); }
            base.ClearItems();
            OwnerTreeList?.LayoutChangedInternal();
        }
    }
}
