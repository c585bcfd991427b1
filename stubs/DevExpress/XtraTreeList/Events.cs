// Stands in for the DevExpress library (DevExpress.XtraTreeList events, options and hit information): the called
// members only, written from the program's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, RowIndicator, Empty, Cell, Button, StateImage, SelectImage, Indicator, Column, ColumnEdge, Band, BandEdge, Row, RowIndent, CheckBox, Footer, RowFooter, VScrollBar, HScrollBar, ColumnPanel, BandPanel, FilterPanel }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum PageScaleMode { None, ControlScaleFactor, Custom }
    public enum TreeListAnimationType { Default, NeverAnimate, AnimateFocusedNode, AnimateAllContent }
    public enum TreeListEditingMode { Default, Inplace, EditForm }
    public enum TreeListViewStyle { Default, TreeList, TreeView }
    public enum FilterMode { Default, Standard, Smart, Extended, ParentBranch, EntireBranch, Matches }
    public enum TreeListMultiSelectMode { RowSelect, CellSelect }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum NodeCheckBoxStyle { Default, Check, Radio }

    public class TreeListOptionsView
    {
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumns { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public bool ShowCheckBoxes { get; set; }
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowPreview { get; set; }
        public bool ShowSummaryFooter { get; set; }
        public bool ShowFooter { get { return ShowSummaryFooter; } set { ShowSummaryFooter = value; } }
        public bool ShowBorders { get; set; } = true;
        public bool ShowWatermark { get; set; }
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowTreeLines { get; set; } = true;
        public bool AutoWidth { get; set; } = true;
        public bool ColumnAutoWidth { get { return AutoWidth; } set { AutoWidth = value; } }
        public bool RowAutoHeight { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public int BestFitMaxRowCount { get; set; } = -1;
        public bool ShowBandsMode { get; set; } = true;
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public TreeListAnimationType AnimationType { get; set; }
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AutoNodeHeight { get; set; } = true;
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool PopulateServiceColumns { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool CacheValues { get; set; }
        public bool SmartVertScrollBar { get; set; }
        public bool ShowWatermarkOnCellEdit { get; set; }
        public bool ShowToolTips { get; set; } = true;
        public bool KeepSelectedOnClick { get; set; } = true;
        public bool EnterMovesNextColumn { get; set; }
        public bool EnableFiltering { get; set; }
        public bool EditAutoHeight { get; set; }
        public bool DragNodes { get; set; }
        public bool AutoFocusNewNode { get; set; }
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool ImmediateEditor { get; set; } = true;
        public bool CloseEditorOnLostFocus { get; set; } = true;
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        public TreeListEditingMode EditingMode { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool InvertSelection { get; set; }
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool SelectNodesOnRightClick { get; set; }
    }

    public class TreeListOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowBandMoving { get; set; } = true;
        public bool AllowBandResizing { get; set; } = true;
    }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowSummaryItems { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public bool ShowConditionalFormattingItem { get; set; }
        public bool EnableAutoCollapse { get; set; }
    }

    public class TreeListOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public FilterMode FilterMode { get; set; }
    }

    public class TreeListOptionsPrint
    {
        public PageScaleMode PageScaleMode { get; set; }
        public int PageScaleFactor { get; set; } = 100;
        public bool AutoRowHeight { get; set; } = true;
    }

    public class TreeListOptionsFind
    {
        public DevExpress.XtraEditors.FindMode FindMode { get; set; }
        public bool AlwaysVisible { get; set; }
        public bool CollapseAllOnFind { get; set; }
    }

    public class TreeListOptionsTip
    {
        public bool ShowHints { get; set; } = true;
        public bool ShowPicture { get; set; } = true;
    }

    public class TreeListOptionsNavigation
    {
        public bool UseOfficeStyleNavigation { get; set; }
        public bool AutoFocusNewNode { get; set; }
        public bool EnterMovesNextColumn { get; set; }
    }

    public class TreeListOptionsClipboard
    {
        public DefaultBoolean AllowCopy { get; set; }
        public DefaultBoolean CopyColumnHeaders { get; set; }
    }

    /// <summary>The appearances of a tree list's elements.</summary>
    public class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject BandPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject TreeLine { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject LastLine { get; } = new AppearanceObject();
        public AppearanceObject Column { get; } = new AppearanceObject();
        public AppearanceObject ColumnHotTrack { get; } = new AppearanceObject();
        public AppearanceObject ColumnPanel { get; } = new AppearanceObject();
        public AppearanceObject ColumnPressed { get; } = new AppearanceObject();
        public AppearanceObject FixedLine { get; } = new AppearanceObject();
        public AppearanceObject FootersPanel { get; } = new AppearanceObject();
        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
        public AppearanceObject ColumnFilterButtonActive { get; } = new AppearanceObject();
        public System.Drawing.Font Font { get { return Row.Font; } set { Row.Font = value; Row.Options.UseFont = true; } }
        public AppearanceObject SelectedNode { get { return SelectedRow; } }
        public AppearanceObject FocusedNode { get { return FocusedRow; } }
    }

    /// <summary>What lies under a point of a tree list.</summary>
    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public TreeListBand Band { get; internal set; }
        public Point MousePoint { get; internal set; }
        public Rectangle Bounds { get; internal set; }

        public bool InRow { get { return Node != null; } }
    }

    public enum ScrollVisibility { Auto, Always, Never }

    public class BandEventArgs : EventArgs
    {
        public BandEventArgs(TreeListBand band) { Band = band; }
        public TreeListBand Band { get; private set; }
    }

    public delegate void BandEventHandler(object sender, BandEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class NodeChangedEventArgs : NodeEventArgs
    {
        public NodeChangedEventArgs(TreeListNode node, NodeChangeTypeEnum changeType) : base(node) { ChangeType = changeType; }
        public NodeChangeTypeEnum ChangeType { get; private set; }
    }

    public enum NodeChangeTypeEnum { Add, Remove, Expanded, Collapsed, CheckedState, HasChildren, ImageIndex, SelectImageIndex, StateImageIndex, Tag, User1, User2, User3 }

    public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);

    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { CanExpand = true; }
        public bool CanExpand { get; set; }
    }

    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public class BeforeCollapseEventArgs : NodeEventArgs
    {
        public BeforeCollapseEventArgs(TreeListNode node) : base(node) { CanCollapse = true; }
        public bool CanCollapse { get; set; }
    }

    public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);

    public class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state) : base(node) { PrevState = prevState; State = state; CanCheck = true; }
        public CheckState PrevState { get; private set; }
        public CheckState State { get; set; }
        public bool CanCheck { get; set; }
    }

    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

    public class BeforeFocusNodeEventArgs : NodeEventArgs
    {
        public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; CanFocus = true; }
        public TreeListNode OldNode { get; private set; }
        public bool CanFocus { get; set; }
    }

    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; private set; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(TreeListColumn column, TreeListColumn oldColumn) { Column = column; OldColumn = oldColumn; }
        public TreeListColumn Column { get; private set; }
        public TreeListColumn OldColumn { get; private set; }
    }

    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class CellValueChangedEventArgs : NodeEventArgs
    {
        public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node) { Column = column; Value = value; }
        public TreeListColumn Column { get; private set; }
        public object Value { get; set; }
        public bool ChangedByUser { get; internal set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class ColumnChangedEventArgs : EventArgs
    {
        public ColumnChangedEventArgs(TreeListColumn column) { Column = column; }
        public TreeListColumn Column { get; private set; }
    }

    public delegate void ColumnChangedEventHandler(object sender, ColumnChangedEventArgs e);

    public class ColumnWidthEventArgs : ColumnChangedEventArgs
    {
        public ColumnWidthEventArgs(TreeListColumn column) : base(column) { }
    }

    public delegate void ColumnWidthEventHandler(object sender, ColumnWidthEventArgs e);

    public class GetCustomNodeCellEditEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column, RepositoryItem repositoryItem) : base(node) { Column = column; RepositoryItem = repositoryItem; }
        public TreeListColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; }
        public TreeListColumn Column { get; private set; }
        public object CellValue { get { return Node.GetValue(Column); } }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class GetNodeDisplayValueEventArgs : NodeEventArgs
    {
        public GetNodeDisplayValueEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node) { Column = column; Value = value; }
        public TreeListColumn Column { get; private set; }
        public object Value { get; set; }
    }

    public delegate void GetNodeDisplayValueEventHandler(object sender, GetNodeDisplayValueEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(TreeListNode node, TreeListColumn column, object value, string displayText)
        {
            Node = node; Column = column; Value = value; DisplayText = displayText;
        }

        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class GetStateImageEventArgs : NodeEventArgs
    {
        public GetStateImageEventArgs(TreeListNode node, int nodeImageIndex) : base(node) { NodeImageIndex = nodeImageIndex; }
        public int NodeImageIndex { get; set; }
    }

    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class GetSelectImageEventArgs : GetStateImageEventArgs
    {
        public GetSelectImageEventArgs(TreeListNode node, int nodeImageIndex, bool focusedNode) : base(node, nodeImageIndex) { FocusedNode = focusedNode; }
        public bool FocusedNode { get; private set; }
    }

    public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);

    public class CompareNodeValuesEventArgs : EventArgs
    {
        public CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, object value1, object value2, TreeListColumn column, Data.ColumnSortOrder sortOrder)
        {
            Node1 = node1; Node2 = node2; NodeValue1 = value1; NodeValue2 = value2; Column = column; SortOrder = sortOrder;
        }

        public TreeListNode Node1 { get; private set; }
        public TreeListNode Node2 { get; private set; }
        public object NodeValue1 { get; private set; }
        public object NodeValue2 { get; private set; }
        public TreeListColumn Column { get; private set; }
        public Data.ColumnSortOrder SortOrder { get; private set; }
        public int Result { get; set; }
    }

    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);

    /// <summary>Custom sorting of two nodes by a column: a handler sets Result and Handled.</summary>
    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(TreeListNode node1, TreeListNode node2, object value1, object value2, TreeListColumn column, Data.ColumnSortOrder sortOrder)
        {
            Node1 = node1; Node2 = node2; Value1 = value1; Value2 = value2; Column = column; SortOrder = sortOrder;
        }

        public TreeListNode Node1 { get; private set; }
        public TreeListNode Node2 { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        public TreeListColumn Column { get; private set; }
        public Data.ColumnSortOrder SortOrder { get; private set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class FilterNodeEventArgs : NodeEventArgs
    {
        public FilterNodeEventArgs(TreeListNode node) : base(node) { }
        public bool Handled { get; set; }
    }

    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);

    /// <summary>Base of the custom draw arguments: where and with what to draw, and whether the handler drew it.</summary>
    public class CustomDrawEventArgs : EventArgs
    {
        private readonly Action defaultDraw;

        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, ObjectInfoArgs objectArgs, Action defaultDraw)
        {
            Cache = cache; Bounds = bounds; Appearance = appearance; ObjectArgs = objectArgs; this.defaultDraw = defaultDraw;
            Painter = new ObjectPainter(defaultDraw);
        }

        public GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public ObjectInfoArgs ObjectArgs { get; private set; }
        public ObjectPainter Painter { get; private set; }
        public bool Handled { get; set; }

        /// <summary>Draws the element as the tree list would, and marks it handled.</summary>
        public void DefaultDraw()
        {
            defaultDraw?.Invoke();
            Handled = true;
        }
    }

    public class CustomDrawNodeCellEventArgs : CustomDrawEventArgs
    {
        public CustomDrawNodeCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, TreeListColumn column,
                                           object cellValue, string cellText, Action defaultDraw)
            : base(cache, bounds, appearance, new StyleObjectInfoArgs { Cache = cache, Bounds = bounds, Appearance = appearance }, defaultDraw)
        {
            Node = node; Column = column; CellValue = cellValue; CellText = cellText;
        }

        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string CellText { get; set; }
        public string DisplayText { get { return CellText; } set { CellText = value; } }
        public bool Focused { get; internal set; }
        public bool IsPrinting { get; internal set; }
        public StyleObjectInfoArgs Info { get { return (StyleObjectInfoArgs)ObjectArgs; } }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class CustomDrawNodeIndicatorEventArgs : CustomDrawEventArgs
    {
        public CustomDrawNodeIndicatorEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, IndicatorObjectInfoArgs info, Action defaultDraw)
            : base(cache, bounds, appearance, info, defaultDraw)
        {
            Node = node;
            Info = info;
            ImageIndex = info.ImageIndex;
        }

        public TreeListNode Node { get; private set; }
        public IndicatorObjectInfoArgs Info { get; private set; }
        public int ImageIndex { get { return Info.ImageIndex; } set { Info.ImageIndex = value; } }
        public IndicatorPainter Indicator { get; internal set; }
        public int ObjectIndex { get { return Node == null ? -1 : Node.VisibleIndex; } }
    }

    public delegate void CustomDrawNodeIndicatorEventHandler(object sender, CustomDrawNodeIndicatorEventArgs e);

    /// <summary>A column or band header being drawn.</summary>
    public class HeaderObjectInfoArgs : StyleObjectInfoArgs
    {
        public HeaderObjectInfoArgs() { InnerElements = new System.Collections.Generic.List<object>(); }
        /// <summary>Extra glyphs drawn in the header (filter and sort buttons); the stand-in draws none.</summary>
        public System.Collections.Generic.List<object> InnerElements { get; private set; }
        public string Caption { get; set; }
        public TreeListColumn Column { get; set; }
        public TreeListBand Band { get; set; }
    }

    public class CustomDrawColumnHeaderEventArgs : CustomDrawEventArgs
    {
        public CustomDrawColumnHeaderEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListColumn column, HeaderObjectInfoArgs info, Action defaultDraw)
            : base(cache, bounds, appearance, info, defaultDraw)
        {
            Column = column;
            Info = info;
        }

        public TreeListColumn Column { get; private set; }
        public HeaderObjectInfoArgs Info { get; private set; }
        public string Caption { get { return Info.Caption; } set { Info.Caption = value; } }
    }

    public delegate void CustomDrawColumnHeaderEventHandler(object sender, CustomDrawColumnHeaderEventArgs e);

    public class CustomDrawBandHeaderEventArgs : CustomDrawEventArgs
    {
        public CustomDrawBandHeaderEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListBand band, HeaderObjectInfoArgs info, Action defaultDraw)
            : base(cache, bounds, appearance, info, defaultDraw)
        {
            Band = band;
            Info = info;
        }

        public TreeListBand Band { get; private set; }
        public HeaderObjectInfoArgs Info { get; private set; }
        public string Caption { get { return Info.Caption; } set { Info.Caption = value; } }
    }

    public delegate void CustomDrawBandHeaderEventHandler(object sender, CustomDrawBandHeaderEventArgs e);

    public class CustomDrawFooterCellEventArgs : CustomDrawEventArgs
    {
        public CustomDrawFooterCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListColumn column, TreeListNode node, string text, Action defaultDraw)
            : base(cache, bounds, appearance, new IndicatorObjectInfoArgs { Cache = cache, Bounds = bounds, Appearance = appearance }, defaultDraw)
        {
            Column = column; Node = node; Text = text;
        }

        public TreeListColumn Column { get; private set; }
        public TreeListNode Node { get; private set; }
        public string Text { get { return Info.DisplayText; } set { Info.DisplayText = value; } }
        public IndicatorObjectInfoArgs Info { get { return (IndicatorObjectInfoArgs)ObjectArgs; } }
    }

    public delegate void CustomDrawFooterCellEventHandler(object sender, CustomDrawFooterCellEventArgs e);

    public class CustomDrawEmptyAreaEventArgs : CustomDrawEventArgs
    {
        public CustomDrawEmptyAreaEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, Action defaultDraw)
            : base(cache, bounds, appearance, null, defaultDraw) { }
    }

    public delegate void CustomDrawEmptyAreaEventHandler(object sender, CustomDrawEmptyAreaEventArgs e);

    public class CustomDrawFocusedRowEventArgs : CustomDrawEventArgs
    {
        public CustomDrawFocusedRowEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, Action defaultDraw)
            : base(cache, bounds, appearance, null, defaultDraw) { Node = node; }

        public TreeListNode Node { get; private set; }
    }

    public delegate void CustomDrawFocusedRowEventHandler(object sender, CustomDrawFocusedRowEventArgs e);

    public class CustomDrawNodeImagesEventArgs : CustomDrawEventArgs
    {
        public CustomDrawNodeImagesEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, Action defaultDraw)
            : base(cache, bounds, appearance, null, defaultDraw) { Node = node; SelectImageIndex = node.ImageIndex; StateImageIndex = node.StateImageIndex; }

        public TreeListNode Node { get; private set; }
        public int SelectImageIndex { get; set; }
        public int StateImageIndex { get; set; }
    }

    public delegate void CustomDrawNodeImagesEventHandler(object sender, CustomDrawNodeImagesEventArgs e);

    public class ValidateNodeEventArgs : NodeEventArgs
    {
        public ValidateNodeEventArgs(TreeListNode node) : base(node) { Valid = true; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void ValidateNodeEventHandler(object sender, ValidateNodeEventArgs e);

    public class InvalidNodeExceptionEventArgs : NodeEventArgs
    {
        public InvalidNodeExceptionEventArgs(TreeListNode node, string errorText) : base(node) { ErrorText = errorText; }
        public string ErrorText { get; set; }
        public bool ExceptionMode { get; set; }
    }
}

namespace DevExpress.XtraTreeList
{
    /// <summary>Draws the row indicator: Clear paints a cell of it blank.</summary>
    public class IndicatorPainter
    {
        private readonly GraphicsCache cache;
        private readonly AppearanceObject appearance;

        public IndicatorPainter(GraphicsCache cache, AppearanceObject appearance) { this.cache = cache; this.appearance = appearance; }

        public void Clear(Rectangle bounds)
        {
            cache.Graphics.FillRectangle(cache.GetSolidBrush(appearance.BackColor.IsEmpty ? SystemColors.Control : appearance.BackColor), bounds);
        }
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    /// <summary>A column filter: "[Field] = 'value'" or "[Field] Like 'pattern'" (with % and _).</summary>
    public class ColumnFilterInfo
    {
        private static readonly System.Text.RegularExpressions.Regex Condition = new System.Text.RegularExpressions.Regex(
            @"^\s*\[(?<field>[^\]]+)\]\s*(?<op>=|<>|Like)\s*'(?<value>[^']*)'\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        public ColumnFilterInfo() { FilterString = string.Empty; }
        public ColumnFilterInfo(string filterString) { FilterString = filterString ?? string.Empty; }

        public string FilterString { get; private set; }
        public bool IsEmpty { get { return string.IsNullOrWhiteSpace(FilterString); } }

        /// <summary>Whether the node passes the filter (a condition the stand-in cannot read passes all).</summary>
        public bool Fit(TreeListNode node)
        {
            if (IsEmpty) return true;
            // Only one comparison of the form [Field] op 'value' is read here, and any other
            // filter string, such as two conditions joined by And, makes every node pass.
            // DevExpress instead evaluates its full criteria language.
            System.Text.RegularExpressions.Match match = Condition.Match(FilterString);
            if (!match.Success) return true;
            // The cell value is turned into text before it is compared, so "=" and "<>" compare
            // strings ordinally and not typed values as DevExpress criteria do. For example, a
            // cell holding the number 5 fails the filter [Qty] = '5.0', because "5" and "5.0"
            // differ as text.
            string text = Convert.ToString(node.GetValue(match.Groups["field"].Value));
            string value = match.Groups["value"].Value;
            switch (match.Groups["op"].Value.ToLowerInvariant())
            {
                case "=": return string.Equals(text, value, StringComparison.Ordinal);
                case "<>": return !string.Equals(text, value, StringComparison.Ordinal);
                default:
                    string pattern = "^" + System.Text.RegularExpressions.Regex.Escape(value).Replace("%", ".*").Replace("_", ".") + "$";
                    return System.Text.RegularExpressions.Regex.IsMatch(text ?? string.Empty, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }
        }

        public override string ToString() { return FilterString; }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Draws an element the way its owner does by default.</summary>
    public class ObjectPainter
    {
        private readonly Action draw;

        public ObjectPainter() { }
        public ObjectPainter(Action draw) { this.draw = draw; }

        /// <summary>
        /// The argument is ignored here. The stub runs the stored draw action, or nothing when it
        /// was built with the parameterless constructor, whereas DevExpress painters draw from the
        /// info args they are given.
        /// </summary>
        public virtual void DrawObject(ObjectInfoArgs e) { draw?.Invoke(); }
    }
}
