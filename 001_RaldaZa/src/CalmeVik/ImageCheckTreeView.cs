/*
 * Owner-draws a checkbox tree. Each row shows, left to right, an expand arrow, a checkbox, an
 * image and the text, and a CxScrollBar child replaces the native vertical scroll bar.
 * GetLayoutParts works out the row rectangles from the node bounds, and both OnDrawNode and
 * OnMouseDown use it, so painting and hit-testing agree. Scrolling works on the flat list from
 * GetVisibleNodes. UpdateCustomScrollBar sets the bar range after handle creation, resizing,
 * expanding or collapsing, and the bar's ValueChanged moves TopNode. Node images come from
 * ImageTreeNode settings or from tree-wide defaults, and image files are cached until Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace CalmeVik
{
/// <summary>
/// Node that can carry its own images. GetNodeImage tries an Image object first and then a path,
/// and an empty path falls back to the tree's matching path rather than to the tree's Image
/// properties.
/// </summary>
public class ImageTreeNode : TreeNode
{
/// <summary>
/// Read by GetNodeImage through LoadImage; null or empty means the tree's matching path is used.
/// </summary>
private string _collapsedImagePath;
private string _expandedImagePath;

/// <summary>
/// When set, these win over the paths and are drawn as given, bypassing the tree's file cache.
/// </summary>
private Image _collapsedImage;
private Image _expandedImage;

[Category("Appearance")]
[DefaultValue("")]
public string CollapsedImagePath
{
get { return _collapsedImagePath; }
set { _collapsedImagePath = value; }
}
[Category("Appearance")]
[DefaultValue("")]
public string ExpandedImagePath
{
get { return _expandedImagePath; }
set { _expandedImagePath = value; }
}

[DefaultValue((string)null)]
[Category("Appearance")]
public Image CollapsedImage
{
get { return _collapsedImage; }
set { _collapsedImage = value; }
}

[Category("Appearance")]
[DefaultValue((string)null)]
public Image ExpandedImage
{
get { return _expandedImage; }
set { _expandedImage = value; }
}
}
[System.ComponentModel.DesignerCategory("Code")]
[ToolboxItem(true)]
[DesignTimeVisible(true)]
[ToolboxBitmap(typeof(TreeView))]
[DefaultEvent("AfterSelect")]
[DefaultProperty("Nodes")]
public class ImageCheckTreeView : TreeView, IMessageFilter
{
/// <summary>
/// File images keyed by path, shared by every node that uses that path and disposed only in
/// Dispose, so an image returned from it must not be disposed elsewhere.
/// </summary>
private readonly Dictionary<string, Image> _images;
private string _collapsedImagePath;
private string _expandedImagePath;

/// <summary>
/// Defaults for nodes that are not ImageTreeNode, picked by the node's IsExpanded state.
/// </summary>
private Image _collapsedImage;
private Image _expandedImage;
private Color _borderColor;
private Color _scrollBarThumbColor;
private Color _scrollBarThumbActiveColor;
private Color _scrollBarThumbBorderColor;
/// <summary>
/// Sets both the image draw size and, together with the checkbox size, the row height (see
/// UpdateItemHeight).
/// </summary>
private Size _nodeImageSize;
private int _scrollBarThickness;
private bool _showNodeLines;
private bool _useCxScrollBar;
/// <summary>
/// True while UpdateCustomScrollBar writes the bar's Value, so OnVerticalScrollBarValueChanged does
/// not move TopNode in response.
/// </summary>
private bool _syncingScroll;
/// <summary>
/// Stops the message filter from being registered twice when the handle is recreated, and tells
/// Dispose whether to remove it.
/// </summary>
private bool _messageFilterAdded;
private int _horizontalOffset;
private int _topNodeIndex;
private int _checkBoxSize;
/// <summary>
/// Caps the triangle size in DrawArrow; GetLayoutParts uses its own fixed 12-pixel arrow slot.
/// </summary>
private int _arrowSize;
private readonly CxScrollBar _verticalScrollBar;
private readonly CxScrollBar _horizontalScrollBar;
/// <summary>
/// The thumb colors and thickness are written to fields, not through their properties, because
/// those setters touch the scroll bars, which are only created further down.
/// </summary>
public ImageCheckTreeView()
{
DrawMode = TreeViewDrawMode.OwnerDrawText;
CheckBoxes = true;
BorderStyle = BorderStyle.None;
_images = new Dictionary<string, Image>();
// With this 25-pixel image and the 20-pixel checkbox, UpdateItemHeight gives rows of max(25, 20,
// 12) + 8 = 33 pixels.
_nodeImageSize = new Size(25, 25);
ShowNodeLines = true;
BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(186)))), ((int)(((byte)(195)))));
_scrollBarThumbColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
_scrollBarThumbActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(118)))), ((int)(((byte)(118)))));
_scrollBarThumbBorderColor = Color.Transparent;
_scrollBarThickness = 9;
// Goes through the property so the 12-pixel minimum applies and ItemHeight is recomputed.
CheckBoxSize = 20;
_arrowSize = 12;
_useCxScrollBar = true;
HideSelection = false;
_verticalScrollBar = new CxScrollBar();
_verticalScrollBar.Orientation = Orientation.Vertical;
_verticalScrollBar.UserMinimum = 0;
_verticalScrollBar.UserMaximum = 0;
_verticalScrollBar.ValueChanged += OnVerticalScrollBarValueChanged;
_verticalScrollBar.ThumbColor = ScrollBarThumbColor;
_verticalScrollBar.ThumbHoverColor = ScrollBarThumbActiveColor;
_verticalScrollBar.ThumbBorderColor = ScrollBarThumbBorderColor;
_verticalScrollBar.Thickness = ScrollBarThickness;
Controls.Add(_verticalScrollBar);
_horizontalScrollBar = new CxScrollBar();
_horizontalScrollBar.Orientation = Orientation.Horizontal;
_horizontalScrollBar.UserMinimum = 0;
_horizontalScrollBar.UserMaximum = 0;
_horizontalScrollBar.ValueChanged += OnHorizontalScrollBarValueChanged;
_horizontalScrollBar.ThumbColor = ScrollBarThumbColor;
_horizontalScrollBar.ThumbHoverColor = ScrollBarThumbActiveColor;
_horizontalScrollBar.ThumbBorderColor = ScrollBarThumbBorderColor;
_horizontalScrollBar.Thickness = ScrollBarThickness;
Controls.Add(_horizontalScrollBar);
// Sets the protected DoubleBuffered property by reflection to reduce flicker from the owner-drawn
// rows.
EnableDoubleBuffering();
}
[DefaultValue("")]
[Category("Appearance")]
public string CollapsedImagePath
{
get { return _collapsedImagePath; }
set { _collapsedImagePath = value; }
}
[Category("Appearance")]
[DefaultValue("")]
public string ExpandedImagePath
{
get { return _expandedImagePath; }
set { _expandedImagePath = value; }
}

[DefaultValue((string)null)]
[Category("Appearance")]
public Image CollapsedImage
{
get { return _collapsedImage; }
set { _collapsedImage = value; }
}

[DefaultValue((string)null)]
[Category("Appearance")]
public Image ExpandedImage
{
get { return _expandedImage; }
set { _expandedImage = value; }
}
[DefaultValue(typeof(Color), "ControlDark")]
[Category("Appearance")]
public Color BorderColor
{
get { return _borderColor; }
set
{
_borderColor = value;
Invalidate();
}
}
[Category("Appearance")]
public Size NodeImageSize
{
get { return _nodeImageSize; }
set
{
_nodeImageSize = value;
// A new image size changes the row height, so ItemHeight is recomputed at once.
UpdateItemHeight();
}
}
[DefaultValue(true)]
[Category("Appearance")]
public bool ShowNodeLines
{
get { return _showNodeLines; }
set
{
_showNodeLines = value;
Invalidate();
}
}
[DefaultValue(true)]
[Category("Appearance")]
public bool UseCxScrollBar
{
get { return _useCxScrollBar; }
set
{
if (_useCxScrollBar == value)
return;
_useCxScrollBar = value;
// Reading Handle would create the window, so the native bars are left alone in the designer; wBar
// 1 is the vertical bar and 0 the horizontal one.
if (!IsInDesignMode)
{
ShowScrollBar(Handle, 1, false);
ShowScrollBar(Handle, 0, false);
}
// When the custom bar is turned off this only hides the custom bars; the native vertical bar comes
// back when WndProc handles the next WM_NCCALCSIZE.
UpdateCustomScrollBar();
}
}
[DefaultValue(typeof(Color), "139, 139, 139")]
[Category("Appearance")]
[Browsable(true)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
public Color ScrollBarThumbColor
{
get { return _scrollBarThumbColor; }
set
{
_scrollBarThumbColor = value;
_verticalScrollBar.ThumbColor = value;
_horizontalScrollBar.ThumbColor = value;
Invalidate();
}
}
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
[DefaultValue(typeof(Color), "118, 118, 118")]
[Category("Appearance")]
[Browsable(true)]
public Color ScrollBarThumbActiveColor
{
get { return _scrollBarThumbActiveColor; }
set
{
_scrollBarThumbActiveColor = value;
_verticalScrollBar.ThumbHoverColor = value;
_horizontalScrollBar.ThumbHoverColor = value;
Invalidate();
}
}
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
[Category("Appearance")]
[DefaultValue(typeof(Color), "Transparent")]
[Browsable(true)]
public Color ScrollBarThumbBorderColor
{
get { return _scrollBarThumbBorderColor; }
set
{
_scrollBarThumbBorderColor = value;
_verticalScrollBar.ThumbBorderColor = value;
_horizontalScrollBar.ThumbBorderColor = value;
Invalidate();
}
}
[DefaultValue(9)]
[Category("Appearance")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
[Browsable(true)]
public int ScrollBarThickness
{
get { return _scrollBarThickness; }
set
{
// Thickness is never below 6 pixels, so 3 becomes 6; the vertical bar is then laid out at the new
// width.
_scrollBarThickness = Math.Max(6, value);
_verticalScrollBar.Thickness = _scrollBarThickness;
_horizontalScrollBar.Thickness = _scrollBarThickness;
LayoutCustomScrollBars();
Invalidate();
}
}
[DefaultValue(20)]
[Category("Appearance")]
public int CheckBoxSize
{
get { return _checkBoxSize; }
set
{
// Checkbox size is at least 12, and the row height follows it.
_checkBoxSize = Math.Max(12, value);
UpdateItemHeight();
}
}
protected override void OnDrawNode(DrawTreeNodeEventArgs e)
{
if (e.Node == null)
return;
// Every part of the row is drawn here; nothing is left to the native text drawing.
e.DrawDefault = false;
var nodeState = e.State;
// Selection is taken from SelectedNode, not only from e.State.
if (SelectedNode == e.Node)
nodeState |= TreeNodeStates.Selected;
var activeNode = SelectedNode;
// Marks the selected node and each of its ancestors as Hot, so the path down to the selection is
// painted with BackColor while unrelated rows stay white.
while (activeNode != null)
{
if (activeNode == e.Node)
nodeState |= TreeNodeStates.Hot;
activeNode = activeNode.Parent;
}
var rowBackColor = Color.White;
if ((nodeState & TreeNodeStates.Selected) == TreeNodeStates.Selected)
rowBackColor = SystemColors.Highlight;
else if ((nodeState & TreeNodeStates.Hot) == TreeNodeStates.Hot)
rowBackColor = BackColor;
// The background spans the full client width, not only the text bounds, and is at least 1 pixel
// high.
var row = new Rectangle(0, e.Node.Bounds.Y, ClientSize.Width, Math.Max(1, e.Node.Bounds.Height));
var middleY = e.Node.Bounds.Y + (e.Node.Bounds.Height / 2);
var layout = GetLayoutParts(e.Node);
using (var backBrush = new SolidBrush(rowBackColor))
e.Graphics.FillRectangle(backBrush, row);
if (ShowNodeLines)
DrawNodeLines(e.Graphics, e.Node, layout.Arrow.Left, row, middleY);
// The arrow appears only on nodes with children and only while _arrowSize is positive.
if (e.Node.Nodes.Count > 0 && _arrowSize > 0)
DrawArrow(e.Graphics, layout.Arrow, e.Node.IsExpanded);
if (CheckBoxes)
{
ControlPaint.DrawCheckBox(e.Graphics, layout.CheckBox, e.Node.Checked ? ButtonState.Checked : ButtonState.Normal);
}
var nodeImage = GetNodeImage(e.Node);
if (nodeImage != null)
{
// The image is drawn scaled into the NodeImageSize rectangle, centered vertically in the row.
var destRect = new Rectangle(layout.Image.X, layout.Image.Y, Math.Min(_nodeImageSize.Width, layout.Image.Width), Math.Min(_nodeImageSize.Height, layout.Image.Height));
e.Graphics.DrawImage(nodeImage, destRect);
}
var textForeColor = Color.Black;
var textBackColor = Color.Empty;
if ((nodeState & TreeNodeStates.Selected) == TreeNodeStates.Selected)
{
textForeColor = Color.White;
textBackColor = SystemColors.Highlight;
}
else if ((nodeState & TreeNodeStates.Hot) == TreeNodeStates.Hot)
{
textForeColor = Color.Black;
}
TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? Font, layout.Text, textForeColor, textBackColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
// The focus rectangle goes only around the selected node's text while the tree has focus, and
// grows one pixel up and left when there is room.
if (SelectedNode == e.Node &&
(nodeState & TreeNodeStates.Focused) == TreeNodeStates.Focused)
{
var focusRect = layout.Text;
if (focusRect.Width > 1)
{
focusRect.X -= 1;
focusRect.Width += 1;
}
if (focusRect.Height > 1)
{
focusRect.Y -= 1;
focusRect.Height += 1;
}
ControlPaint.DrawFocusRectangle(e.Graphics, focusRect);
}
}
protected override void OnMouseEnter(EventArgs e)
{
base.OnMouseEnter(e);
// Takes focus when the pointer enters, so keyboard input and focus-routed wheel messages reach the
// tree without a click.
Focus();
}
protected override void OnMouseWheel(MouseEventArgs e)
{
base.OnMouseWheel(e);
// The custom bar is moved as well, and its ValueChanged handler then sets TopNode to match.
if (_useCxScrollBar && _verticalScrollBar.Visible)
ScrollByWheelDelta(e.Delta);
}
protected override void OnMouseDown(MouseEventArgs e)
{
// Only left clicks on a node are handled here; everything else goes to the base class.
if (e.Button != MouseButtons.Left)
{
base.OnMouseDown(e);
return;
}
var node = GetNodeAt(e.Location);
if (node == null)
{
base.OnMouseDown(e);
return;
}
var layout = GetLayoutParts(node);
// Hits are tested in the order arrow, checkbox, row. A left click on a node never reaches the base
// class, so the native selection and check handling do not run for it.
var arrowHit = node.Nodes.Count > 0 && layout.Arrow.Width > 0 && layout.Arrow.Contains(e.Location);
var checkHit = CheckBoxes && layout.CheckBox.Contains(e.Location);
// The row hit area starts at the arrow slot's left edge, which for a leaf lies 20 pixels left of
// its indentation, and runs to the client's right edge.
var rowHit = e.X >= layout.Arrow.Left && e.X <= ClientSize.Width;
if (arrowHit)
{
ToggleNode(node);
return;
}
// IsToggleBlocked only reports a null node, so any hit on a node's checkbox flips Checked.
if (checkHit && !IsToggleBlocked(node, e.Location))
{
node.Checked = !node.Checked;
return;
}
if (rowHit)
SelectedNode = node;
}
protected override void OnDoubleClick(EventArgs e)
{
// EventArgs carries no position, so the current cursor position is converted to client
// coordinates.
var p = PointToClient(Control.MousePosition);
var node = GetNodeAt(p);
// Node double-clicks toggle in OnNodeMouseDoubleClick.
if (node == null)
base.OnDoubleClick(e);
}
protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
{
// Double-clicking anywhere on a node's row expands or collapses it, on top of the mouse-down
// handling of the same clicks.
if (!IsToggleBlocked(e.Node, e.Location))
ToggleNode(e.Node);
base.OnNodeMouseDoubleClick(e);
}
private void ToggleNode(TreeNode node)
{
if (node == null)
return;
// A leaf only has its row repainted. Collapse(false) also collapses every expanded descendant, so
// reopening the node shows only one level.
if (node.Nodes.Count == 0)
InvalidateRow(node);
else if (node.IsExpanded)
node.Collapse(false);
else
node.Expand();
}
/// <summary>
/// Reports a block only for a null node; the location is not examined.
/// </summary>
private bool IsToggleBlocked(TreeNode node, Point location)
{
return node == null;
}
private void DrawArrow(Graphics g, Rectangle arrow, bool expanded)
{
// A rectangle under 5 pixels in either direction draws nothing.
if (arrow.Width < 5 || arrow.Height < 5)
return;
var centerX = arrow.Left + (arrow.Width / 2);
var centerY = arrow.Top + (arrow.Height / 2);
// The triangle size is _arrowSize, but no more than the rectangle's smaller side minus 2 and no
// less than 4. A 12 by 12 slot gives min(12, 10) = 10 and half = 5, so the expanded arrow points
// down through (cx-5, cy-2), (cx+5, cy-2), (cx, cy+3), and the collapsed arrow points right
// through (cx-2, cy-5), (cx+2, cy), (cx-2, cy+5).
var size = Math.Max(4, Math.Min(_arrowSize, Math.Min(arrow.Width, arrow.Height) - 2));
var half = size / 2;
Point[] points;
if (expanded)
points = new[]
{
new Point(centerX - half, centerY - (half / 2)),
new Point(centerX + half, centerY - (half / 2)),
new Point(centerX, centerY + half - (half / 2))
};
else
points = new[]
{
new Point(centerX - half / 2, centerY - half),
new Point(centerX + half / 2, centerY),
new Point(centerX - half / 2, centerY + half)
};
using (var brush = new SolidBrush(Color.Gray))
using (var pen = new Pen(Color.Gray))
{
g.FillPolygon(brush, points);
g.DrawLine(pen, points[0], points[1]);
g.DrawLine(pen, points[1], points[2]);
g.DrawLine(pen, points[2], points[0]);
}
}
protected override void WndProc(ref Message m)
{
const int WM_PAINT = 0x000F;
const int WM_NCPAINT = 0x0085;
const int WM_NCCALCSIZE = 0x0083;
const int WM_SETFOCUS = 0x0007;
const int WM_KILLFOCUS = 0x0008;
const int WM_MOUSEMOVE = 0x0200;
switch (m.Msg)
{
case WM_MOUSEMOVE:
// While the custom bar is in use, the native vertical bar is hidden before each mouse move is
// processed.
if (_useCxScrollBar)
ShowScrollBar(Handle, 1, false);
break;
}
// The border is drawn after base handling so it lands on top of what the native paint produced.
base.WndProc(ref m);
switch (m.Msg)
{
case WM_PAINT:
case WM_NCPAINT:
case WM_SETFOCUS:
case WM_KILLFOCUS:
if (_useCxScrollBar)
DrawCustomBorder();
break;
// Each non-client size calculation sets the native vertical bar's visibility again to match
// UseCxScrollBar.
case WM_NCCALCSIZE:
if (_useCxScrollBar)
ShowScrollBar(Handle, 1, false);
else
ShowScrollBar(Handle, 1, true);
break;
}
}
private void DrawCustomBorder()
{
var bounds = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
// A window DC lets the border be drawn outside normal paint handling; it is released in finally
// even if drawing throws.
var hdc = GetWindowDC(Handle);
if (hdc == IntPtr.Zero)
return;
try
{
using (var graphics = Graphics.FromHdcInternal(hdc))
using (var pen = new Pen(_borderColor))
{
// Subtracting 1 from width and height keeps the 1-pixel rectangle inside the client size, e.g. x 0
// to 199 for a control 200 pixels wide.
graphics.DrawRectangle(pen, bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);
}
}
finally
{
ReleaseDC(Handle, hdc);
}
}
public bool PreFilterMessage(ref Message m)
{
const int WM_MOUSEACTIVATE = 0x0021;
// Application-wide filter. Only WM_MOUSEACTIVATE for a window other than the tree itself matters,
// and only when that window's control is contained in this tree, such as the custom scroll bars.
if (m.Msg != WM_MOUSEACTIVATE ||
m.HWnd == Handle)
return false;
if (!Contains(Control.FromChildHandle(m.HWnd)))
return false;
// Focusing the tree and returning true consumes the message, so it is not dispatched further.
Focus();
return true;
}
private TreeNode GetNodeAtRow(int y)
{
// Maps y, measured from the top of the first visible-list node rather than from the current scroll
// position, to the node whose cumulative height band holds it. With 33-pixel rows, y = 70 lands in
// the third node (66 to 98); y past the last band gives null.
var row = 0;
foreach (var node in GetVisibleNodes())
{
if (y >= row && y < row + node.Bounds.Height)
return node;
row += node.Bounds.Height;
}
return null;
}
private void DrawNodeLines(Graphics g, TreeNode node, int levelLeft, Rectangle row, int middleY)
{
// Draws a single dotted horizontal segment at the row's middle, from one pixel left of the arrow
// slot back to x = 5, with no vertical connectors; for a level-2 parent with Indent 20 it runs
// from x 44 to 5.
var start = new Point(levelLeft - 1, middleY);
var end = new Point(row.Left + 5, middleY);
using (var pen = new Pen(Color.Gray))
{
pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
g.DrawLine(pen, start, end);
}
}
protected override void OnHandleCreated(EventArgs e)
{
base.OnHandleCreated(e);
if (!IsInDesignMode)
{
// On a new window the native vertical bar is shown only when the custom bar is off, and the native
// horizontal bar is always hidden.
ShowScrollBar(Handle, 1, _useCxScrollBar ? false : true);
ShowScrollBar(Handle, 0, false);
}
// Row height and scroll range are recomputed for the new window.
UpdateItemHeight();
UpdateCustomScrollBar();
// Registration is deferred through BeginInvoke until the message loop runs, and the flag keeps a
// recreated handle from adding the filter a second time.
BeginInvoke((MethodInvoker)delegate
{
if (!_messageFilterAdded)
{
Application.AddMessageFilter(this);
_messageFilterAdded = true;
}
});
}
protected override void OnSizeChanged(EventArgs e)
{
base.OnSizeChanged(e);
// The height changes the visible row count, so the scroll range is rebuilt.
UpdateItemHeight();
UpdateCustomScrollBar();
}
protected override void OnAfterExpand(TreeViewEventArgs e)
{
base.OnAfterExpand(e);
// Expanding or collapsing changes the visible node list, and with it the range and the top index.
UpdateCustomScrollBar();
Invalidate();
}
protected override void OnAfterCollapse(TreeViewEventArgs e)
{
base.OnAfterCollapse(e);
UpdateCustomScrollBar();
Invalidate();
}
private LayoutParts GetLayoutParts(TreeNode node)
{
var marginX = 5;
// The arrow slot here is a fixed 12 pixels, independent of _arrowSize.
var arrowSize = 12;
var checkBoxSize = _checkBoxSize;
// Indentation depends only on the node level. With Indent 20, a level-0 parent gets the arrow at x
// 5 to 17, the checkbox at 21 to 41, the image at 45 to 70 and the text from 76 to the right edge.
var leftMargin = (node.Level * Indent) + marginX;
var hasChildren = node.Nodes.Count > 0;
var rowTop = node.Bounds.Y;
var rowHeight = node.Bounds.Height;
var rowCenterY = rowTop + (rowHeight / 2);
Rectangle arrow;
if (hasChildren)
{
var arrowLeft = leftMargin;
// The arrow is at most the row height minus 2 tall and is centered vertically.
var arrowHeight = Math.Min(arrowSize, rowHeight - 2);
arrow = new Rectangle(
arrowLeft,
rowCenterY - (arrowHeight / 2),
arrowSize,
arrowHeight);
}
else
arrow = new Rectangle(leftMargin - 20, rowTop, 0, rowHeight);
// A leaf has a zero-width arrow 20 pixels left of its margin, so its checkbox starts at margin -
// 16 instead of margin + 16. A level-1 leaf with Indent 20 puts its checkbox at x 9, while a
// parent sibling's checkbox is at 41.
var checkBoxLeft = arrow.Right + 4;
// Without checkboxes the slot shrinks to zero size, so the image starts 4 pixels after the arrow.
var checkRect = CheckBoxes
? new Rectangle(
checkBoxLeft,
rowCenterY - (checkBoxSize / 2),
checkBoxSize,
checkBoxSize)
: new Rectangle(checkBoxLeft, rowCenterY, 0, 0);
var imageRect = new Rectangle(
checkRect.Right + 4,
rowCenterY - (_nodeImageSize.Height / 2),
_nodeImageSize.Width,
_nodeImageSize.Height);
var textLeft = imageRect.Right + 6;
// Text runs to the client's right edge, and its width is 0 rather than negative when the text
// starts beyond that edge.
var textWidth = Math.Max(0, ClientSize.Width - textLeft);
var textRect = new Rectangle(
textLeft,
rowTop,
textWidth,
rowHeight);
return new LayoutParts(arrow, checkRect, imageRect, textRect);
}
private void UpdateItemHeight()
{
// Row height is the largest of the image height, the checkbox size and 12, plus 8 pixels of
// padding.
ItemHeight = Math.Max(Math.Max(_nodeImageSize.Height, _checkBoxSize), 12) + 8;
}
private void InvalidateRow(TreeNode node)
{
if (node == null)
return;
Invalidate(new Rectangle(0, node.Bounds.Y, ClientSize.Width, Math.Max(1, node.Bounds.Height)));
}
private void ScrollByWheelDelta(int delta)
{
var oldValue = _verticalScrollBar.Value;
var visibleRows = Math.Max(1, GetVisibleRowCount());
// Only the sign of the delta counts. Each notch moves a third of the visible rows, at least one,
// so 9 visible rows give a step of 3; the result is clamped to the bar's range.
var step = Math.Max(1, visibleRows / 3);
if (delta > 0)
_verticalScrollBar.Value = Math.Max(_verticalScrollBar.UserMinimum, oldValue - step);
else if (delta < 0)
_verticalScrollBar.Value = Math.Min(_verticalScrollBar.UserMaximum, oldValue + step);
}
private static int GetWheelDelta(IntPtr wParam)
{
// Takes the signed high 16 bits of wParam, so a high word of 0xFF88 gives -120.
return unchecked((short)(((long)wParam >> 16) & 0xffff));
}
private int GetContentWidth()
{
// The widest right edge among visible nodes plus a 32-pixel margin, never negative.
return Math.Max(0, GetMaxContentWidth(GetVisibleNodes()));
}
private void OnVerticalScrollBarValueChanged(object sender, EventArgs e)
{
// While the range is being rebuilt the bar is only laid out again; otherwise its value becomes the
// index of the top row.
if (_syncingScroll)
{
LayoutCustomScrollBars();
return;
}
SetTopNodeByIndex(_verticalScrollBar.Value);
Invalidate();
LayoutCustomScrollBars();
}
private void UpdateCustomScrollBar()
{
if (IsInDesignMode)
return;
if (!_useCxScrollBar)
{
LayoutCustomScrollBars();
return;
}
_syncingScroll = true;
ShowScrollBar(Handle, 0, false);
ShowScrollBar(Handle, 1, false);
try
{
var visibleNodes = GetVisibleNodes();
// The range is the number of rows that cannot fit: 30 visible nodes with room for 9 rows give a
// maximum of 21, and fewer nodes than rows give 0.
_verticalScrollBar.UserMaximum = Math.Max(0, visibleNodes.Count - GetVisibleRowCount());
// The bar follows the tree's current top row, clamped to the new maximum, while _syncingScroll
// keeps TopNode from being set back; the flag is cleared in finally even on an exception.
_verticalScrollBar.Value = Math.Min(_verticalScrollBar.UserMaximum, GetTopNodeIndex(visibleNodes));
SyncTopNodeIndex();
}
finally
{
_syncingScroll = false;
}
LayoutCustomScrollBars();
}
private bool IsInDesignMode
{
// True when DesignMode is set or when the control's site reports design mode.
get { return DesignMode || (Site != null && Site.DesignMode); }
}
private void OnHorizontalScrollBarValueChanged(object sender, EventArgs e)
{
// Ignores changes made during a range rebuild; otherwise it only lays out and repaints, and
// LayoutCustomScrollBars keeps this bar hidden.
if (_syncingScroll)
return;
LayoutCustomScrollBars();
Invalidate();
}
private void LayoutCustomScrollBars()
{
// With the custom bar off or no client area, both custom bars are hidden.
if (!_useCxScrollBar || ClientSize.Width <= 0 || ClientSize.Height <= 0)
{
if (_verticalScrollBar.Visible)
_verticalScrollBar.Visible = false;
if (_horizontalScrollBar.Visible)
_horizontalScrollBar.Visible = false;
_verticalScrollBar.BringToFront();
return;
}
var borderLeft = 1;
var borderTop = 1;
var borderRight = ClientSize.Width - 1;
var borderBottom = ClientSize.Height - 1;
// The vertical bar sits inside the 1-pixel border along the right edge; a 200 by 302 client with
// thickness 9 gives bounds x 190, y 1, width 9, height 300. It is shown whenever it fits, whatever
// the scroll range.
var totalThickness = _scrollBarThickness;
var verticalTotal = borderBottom - borderTop;
if (verticalTotal < totalThickness || verticalTotal <= 0)
_verticalScrollBar.Visible = false;
else
{
_verticalScrollBar.Visible = true;
_verticalScrollBar.SetBounds(
borderRight - totalThickness,
borderTop,
totalThickness,
verticalTotal);
}
if (_horizontalScrollBar.Visible)
_horizontalScrollBar.Visible = false;
// Puts the vertical bar first in the z-order among the tree's child controls.
_verticalScrollBar.BringToFront();
}
private int GetMaxContentWidth(List<TreeNode> visibleNodes)
{
var maxWidth = 0;
foreach (var node in visibleNodes)
{
var rightBound = node.Bounds.Right + 32;
if (rightBound > maxWidth)
maxWidth = rightBound;
}
return maxWidth;
}
private int GetTopNodeIndex()
{
return GetTopNodeIndex(GetVisibleNodes());
}
private int GetTopNodeIndex(List<TreeNode> visibleNodes)
{
if (visibleNodes.Count == 0)
return 0;
// Rows scrolled above the client area have negative Y, so the top row is the first node whose top
// is at or below 0 or that still reaches below 0; Y values -66, -33, 0 give index 2. An empty list
// gives 0, and no match gives the last index.
var topY = 0;
for (var i = 0; i < visibleNodes.Count; i++)
{
var node = visibleNodes[i];
if (topY <= node.Bounds.Y)
return i;
if (topY < node.Bounds.Bottom)
return i;
}
return visibleNodes.Count - 1;
}
private bool SetTopNodeByIndex(int index)
{
var visibleNodes = GetVisibleNodes();
if (visibleNodes.Count == 0)
return false;
// The last allowed top index is UserMaximum, capped at the last node.
var maxIndex = _verticalScrollBar.UserMaximum;
if (maxIndex > visibleNodes.Count - 1)
maxIndex = visibleNodes.Count - 1;
var clampedIndex = Math.Max(0, Math.Min(index, maxIndex));
_topNodeIndex = clampedIndex;
// Setting TopNode scrolls the native tree so that this node becomes the first row.
TopNode = visibleNodes[clampedIndex];
return true;
}
private int GetVisibleRowCount()
{
if (ItemHeight <= 0)
return 0;
// Counts only whole rows and leaves 2 pixels for the border, so a client 302 pixels high with
// 33-pixel rows holds (302 - 2) / 33 = 9.
return (ClientSize.Height - 2) / ItemHeight;
}
private void SyncTopNodeIndex()
{
// Records the bar value as the top index, never below 0.
_topNodeIndex = Math.Max(0, _verticalScrollBar.Value);
}
private List<TreeNode> GetVisibleNodes()
{
// Flattens the roots and the children of expanded nodes depth-first, in the order the rows appear,
// so a list index is a row number counted from the first root.
var visibleNodes = new List<TreeNode>();
var rootNodes = Nodes;
foreach (TreeNode node in rootNodes)
AddVisibleNode(visibleNodes, node);
return visibleNodes;
}
private static void AddVisibleNode(List<TreeNode> nodes, TreeNode node)
{
nodes.Add(node);
// Children of a collapsed node are skipped together with all their descendants, even expanded
// ones.
if (node.IsExpanded)
{
foreach (TreeNode child in node.Nodes)
AddVisibleNode(nodes, child);
}
}
private Image GetNodeImage(TreeNode node)
{
var imageNode = node as ImageTreeNode;
// Plain TreeNodes use the tree's Image properties directly, without loading any file.
if (imageNode == null)
return node.IsExpanded ? _expandedImage : _collapsedImage;
if (node.IsExpanded)
{
if (imageNode.ExpandedImage != null)
return imageNode.ExpandedImage;
var expandedPath = string.IsNullOrEmpty(imageNode.ExpandedImagePath) ? _expandedImagePath : imageNode.ExpandedImagePath;
return LoadImage(expandedPath);
}
if (imageNode.CollapsedImage != null)
return imageNode.CollapsedImage;
var collapsedPath = string.IsNullOrEmpty(imageNode.CollapsedImagePath) ? _collapsedImagePath : imageNode.CollapsedImagePath;
return LoadImage(collapsedPath);
}
private Image LoadImage(string path)
{
// A missing file or empty path gives null, and then no image is drawn.
if (string.IsNullOrEmpty(path) || !File.Exists(path))
return null;
if (_images.ContainsKey(path))
return _images[path];
// Each path is read once and cached, and Image.FromFile keeps the file open while the image lives;
// a file that is not a valid image makes it throw, and nothing is cached.
var image = Image.FromFile(path);
_images[path] = image;
return image;
}
private void EnableDoubleBuffering()
{
typeof(TreeView).InvokeMember(
"DoubleBuffered",
System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
null,
this,
new object[] { true });
}
protected override void Dispose(bool disposing)
{
// Cached file images belong to the tree and are disposed here; images assigned through the Image
// properties are not touched.
foreach (var img in _images.Values)
img.Dispose();
_images.Clear();
// The application-wide filter is removed only if it was registered.
if (_messageFilterAdded)
Application.RemoveMessageFilter(this);
base.Dispose(disposing);
}
/// <summary>
/// wBar 0 is the horizontal bar and 1 the vertical one.
/// </summary>
[DllImport("user32.dll")]
private static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);
[DllImport("user32.dll")]
private static extern IntPtr GetWindowDC(IntPtr hWnd);
[DllImport("user32.dll")]
private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
[DllImport("user32.dll")]
private static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags);
[DllImport("user32.dll")]
private static extern bool GetScrollInfo(IntPtr hwnd, int fnBar, ref SCROLLINFO lpsi);
[DllImport("user32.dll", CharSet = CharSet.Auto)]
private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
private struct SCROLLINFO
{
public int cbSize;
public int fMask;
public int nMin;
public int nMax;
public uint nPage;
public int nPos;
public int nTrackPos;
}

private struct LayoutParts
{
/// <summary>
/// Client-coordinate rectangles for one row's arrow, checkbox, image and text, made by
/// GetLayoutParts and used for both painting and hit-testing.
/// </summary>
public readonly Rectangle Arrow;
public readonly Rectangle CheckBox;
public readonly Rectangle Image;
public readonly Rectangle Text;
public LayoutParts(Rectangle arrow, Rectangle checkBox, Rectangle image, Rectangle text)
{
Arrow = arrow;
CheckBox = checkBox;
Image = image;
Text = text;
}
}
}
}
