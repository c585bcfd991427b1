/*
 * Hosts a borderless audit window whose module bar switches between three pages: 工程 compares a
 * chosen sent project with the workspace's own document, 合理性 shows the shared SmartAuditForm, and
 * 对标 hosts a ZbCompareForm. Two application-wide message filters, added in InitializeForm and
 * swapped out as the window gains and loses activation, provide edge resizing and send the mouse
 * wheel to sidebar groups. StartCheck loads the sent file and CompareProjects pairs its items with
 * the audited ones, while CheckRow classifies each pair. The resulting rows feed the grid built by
 * BuildDataTable, the summary cards and the shared result stores. The scheme combo filters the
 * grid by result text, and 找问题 steps focus through the rows that differ.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Services;
using RaldaZa.QD2013.Services.Logs;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using SmartAudit.Service;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using BarButtonItem = DevExpress.XtraBars.BarButtonItem;
using Button = System.Windows.Forms.Button;
using Color = System.Drawing.Color;
using ComboBox = System.Windows.Forms.ComboBox;
using Control = System.Windows.Forms.Control;
using DataGridViewCell = System.Windows.Forms.DataGridViewCell;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using Label = System.Windows.Forms.Label;
using MessageBox = System.Windows.Forms.MessageBox;
using Panel = System.Windows.Forms.Panel;
using PopupMenu = DevExpress.XtraBars.PopupMenu;
using Timer = System.Windows.Forms.Timer;
using TextBox = System.Windows.Forms.TextBox;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class GcshFrmV2 : Form
    {
        /// <summary>
        /// Supplies the audited document for StartCheck and GetDuiBiao, and is the control from
        /// which SwitchModule looks up the hosting GcshFrmV2.
        /// </summary>
        public IDocumentWorkspace _workSpace;
        /// <summary>
        /// Copied into every DocCheckItem that StartCheck builds.
        /// </summary>
        private RaldaZa.QD2013.Model.工具类.Options Options = null;
        /// <summary>
        /// Cached instance behind GetInstance; once it is set, the workspace passed to later
        /// GetInstance calls is ignored.
        /// </summary>
        private static GcshFrmV2 _form;

        /// <summary>
        /// The palette is assigned once in the static constructor, which runs before any instance's
        /// InitializeComponent reads Red for the fourth metric card.
        /// </summary>
        private static readonly Color Blue;
        private static readonly Color Blue700;
        private static readonly Color Blue50;
        private static readonly Color Green;
        private static readonly Color Green50;
        private static readonly Color Red;
        private static readonly Color Red50;
        private static readonly Color QTBlue;
        private static readonly Color QTBlue50;
        private static readonly Color Orange;
        private static readonly Color Orange50;
        private static readonly Color Purple;
        private static readonly Color Purple50;
        private static readonly Color Cyan;
        private static readonly Color Ink;
        private static readonly Color Muted;
        private static readonly Color Line;
        private static readonly Color LineSoft;
        private static readonly Color Surface;
        private static readonly Color Page;
        private static readonly Color Panel;

        [System.Runtime.InteropServices.DllImport("uxtheme.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        // 全局滚轮过滤：优先滚动当前分组容器，其次滚动侧边栏
        private class WheelMessageFilter : IMessageFilter
        {
            /// <summary>
            /// The form whose sidebar groups and sidebar scroller receive the wheel delta.
            /// </summary>
            private readonly GcshFrmV2 _owner;
            public WheelMessageFilter(GcshFrmV2 owner) => _owner = owner;

            /// <summary>
            /// Returning true swallows the wheel message, so the control that has focus does not
            /// also scroll; returning false lets it be dispatched normally.
            /// </summary>
            public bool PreFilterMessage(ref Message m)
            {
                switch (m.Msg)
                {
                    case 0x020A: // WM_MOUSEWHEEL
                        {
                            // The wheel delta is the signed high word of WParam. For example,
                            // 0x00780000 gives 120 (one notch away from the user) and 0xFF880000
                            // gives -120. Widening to long first keeps the shift valid for 64-bit
                            // pointer values.
                            int delta = unchecked((short)(((long)m.WParam >> 16) & 0xFFFF));
                            // 优先尝试当前组容器滚动
                            if(_owner.TryGroupWheelScroll(delta))
                                return true;
                            // fallback：滚动侧边栏大容器
                            if (_owner._sidebarWheelScroll != null && _owner._sidebarWheelScroll(delta))
                                return true;
                        }
                        // Reached when neither a group nor the sidebar took the delta, so the
                        // message goes on to its window.
                        break;
                }
                return false;
            }
        }
        /// <summary>
        /// Kept in a field so the same instance can be removed again on Deactivate and in Dispose.
        /// </summary>
        private WheelMessageFilter _wheelFilter;

        // FormBorderStyle=None 后无系统缩放边框，用 WM_NCHITTEST 拦截边缘命中
        private class ResizeMessageFilter : IMessageFilter
        {
            /// <summary>
            /// The form whose Bounds and WindowState decide the hit result.
            /// </summary>
            private readonly GcshFrmV2 _owner;
            public ResizeMessageFilter(GcshFrmV2 owner) => _owner = owner;

            [System.Runtime.InteropServices.DllImport("user32.dll")]
            private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

            /// <summary>
            /// Gives a Win32 hit-test code for the edge under the cursor, or 0 when the cursor is
            /// inside. Cursor.Position and a top-level form's Bounds are both in screen
            /// coordinates, so no conversion is needed. Sides are tested in the order left, right,
            /// top, bottom, and no corner codes are returned. For example, a cursor 2 pixels from
            /// both the top and left edges reports 10, not a corner.
            /// </summary>
            private int HitEdge()
            {
                // 获取真实鼠标屏幕位置，计算 Form 坐标
                var mouse = Cursor.Position;
                var formRect = _owner.Bounds;
                // Width in pixels of the band along each edge that counts as a border.
                int b = 6;

                if (mouse.X <= formRect.Left + b)
                    return 10; // HTLEFT
                if (mouse.X >= formRect.Right - b)
                    return 11; // HTRIGHT
                if (mouse.Y <= formRect.Top + b)
                    return 12; // HTTOP
                if (mouse.Y >= formRect.Bottom - b)
                    return 15; // HTBOTTOM
                return 0;
            }

            /// <summary>
            /// Answers WM_NCHITTEST itself only when the cursor is in an edge band; any other
            /// message, or the inner area, falls through untouched.
            /// </summary>
            public bool PreFilterMessage(ref Message m)
            {
                switch (m.Msg)
                {
                    case 0x0084: // WM_NCHITTEST
                        {
                            // The hit codes are computed before the window state is checked, so
                            // the state test only decides whether to use them.
                            int result = HitEdge();
                            // Maximized and minimized windows must not offer resizing, so only the
                            // Normal state takes the edge code.
                            if (result != 0 && _owner.WindowState == FormWindowState.Normal) // Normal + edge hit = 可拉伸
                            {
                                // Windows reads the hit-test answer from Result, so the returned
                                // code makes it treat the spot as that border.
                                m.Result = (IntPtr)result; // 直接返回边框类型
                                return true;
                            }
                        }
                        break;
                }
                return false;
            }
        }

        /// <summary>
        /// Held for removal in the Deactivate handler and in Dispose, like _wheelFilter.
        /// </summary>
        private ResizeMessageFilter _resizeFilter;

        /// <summary>
        /// InitializeComponent must run before InitializeForm, because InitializeForm adds to
        /// _smartAuditContainer and SwitchModule styles the module buttons and may build the grid.
        /// </summary>
        public GcshFrmV2(IDocumentWorkspace workspace)
        {
            _workSpace = workspace;
            InitializeComponent();
            InitializeForm();
        }

        /// <summary>
        /// Creates the window on the first call and returns that same object on every later call.
        /// </summary>
        public static GcshFrmV2 GetInstance(IDocumentWorkspace workspace)
        {
            if (_form == null)
                _form = new GcshFrmV2(workspace);
            return _form;
        }

        private SmartAuditForm _smartAuditForm;
        private GcZjZbApp.AnalyzeReport.Forms.ZbCompareForm _zbCompareForm;

        /// <summary>
        /// Holds "gongcheng", "duibiao" or "zhibiao". SwitchModule sends any other value through
        /// the 工程 branch.
        /// </summary>
        private string _activeModule = "gongcheng";
        private Panel _moduleOverlay;
        private Label _moduleOverlayLabel;
        /// <summary>
        /// Cleared by HideModuleOverlay, which also hides _moduleOverlay.
        /// </summary>
        private volatile bool _moduleOverlaySpinning;
        /// <summary>
        /// Guards the one-time block in the zhibiao branch of SwitchModule.
        /// </summary>
        private bool _zhibiaoLoaded;
        private bool _duibiaoLoaded;

        // ---- 详细计价表结果区状态 ----
        private MetricCard[] _metricCards;
        /// <summary>
        /// A snapshot of each metric card's DrawingText, taken the first time UpdateMetricCards
        /// runs.
        /// </summary>
        private string[] _metricTitleOriginals;
        private List<Button> _tabButtons;

        /// <summary>
        /// Set to null when switching to 对标, which makes the 工程 branch of SwitchModule rebuild the
        /// grid through BuildDataTable.
        /// </summary>
        private GridControl _gridControl;
        private GridView _gridView;
        private RepositoryItemMemoEdit _resultMemoEdit;
        private object _doubleClickedRow;
        private bool _sidebarBuilt = false;  // 侧边栏是否已构建（延迟构建用）
        private int _sidebarGen = 0;         // 侧边栏构建代数

        private static readonly Font ItemFont = new Font("Microsoft YaHei", 10f, FontStyle.Regular);
        private static readonly Font ItemFontBold = new Font("Microsoft YaHei", 10f, FontStyle.Bold);
        private static readonly Font CountFont = new Font("Microsoft YaHei", 9.5f);
        /// <summary>
        /// Assigned in the static constructor, unlike the fonts above, which are set by their
        /// initializers.
        /// </summary>
        private static readonly Font BadgeFont;
        /// <summary>持久化所有树节点的展开/折叠状态</summary>
        private readonly HashSet<SmartAuditProjectCheckItem> _expandedRows = new HashSet<SmartAuditProjectCheckItem>();
        /// <summary>批量展开/收缩模式</summary>
        private bool _expandMode = false;
        /// <summary>当前显示列表中每行项的深度（0=顶层，1=第一层，2=第二层...）</summary>
        private readonly Dictionary<SmartAuditProjectCheckItem, int> _rowDepth = new Dictionary<SmartAuditProjectCheckItem, int>();
        /// <summary>当前显示列表中每行项的所属顶层父节点</summary>
        private readonly Dictionary<SmartAuditProjectCheckItem, SmartAuditProjectCheckItem> _rowMaster = new Dictionary<SmartAuditProjectCheckItem, SmartAuditProjectCheckItem>();

        // ---- 卡控 / 识别详情 弹窗状态 ----
        private DocCheckItem _kzData;   // 卡控
        /// <summary>
        /// StartCheck points this at the same DocCheckItem it stores in _docCheckItem.
        /// </summary>
        private DocCheckItem _shData;   // 识别详情

        // 量汇总帮助类
        private ClHzHelper ClHzHelper = null;

        // ---- 侧边栏导航状态 ----
        private string _activeFilter = "";
        private string _activeMetric = "";   // 指标卡片筛选

        // ---- 结果区列头排序状态（按视图 Key 存）----
        private readonly Dictionary<string, SortState> _sortStates = new Dictionary<string, SortState>();
        private string _hoverSortField;      // 当前悬浮的可排序列 FieldName
        // ---- 列头拖动记忆：按视图 Key 存列宽 ----
        private readonly Dictionary<string, Dictionary<string, int>> _columnWidths =
            new Dictionary<string, Dictionary<string, int>>();
        /// <summary>
        /// Set to "gongcheng" by BuildDataTable; used as the view key into _sortStates and
        /// _columnWidths.
        /// </summary>
        private string _currentGridViewKey;
        private bool _isShenheMode = false;
        /// <summary>
        /// Set by StartCheck together with _isShenheMode once a comparison has produced data.
        /// </summary>
        private bool _hasShData = false;
        // 侧边栏滚轮（全局消息过滤器）
        private Func<int, bool> _sidebarWheelScroll;
        // 侧边栏滚动复位
        private Action _sidebarScrollReset;
        // 检测完成后置 true，跳过重复绑定
        private bool _justFinishedCheck = false;
        // 侧边栏关键字搜索
        private string _sidebarFilter = "";
        // 排序触发重绘后滚回顶部
        private bool _sortScrollToTop = false;

        private readonly SidebarSel _selKz = new SidebarSel();
        private readonly SidebarSel _selSh = new SidebarSel();
        /// <summary>
        /// The number of non-Pass rows from the last StartCheck, shown in the completion text.
        /// </summary>
        private int _totalAnomalyCount;
        private int _spinnerAngle;

        // ---- 侧边栏多选 ----
        /// <summary>勾选框分类列表清单</summary>
        private readonly List<CustomCheckBox> _sidebarChecks = new List<CustomCheckBox>();
        /// <summary>当前 Tab 的分类 GroupBox 列表</summary>
        private readonly List<GroupBox> _checkGroups = new List<GroupBox>();
        /// <summary>分类标题徽章</summary>
        private readonly List<Panel> _groupBadges = new List<Panel>();
        /// <summary>每个分组对应的计数标签列表</summary>
        private readonly List<List<Panel>> _groupCountLabels = new List<List<Panel>>();
        /// <summary>每个分组的滚动容器（用于滚轮转发）</summary>
        private readonly List<Panel> _groupScrollPanels = new List<Panel>();
        /// <summary>
        /// Parallel to _groupWheelScrolls by index: TryGroupWheelScroll hit-tests viewport i and
        /// calls scroll function i.
        /// </summary>
        private readonly List<Panel> _groupViewports = new List<Panel>();
        /// <summary>
        /// Each function takes a wheel delta and reports whether its group scrolled.
        /// </summary>
        private readonly List<Func<int, bool>> _groupWheelScrolls = new List<Func<int, bool>>();


        /// <summary>
        /// Five category lists. PrepareCategories bundles them by category, and switching to 对标
        /// empties them in place.
        /// </summary>
        private List<CheckPlanGroup> _xmPlanGroups;   // 工程目录
        private List<CheckPlanGroup> _dePlanGroups;   // 定额
        private List<CheckPlanGroup> _clPlanGroups;   // 材料
        private List<CheckPlanGroup> _qfPlanGroups;   // 其他
        private List<CheckPlanGroup> _qtPlanGroups;   // 其他目录
        private List<CheckItemState> _xmCheckStates;  // 工程目录
        private List<CheckItemState> _deCheckStates;  // 定额
        private List<CheckItemState> _clCheckStates;  // 材料
        private List<CheckItemState> _qfCheckStates;  // 其他
        private List<CheckItemState> _qtCheckStates;  // 其他目录

        /// <summary>全局检测项无效结果反查表（检测项名 → XML detail）</summary>
        private Dictionary<string, string> _itemNameErrorDict;

        /// <summary>
        /// Public access to the lookup table from check-item name to its XML detail.
        /// </summary>
        public Dictionary<string, string> ItemNameErrorDict
        {
            get { return _itemNameErrorDict; }
            set { _itemNameErrorDict = value; }
        }
        /// <summary>检测完成后保存的 DocCheckItem</summary>
        private DocCheckItem _docCheckItem;
        /// <summary>
        /// 编辑面积保存后更新此字段
        /// </summary>
        public List<PriceDetectSettingsFrm.AreaItem> _areaItems;

        /// <summary>列头帮助图标字体</summary>
        private static readonly Font HeaderHelpFont = new Font("Microsoft YaHei", 7.5f, FontStyle.Bold);
        /// <summary>
        /// Help bubble for the column-header help icon.
        /// </summary>
        private HelpBubbleFrm _ckjHelp;

        private bool _isDragging;
        /// <summary>
        /// The point inside the title bar where the left button went down, in title-bar
        /// coordinates.
        /// </summary>
        private Point _dragOffset;

        // ============================================================
        //  窗体初始化
        // ============================================================
        private void InitializeForm()
        {
            // 窗体边缘缩放
            _resizeFilter = new ResizeMessageFilter(this);
            // Installed at construction so edge resizing works before the first Activated event.
            Application.AddMessageFilter(_resizeFilter);

            // 全局滚轮过滤
            _wheelFilter = new WheelMessageFilter(this);
            Application.AddMessageFilter(_wheelFilter);

            // Each filter is removed before it is added again, so repeated activation leaves
            // exactly one registration of each.
            Activated += (s, e) =>
            {
                Application.RemoveMessageFilter(_wheelFilter);
                Application.RemoveMessageFilter(_resizeFilter);
                Application.AddMessageFilter(_wheelFilter);
                Application.AddMessageFilter(_resizeFilter);
            };
            // While another window is active, the filters are removed so that window's wheel and
            // hit-test messages pass untouched.
            Deactivate += (s, e) =>
            {
                Application.RemoveMessageFilter(_wheelFilter);
                Application.RemoveMessageFilter(_resizeFilter);
            };

            // 合理性 page, and the 工程 page shown first
            _smartAuditForm = new SmartAuditForm();
            // The 合理性 page's form is created once here and lives inside _smartAuditContainer until
            // switching to 对标 disposes it.
            _smartAuditContainer.Controls.Add(_smartAuditForm);
            _smartAuditForm.Show();
            // _activeModule starts as "gongcheng", so the first switch takes the 工程 branch and
            // builds the result grid.
            SwitchModule(_activeModule);
        }

        // ============================================================
        //  工具方法
        // ============================================================

        /// <summary>递归为控件树启用双缓冲（SetStyle 不级联子控件）</summary>
        private static void EnableDoubleBufferingRecursive(Control c)
        {
            // DoubleBuffered is a protected property, so it is set through reflection with
            // NonPublic and Instance binding flags.
            typeof(Control).GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance
                ).SetValue(c, true, null);
            // Each child is handled in turn, so the setting reaches every nested control that
            // exists at call time.
            foreach (Control child in c.Controls)
                EnableDoubleBufferingRecursive(child);
        }

        /// <summary>创建圆角矩形 Region，用于窗体无边框圆角</summary>
        private static Region CreateRoundedRegion(Size size, int radius)
        {
            // Unlike GetRoundRect, radius is used as the arc's bounding size. For example, radius
            // 10 draws corners from 10×10 ellipses, which gives an effective corner radius of 5.
            var gp = new GraphicsPath();
            gp.AddArc(0, 0, radius, radius, 180, 90);
            gp.AddArc(size.Width - radius, 0, radius, radius, 270, 90);
            gp.AddArc(size.Width - radius, size.Height - radius, radius, radius, 0, 90);
            gp.AddArc(0, size.Height - radius, radius, radius, 90, 90);
            gp.CloseFigure();
            return new Region(gp);
        }

        // ============================================================
        //  标题栏拖拽
        // ============================================================
        private void TitleBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag; its offset is recorded in title-bar coordinates.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                _isDragging = true;
                _dragOffset = new Point(e.X, e.Y);
            }
        }

        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isDragging && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // The title bar moves with the form, so e stays relative to the grab point. For
                // example, grabbing at (100,10) and moving to (115,12) shifts the form by (15,2),
                // which keeps the grabbed spot under the cursor.
                Location = new Point(Left + e.X - _dragOffset.X, Top + e.Y - _dragOffset.Y);
            }
        }

        private void TitleBar_MouseUp(object sender, MouseEventArgs e)
        {
            // Any button release ends the drag.
            _isDragging = false;
        }

        // ============================================================
        //  模块切换
        // ============================================================
        private void SwitchModule(string module)
        {
            // Stored first because UpdateToolRowVisibility and the 工程 branch both read
            // _activeModule.
            _activeModule = module;

            // 模块按钮高亮
            SetModuleButtonActive(_btnGongCheng, module == "gongcheng");
            SetModuleButtonActive(_btnDuiBiao, module == "duibiao");
            SetModuleButtonActive(_btnZhiBiao, module == "zhibiao");

            // 仅工程模块显示底部工具行
            UpdateToolRowVisibility();

            // Both the 工程 and 对标 pages undock the hosting containers and hide the module overlay
            // before their own work.
            if(module != "zhibiao")
            {
                if(_smartAuditContainer != null)
                    _smartAuditContainer.Dock = DockStyle.None;
                if(_benchmarkContainer != null)
                    _benchmarkContainer.Dock = DockStyle.None;
                HideModuleOverlay();
            }

            if(module == "zhibiao")
            {
                try
                {
                    // ActiveInstance is reached statically here, and the 合理性 page marks it as not
                    // the 工程 page.
                    SmartAuditForm.ActiveInstance.IsGongcheng = false;

                    // 已有视图则复用，并按当前有无检测项目显示空态/首次提示
                    GcshFrmV2 root = ControlHelper.GetParentForm<GcshFrmV2>(_workSpace as Control);
                    if(SmartAuditForm.ActiveInstance._v2Container != null)
                    {
                        SmartAuditForm.ActiveInstance._v2Container.Visible = true;
                        var sa = root?._smartAuditForm;
                        if(sa != null)
                        {
                            // An empty row list shows the empty-state card; otherwise the check
                            // reminder is shown if one exists.
                            if(sa._filter.Rows.Count == 0)
                                sa._emptyState.Visible = true;
                            else if(sa._filter.ActiveCheckReminder != null)
                                sa._filter.ActiveCheckReminder.Visible = true;
                        }
                    }
                    SmartAuditForm.ActiveInstance._openWorkBook();

                    // 首次加载时补做侧边栏刷新（只跑一次）
                    if(!_zhibiaoLoaded && root != null)
                    {
                        // 有文件时，重新提交文件改变检查，使检测按钮高亮
                        if(!string.IsNullOrEmpty(CommonUtilQDJWB.Path)
                            && File.Exists(CommonUtilQDJWB.Path)
                            && CommonUtilQDJWB.IsSupportedWorkbookExtension(CommonUtilQDJWB.Path))
                        {
                            CommonUtilQDJWB.IsModify = true;
                            Timers.Time_ShowLight.Enabled = true;
                        }
                        // 空数据库时显示空态引导卡片；有数据时显示首次检测引导卡片
                        var sa = root._smartAuditForm;
                        if(sa != null)
                        {
                            // Unlike the reuse branch above, this also treats a missing _filter as
                            // empty.
                            if(sa._filter == null || sa._filter.Rows.Count == 0)
                                sa._emptyState.Visible = true;
                            else if(sa._filter.ActiveCheckReminder != null)
                                sa._filter.ActiveCheckReminder.Visible = true;
                        }
                    }
                    // This is set even when root was null, so from then on the first-load block is
                    // always skipped.
                    _zhibiaoLoaded = true;
                }
                catch(Exception ex)
                {
                    // Errors during the switch are logged with this code and not rethrown, so the
                    // page stays on whatever state was reached.
                    ErrorHandler.Handle(ex, new RaldaZa.QD2013.Services.Logs.ErrorContext(
                        module: "GcshFrmV2",
                        operation: "SwitchToZhibiao",
                        errorCode: "GC-0413"));

                }
            }
            else if(module == "duibiao")
            {
                try
                {
                    SmartAuditForm.ActiveInstance.IsGongcheng = false;

                    // 释放检测方案集合与结果区，防止长会话内存累积
                    GcshFrmV2 root = ControlHelper.GetParentForm<GcshFrmV2>(_workSpace as Control);
                    if(root != null)
                    {
                        // The lists are emptied in place, not set to null, so PrepareCategories
                        // later bundles empty lists.
                        if(root._xmPlanGroups != null)     root._xmPlanGroups.Clear();
                        if(root._dePlanGroups != null)     root._dePlanGroups.Clear();
                        if(root._clPlanGroups != null)     root._clPlanGroups.Clear();
                        if(root._qfPlanGroups != null)     root._qfPlanGroups.Clear();
                        if(root._qtPlanGroups != null)   root._qtPlanGroups.Clear();
                        if(root._xmCheckStates != null) root._xmCheckStates.Clear();
                        if(root._deCheckStates != null) root._deCheckStates.Clear();
                        if(root._clCheckStates != null) root._clCheckStates.Clear();
                        if(root._qfCheckStates != null)     root._qfCheckStates.Clear();
                        if(root._qtCheckStates != null)  root._qtCheckStates.Clear();

                        // Disposing the view and setting the control field to null makes
                        // BuildDataTable create a new grid on the next 工程 visit.
                        if(root._gridControl != null)
                        {
                            root._gridView.Dispose();
                            root._gridControl = null;
                        }

                        // Clears the rows StartCheck copied into the shared store.
                        ScanResultBookManager.UserProject.Clear();

                        // Replaced with a new empty list instead of being cleared, so any holder
                        // of the old list keeps its items.
                        FileResultBook._sidebarItems = new List<SmartAuditProjectCheckItem>();
                    }
                    // 强制垃圾回收释放大集合
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    // 释放旧的对标窗体及其容器内控件
                    if(root != null && root._benchmarkContainer != null)
                    {
                        // A snapshot array is needed because disposing a child removes it from
                        // Controls while the loop is still enumerating.
                        foreach(Control child in root._benchmarkContainer.Controls.OfType<Control>().ToArray())
                        {
                            // A failure to dispose one child is ignored so the rest are still
                            // released.
                            try { child.Dispose(); } catch { }
                        }
                        // The old comparison form is closed and dropped, so GetDuiBiao creates a
                        // new one over the current document.
                        if(root._zbCompareForm != null && !root._zbCompareForm.IsDisposed)
                        {
                            try { root._zbCompareForm.Close(); } catch { }
                            root._zbCompareForm = null;
                        }
                    }

                    // 刷新项目树
                    if(SmartAuditForm.ActiveInstance != null)
                        SmartAuditForm.ActiveInstance._filter.Bind();
                    // 释放旧的智标控件
                    if(_smartAuditContainer != null)
                    {
                        // Disposing these children releases the 合理性 form; _smartAuditForm is set
                        // to null to match.
                        foreach(Control child in _smartAuditContainer.Controls.OfType<Control>().ToArray())
                        {
                            try { child.Dispose(); } catch { }
                        }
                        _smartAuditForm = null;
                        _zbCompareForm = null;
                        // 拉起对标窗体
                        if(root != null)
                            root.GetDuiBiao(false);
                    }
                    _duibiaoLoaded = true;
                }
                catch(Exception ex)
                {
                    ErrorHandler.Handle(ex, new RaldaZa.QD2013.Services.Logs.ErrorContext(
                        module: "GcshFrmV2",
                        operation: "SwitchToDuibao",
                        errorCode: "GC-0526"));
                }
            }
            else
            {
                try
                {
                    SmartAuditForm.ActiveInstance.IsGongcheng = true;
                    // 表格被释放后重建
                    if(_activeModule == "gongcheng" && (_gridView == null || _gridControl == null || _gridControl.MainView == null))
                    {
                        BuildDataTable(_mpLayout);
                    }
                    // 空数据库时显示空态引导卡片
                    if(_smartAuditForm != null
                        && (_smartAuditForm._filter == null || _smartAuditForm._filter.Rows.Count == 0)
                        && SmartAuditForm.ActiveInstance._v2Container != null)
                    {
                        _smartAuditForm._emptyState.Visible = true;
                    }
                }
                catch(Exception ex)
                {
                    ErrorHandler.Handle(ex, new RaldaZa.QD2013.Services.Logs.ErrorContext(
                        module: "GcshFrmV2",
                        operation: "SwitchToGongcheng",
                        errorCode: "GC-0490"));

                }
            }
        }

        /// <summary>
        /// 按给定半径创建圆角矩形路径。
        /// </summary>
        private static GraphicsPath GetRoundRect(Rectangle rect, int radius)
        {
            // The radius is clamped to half the shorter side. For a 40×20 rect with radius 15, r
            // becomes 10 and the arcs are 20×20, so the short ends become full semicircles.
            int r = Math.Min(radius, Math.Min(rect.Width, rect.Height) / 2);
            var path = new GraphicsPath();
            path.AddArc(rect.X, rect.Y, r * 2, r * 2, 180, 90);
            path.AddArc(rect.Right - r * 2, rect.Y, r * 2, r * 2, 270, 90);
            path.AddArc(rect.Right - r * 2, rect.Bottom - r * 2, r * 2, r * 2, 0, 90);
            path.AddArc(rect.X, rect.Bottom - r * 2, r * 2, r * 2, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// 生成上半部分圆角路径（底部平直，无底部弧线）
        /// </summary>
        private static GraphicsPath TopRoundedRect(Rectangle rect, int radius)
        {
            // The same clamp as GetRoundRect; only the two top corners are rounded.
            int r = Math.Min(radius, Math.Min(rect.Width, rect.Height) / 2);
            GraphicsPath path = new GraphicsPath();
            path.AddArc(rect.X, rect.Y, r * 2, r * 2, 180, 90); // 左上圆角
            path.AddLine(rect.X + r, rect.Y, rect.Right - r, rect.Y); // 上边直线
            path.AddArc(rect.Right - r * 2, rect.Y, r * 2, r * 2, 270, 90); // 右上圆角
            path.AddLine(rect.Right, rect.Y + r, rect.Right, rect.Bottom); // 右边直线
            path.AddLine(rect.Right, rect.Bottom, rect.X, rect.Bottom); // 底边直线
            path.AddLine(rect.X, rect.Bottom, rect.X, rect.Y + r); // 左边直线
            path.CloseFigure();
            return path;
        }

        /// <summary>生成下半部分圆角路径（顶部平直，无顶部弧线）</summary>
        private static GraphicsPath BottomRoundedRect(Rectangle rect, int radius)
        {
            // The same clamp; only the two bottom corners are rounded.
            int r = Math.Min(radius, Math.Min(rect.Width, rect.Height) / 2);
            GraphicsPath path = new GraphicsPath();
            path.AddLine(rect.X, rect.Y, rect.Right, rect.Y); // 顶边直线
            path.AddLine(rect.Right, rect.Y, rect.Right, rect.Bottom - r); // 右边直线
            path.AddArc(rect.Right - r * 2, rect.Bottom - r * 2, r * 2, r * 2, 0, 90); // 右下圆角
            path.AddLine(rect.Right - r, rect.Bottom, rect.X + r, rect.Bottom); // 底边直线
            path.AddArc(rect.X, rect.Bottom - r * 2, r * 2, r * 2, 90, 90); // 左下圆角
            path.AddLine(rect.X, rect.Bottom - r, rect.X, rect.Y); // 左边直线
            path.CloseFigure();
            return path;
        }

        /// <summary>圆角矩形路径（旧签名兼容）</summary>
        private static GraphicsPath RoundedRect(Rectangle rect, int radius)
        {
            // Delegates to GetRoundRect, so radius is a true corner radius here.
            return GetRoundRect(rect, radius);
        }

        // ============================================================
        //  准备类型分组数据
        // ============================================================
        private List<CategoryItem> PrepareCategories()
        {
            // Five categories in fixed order, each tied to its plan and state lists. Setting
            // States replaces the CategoryItem default list, so a category gets null there until
            // its field is assigned.
            var cats = new List<CategoryItem>()
            {
                new CategoryItem { Title = "工程目录",  PlanGroups = _xmPlanGroups,  States = _xmCheckStates,  Color = Color.FromArgb(200, 83, 31) },
                new CategoryItem { Title = "定额",      PlanGroups = _dePlanGroups,  States = _deCheckStates,  Color = QTBlue },
                new CategoryItem { Title = "材料",      PlanGroups = _clPlanGroups,  States = _clCheckStates,  Color = Red },
                new CategoryItem { Title = "其他",         PlanGroups = _qfPlanGroups,  States = _qfCheckStates,  Color = Orange },
                new CategoryItem { Title = "其他目录", PlanGroups = _qtPlanGroups,  States = _qtCheckStates,  Color = Purple }
            };
            return cats;
        }

        // ============================================================
        //  窗体自绘控制点击事件（无边框窗体）
        // ============================================================
        private void BrandLabel_Paint(object sender, PaintEventArgs e)
        {
            // _brandLabel's Text is empty, so this painted string is all that shows; the
            // rectangle's left offset of 8 matches the label's left padding.
            string brand = "Lumen·" + Application.ProductName;
            // A new font, brush and format are created on every paint and disposed when it ends.
            using(var brandFont = new Font("Segoe UI", 14.5f))
            using(var textBrush = new SolidBrush(SmartAuditUiConstants.BrandBlue))
            using(var sf = new StringFormat { LineAlignment = StringAlignment.Center })
                e.Graphics.DrawString(brand, brandFont, textBrush,
                    new RectangleF(8, 0, _brandLabel.Width - 6, _brandLabel.Height), sf);
        }

        private void BtnMinimize_Click(object sender, EventArgs e) => WindowState = FormWindowState.Minimized;

        /// <summary>
        /// Toggles between maximized and normal. The background colours are changed only on the way
        /// to maximized, and restoring leaves them as they are.
        /// </summary>
        private void BtnMaximize_Click(object sender, EventArgs e)
        {
            if(WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
            }
            else
            {
                WindowState = FormWindowState.Maximized;
                _titleBar.BackColor = SmartAuditUiConstants.ContentPanelBg;
                BackColor = SmartAuditUiConstants.ContentPanelBg;
                _mainPanel.BackColor = SmartAuditUiConstants.ContentPanelBg;
            }
        }

        private void BtnClose_Click(object sender, EventArgs e) => Close();

        private void TitleBar_Resize(object sender, EventArgs e)
        {
            if(_brandLabel == null || _btnMinimize == null || _btnMaximize == null || _btnClose == null) return;
        }

        private void ModuleBar_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1-pixel divider at y = 39, the bottom pixel row of the module bar's 40-pixel
            // layout row.
            using(var pen = new Pen(Line))
                e.Graphics.DrawLine(pen, 0, 39, _moduleBar.Width, 39);
        }

        private void BtnZhiBiao_Click(object sender, System.EventArgs e)
            => SwitchModule("zhibiao");

        private void BtnGongCheng_Click(object sender, System.EventArgs e)
            => SwitchModule("gongcheng");

        private void BtnDuiBiao_Click(object sender, System.EventArgs e)
            => SwitchModule("duibiao");

        // ============================================================
        //  汇总条
        // ============================================================
        private void SummaryBar_Paint(object sender, PaintEventArgs e)
        {
            // A divider along the summary bar's bottom pixel row, at Height - 1.
            using(var pen = new Pen(Line))
                e.Graphics.DrawLine(pen, 0, _summaryBar.Height - 1, _summaryBar.Width, _summaryBar.Height - 1);
        }

        private void CheckActionGroup_Paint(object sender, PaintEventArgs e)
        {
            // The object returned by Render is disposed as soon as the using block ends; the block
            // does nothing else.
            using(var rd2 = TemplatePopupGrid.Render(_checkActionGroup, Color.FromArgb(238, 240, 242),
                SmartAuditUiConstants.LineSoft, Color.White, Color.White))
            { }
        }

        /// <summary>
        /// Every sidebar check box is ticked, then the title count is refreshed to match. With no
        /// check boxes, nothing changes and the title shows 0/0.
        /// </summary>
        private void BtnSelectAll_Click(object sender, EventArgs e)
        {
            _sidebarChecks.ForEach(c => c.Checked = true);
            UpdateSidebarCounts();
        }

        private void BtnClearAll_Click(object sender, EventArgs e)
        {
            _sidebarChecks.ForEach(c => c.Checked = false);
            UpdateSidebarCounts();
        }

        /// <summary>
        /// Each check box is flipped individually, so for example 3 ticked out of 8 becomes 5
        /// ticked.
        /// </summary>
        private void BtnInvert_Click(object sender, EventArgs e)
        {
            _sidebarChecks.ForEach(c => c.Checked = !c.Checked);
            UpdateSidebarCounts();
        }

        // ============================================================
        //  开始检测按钮
        // ============================================================
        private void BtnStartCheck_Click(object sender, EventArgs e)
        {
            // A click on the disabled button does nothing.
            if(_btnStartCheck.IsDisabled) return;

            StartCheck();
        }

        private string CalcRateText(SmartAuditProjectCheckItem child)
        {
            // A null QtyDiff counts as 0; the value is rounded to two places, so 3.456 becomes
            // "3.46".
            return Math.Round(child.QtyDiff ?? 0, 2).ToString();
        }

        #region 生成的代码

        /// <summary>
        /// The message filters are static application state, so they must be removed here or they
        /// would keep calling into the disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Application.RemoveMessageFilter(_wheelFilter);
                Application.RemoveMessageFilter(_resizeFilter);
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel _mainLayout;
        private System.Windows.Forms.Panel _titleBar;
        private System.Windows.Forms.Label _brandLabel;
        private System.Windows.Forms.Button _btnMinimize;
        private System.Windows.Forms.Button _btnMaximize;
        private System.Windows.Forms.Button _btnClose;
        private System.Windows.Forms.Panel _moduleBar;
        private System.Windows.Forms.Button _btnZhiBiao;
        private System.Windows.Forms.Button _btnGongCheng;
        private System.Windows.Forms.Button _btnDuiBiao;
        private System.Windows.Forms.Panel _summaryBar;
        private MetricCard _metricCard1;
        private MetricCard _metricCard2;
        private MetricCard _metricCard3;
        private MetricCard _metricCard4;
        private MetricCard _metricCard5;
        private System.Windows.Forms.Panel _checkActionGroup;
        private System.Windows.Forms.Label _lblScheme;
        private System.Windows.Forms.ComboBox _schemeCombo;
        private FilledRoundButton _btnStartCheck;
        private FilledRoundButton _btnFix;
        private System.Windows.Forms.Panel _workspace;
        private System.Windows.Forms.TableLayoutPanel _workspaceLayout;
        private System.Windows.Forms.Panel _sidebar;
        private System.Windows.Forms.Panel _sidebarInner;
        private System.Windows.Forms.Panel _sidebarHeader;
        private System.Windows.Forms.Label _sidebarIcon;
        private System.Windows.Forms.Label _sidebarTitle;
        private System.Windows.Forms.Button _btnSelectAll;
        private System.Windows.Forms.Button _btnClearAll;
        private System.Windows.Forms.Button _btnInvert;
        private System.Windows.Forms.Panel _filterPanel;
        private System.Windows.Forms.Panel _filterContentPanel;
        private ThinScrollBar _vBar;
        private System.Windows.Forms.Panel _smartAuditContainer;
        private System.Windows.Forms.Panel _benchmarkContainer;
        private System.Windows.Forms.Panel _loadingOverlay;
        private System.Windows.Forms.Label _loadingText;
        private System.Windows.Forms.Panel _mainPanel;
        private System.Windows.Forms.TableLayoutPanel _mpLayout;
        private System.Windows.Forms.Panel _statusBar;
        private System.Windows.Forms.Label _lblProgressText;
        private System.Windows.Forms.ProgressBar _progressBar;
        private System.Windows.Forms.Label _lblProgressPct;

        // ============================================================
        //  窗体初始化
        // ============================================================
        private void InitializeComponent()
        {
            _mainLayout = new System.Windows.Forms.TableLayoutPanel();
            _moduleBar = new System.Windows.Forms.Panel();
            _btnZhiBiao = new Button();
            _btnGongCheng = new Button();
            _btnDuiBiao = new Button();
            _summaryBar = new System.Windows.Forms.Panel();
            _metricCard1 = new MetricCard();
            _metricCard2 = new MetricCard();
            _metricCard3 = new MetricCard();
            _metricCard4 = new MetricCard();
            _metricCard5 = new MetricCard();
            _checkActionGroup = new System.Windows.Forms.Panel();
            _lblScheme = new Label();
            _schemeCombo = new ComboBox();
            _btnStartCheck = new FilledRoundButton();
            _btnFix = new FilledRoundButton();
            _workspace = new System.Windows.Forms.Panel();
            _workspaceLayout = new TableLayoutPanel();
            _sidebar = new System.Windows.Forms.Panel();
            _sidebarInner = new Panel();
            _sidebarHeader = new Panel();
            _sidebarIcon = new Label();
            _sidebarTitle = new Label();
            _btnSelectAll = new Button();
            _btnClearAll = new Button();
            _btnInvert = new Button();
            _filterPanel = new System.Windows.Forms.Panel();
            _filterContentPanel = new System.Windows.Forms.Panel();
            _vBar = new ThinScrollBar();
            _smartAuditContainer = new System.Windows.Forms.Panel();
            _benchmarkContainer = new System.Windows.Forms.Panel();
            _loadingOverlay = new System.Windows.Forms.Panel();
            _loadingText = new Label();
            _mainPanel = new System.Windows.Forms.Panel();
            _mpLayout = new System.Windows.Forms.TableLayoutPanel();
            _statusBar = new System.Windows.Forms.Panel();
            _lblProgressText = new Label();
            _progressBar = new System.Windows.Forms.ProgressBar();
            _lblProgressPct = new Label();
            _titleBar = new System.Windows.Forms.Panel();
            _brandLabel = new Label();
            _btnMinimize = new Button();
            _btnMaximize = new Button();
            _btnClose = new Button();

            _statusBar.SuspendLayout();
            SuspendLayout();

            _mainLayout.Size = new System.Drawing.Size(825, 650);
            _mainLayout.ColumnCount = 0;
            _mainLayout.RowCount = 2;
            _mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            _mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 96F));
            _mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            _mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            _mainLayout.Padding = new System.Windows.Forms.Padding(2);
            _mainLayout.BackColor = System.Drawing.Color.Transparent;

            // ============================================================
            //  标题栏
            // ============================================================
            _titleBar.Dock = System.Windows.Forms.DockStyle.Fill;
            _titleBar.MouseDown += TitleBar_MouseDown;
            _titleBar.MouseMove += TitleBar_MouseMove;
            _titleBar.MouseUp += TitleBar_MouseUp;
            _titleBar.Resize += TitleBar_Resize;

            _brandLabel.Name = "_brandLabel";
            _brandLabel.Text = "";
            _brandLabel.Dock = System.Windows.Forms.DockStyle.Left;
            _brandLabel.Width = 262;
            _brandLabel.ForeColor = System.Drawing.Color.FromArgb(40, 80, 200);
            _brandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            _brandLabel.BackColor = System.Drawing.Color.Transparent;
            _brandLabel.Padding = new System.Windows.Forms.Padding(8, 0, 6, 0);
            _brandLabel.Paint += BrandLabel_Paint;

            _btnMinimize.Name = "_btnMinimize";
            _btnMinimize.Text = "─";
            _btnMinimize.Size = new System.Drawing.Size(46, 35);
            _btnMinimize.Dock = System.Windows.Forms.DockStyle.Left;
            _btnMinimize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _btnMinimize.FlatAppearance.BorderSize = 1;
            _btnMinimize.BackColor = System.Drawing.Color.Gainsboro;
            _btnMinimize.ForeColor = System.Drawing.Color.Transparent;
            _btnMinimize.Cursor = System.Windows.Forms.Cursors.Hand;
            _btnMinimize.Paint += BtnMinimize_Paint;
            _btnMinimize.Click += BtnMinimize_Click;

            _btnMaximize.Name = "_btnMaximize";
            _btnMaximize.Text = "□";
            _btnMaximize.Size = new System.Drawing.Size(46, 35);
            _btnMaximize.Dock = System.Windows.Forms.DockStyle.Left;
            _btnMaximize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _btnMaximize.FlatAppearance.BorderSize = 1;
            _btnMaximize.BackColor = System.Drawing.Color.Gainsboro;
            _btnMaximize.ForeColor = System.Drawing.Color.Transparent;
            _btnMaximize.Cursor = System.Windows.Forms.Cursors.Hand;
            _btnMaximize.Paint += BtnMaximize_Paint;
            _btnMaximize.Click += BtnMaximize_Click;

            _btnClose.Name = "_btnClose";
            _btnClose.Text = "×";
            _btnClose.Size = new System.Drawing.Size(46, 35);
            _btnClose.Dock = System.Windows.Forms.DockStyle.Left;
            _btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _btnClose.FlatAppearance.BorderSize = 9;
            _btnClose.BackColor = System.Drawing.Color.Gainsboro;
            _btnClose.ForeColor = System.Drawing.Color.Transparent;
            _btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            _btnClose.Paint += BtnClose_Paint;
            _btnClose.Click += BtnClose_Click;

            // ============================================================
            //  模块导航
            // ============================================================
            _moduleBar.Dock = System.Windows.Forms.DockStyle.Fill;
            _btnZhiBiao.Text = "合理性";
            _btnZhiBiao.Font = new System.Drawing.Font("Microsoft YaHei", 10f);
            _btnZhiBiao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _btnZhiBiao.FlatAppearance.BorderSize = 0;
            _btnZhiBiao.BackColor = System.Drawing.Color.White;
            _btnZhiBiao.Dock = System.Windows.Forms.DockStyle.Left;
            _btnZhiBiao.Size = new System.Drawing.Size(376, 36);
            _btnZhiBiao.Cursor = System.Windows.Forms.Cursors.Hand;
            _btnZhiBiao.Click += BtnZhiBiao_Click;

            _btnGongCheng.Text = "合理性";
            _btnGongCheng.Font = new System.Drawing.Font("Microsoft YaHei", 16f);
            _btnGongCheng.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _btnGongCheng.FlatAppearance.BorderSize = 0;
            _btnGongCheng.BackColor = System.Drawing.Color.White;
            _btnGongCheng.ForeColor = System.Drawing.Color.Silver;
            _btnGongCheng.Dock = System.Windows.Forms.DockStyle.Left;
            _btnGongCheng.Size = new System.Drawing.Size(115, 36);
            _btnGongCheng.Cursor = System.Windows.Forms.Cursors.Hand;
            _btnGongCheng.Click += BtnGongCheng_Click;

            _btnDuiBiao.Text = "  法然(contends)A";
            _btnDuiBiao.Font = new System.Drawing.Font("Microsoft YaHei", 12f);
            _btnDuiBiao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _btnDuiBiao.FlatAppearance.BorderSize = 2;
            _btnDuiBiao.BackColor = System.Drawing.Color.White;
            _btnDuiBiao.Dock = System.Windows.Forms.DockStyle.Left;
            _btnDuiBiao.Size = new System.Drawing.Size(376, 26);
            _btnDuiBiao.Cursor = System.Windows.Forms.Cursors.Hand;
            _btnDuiBiao.Click += BtnDuiBiao_Click;

            // ============================================================
            //  汇总卡片
            // ============================================================
            _summaryBar.Dock = System.Windows.Forms.DockStyle.Fill;
            _summaryBar.Name = "summaryBar";

            _metricCard1.DrawingText = "华北能源裂区块";
            _metricCard1.DrawingAccentColor = System.Drawing.Color.FromArgb(0, 126, 146, 0);
            _metricCard1.Location = new System.Drawing.Point(31, 13);
            _metricCard1.Size = new System.Drawing.Size(275, 68);
            _metricCard1.Cursor = System.Windows.Forms.Cursors.Hand;
            _metricCard1.Name = "metricCard1";

            _metricCard2.DrawingText = "在一量汇总表下，查怨量";
            _metricCard2.DrawingAccentColor = System.Drawing.Color.FromArgb(0, 102, 48, 165);
            _metricCard2.Location = new System.Drawing.Point(305, 13);
            _metricCard2.Size = new System.Drawing.Size(275, 68);
            _metricCard2.Cursor = System.Windows.Forms.Cursors.Hand;
            _metricCard2.Name = "metricCard2";

            _metricCard3.DrawingText = "寺八匹类维色规则";
            _metricCard3.DrawingAccentColor = System.Drawing.Color.FromArgb(5, 34, 218, 193);
            _metricCard3.Location = new System.Drawing.Point(579, 13);
            _metricCard3.Size = new System.Drawing.Size(175, 69);
            _metricCard3.Cursor = System.Windows.Forms.Cursors.Hand;
            _metricCard3.Name = "metricCard3";

            _metricCard4.DrawingText = "材料";
            _metricCard4.DrawingAccentColor = Red;
            _metricCard4.Location = new System.Drawing.Point(953, 263);
            _metricCard4.Size = new System.Drawing.Size(136, 58);
            _metricCard4.Cursor = System.Windows.Forms.Cursors.Hand;
            _metricCard4.Name = "metricCard4";

            _metricCard5.DrawingText = "图行业规则";
            _metricCard5.DrawingAccentColor = System.Drawing.Color.FromArgb(4, 199, 146, 1);
            _metricCard5.Location = new System.Drawing.Point(818, 93);
            _metricCard5.Size = new System.Drawing.Size(150, 68);
            _metricCard5.Cursor = System.Windows.Forms.Cursors.Hand;
            _metricCard5.Name = "metricCard5";

            // ============================================================
            //  检测操作区
            // ============================================================
            _checkActionGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            _checkActionGroup.Padding = new System.Windows.Forms.Padding(18, 4, 12, 4);
            _checkActionGroup.BackColor = System.Drawing.Color.Transparent;
            _checkActionGroup.Name = "checkActionGroup";

            _lblScheme.Text = "监督方案";
            _lblScheme.Font = new System.Drawing.Font("Microsoft YaHei", 9f);
            _lblScheme.Dock = System.Windows.Forms.DockStyle.Left;
            _lblScheme.Width = 58;
            _lblScheme.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            _lblScheme.BackColor = System.Drawing.Color.Transparent;

            _schemeCombo.Dock = System.Windows.Forms.DockStyle.Left;
            _schemeCombo.SelectedIndexChanged += SchemeCombo_SelectedIndexChanged;

            _btnStartCheck.Text = "检查开始 >";
            _btnStartCheck.Font = new System.Drawing.Font("Microsoft YaHei", 10f);
            _btnStartCheck.Size = new System.Drawing.Size(34, 22);
            _btnStartCheck.Margin = new System.Windows.Forms.Padding(0, 3, 8, 2);
            _btnStartCheck.BaseColor = System.Drawing.Color.FromArgb(30, 68, 216);
            _btnStartCheck.HoverColor = System.Drawing.Color.FromArgb(46, 80, 222);
            _btnStartCheck.PressedColor = System.Drawing.Color.FromArgb(9, 62, 205);
            _btnStartCheck.Cursor = System.Windows.Forms.Cursors.Hand;
            _btnStartCheck.Click += BtnStartCheck_Click;

            _btnFix.Text = "找问题";
            _btnFix.Font = new System.Drawing.Font("Microsoft YaHei", 10f);
            _btnFix.Size = new System.Drawing.Size(74, 33);
            _btnFix.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            _btnFix.BaseColor = System.Drawing.Color.FromArgb(188, 190, 222);
            _btnFix.HoverColor = System.Drawing.Color.FromArgb(137, 242, 68);
            _btnFix.PressedColor = System.Drawing.Color.FromArgb(161, 246, 80);
            _btnFix.Cursor = System.Windows.Forms.Cursors.Hand;
            _btnFix.Click += _btnFix_Click;

            // ============================================================
            //  工作区与侧边栏
            // ============================================================
            _workspaceLayout.ColumnCount = 2;
            _workspaceLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 324F));
            _workspaceLayout.Dock = System.Windows.Forms.DockStyle.Fill;

            _sidebarInner.Dock = System.Windows.Forms.DockStyle.Fill;

            _sidebarHeader.Width = 279;
            _sidebarHeader.Height = 249;
            _sidebarHeader.Dock = System.Windows.Forms.DockStyle.Top;
            _sidebarHeader.Padding = new System.Windows.Forms.Padding(2);
            _sidebarHeader.BackColor = System.Drawing.Color.Transparent;

            _sidebarIcon.Text = "✅";
            _sidebarIcon.Font = new System.Drawing.Font("Segoe UI Symbol", 9f);
            _sidebarIcon.Width = 25;
            _sidebarIcon.Height = 32;
            _sidebarIcon.Dock = System.Windows.Forms.DockStyle.Left;

            _sidebarTitle.Text = "检查是否通过";
            _sidebarTitle.Font = new System.Drawing.Font("Arial", 10.5f);
            _sidebarTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            _sidebarTitle.Dock = System.Windows.Forms.DockStyle.Left;

            // 全选 / 取消 / 反选
            _btnSelectAll.Width = 208;
            _btnSelectAll.Height = 28;
            _btnSelectAll.Dock = System.Windows.Forms.DockStyle.Left;
            _btnSelectAll.Dock = System.Windows.Forms.DockStyle.Left;
            _btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _btnSelectAll.FlatAppearance.BorderSize = 6;
            _btnSelectAll.BackColor = System.Drawing.Color.White;
            _btnSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            _btnSelectAll.Click += BtnSelectAll_Click;

            _btnClearAll.Text = "所有工程量按钮";
            _btnClearAll.Width = 241;
            _btnClearAll.Height = 29;
            _btnClearAll.Dock = System.Windows.Forms.DockStyle.Left;
            _btnClearAll.Dock = System.Windows.Forms.DockStyle.Left;
            _btnClearAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _btnClearAll.FlatAppearance.BorderSize = 0;
            _btnClearAll.BackColor = System.Drawing.Color.White;
            _btnClearAll.Cursor = System.Windows.Forms.Cursors.Hand;
            _btnClearAll.Click += BtnClearAll_Click;

            _btnInvert.Height = 27;
            _btnInvert.Dock = System.Windows.Forms.DockStyle.Left;
            _btnInvert.Dock = System.Windows.Forms.DockStyle.Left;
            _btnInvert.Width = 61;
            _btnInvert.FlatAppearance.BorderSize = 2;
            _btnInvert.BackColor = System.Drawing.Color.White;
            _btnInvert.Cursor = System.Windows.Forms.Cursors.Hand;
            _btnInvert.Click += BtnInvert_Click;

            _filterPanel.Width = 284;
            _filterPanel.Height = 38;
            _filterPanel.Padding = new System.Windows.Forms.Padding(2, 3, 3, 2);
            _filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            _filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            _filterPanel.Dock = System.Windows.Forms.DockStyle.Left;
            _filterPanel.BackColor = System.Drawing.Color.Transparent;

            _filterContentPanel.Width = 215;
            _filterContentPanel.Width = 205;
            _filterContentPanel.Height = 42;
            _filterContentPanel.Dock = System.Windows.Forms.DockStyle.Top;
            _filterContentPanel.Dock = System.Windows.Forms.DockStyle.Top;
            _filterContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;

            _vBar.Width = 8;
            _vBar.Dock = System.Windows.Forms.DockStyle.Right;
            _vBar.Visible = false;
            _vBar.Dock = System.Windows.Forms.DockStyle.Right;
            _vBar.Visible = false;
            _vBar.Dock = System.Windows.Forms.DockStyle.Right;
            _vBar.Dock = System.Windows.Forms.DockStyle.Right;

            _smartAuditContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            _smartAuditContainer.Visible = true;
            _smartAuditContainer.Dock = System.Windows.Forms.DockStyle.Fill;

            _loadingOverlay.Dock = System.Windows.Forms.DockStyle.Fill;
            _loadingOverlay.Dock = System.Windows.Forms.DockStyle.Fill;
            _loadingOverlay.Visible = false;
            _loadingOverlay.Dock = System.Windows.Forms.DockStyle.Fill;
            _loadingOverlay.Dock = System.Windows.Forms.DockStyle.Fill;

            _loadingText.Text = "正在进行设计稿深度检测…";
            _loadingText.Font = new System.Drawing.Font("Microsoft YaHei", 15f, System.Drawing.FontStyle.Regular);
            _loadingText.Dock = System.Windows.Forms.DockStyle.Fill;
            _loadingText.Dock = System.Windows.Forms.DockStyle.Fill;
            _loadingText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            _loadingText.Dock = System.Windows.Forms.DockStyle.Fill;
            _loadingText.Dock = System.Windows.Forms.DockStyle.Fill;

            // ============================================================
            //  结果区与状态栏
            // ============================================================
            _mainPanel.Location = new System.Drawing.Point(125, 83);
            _mainPanel.Size = new System.Drawing.Size(825, 543);
            _mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _mainPanel.Dock = System.Windows.Forms.DockStyle.Top;

            _statusBar.BackColor = System.Drawing.Color.Transparent;
            _statusBar.Height = 93;
            _statusBar.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _statusBar.BackColor = System.Drawing.Color.Transparent;
            _statusBar.Height = 22;

            _lblProgressText.Dock = System.Windows.Forms.DockStyle.Left;
            _lblProgressText.ForeColor = System.Drawing.Color.Red;
            _lblProgressText.BackColor = System.Drawing.Color.Transparent;
            _lblProgressText.AutoSize = true;

            _progressBar.Value = 2;
            _progressBar.Left = 200;
            _progressBar.Size = new System.Drawing.Size(160, 26);
            _progressBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            _progressBar.Dock = System.Windows.Forms.DockStyle.Fill;

            _lblProgressPct.Text = "- -";
            _lblProgressPct.Width = 43;
            _lblProgressPct.Height = 23;

            _schemeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _schemeCombo.Width = 120;
            _schemeCombo.Items.AddRange(new object[] { "全部", "核增", "核减", "审定新增", "审定删除", "一致" });

            _mpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            _mpLayout.ColumnCount = 1;
            _mpLayout.RowCount = 5;
            _mpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            _mpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            _mpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            _mpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _mpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            _mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _statusBar.Dock = System.Windows.Forms.DockStyle.Fill;
            _titleBar.Controls.AddRange(new System.Windows.Forms.Control[] { _btnClose, _btnMaximize, _btnMinimize, _brandLabel });
            _moduleBar.Controls.AddRange(new System.Windows.Forms.Control[] { _btnDuiBiao, _btnZhiBiao, _btnGongCheng });
            _summaryBar.Controls.AddRange(new System.Windows.Forms.Control[] { _metricCard1, _metricCard2, _metricCard3, _metricCard4, _metricCard5 });
            _checkActionGroup.Controls.AddRange(new System.Windows.Forms.Control[] { _btnFix, _btnStartCheck, _schemeCombo, _lblScheme });
            _sidebarHeader.Controls.AddRange(new System.Windows.Forms.Control[] { _btnInvert, _btnClearAll, _btnSelectAll, _sidebarTitle, _sidebarIcon });
            _filterPanel.Controls.AddRange(new System.Windows.Forms.Control[] { _filterContentPanel, _vBar });
            _sidebarInner.Controls.AddRange(new System.Windows.Forms.Control[] { _filterPanel, _sidebarHeader });
            _sidebar.Controls.Add(_sidebarInner);
            _loadingOverlay.Controls.Add(_loadingText);
            _workspace.Controls.AddRange(new System.Windows.Forms.Control[] { _loadingOverlay, _smartAuditContainer, _benchmarkContainer });
            _workspaceLayout.Controls.Add(_sidebar, 0, 0);
            _workspaceLayout.Controls.Add(_workspace, 1, 0);
            _statusBar.Controls.AddRange(new System.Windows.Forms.Control[] { _progressBar, _lblProgressPct, _lblProgressText });
            _mpLayout.Controls.Add(_moduleBar, 0, 0);
            _mpLayout.Controls.Add(_summaryBar, 0, 1);
            _mpLayout.Controls.Add(_checkActionGroup, 0, 2);
            _workspaceLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _sidebar.Dock = System.Windows.Forms.DockStyle.Fill;
            _workspace.Dock = System.Windows.Forms.DockStyle.Fill;
            _mpLayout.Controls.Add(_workspaceLayout, 0, 3);
            _mpLayout.Controls.Add(_statusBar, 0, 4);
            _mainPanel.Controls.Add(_mpLayout);
            _mainLayout.Controls.Add(_titleBar, 0, 0);
            _mainLayout.Controls.Add(_mainPanel, 0, 1);
            Controls.Add(_mainLayout);
            Text = "审核报告";
            ClientSize = new System.Drawing.Size(1100, 700);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

            _statusBar.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Sort state for one result view, stored in _sortStates under the view key.
        /// </summary>
        private sealed class SortState
        {
            public string Field;   // FieldName
            public int Dir;
        }

        /// <summary>
        /// Remembers the selected item name and filter for one sidebar popup; one instance exists
        /// for 卡控 and one for 识别详情.
        /// </summary>
        private class SidebarSel
        {
            public string ItemName, Filter;
        }

        /// <summary>
        /// 侧边栏分组数据模型
        /// </summary>
        public class CategoryItem
        {
            public string Title { get; set; }
            public Color Color { get; set; }
            /// <summary>检测方案（可为 null → 显示空分组）</summary>
            public List<CheckPlanGroup> PlanGroups { get; set; }
            /// <summary>
            /// Starts as an empty list, but an object initializer that assigns States replaces it,
            /// possibly with null.
            /// </summary>
            public List<CheckItemState> States { get; set; } = new List<CheckItemState>();
        }

        /// <summary>
        /// 检测方案分组
        /// </summary>
        public class CheckPlanGroup
        {
            public string Name { get; set; }
            public List<string> Items { get; set; }
            /// <summary>
            /// New groups start ticked.
            /// </summary>
            public bool IsChecked { get; set; } = true;
        }

        /// <summary>
        /// 检测项勾选状态
        /// </summary>
        public class CheckItemState
        {
            public string GroupName { get; set; }
            public string ItemName { get; set; }
            public bool IsChecked { get; set; }
        }

        /// <summary>
        /// 单个检测项行
        /// </summary>
        private class CheckItemRow
        {
            public Panel Row { get; set; }            // 外层行 Panel
            public CustomCheckBox Cb { get; set; }    // 自绘勾选框
            public string ItemName { get; set; }      // 项目名称
        }

        public class TabItem
        {
            public string Label { get; set; }
            public string Filter { get; set; }
        }

        /// <summary>
        /// WebClient has no timeout setting, so the timeout is applied to each request it creates.
        /// </summary>
        private class TimeoutWebClient : WebClient
        {
            public int Timeout { get; set; }

            protected override WebRequest GetWebRequest(Uri address)
            {
                var request = base.GetWebRequest(address);
                // WebRequest.Timeout is in milliseconds; a Timeout of 0 or less leaves the
                // request's default timeout unchanged.
                if(request != null && Timeout > 0)
                    request.Timeout = Timeout;
                return request;
            }
        }

        public struct ColorPair
        {
            public System.Drawing.Color TextColor;
            public System.Drawing.Color BgColor;
        }
        /// <summary>
        /// Static field initializers such as ItemFont run before this body, and the whole
        /// constructor runs before the first instance is created.
        /// </summary>
        static GcshFrmV2()
        {
            Blue = Color.FromArgb(30, 68, 216);
            Blue700 = Color.FromArgb(21, 48, 160);
            Blue50 = Color.FromArgb(235, 240, 253);
            Green = Color.FromArgb(22, 150, 80);
            Green50 = Color.FromArgb(232, 247, 238);
            Red = Color.FromArgb(214, 48, 49);
            Red50 = Color.FromArgb(252, 235, 235);
            QTBlue = Color.FromArgb(0, 122, 204);
            QTBlue50 = Color.FromArgb(230, 242, 250);
            Orange = Color.FromArgb(230, 126, 34);
            Orange50 = Color.FromArgb(253, 242, 230);
            Purple = Color.FromArgb(142, 68, 173);
            Purple50 = Color.FromArgb(244, 236, 247);
            Cyan = Color.FromArgb(0, 160, 176);
            Ink = Color.FromArgb(31, 35, 41);
            Muted = Color.FromArgb(134, 144, 156);
            Line = Color.FromArgb(220, 223, 230);
            LineSoft = SmartAuditUiConstants.LineSoft;
            Surface = Color.White;
            Page = SmartAuditUiConstants.ContentPanelBg;
            Panel = Color.FromArgb(250, 251, 252);
            BadgeFont = new Font("Microsoft YaHei", 8f, FontStyle.Bold);
        }

        // ============================================================
        //  审核对比：送审工程与审定工程（当前工程）逐条清单比较
        // ============================================================

        /// <summary>
        /// The check of the 工程 page: asks for the sent (送审) project file, compares its bill items
        /// with the audited (审定) project of the window, the workspace's own, and shows the result
        /// rows, the sidebar's items that differ and the summary cards.
        /// </summary>
        private void StartCheck()
        {
            string sentFile;
            // The dialog is disposed as soon as the file name is read.
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = "选择送审工程";
                // A single-entry filter of the form "label|*ext", built from
                // FileExtension.Document_Ex.
                dialog.Filter = "工程文件(*" + FileExtension.Document_Ex + ")|*" + FileExtension.Document_Ex;
                // Cancelling returns before any state is touched, so the previous results remain.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                sentFile = dialog.FileName;
            }
            Document sent;
            try
            {
                // A load failure is reported with the exception message and ends the check without
                // changing earlier results.
                sent = DocumentUtils.Load(sentFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "送审工程无法打开：" + ex.Message, "审核报告");
                return;
            }
            // Load gives null for a file that holds no project.
            if (sent == null)
            {
                MessageBox.Show(this, "送审工程无法打开：" + sentFile + " 不是工程文件", "审核报告");
                return;
            }
            _lblProgressText.Text = "正在对比送审工程…";
            // The row list compares the sent document with the workspace document, which serves as
            // the audited side.
            _docCheckItem = new DocCheckItem
            {
                xmList = CompareProjects(sent, _workSpace.Document),
                options = Options,
            };
            _shData = _docCheckItem;
            _hasShData = true;
            _isShenheMode = true;
            // The sidebar gets only the rows that differ, while UserProject below gets every row,
            // Pass rows included.
            FileResultBook._sidebarItems = _docCheckItem.xmList.Where(p => p.Status != CheckStatus.Pass).ToList();
            ScanResultBookManager.UserProject.Clear();
            ScanResultBookManager.UserProject.AddRange(_docCheckItem.xmList);
            // Matches the number of sidebar items set just above.
            _totalAnomalyCount = FileResultBook._sidebarItems.Count;
            // The grid is filled under the current scheme, so an earlier non-全部 choice still
            // filters the new results.
            BuildDataTable(_mpLayout);
            UpdateMetricCards();
            _justFinishedCheck = true;
            // The comparison runs synchronously, so the bar jumps straight to its maximum with no
            // intermediate steps.
            _progressBar.Value = _progressBar.Maximum;
            _lblProgressPct.Text = "100%";
            // For example, 120 rows with 7 differing gives "对比完成：120 条清单，7 条有差异".
            _lblProgressText.Text = "对比完成：" + _docCheckItem.xmList.Count + " 条清单，" + _totalAnomalyCount + " 条有差异";
        }

        /// <summary>
        /// One row per bill item of either project, paired by 清单编号 (the n-th item of a code in
        /// the sent project with the n-th of that code in the audited one).
        /// </summary>
        internal static List<SmartAuditProjectCheckItem> CompareProjects(Document sent, Document audited)
        {
            var rows = new List<SmartAuditProjectCheckItem>();
            List<XmItem> sentItems = BillItems(sent);
            // A working copy, so paired items can be removed without touching sentItems.
            var unpaired = sentItems.ToList();
            // The audited items drive the order: rows follow the audited document, and sent items
            // left over are appended after them.
            foreach (XmItem item in BillItems(audited))
            {
                // Takes the first remaining sent item with an equal BH. With duplicates, sent A1,
                // A2 and audited B1, B2, B3 of one BH pair as B1–A1 and B2–A2, while B3 finds none
                // and becomes an Added row.
                XmItem before = unpaired.FirstOrDefault(p => p.BH == item.BH);
                if (before != null)
                    unpaired.Remove(before);
                // Idx is 1-based and consecutive across both loops.
                rows.Add(CheckRow(before, item, rows.Count + 1));
            }
            // Sent items with no audited counterpart become rows with a null audited side, which
            // CheckRow marks Removed.
            foreach (XmItem before in unpaired)
                rows.Add(CheckRow(before, null, rows.Count + 1));
            return rows;
        }

        private static List<XmItem> BillItems(Document document)
        {
            // Items with a null or empty BH are dropped from both sides and never compared.
            return document.GetXmItems(XmListType.All, false, true).Where(p => !string.IsNullOrEmpty(p.BH)).ToList();
        }

        private static SmartAuditProjectCheckItem CheckRow(XmItem sent, XmItem audited, int idx)
        {
            // The descriptive fields come from the audited item when there is one, otherwise from
            // the sent item.
            XmItem item = audited ?? sent;
            var row = new SmartAuditProjectCheckItem
            {
                Idx = idx,
                QDBH = item.BH,
                QDMC = item.MC,
                DW = item.DW,
                SQGCL = sent == null ? 0 : sent.SL,
                DJ = sent == null ? 0 : sent.DJ,
                SQHJ = sent == null ? 0 : sent.HJ,
                GCL = audited == null ? 0 : audited.SL,
                SHDJ = audited == null ? 0 : audited.DJ,
                SHHJ = audited == null ? 0 : audited.HJ,
                IsQdx = true,
            };
            row.HJ = row.SHHJ;
            // The change in amount is audited minus sent; for example, sent 500 and audited 600
            // give 100.
            row.SHZJ = row.SHHJ - row.SQHJ;
            row.QtyDiff = row.GCL - row.SQGCL;
            // Added and Removed are decided first, so those rows never become Increase or
            // Decrease. Otherwise the amount change decides when it is beyond ±0.005, and the
            // quantity change beyond ±0.0005 decides only when the amount is within tolerance. For
            // example, SHZJ -2 with QtyDiff +5 gives Decrease, and SHZJ 0.003 with QtyDiff 0.01
            // gives Increase.
            if (sent == null)
                row.Status = CheckStatus.Added;
            else if (audited == null)
                row.Status = CheckStatus.Removed;
            else if (row.SHZJ > 0.005 || (Math.Abs(row.SHZJ) <= 0.005 && row.QtyDiff > 0.0005))
                row.Status = CheckStatus.Increase;
            else if (row.SHZJ < -0.005 || (Math.Abs(row.SHZJ) <= 0.005 && row.QtyDiff < -0.0005))
                row.Status = CheckStatus.Decrease;
            else
                row.Status = CheckStatus.Pass;
            // These texts equal the scheme combo's entries other than 全部, which is what lets
            // SchemeCombo_SelectedIndexChanged filter on Result.
            row.Result = StatusText(row.Status);
            // Pass rows get an empty suggestion. Others read, for example, "工程量 10 → 12，合价 500 →
            // 600"; only the amounts are rounded to two places.
            row.Suggestion = row.Status == CheckStatus.Pass ? "" :
                "工程量 " + row.SQGCL + " → " + row.GCL + "，合价 " + Math.Round(row.SQHJ, 2) + " → " + Math.Round(row.SHHJ, 2);
            return row;
        }

        private static string StatusText(CheckStatus status)
        {
            // Any CheckStatus not listed maps to an empty string, which only the 全部 scheme shows.
            switch (status)
            {
                case CheckStatus.Increase: return "核增";
                case CheckStatus.Decrease: return "核减";
                case CheckStatus.Added: return "审定新增";
                case CheckStatus.Removed: return "审定删除";
                case CheckStatus.Pass: return "一致";
                default: return "";
            }
        }

        /// <summary>
        /// The result grid of the 工程 page, made again when it was released (on 对标) and filled
        /// with the rows the chosen scheme (_activeFilter) shows.
        /// </summary>
        private void BuildDataTable(TableLayoutPanel layout)
        {
            // Layout is suspended while the grid is created and filled, and resumed at the end.
            layout.SuspendLayout();
            // A new grid is made when none exists or the previous one was disposed; otherwise the
            // existing grid is reused and only refilled.
            if (_gridControl == null || _gridControl.IsDisposed)
            {
                _gridControl = new GridControl { Dock = DockStyle.Fill, Name = "gridResult" };
                _gridView = new GridView(_gridControl);
                _gridControl.MainView = _gridView;
                // The grid is read-only; rows change only through StartCheck.
                _gridView.OptionsBehavior.Editable = false;
                // Each column binds by property name to SmartAuditProjectCheckItem, with the given
                // caption as its header.
                _gridView.Columns.AddVisible("QDBH", "清单编号");
                _gridView.Columns.AddVisible("QDMC", "清单名称");
                _gridView.Columns.AddVisible("DW", "单位");
                _gridView.Columns.AddVisible("SQGCL", "送审工程量");
                _gridView.Columns.AddVisible("GCL", "审定工程量");
                _gridView.Columns.AddVisible("QtyDiff", "量差");
                _gridView.Columns.AddVisible("SQHJ", "送审合价");
                _gridView.Columns.AddVisible("SHHJ", "审定合价");
                _gridView.Columns.AddVisible("SHZJ", "增减金额");
                _gridView.Columns.AddVisible("Result", "审核结果");
                // The grid shares _workspace with the loading overlay and both page containers,
                // all docked to fill.
                _workspace.Controls.Add(_gridControl);
            }
            // Brought to the front because every workspace child fills the same area, so only the
            // topmost one shows.
            _gridControl.BringToFront();
            _currentGridViewKey = "gongcheng";
            // With no check done yet the grid is empty. An empty _activeFilter keeps every row;
            // otherwise only rows whose Result equals the filter remain.
            List<SmartAuditProjectCheckItem> rows = _docCheckItem == null || _docCheckItem.xmList == null
                ? new List<SmartAuditProjectCheckItem>()
                : _docCheckItem.xmList.Where(p => string.IsNullOrEmpty(_activeFilter) || p.Result == _activeFilter).ToList();
            // A new list is assigned on every build, so the grid always shows the latest filter.
            _gridControl.DataSource = rows;
            layout.ResumeLayout();
        }

        /// <summary>
        /// The summary cards: sent total, audited total, the change, and the counts of items
        /// increased and decreased (added and removed items count with them).
        /// </summary>
        private void UpdateMetricCards()
        {
            // This requires _docCheckItem to be set, which StartCheck does before calling it.
            List<SmartAuditProjectCheckItem> rows = _docCheckItem.xmList;
            _metricCards = new[] { _metricCard1, _metricCard2, _metricCard3, _metricCard4, _metricCard5 };
            // The original titles are captured only on the first call, so later calls never
            // overwrite the snapshot.
            if (_metricTitleOriginals == null)
                _metricTitleOriginals = _metricCards.Select(p => p.DrawingText).ToArray();
            _metricCard1.Value = "送审金额 " + Math.Round(rows.Sum(p => p.SQHJ), 2);
            _metricCard2.Value = "审定金额 " + Math.Round(rows.Sum(p => p.SHHJ), 2);
            _metricCard3.Value = "增减金额 " + Math.Round(rows.Sum(p => p.SHZJ), 2);
            // Added rows count as increases and Removed rows count as decreases in the two item
            // counts.
            _metricCard4.Value = "核增 " + rows.Count(p => p.Status == CheckStatus.Increase || p.Status == CheckStatus.Added) + " 项";
            _metricCard5.Value = "核减 " + rows.Count(p => p.Status == CheckStatus.Decrease || p.Status == CheckStatus.Removed) + " 项";
        }

        private void SchemeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 全部 shows every row; any other scheme shows the rows of that result.
            string scheme = _schemeCombo.SelectedItem as string;
            // With nothing selected, SelectedItem is null and every row is shown, as with 全部.
            _activeFilter = scheme == null || scheme == "全部" ? "" : scheme;
            // While the grid is released, the choice is only stored and takes effect at the next
            // BuildDataTable.
            if (_gridControl != null && !_gridControl.IsDisposed)
                BuildDataTable(_mpLayout);
        }

        /// <summary>
        /// 找问题: moves the grid's focus to the next row that differs, from the top again after
        /// the last one.
        /// </summary>
        private void _btnFix_Click(object sender, EventArgs e)
        {
            // With no grid or no rows there is nothing to step to.
            if (_gridView == null || _gridView.RowCount == 0)
                return;
            int start = _gridView.FocusedRowHandle;
            // Each row is visited once, starting after the focused one and wrapping around; the
            // focused row itself is tested last, when i equals RowCount.
            for (int i = 1; i <= _gridView.RowCount; i++)
            {
                // With 5 rows and focus on 3, the visiting order is 4, 0, 1, 2, 3.
                int handle = (start + i) % _gridView.RowCount;
                // C#'s % keeps the dividend's sign, so a negative focus handle gives a negative
                // result; for example, start -3 with 5 rows and i 1 gives -2, which becomes 3.
                if (handle < 0) handle += _gridView.RowCount;
                var row = _gridView.GetRow(handle) as SmartAuditProjectCheckItem;
                if (row != null && row.Status != CheckStatus.Pass)
                {
                    _gridView.FocusedRowHandle = handle;
                    return;
                }
            }
        }

        /// <summary>
        /// The 对标 page: the index comparison of the project (ZbCompareForm) hosted in the
        /// benchmark container; made again when it was closed.
        /// </summary>
        private void GetDuiBiao(bool showAlone)
        {
            // A comparison form is made over the workspace document when none exists or the last
            // one was disposed.
            if (_zbCompareForm == null || _zbCompareForm.IsDisposed)
                _zbCompareForm = new GcZjZbApp.AnalyzeReport.Forms.ZbCompareForm(_workSpace.Document);
            // When showAlone is true, the form opens as a separate window owned by this one
            // instead of being hosted.
            if (showAlone)
            {
                _zbCompareForm.Show(this);
                return;
            }
            // A Form can be added to another control's Controls only after TopLevel is set to
            // false; WinForms throws otherwise.
            _zbCompareForm.TopLevel = false;
            _zbCompareForm.FormBorderStyle = FormBorderStyle.None;
            _zbCompareForm.Dock = DockStyle.Fill;
            _benchmarkContainer.Controls.Add(_zbCompareForm);
            // Docked to fill and brought to the front so the hosted form covers the other
            // workspace children.
            _benchmarkContainer.Dock = DockStyle.Fill;
            _benchmarkContainer.BringToFront();
            _zbCompareForm.Show();
        }

        private void SetModuleButtonActive(Button button, bool active)
        {
            // The active module button gets Blue text and a 2-pixel border; inactive ones get Ink
            // text and no border.
            button.ForeColor = active ? Blue : Ink;
            button.FlatAppearance.BorderSize = active ? 2 : 0;
        }

        /// <summary>The check row (scheme, start, 找问题) shows on the 工程 page only.</summary>
        private void UpdateToolRowVisibility()
        {
            _checkActionGroup.Visible = _activeModule == "gongcheng";
            // The grid is hidden on other pages so it does not cover their containers; a released
            // grid is left alone.
            if (_gridControl != null && !_gridControl.IsDisposed)
                _gridControl.Visible = _activeModule == "gongcheng";
        }

        private void HideModuleOverlay()
        {
            // The spinner flag is cleared even when the overlay was never created.
            _moduleOverlaySpinning = false;
            if (_moduleOverlay != null)
                _moduleOverlay.Visible = false;
        }

        /// <summary>
        /// Scrolls the sidebar group under the mouse by the wheel's delta; false when the mouse is
        /// over none (or the window is gone).
        /// </summary>
        private bool TryGroupWheelScroll(int delta)
        {
            // Once disposed, the method returns false so the wheel filter falls through to the
            // sidebar or to normal dispatch.
            if (IsDisposed)
                return false;
            // The loop stops at the shorter of the two parallel lists.
            for (int i = 0; i < _groupViewports.Count && i < _groupWheelScrolls.Count; i++)
            {
                Panel viewport = _groupViewports[i];
                if (viewport.IsDisposed || !viewport.Visible)
                    continue;
                // The first visible viewport under the cursor, tested in screen coordinates, gets
                // the delta; its result is returned, so false still lets the filter try the
                // sidebar.
                if (viewport.RectangleToScreen(viewport.ClientRectangle).Contains(Cursor.Position))
                    return _groupWheelScrolls[i](delta);
            }
            return false;
        }

        /// <summary>
        /// The sidebar's count: how many of its check items are ticked, in its title.
        /// </summary>
        private void UpdateSidebarCounts()
        {
            // For example, 3 ticked out of 8 gives "检查是否通过（3/8）".
            int ticked = _sidebarChecks.Count(c => c.Checked);
            _sidebarTitle.Text = "检查是否通过（" + ticked + "/" + _sidebarChecks.Count + "）";
        }

        private void BtnMinimize_Paint(object sender, PaintEventArgs e) => PaintTitleGlyph(e, _btnMinimize);

        private void BtnMaximize_Paint(object sender, PaintEventArgs e) => PaintTitleGlyph(e, _btnMaximize);

        private void BtnClose_Paint(object sender, PaintEventArgs e) => PaintTitleGlyph(e, _btnClose);

        /// <summary>The title buttons' text colour is transparent: their glyph is painted here.</summary>
        private static void PaintTitleGlyph(PaintEventArgs e, Button button)
        {
            // The glyph is drawn in Ink, centred in the client rectangle, using the button's own
            // text and font.
            TextRenderer.DrawText(e.Graphics, button.Text, button.Font, button.ClientRectangle, Ink,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
