/*
 * Runs a WinForms window for browsing and downloading price-information files. It has a tree of
 * sources, a district list, year and month filters, a result list (lstInfoPrice) and a list of
 * running downloads (lstDownloading). Choosing the second root node binds the districts under 福州市
 * in 福建省, taken from XXJAreaDto.Provinces. Choosing a district or changing a filter queries items
 * on a background task, and SafeInvoke marshals them back into lstInfoPrice. A download checks the
 * item's first link, adds an ActiveDownload row and streams the file into the temp folder with
 * WebClient, while shared counters track completed, failed and cancelled attempts. When the last
 * active download ends, a summary and an offer to open the file appear.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace RaldaZa.QD2013.QdViewShare
{
    public partial class InfoPriceUpdateForm : Form
    {
        #region 字段

        /// <summary>
        /// Districts under 福州市 in 福建省, filled by LoadAllAreasAsync. While it is null,
        /// BindAreasForCity binds nothing.
        /// </summary>
        private List<XXJAreaDto> _fujianAreas;
        /// <summary>
        /// Every area in the province tree whose IsSelected is set, keyed by Id. ResolveAreaNames
        /// uses it to turn an item's Ggdl value into a short area name.
        /// </summary>
        private Dictionary<int, XXJAreaDto> _areaById;

        #region 年份/月份解析用的正则 + 缓存


        // YM：2017.10 / 2017年10月 / 2017-10 / 2017_10 / 2017/10 / 2017每月
        private static readonly System.Text.RegularExpressions.Regex _reYmMonth =
            new System.Text.RegularExpressions.Regex(
                @"(?<year>(19|20)\d{2})\s*(?:年|[.\-_/])\s*(?<month>1[0-2]|0?[1-9])\s*(?:月)?",
                System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        // YH：2017上半年 / 2017年上半年 / 2017_上半年
        private static readonly System.Text.RegularExpressions.Regex _reYmHalf =
            new System.Text.RegularExpressions.Regex(
                @"(?<year>(19|20)\d{2})\s*(?:年|[.\-_/])?\s*(?<half>上|下)\s*半\s*年?",
                System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        // 季度：2017年第一季度 / 2017Q3 / 2017_q2
        private static readonly System.Text.RegularExpressions.Regex _reYmQuarter =
            new System.Text.RegularExpressions.Regex(
                @"(?<year>(19|20)\d{2})\s*(?:年|[.\-_/])?\s*(?:第?\s*)?(?:(?<q1>一|二|三|四)\s*(?:季度|季)|q(?<q2>[1-4])|(?<qn>[1-4])\s*季度)",
                System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        // 仅年份：2017年
        private static readonly System.Text.RegularExpressions.Regex _reYOnly =
            new System.Text.RegularExpressions.Regex(
                @"(?<!\d)(?<year>(19|20)\d{2})(?!\d)",
                System.Text.RegularExpressions.RegexOptions.Compiled);

        /// <summary>
        /// Results of ExtractYearMonthFromTitle, keyed by area id + "||" + title and compared
        /// ignoring case. Null results are stored too, so a title that yields nothing is not parsed
        /// again. All access locks on the dictionary itself.
        /// </summary>
        private readonly Dictionary<string, Tuple<string, string>> _titleYearMonthCache;

        #endregion

        #region 视图和图片列表

        /// <summary>
        /// Both lists hold the same two 16x16 icons. Index 0 is the copy with the green check
        /// (downloaded) and index 1 the plain one; rows pick between them through ImageIndex.
        /// </summary>
        private ImageList _largeImageList;
        private ImageList _smallImageList;

        #endregion

        #region 下载队列/状态

        /// <summary>
        /// Downloads whose row is in lstDownloading and whose end has not yet been handled. When
        /// this list becomes empty, Stop is disabled and the result summary is shown.
        /// </summary>
        private readonly List<ActiveDownload> _activeDownloads;

        /// <summary>
        /// Running totals for the summary label and dialog. Nothing in this form resets them, so
        /// they add up over the form's lifetime. _totalAttempts rises in BeginDownloadUi; the other
        /// three rise as downloads end.
        /// </summary>
        private int _completedDownloads;
        private int _failedDownloads;
        private int _canceledDownloads;
        private int _totalAttempts;
        private DateTime? _downloadStartUtc;

        #endregion

        #region 其它

        /// <summary>
        /// Temp-folder paths of downloads that have started. ShowDownloadResultDialog checks and
        /// opens only the last entry.
        /// </summary>
        private readonly List<string> _downloadedFiles;
        /// <summary>
        /// Tag or text of the tree node to select at start-up. When it is null or empty, the whole
        /// tree is expanded instead.
        /// </summary>
        private readonly string _defaultNode;
        private bool _isForceStopping;
        private string _lastAreaName;
        private string _lastQueryText;
        #endregion

        #endregion
        #region 属性

        /// <summary>
        /// Null when nothing is selected in cbYear.
        /// </summary>
        public string SelectedYear => cbYear.SelectedItem as string;
        public string SelectedMonth => cbMonth.SelectedItem as string;
        /// <summary>
        /// Fallback area id for LoadXxjItems when lstArea has no selected value. It is set from the
        /// chosen area's Id as a string.
        /// </summary>
        public string SelectedAreaId { get; set; }
        /// <summary>
        /// Keyword sent with the query. LoadXxjItems trims it and treats null as empty.
        /// </summary>
        public string QKeyword { get; set; }

        #endregion

        #region 构造函数

        /// <summary>
        /// defaultNode is matched against node Tag or Text, ignoring case, by FindNodeRecursive.
        /// </summary>
        public InfoPriceUpdateForm(string defaultNode = null)
        {
            InitializeComponent();
            // 彻底禁用抖动/闪烁（双缓冲 + 不清背景再绘）
            try
            {
                // UserPaint with AllPaintingInWmPaint skips the separate background erase, and
                // OptimizedDoubleBuffer paints off-screen. UpdateStyles applies the new styles to
                // the window that already exists.
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
                UpdateStyles();

                // 关键：把开启优化双缓冲的主要控件显式打开
                typeof(Control).GetProperty("DoubleBuffered",
                        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?
                    .SetValue(treeView1, true, null);

                // DoubleBuffered is protected on Control, so it is set through reflection on each
                // child control one by one. Any failure here is swallowed by the empty catch, and
                // the form runs without double buffering.
                typeof(Control).GetProperty("DoubleBuffered",
                        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?
                    .SetValue(lstInfoPrice, true, null);

                typeof(Control).GetProperty("DoubleBuffered",
                        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?
                    .SetValue(lstDownloading, true, null);
            }
            catch { }

            // Created before the set-up calls below, so no handler raised during set-up finds them
            // null.
            _activeDownloads = new List<ActiveDownload>();
            _downloadedFiles = new List<string>();
            _defaultNode = defaultNode;

            _titleYearMonthCache = new Dictionary<string, Tuple<string, string>>(StringComparer.OrdinalIgnoreCase);

            // Columns and image lists are prepared before the tree is built. InitializeTreeNodes
            // ends by calling LoadXxjItems, which binds rows into lstInfoPrice whenever an area id
            // is known.
            SetupListInfoPriceView();
            InitializeTreeNodes();
            InitializeYearMonthFilters();

            // Both bars count in percent, from 0 to 100.
            progressBar1.Minimum = 0;
            progressBar1.Maximum = 100;
            progressBar1.Step = 1;
            progressBar2.Minimum = 0;
            progressBar2.Maximum = 100;
            progressBar2.Step = 1;
            // Guards against null designer fields. UpdateDownloadSummaryUI and the progress
            // handlers write to these labels.
            if (lblCurrentDownFile == null) lblCurrentDownFile = new Label();
            if (lblDownCount == null) lblDownCount = new Label();
            UpdateDownloadSummaryUI();
        }

        #endregion

        #region 初始化/布局

        /// <summary>
        /// Years run from 2015 to the current year as four-digit strings, with the current year
        /// selected. Months are 全部 followed by 01 to 12, with 全部 selected. Items.Clear first
        /// removes the designer's placeholder entry.
        /// </summary>
        private void InitializeYearMonthFilters()
        {
            try
            {
                var now = DateTime.Now;

                cbYear.DropDownStyle = ComboBoxStyle.DropDownList;
                cbYear.Items.Clear();
                for (int y = 2015; y <= now.Year; y++) cbYear.Items.Add(y.ToString("0000"));
                cbYear.SelectedItem = now.Year.ToString("0000");

                cbMonth.DropDownStyle = ComboBoxStyle.DropDownList;
                cbMonth.Items.Clear();
                cbMonth.Items.Add("全部");
                for (int m = 1; m <= 12; m++) cbMonth.Items.Add(m.ToString("00"));
                cbMonth.SelectedIndex = 0;

                // Handlers are attached after the first selections are made, so filling the boxes
                // does not start LoadXxjItems. Removing before adding stops a second call from
                // subscribing twice.
                cbYear.SelectedIndexChanged -= cbYear_SelectedIndexChanged;
                cbYear.SelectedIndexChanged += cbYear_SelectedIndexChanged;

                cbMonth.SelectedIndexChanged -= cbMonth_SelectedIndexChanged;
                cbMonth.SelectedIndexChanged += cbMonth_SelectedIndexChanged;
            }
            catch { }
        }

        /// <summary>
        /// Builds three root nodes, with the 福州市 subtree under the second. It then selects the
        /// default node or expands everything, and loads the area data. Every exception inside is
        /// swallowed.
        /// </summary>
        private void InitializeTreeNodes()
        {
            try
            {
                treeView1.Nodes.Clear();

                var baoding = new TreeNode("保定") { Tag = "保定" };
                var jiulong = new TreeNode("九龙建筑信息中心") { Tag = "九龙建筑信息中心" };
                var logo = new TreeNode("河北省国际招标物流国际招标区") { Tag = "河北省国际招标物流国际招标区" };

                // —— 九龙建筑信息中心 → 仅福建 —— //
                AddFujianAreaNodes(jiulong);

                treeView1.Nodes.Add(baoding);
                treeView1.Nodes.Add(jiulong);
                treeView1.Nodes.Add(logo);

                // AfterSelect is attached before the default node is selected below, so that
                // selection raises the handler.
                treeView1.AfterSelect += treeView1_AfterSelect;
                treeView1.DrawNode -= treeView1_DrawNode;
                treeView1.DrawNode += treeView1_DrawNode;

                try
                {
                    // new Font(font, style) makes a bold copy of the current font and replaces the
                    // designer's font.
                    treeView1.Font = new Font(treeView1.Font, FontStyle.Bold);
                }
                catch { }

                // 先设默认节点（如 RP0010）
                if (!string.IsNullOrEmpty(_defaultNode))
                {
                    // The search covers every level, so a deep area node can be the default. When
                    // nothing matches, nothing is selected and the tree is not expanded either.
                    TreeNode found = FindNodeRecursive(treeView1.Nodes, _defaultNode);
                    if (found != null)
                    {
                        treeView1.SelectedNode = found;
                        treeView1.Focus();
                    }
                }
                else
                {
                    treeView1.ExpandAll();
                }
                // Gives the third root a placeholder child and shows it expanded before the area
                // data is loaded.
                logo.Nodes.Add("Loading...");
                logo.Expand();
                LoadAllAreasAsync();
            }
            catch { }
        }

        /// <summary>
        /// DrawNode is raised only when DrawMode is an owner-draw mode. DrawDefault asks the system
        /// to paint the node itself.
        /// </summary>
        private void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Adds the 福州市 subtree from XXJAreaDto.Provinces under parent. It first removes any
        /// existing 福州市 child, so repeated calls leave a single copy.
        /// </summary>
        private void AddFujianAreaNodes(TreeNode parent)
        {
            try
            {
                if (parent == null) return;

                // 幂等去重
                for (int i = parent.Nodes.Count - 1; i >= 0; i--)
                {
                    // Walking backwards keeps indexes valid while RemoveAt shifts later children.
                    // Nodes built by AddAreaNodeRecursive carry an XXJAreaDto Tag, not a string,
                    // so the Text test is what catches them.
                    var n = parent.Nodes[i];
                    if (n == null) continue;
                    if ((n.Tag is string tag && string.Equals(tag, "福州市", StringComparison.OrdinalIgnoreCase)) ||
                        string.Equals(n.Text, "福州市", StringComparison.OrdinalIgnoreCase))
                        parent.Nodes.RemoveAt(i);
                }

                // 只取福建省（PID=0）的“福州市”子树
                var fzRoot = XXJAreaDto.Provinces
                    .FirstOrDefault(p => string.Equals(p.Name, "福建省", StringComparison.Ordinal));
                // Returns without adding anything when the province or its children are missing.
                // Parent has already lost its old 福州市 node by then.
                if (fzRoot == null || fzRoot.Children == null || fzRoot.Children.Count == 0) return;

                XXJAreaDto fuzhou = fzRoot.Children
                    .FirstOrDefault(c => string.Equals(c.Name, "福州市", StringComparison.Ordinal));

                // A 福州市 with no children is skipped too, so no bare city node is added.
                if (fuzhou == null || fuzhou.Children == null || fuzhou.Children.Count == 0) return;

                // The city node is added with its districts and every deeper level beneath it.
                AddAreaNodeRecursive(parent, fuzhou);
            }
            catch { }
        }

        /// <summary>
        /// Runs on the calling thread. It builds _fujianAreas and _areaById from
        /// XXJAreaDto.Provinces, then calls LoadXxjItems, which runs the actual query on a
        /// background task. Nothing happens while treeView1 is disabled.
        /// </summary>
        private void LoadAllAreasAsync()
        {
            if (!treeView1.Enabled)
            {
                return;
            }

            var tree = XXJAreaDto.Provinces ?? new List<XXJAreaDto>();

            // Path: province named 福建省, then its child named 福州市, then that city's children. A
            // district is kept only when it has project codes or sub-areas. Null Children lists
            // count as empty. OrderBy is stable, so equal Sort values keep their source order.
            _fujianAreas = tree
                .Where(a => a != null && string.Equals(a.Name, "福建省", StringComparison.Ordinal))
                .SelectMany(a => a.Children ?? new List<XXJAreaDto>())
                .Where(c => c != null && string.Equals(c.Name, "福州市", StringComparison.Ordinal))
                .SelectMany(fz => fz.Children ?? new List<XXJAreaDto>())
                .Where(d =>
                    d != null &&
                    ((d.ProjectCodeList != null && d.ProjectCodeList.Count > 0) ||
                     (d.Children != null && d.Children.Count > 0)))
                .OrderBy(x => x != null ? (x.Sort) : 0)
                .ToList();

            // Each province is flattened and only nodes marked IsSelected are kept. If the same Id
            // appears twice, GroupBy keeps the first one found; two nodes with Id 12 become one
            // entry holding the earlier node.
            _areaById = (tree ?? new List<XXJAreaDto>())
                .Where(a => a != null)
                .SelectMany(a => AreaTreeHelper.Flatten(a)
                    .Where(x => x != null && x.IsSelected))
                .GroupBy(x => x.Id)
                .ToDictionary(g => g.Key, g => g.First());

            // Queries only when an area id is already known; otherwise LoadXxjItems returns at
            // once.
            LoadXxjItems();
        }

        /// <summary>
        /// Text is compared, not Tag, because area nodes carry an XXJAreaDto Tag while the roots
        /// carry strings.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                var city = e?.Node?.Text ?? string.Empty; // 用 Text 比较更稳

                // For the second root node the district list is rebound and the price list
                // emptied, so rows from an earlier district do not stay visible.
                if (string.Equals(city, "九龙建筑信息中心", StringComparison.Ordinal))
                {
                    // 地区列表
                    BindAreasForCity(city);
                    // 清空下载信息价列表
                    BindXxjItems(new List<XXJItemDto>());
                    return;
                }

                // 其它节点同样按城市绑定地区
                BindAreasForCity(city);
            }
            catch (Exception ex)
            {
                MessageBox.Show("树选择异常：" + ex.Message);
            }
        }

        /// <summary>
        /// Each change of district records its Id and runs the query again. SelectedItem is null
        /// while the list is empty or being rebound, and that case is ignored.
        /// </summary>
        private void lstArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var item = lstArea.SelectedItem as XXJAreaDto;
                if (item == null) return;

                SelectedAreaId = item.Id.ToString();
                LoadXxjItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show("地区选择异常：" + ex.Message);
            }
        }

        /// <summary>
        /// Both filters re-run the whole query. The month filter is applied locally after the
        /// service returns.
        /// </summary>
        private void cbYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadXxjItems();
        }

        private void cbMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadXxjItems();
        }

        #endregion

        #region 区域与信息价加载

        /// <summary>
        /// Only the second root node's text leads to a binding. Any other text, a blank text, or a
        /// call made before _fujianAreas is loaded leaves lstArea as it is.
        /// </summary>
        private void BindAreasForCity(string city)
        {
            if (string.IsNullOrWhiteSpace(city) || lstArea == null || _fujianAreas == null)
                return;

            // 九龙建筑信息中心 ⇒ 绑定“福州市”这一级的所有区县
            if (string.Equals(city, "九龙建筑信息中心", StringComparison.Ordinal))
            {
                // 过滤掉顶级“仅省/直辖市”（PID == -1）
                var source = _fujianAreas.Where(a => a.PID != -1).ToList();

                // 给每条目挂上编辑器（若没绑过）
                foreach (var dto in source)
                {
                    // NameEditor is created once per area object and kept on the dto, so rebinding
                    // the same areas creates no new DevExpress editors. Each editor looks
                    // read-only, centres the name and cuts long names off with an ellipsis.
                    if (dto.NameEditor != null) continue;

                    dto.NameEditor = new RepositoryItemTextEdit { UseReadOnlyAppearance = true };
                    dto.NameEditor.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
                    dto.NameEditor.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                }

                // ValueMember is set before DataSource so that SelectedValue returns the Id that
                // LoadXxjItems sends as the area code. Binding can raise SelectedIndexChanged and
                // start a query.
                lstArea.ValueMember = "Id";
                lstArea.DataSource = source;
                return;
            }
        }

        /// <summary>
        /// Runs action on the UI thread. Invoke blocks until the action finishes, so calls made one
        /// after another run in that order. Any exception from the action or from the marshalling
        /// is swallowed.
        /// </summary>
        private void SafeInvoke(Action action)
        {
            try
            {
                if (InvokeRequired) Invoke(new MethodInvoker(() => action()));
                else action();
            }
            catch { }
        }

        /// <summary>
        /// Reads the area id, year and keyword on the UI thread, queries on a Task, filters by
        /// month, and rebinds lstInfoPrice through SafeInvoke. Calls that overlap each run to the
        /// end, so the last one to finish decides what is shown.
        /// </summary>
        private void LoadXxjItems()
        {
            try
            {
                // The value bound in lstArea wins; SelectedAreaId is used only when no value is
                // selected. With no area id there is no query.
                var areaId = lstArea.SelectedValue?.ToString() ?? SelectedAreaId;
                if (string.IsNullOrEmpty(areaId)) return;

                var year = cbYear.SelectedItem as string;
                // The same year string is sent as both begin and end time, so one query covers one
                // year. With no year selected, both are empty.
                var snapBeginTime = year ?? string.Empty;
                var snapKeyword = (QKeyword ?? string.Empty).Trim();
                var snapAreaIds = areaId;
                var snapEndTime = year ?? string.Empty;

                // 后台线程查询
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        List<XXJItemDto> items = null;

                        try
                        {
                            var service = AccessClient<DbBaseService.IDbBaseService>.Access;
                            // Asks for one page of up to 30000 rows. A thrown call and a null
                            // result both leave an empty list, which sends control to the batch
                            // service below.
                            items = service.GetXxjItems(new DbBaseService.dto.ReqId
                            {
                                code = snapAreaIds,
                                qbegintime = snapBeginTime,
                                qkeyword = snapKeyword,
                                PageCount = 30000,
                                qpagenum = 1,
                                qxjworkspace = "-1"
                            }) ?? new List<XXJItemDto>();
                        }
                        catch
                        {
                            items = new List<XXJItemDto>();
                        }

                        // Fallback path. The area id string is split on commas into integers, so
                        // "12,15" becomes [12, 15]. A part that is not a number throws, and the
                        // outer catch drops this load without touching the list.
                        if (items.Count == 0)
                        {
                            var service3 = AccessClient<DbBaseService.IDbBaseService3>.Access;
                            var srv = service3.GetXxjItemsBatch(
                                snapAreaIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList(),
                                snapBeginTime, snapEndTime, snapKeyword,
                                30000, 1);

                            items = srv ?? new List<XXJItemDto>();
                        }

                        // Month filter: "03" parses to 3 and keeps only items whose Month equals
                        // 3. 全部, or no selection, keeps everything.
                        if (!string.IsNullOrEmpty(SelectedMonth) && SelectedMonth != "全部")
                        {
                            int monthFilter = 0;
                            if (int.TryParse(SelectedMonth, out monthFilter))
                            {
                                items = items.Where(item => (int)item.Month == monthFilter).ToList();
                            }
                        }

                        // Binding runs before the badge refresh, on the UI thread, because the
                        // badges are set on the rows BindXxjItems has just created.
                        SafeInvoke(delegate
                        {
                            try
                            {
                                BindXxjItems(items);
                                UpdateDownloadedBadges();
                            }
                            catch { }
                        });
                    }
                    catch
                    {
                        // 忽略加载失败
                    }
                });
            }
            catch { }
        }
        /// <summary>
        /// Replaces every row of lstInfoPrice with one row per item; null just clears the list.
        /// BeginUpdate stops repainting, and EndUpdate sits in finally so the list repaints even
        /// after an error.
        /// </summary>
        void BindXxjItems(List<XXJItemDto> items)
        {
            try
            {
                lstInfoPrice.BeginUpdate();
                lstInfoPrice.Items.Clear();

                if (items != null)
                {
                    foreach (XXJItemDto it in items)
                    {
                        // 始终用“附件标题（或压缩文件名）”作为文件名
                        string displayName = string.IsNullOrWhiteSpace(it.FileTitle)
                            ? it.Name
                            : it.FileTitle;

                        // 地区名称准备（一次性完成）
                        Tuple<string, string> areaNames = ResolveAreaNames(it);

                        // Row text is FileTitle, or Name when FileTitle is blank. The first icon
                        // is 0 when PngIcon is set and 1 otherwise, until UpdateDownloadedBadges
                        // works it out again from the disk.
                        ListViewItem lvItem = new ListViewItem(displayName);
                        lvItem.ImageIndex = string.IsNullOrWhiteSpace(it.PngIcon) ? 1 : 0;
                        lvItem.Tag = it;
                        lstInfoPrice.Items.Add(lvItem);

                        // Each sub-item's Text is its column caption and the value sits in Tag. In
                        // column order the Tags are UpdateTime, Name, the (short, full) area tuple
                        // and the display name.
                        ListViewItem.ListViewSubItem subTitle1 = lvItem.SubItems.Add("更新日期");
                        subTitle1.Tag = it.UpdateTime;
                        ListViewItem.ListViewSubItem subTitle2 = lvItem.SubItems.Add("信息价时间");
                        subTitle2.Tag = it.Name;
                        ListViewItem.ListViewSubItem subTitle3 = lvItem.SubItems.Add("地区名称");
                        subTitle3.Tag = areaNames;
                        ListViewItem.ListViewSubItem subTitle4 = lvItem.SubItems.Add("文件大小");
                        subTitle4.Tag = displayName;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("加载信息价失败：" + ex.Message);
            }
            finally
            {
                lstInfoPrice.EndUpdate();
            }
        }
        /// <summary>
        /// Works out a short area name and a comma-joined full path for an item. It writes them,
        /// plus a two-level display string, back onto the item and returns (short, full). Any
        /// exception returns (福州市, 福州市).
        /// </summary>
        private Tuple<string, string> ResolveAreaNames(XXJItemDto it)
        {
            try
            {
                var pid = it.Gmmc;
                var cid = it.Ggdl;

                string shortName = null;
                string full = null;

                // ① 先直接查 _areaById：只有「叶子」地区
                if (cid != 0 && _areaById != null)
                {
                    // Ggdl is looked up first, and 0 means it is absent. Only areas flagged
                    // IsSelected are in _areaById, so other ids fall through to the path step.
                    XXJAreaDto area;
                    if (_areaById.TryGetValue(cid, out area))
                    {
                        if (area != null && !string.IsNullOrWhiteSpace(area.Name))
                            shortName = area.Name.Trim();
                    }
                }

                // ② 再用完整路径推导“最后非空段”（处理 PID=0015（编码） / CID 被服务端替换的情况）
                if (pid != 0)
                {
                    try
                    {
                        // Trace for a path of 福建省, 福州市, 仓山区: full becomes "福建省,福州市,仓山区". If Ggdl
                        // found nothing, shortName becomes 仓山区. displayArea becomes "福建省,福州市".
                        var pathNodes = AreaTreeHelper.ComposeNamePath(pid); // "福建省,福州市,仓山区"

                        full = pathNodes != null
                            ? string.Join(",", pathNodes.Where(n => !string.IsNullOrWhiteSpace(n)))
                            : string.Empty;

                        // Only when the joined path is blank does the code check
                        // XXJAreaDto.GetByPid and take the last non-blank raw segment. Errors in
                        // this step are swallowed, and full keeps whatever value it had.
                        if (string.IsNullOrWhiteSpace(full) && pid != 0)
                        {
                            var v = XXJAreaDto.GetByPid(pid);
                            if (v != null) full = pathNodes.LastOrDefault( p=> !string.IsNullOrWhiteSpace( p) );
                        }
                    }
                    catch
                    {
                        // 忽略路径解析异常，后续再用默认值
                    }
                }
                else
                {
                    // A Gmmc of 0 means there is no path, so full is empty and only the Ggdl
                    // lookup can give a short name.
                    full = string.Empty;
                }

                // ③ shortName 为空时，用路径的“最后非空段”当成该地区名称
                if (string.IsNullOrWhiteSpace(shortName) && !string.IsNullOrWhiteSpace(full))
                {
                    // Split drops empty entries, so "福建省,福州市,仓山区" gives 仓山区.
                    shortName = full.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .LastOrDefault(p => !string.IsNullOrWhiteSpace(p)) ?? string.Empty;
                }

                // ④ 再兜底默认文案
                if (String.IsNullOrWhiteSpace(shortName) || String.Equals("福州市", shortName, StringComparison.OrdinalIgnoreCase))
                    shortName = "福州市";

                // 供列表/侧边栏使用
                it.fujian = full;
                // fujian gets the full path and fuzhou the short name. A blank short name has
                // already been replaced by 福州市.
                it.fuzhou = shortName;

                var parts = (full ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();

                // 从第一个非空段开始
                int start = 0;
                // RemoveEmptyEntries has already removed empty strings, so this loop only skips
                // leading parts made of whitespace.
                while (start < parts.Count && string.IsNullOrWhiteSpace(parts[start]))
                    start++;

                var trimmed = parts.Skip(start).ToList();
                // With no path at all, the display falls back to "福州市,福州市".
                if (trimmed.Count == 0) trimmed = new List<string> { "福州市", "福州市" };

                // 3级及以上只取前两级
                it.displayArea = trimmed.Count <= 2 ? string.Join(",", trimmed) : string.Join(",", trimmed.Take(2));

                // Item1 is the short name and Item2 the full path. BindXxjItems stores this tuple
                // in the area sub-item's Tag.
                return Tuple.Create(shortName, full);
            }
            catch(Exception error)
            {
                return Tuple.Create( "福州市", "福州市");
            }
        }

        #endregion

        #region 列表视图/样式

        /// <summary>
        /// Adds five detail columns, then builds two image lists from the same embedded PNG. The
        /// old lists are disposed first, so calling this again does not leak them. Errors are
        /// swallowed, which leaves whatever part was already done.
        /// </summary>
        private void SetupListInfoPriceView()
        {
            try
            {
                lstInfoPrice.View = System.Windows.Forms.View.Details;
                lstInfoPrice.HeaderStyle = ColumnHeaderStyle.Nonclickable;
                lstInfoPrice.FullRowSelect = true;
                lstInfoPrice.GridLines = false;
                lstInfoPrice.ShowItemToolTips = true;
                lstInfoPrice.MultiSelect = true;
                lstInfoPrice.Columns.Add("附件名", 220);

                lstInfoPrice.Columns.Add("更新日期", 110);
                lstInfoPrice.Columns.Add("信息价时间", 110);
                lstInfoPrice.Columns.Add("地区名称", 160);
                lstInfoPrice.Columns.Add("文件大小", 90);

                // Both lists use 16x16 images, so the large and small views show icons of the same
                // size.
                Size px = new Size(16, 16);

                _smallImageList?.Dispose();
                _largeImageList?.Dispose();

                _smallImageList = new ImageList();
                _largeImageList = new ImageList();

                _smallImageList.ImageSize = px;
                _largeImageList.ImageSize = px;

                _smallImageList.ColorDepth = ColorDepth.Depth32Bit;
                _largeImageList.ColorDepth = ColorDepth.Depth32Bit;

                // “未下载”原图，“已下载”右下角加绿勾
                Bitmap largeBlue = PngHelper.LoadFromOriginalPng("CxQD.Resources.vsavd.png", px);
                // CreateBadgeImage draws into a new bitmap, so largeBlue stays without a mark.
                Bitmap largeGreen = CreateBadgeImage(largeBlue, px);

                Bitmap smallBlue = PngHelper.LoadFromOriginalPng("CxQD.Resources.vsavd.png", px);
                Bitmap smallGreen = CreateBadgeImage(smallBlue, px);

                _largeImageList.Images.Add(largeGreen); // 索引0：已下载
                _largeImageList.Images.Add(largeBlue);  // 索引1：未下载

                _smallImageList.Images.Add(smallGreen); // 索引0：已下载
                _smallImageList.Images.Add(smallBlue);  // 索引1：未下载

                lstInfoPrice.SmallImageList = _smallImageList;
                lstInfoPrice.LargeImageList = _largeImageList;

                ListInfoPricePrepDrawGraFun();
            }
            catch { }
        }

        /// <summary>
        /// Returns a new 32-bit ARGB bitmap of targetSize, with baseImage scaled into it and a
        /// check mark in the bottom-right corner; the caller owns it. For 16x16 the white box
        /// covers x and y 10 to 15, and the green strokes run from (11,14) to (13,12) and from
        /// (13,12) to (15,11).
        /// </summary>
        private static Bitmap CreateBadgeImage(Image baseImage, Size targetSize)
        {
            Bitmap canvas = new Bitmap(targetSize.Width, targetSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            using (Graphics g = Graphics.FromImage(canvas))
            {
                // NearestNeighbor scaling and no smoothing keep the small icon and the one-pixel
                // strokes sharp.
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                g.DrawImage(baseImage, new Rectangle(Point.Empty, targetSize));

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                // Alpha 220 makes the white patch almost opaque, so the check stands out against
                // any icon colour.
                using (SolidBrush br = new SolidBrush(Color.FromArgb(220, 255, 255, 255)))
                {
                    Rectangle r = new Rectangle(targetSize.Width - 6, targetSize.Height - 6, 6, 6);
                    g.FillRectangle(br, r);
                    using (Pen p = new Pen(Color.Green))
                    {
                        g.DrawLine(p, r.Left + 1, r.Bottom - 2, r.Left + 3, r.Bottom - 4);
                        g.DrawLine(p, r.Left + 3, r.Bottom - 4, r.Right - 1, r.Top + 1);
                    }
                }
            }
            return canvas;
        }

        /// <summary>
        /// True when TryGetTargetPathForItem names a file that exists now. Any exception counts as
        /// not downloaded.
        /// </summary>
        private bool IsItemDownloaded(XXJItemDto dto)
        {
            try
            {
                string target = TryGetTargetPathForItem(dto);
                return !string.IsNullOrEmpty(target) && File.Exists(target);
            }
            catch { return false; }
        }

        /// <summary>
        /// Scans every file under PubClass.Attachment, subfolders included, sorted by path ignoring
        /// case so the first match is stable. Matches are tried in order: a file name equal to
        /// FileTitle; a name containing the first four-digit run in Name; a base name containing
        /// Name with dashes and brackets removed; else the most recently written file. Returns null
        /// when the folder is missing or empty, or an error occurs.
        /// </summary>
        private string TryGetTargetPathForItem(XXJItemDto dto)
        {
            try
            {
                if (Directory.Exists(PubClass.Attachment))
                {
                    string[] files = Directory.GetFiles(PubClass.Attachment, "*", SearchOption.AllDirectories);
                    Array.Sort(files, StringComparer.OrdinalIgnoreCase);

                    // 1. 完全匹配FileTitle
                    if (!string.IsNullOrWhiteSpace(dto.FileTitle))
                    {
                        var match = files.FirstOrDefault(f => string.Equals(Path.GetFileName(f), dto.FileTitle, StringComparison.OrdinalIgnoreCase));
                        if (match != null) return match;
                    }

                    // 2. 包含关系匹配，特别是对于年份信息
                    if (dto.Name != null)
                    {
                        // 尝试提取年份信息
                        string pattern = @"(\d{4})";
                        // Example: a Name beginning with 2017 yields "2017", and the first sorted
                        // file whose name contains 2017 is returned.
                        var match = System.Text.RegularExpressions.Regex.Match(dto.Name, pattern);
                        if (match.Success)
                        {
                            string yearStr = match.Value;
                            var year = files.FirstOrDefault(f => Path.GetFileName(f).Contains(yearStr));
                            if (year != null) return year;
                        }

                        // 3. 清理特殊字符后的软匹配
                        string sanitized = Path.GetFileNameWithoutExtension(dto.Name)
                            .Replace("——", "").Replace("-", "").Replace("（", "").Replace("）", "")
                            .Replace("(", "").Replace(")", "").Replace("[", "").Replace("]", "");

                        // Path.GetFileNameWithoutExtension removes only the last extension. When
                        // nothing is left after stripping, this step is skipped.
                        if (!string.IsNullOrEmpty(sanitized))
                        {
                            var chaos = files.FirstOrDefault(f =>
                                Path.GetFileNameWithoutExtension(f)
                                .IndexOf(sanitized, StringComparison.OrdinalIgnoreCase) >= 0);
                            if (chaos != null) return chaos;
                        }
                    }
                    // 4. 兜底：返回按更新时间最新的文件
                    return files.Select(p => new { p, d = new FileInfo(p).LastWriteTime })
                               .OrderByDescending(t => t.d)
                               .Select(t => t.p).FirstOrDefault();
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Rebuilds lstInfoPrice as a two-column detail view with no header. SetupListInfoPriceView
        /// instead builds five columns with a header that cannot be clicked.
        /// </summary>
        private void EnsureInfoPriceColumns()
        {
            // 清空现有列
            lstInfoPrice.Columns.Clear();

            lstInfoPrice.View = System.Windows.Forms.View.Details;
            lstInfoPrice.HeaderStyle = ColumnHeaderStyle.None;
            lstInfoPrice.FullRowSelect = true;
            lstInfoPrice.GridLines = false;
            lstInfoPrice.ShowItemToolTips = true;
            lstInfoPrice.MultiSelect = true;

            // 只添加两列：附件名 + 更新日期
            lstInfoPrice.Columns.Add("附件名", 300);  // 附件名列宽更大
            lstInfoPrice.Columns.Add("更新日期", 120); // 更新日期固定宽度
        }

        /// <summary>
        /// Returns (year, month) as four- and two-digit strings, or null when either one cannot be
        /// found. Patterns are tried in order: year-month, half-year, quarter, and a bare year only
        /// when none of them set one. Results, null included, are cached per area and title.
        /// </summary>
        private Tuple<string, string> ExtractYearMonthFromTitle(string title)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(title)) return null;

                string key;
                try
                {
                    // Area part of the cache key: the first area named 福建省 or 福州市 in the province
                    // tree, else the one named PubClass.SelectArea, else the raw SelectArea
                    // string. If the lookup throws, SelectArea alone is used.
                    var area = AreaTreeHelper.Find(XXJAreaDto.Provinces, a => a.Name == "福建省" || a.Name == "福州市") ??
                               AreaTreeHelper.FindByName(XXJAreaDto.Provinces, PubClass.SelectArea);
                    key = (area != null ? area.Id.ToString() : (PubClass.SelectArea ?? string.Empty)) + "||" + title;
                }
                catch
                {
                    key = (PubClass.SelectArea ?? string.Empty) + "||" + title;
                }

                // The lock is released while parsing, so two threads may parse the same title. The
                // later write just stores the same result again.
                lock (_titleYearMonthCache)
                {
                    Tuple<string, string> cached;
                    if (_titleYearMonthCache.TryGetValue(key, out cached))
                        return cached;
                }

                string tryYear = null, tryMonth = null;

                // Examples: "2017.10" gives (2017, 10). "2017年3月" captures month 3, which is
                // padded to 03.
                var mMonth = _reYmMonth.Match(title);
                if (mMonth.Success)
                {
                    tryYear = mMonth.Groups["year"].Value;
                    tryMonth = mMonth.Groups["month"].Value.Length == 1
                        ? "0" + mMonth.Groups["month"].Value
                        : mMonth.Groups["month"].Value;
                }
                else
                {
                    // Half-year: "2017上半年" maps to month 06 and "2017年下半年" to 12.
                    var mHalf = _reYmHalf.Match(title);
                    if (mHalf.Success)
                    {
                        tryYear = mHalf.Groups["year"].Value;
                        var half = mHalf.Groups["half"]?.Value ?? string.Empty;
                        if (string.Equals(half, "上", StringComparison.OrdinalIgnoreCase)) tryMonth = "06";
                        else if (string.Equals(half, "下", StringComparison.OrdinalIgnoreCase)) tryMonth = "12";
                    }

                    if (tryMonth == null)
                    {
                        // Quarter examples: "2017年第二季度" sets q1 to 二 and gives 06. "2017Q3"
                        // matches q2 = 3, since IgnoreCase lets Q match q, and gives 09.
                        // "2017_4季度" uses qn and gives 12.
                        var mQ = _reYmQuarter.Match(title);
                        if (mQ.Success)
                        {
                            tryYear = mQ.Groups["year"].Value;
                            var q1 = mQ.Groups["q1"]?.Value;
                            var q2 = mQ.Groups["q2"]?.Value;
                            var qn = mQ.Groups["qn"]?.Value;

                            int qNum = 0;
                            if (!string.IsNullOrEmpty(q1))
                            {
                                switch (q1)
                                {
                                    case "一": qNum = 1; break;
                                    case "二": qNum = 2; break;
                                    case "三": qNum = 3; break;
                                    case "四": qNum = 4; break;
                                }
                            }
                            else if (!string.IsNullOrEmpty(q2) && int.TryParse(q2, out int q2N)) qNum = q2N;
                            else if (!string.IsNullOrEmpty(qn) && int.TryParse(qn, out int qnN)) qNum = qnN;

                            // qNum * 3 is the last month of the quarter: 1 gives 03, 2 gives 06, 3
                            // gives 09, 4 gives 12.
                            if (qNum >= 1 && qNum <= 4)
                                tryMonth = (qNum * 3).ToString("00");
                        }
                    }

                    // The look-arounds stop a year from being cut out of a longer run of digits,
                    // so "120170" does not match.
                    if (tryYear == null)
                    {
                        var mY = _reYOnly.Match(title);
                        if (mY.Success)
                        {
                            tryYear = mY.Groups["year"].Value;
                        }
                        else
                        {
                            // 如果包含明显月份但没有年份，统一补 2017
                            if (tryMonth != null) tryYear = "2017";
                        }
                    }
                }

                // Both parts are needed, so a title with only a year, such as "2017年", gives null.
                Tuple<string, string> retVal = (tryYear != null && tryMonth != null)
                    ? Tuple.Create(tryYear, tryMonth)
                    : null;

                lock (_titleYearMonthCache)
                {
                    _titleYearMonthCache[key] = retVal;
                }

                return retVal;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sets each row's icon from the disk (0 downloaded, 1 not) and invalidates the list only
        /// when an index changed. Rows whose item has Done equal to 1 are also selected and
        /// scrolled into view; no row is ever deselected here.
        /// </summary>
        private void UpdateDownloadedBadges()
        {
            try
            {
                if (lstInfoPrice == null || lstInfoPrice.Items.Count == 0) return;

                bool anyChanged = false;
                foreach (ListViewItem lvItem in lstInfoPrice.Items)
                {
                    if (lvItem?.Tag is XXJItemDto it)
                    {
                        // IsItemDownloaded scans the attachment folder again for each row, so the
                        // cost grows with rows times files.
                        int newIdx = IsItemDownloaded(it) ? 0 : 1;
                        if (lvItem.ImageIndex != newIdx)
                        {
                            lvItem.ImageIndex = newIdx;
                            anyChanged = true;
                        }

                        if (it.Done == 1)
                        {
                            lvItem.Selected = true;
                            if (lvItem.ListView != null)
                                lvItem.EnsureVisible();
                        }
                    }
                }

                if (anyChanged)
                    lstInfoPrice.Invalidate();
            }
            catch { }
        }

        /// <summary>
        /// Only the first selected row is downloaded, even when several are selected.
        /// </summary>
        private void lstInfoPrice_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (lstInfoPrice.SelectedItems == null || lstInfoPrice.SelectedItems.Count == 0)
                    return;

                var lvi = lstInfoPrice.SelectedItems[0];
                var dto = lvi.Tag as XXJItemDto;
                if (dto == null) return;

                StartDownload(dto);
            }
            catch { }
        }

        /// <summary>
        /// Skips items already found on disk. Otherwise it picks a name (FileName, then FileTitle,
        /// then Name) and the first entry of r2List as the URL, or an empty URL when r2List is null
        /// or empty. It then hands off to the shared pipeline.
        /// </summary>
        private void StartDownload(XXJItemDto dto)
        {
            try
            {
                if (IsItemDownloaded(dto))
                {
                    MessageBox.Show("该文件已下载！");
                    return;
                }

                string fileName = dto.FileName;
                if (string.IsNullOrEmpty(fileName))
                {
                    fileName = !string.IsNullOrWhiteSpace(dto.FileTitle) ? dto.FileTitle : dto.Name;
                }

                string linkUrl = string.Empty;
                if (dto.r2List != null && dto.r2List.Length > 0)
                {
                    linkUrl = dto.r2List[0];
                }

                // 走统一的下载管线
                StartDownloadViaSharedPipeline(dto, fileName, linkUrl);
            }
            catch (Exception ex)
            {
                MessageBox.Show("下载失败：" + ex.Message);
            }
        }

        /// <summary>
        /// Adds a row to lstDownloading (name, 0%, URL, empty status) and a matching
        /// ActiveDownload, enables Stop, resets progressBar1 and counts one attempt. Sub-items 1
        /// and 3 are the progress and status cells that later code writes. On failure both outputs
        /// are null.
        /// </summary>
        private void BeginDownloadUi(string fileName, string tipUrl, out ListViewItem lvi, out ActiveDownload ad)
        {
            try
            {
                lvi = new ListViewItem();
                lvi.Text = fileName;
                lvi.SubItems.Add("0%");
                lvi.SubItems.Add(string.IsNullOrEmpty(tipUrl) ? "" : tipUrl);
                lvi.SubItems.Add("");
                lvi.Tag = fileName;
                lstDownloading.Items.Add(lvi);

                ad = new ActiveDownload
                {
                    Url = tipUrl,
                    FileName = fileName,
                    LocalPath = null,
                    Client = null,
                    ListItem = lvi
                };
                _activeDownloads.Add(ad);

                btnStop.Enabled = true;
                progressBar1.Value = 0;
                lblCurrentDownFile.Text = fileName;

                _totalAttempts++;
                UpdateDownloadSummaryUI();
            }
            catch { lvi = null; ad = null; }
        }
         /// <summary>
         /// Records a finished download. Success writes 100% and the final path and refreshes the
         /// badges; cancellation or failure writes a status and raises its counter. The finally
         /// block removes the entry, disposes its WebClient and deletes any file still at
         /// LocalPath, on success too. When no download is left, Stop is disabled and the summary
         /// is shown.
         /// </summary>
         private void FinishDownloadUi(ActiveDownload ad, string moved, Exception error, bool cancelled = false)
        {
            try
            {
                if (ad == null || ad.ListItem == null) return;

                var st = ad.ListItem.SubItems;
                if (error == null)
                {
                    st[1].Text = "100%";
                    st[3].Text = (!string.IsNullOrEmpty(moved) ? moved : ad.LocalPath) ?? "";
                    _completedDownloads++;
                    SafeInvoke(delegate { UpdateDownloadedBadges(); });
                }
                else
                {
                    if (cancelled)
                    {
                        st[3].Text = "下载已取消";
                        _canceledDownloads++;
                    }
                    else
                    {
                        st[3].Text = error.Message;
                        _failedDownloads++;
                    }
                }
            }
            catch { }
            finally
            {
                _activeDownloads.Remove(ad);
                try { if (ad.Client != null) ad.Client.Dispose(); } catch { }
                try { if (!string.IsNullOrEmpty(ad.LocalPath) && File.Exists(ad.LocalPath)) File.Delete(ad.LocalPath); } catch { }

                if (_activeDownloads.Count == 0)
                {
                    btnStop.Enabled = false;
                    UpdateDownloadSummaryUI();
                    SafeInvoke(delegate { ShowDownloadResultDialog(); });
                }
            }
        }

        /// <summary>
        /// The first BeginDownloadUi only checks that there is a name; a blank name ends as a
        /// failure. Otherwise its row and entry are removed and the attempt is taken back, so
        /// StartDownloadViaLinkUrl can build the real row and count the attempt once.
        /// </summary>
        private void StartDownloadViaSharedPipeline(XXJItemDto dto, string fileName, string linkUrl)
        {
            ListViewItem lvi;
            ActiveDownload ad;
            BeginDownloadUi(fileName, linkUrl, out lvi, out ad);
            try
            {
                if (string.IsNullOrWhiteSpace(lvi.Text)) { FinishDownloadUi(ad, "", new Exception("无下载文件"), false); return; }

                string titleForApi = lvi.Text;
                _activeDownloads.Remove(ad);
                lstDownloading.Items.Remove(lvi);
                _totalAttempts--;
                // An invalid URL throws from StartDownloadViaLinkUrl after its message box. The
                // catch below swallows it, and SetWindowState is then skipped.
                StartDownloadViaLinkUrl(titleForApi, linkUrl);
                WinUtils.SetWindowState(this, false);
            }
            catch { }
        }

        /// <summary>
        /// Turns backslashes into slashes, so a URL typed with backslashes still parses. Only
        /// absolute http or https URLs are accepted; anything else shows a message and throws to
        /// the caller.
        /// </summary>
        private void StartDownloadViaLinkUrl(string fileName, string url)
        {
            string u0 = (url ?? "").Replace("\\", "/");
            Uri parsed;
            bool ok = Uri.TryCreate(u0, UriKind.Absolute, out parsed) &&
                      (string.Equals(parsed.Scheme, "http", StringComparison.OrdinalIgnoreCase) ||
                       string.Equals(parsed.Scheme, "https", StringComparison.OrdinalIgnoreCase));
            if (!ok)
            {
                MessageBox.Show("下载失败：无效链接\n" + url);
                throw new Exception("无效链接：" + url);
            }

            ListViewItem lvi;
            ActiveDownload ad;
            BeginDownloadUi(fileName, u0, out lvi, out ad);

            try
            {
                var wc = new System.Net.WebClient();
                ad.Client = wc;

                // GetSafeFileName replaces characters that are invalid in a file name, then .tmp
                // is added; the file goes to the user's temp folder.
                string tempName = GetSafeFileName(fileName) + ".tmp";
                string localPath = Path.Combine(Path.GetTempPath(), tempName);
                ad.LocalPath = localPath;

                // SafeInvoke makes sure these updates run on the UI thread, whichever thread
                // raises the event. The percentage is clamped to 0–100 before it reaches
                // progressBar1.
                wc.DownloadProgressChanged += delegate(object s, System.Net.DownloadProgressChangedEventArgs e)
                {
                    SafeInvoke(delegate
                    {
                        ad.ListItem.SubItems[1].Text = e.ProgressPercentage + "%";
                        var st = ad.ListItem.SubItems;
                        st[1].Text = e.ProgressPercentage + "%";
                        lblCurrentDownFile.Text = fileName;
                        progressBar1.Value = (e.ProgressPercentage < 0) ? 0 : (e.ProgressPercentage > 100 ? 100 : e.ProgressPercentage);
                    });
                };

                // Completion runs as two UI-thread steps: first the outcome (counters and status
                // text), then cleanup. SafeInvoke finishes each step before it returns, so cleanup
                // already sees the ad.LocalPath set by the outcome step.
                wc.DownloadFileCompleted += delegate(object s, System.ComponentModel.AsyncCompletedEventArgs e)
                {
                    if (e.Error != null)
                    {
                        SafeInvoke(delegate
                        {
                            try
                            {
                                var st = ad.ListItem.SubItems;
                                // Cancelled is checked inside the error branch, so a cancellation
                                // is counted only when Error is also set.
                                if (e.Cancelled)
                                {
                                    _canceledDownloads++;
                                    st[3].Text = "下载已取消";
                                }
                                else
                                {
                                    _failedDownloads++;
                                    st[3].Text = e.Error.Message;
                                }
                            }
                            catch { }
                        });
                    }
                    else
                    {
                        SafeInvoke(delegate
                        {
                            try
                            {
                                _completedDownloads++;

                                var st = ad.ListItem.SubItems;
                                st[1].Text = "100%";
                                // ExtractAndMove returns its input unchanged, so LocalPath and the
                                // status cell keep the temp path.
                                ad.LocalPath = ExtractAndMove(ad.LocalPath, ad.Url);
                                st[3].Text = ad.LocalPath;
                                // When the other control's project tree exists, it is refreshed
                                // using that control's area tree and year and month texts.
                                if(UcQDSelectCityCodeAndPriceBook._ProjectTree!=null)UcQDSelectCityCodeAndPriceBook._ProjectTree.RefreshXxjNodesByBeginTime(UcQDSelectCityCodeAndPriceBook._AreaTree, UcQDSelectCityCodeAndPriceBook.cb_Year_Text, UcQDSelectCityCodeAndPriceBook.cb_Month_Text);
                            }
                            catch { }
                        });
                    }

                    SafeInvoke(delegate
                    {
                        try
                        {
                            string finalPath = ad.LocalPath;
                            // PubClass.DownFilePath is set only for a successful download whose
                            // file exists.
                            if (e.Error == null && File.Exists(finalPath)) PubClass.DownFilePath = finalPath;

                            _activeDownloads.Remove(ad);
                            try { if (ad.Client != null) ad.Client.Dispose(); } catch { }
                            // The temp file is deleted only on error. On success it stays, so the
                            // result dialog can check and open it.
                            try { if (e.Error != null && !string.IsNullOrEmpty(ad.LocalPath) && File.Exists(ad.LocalPath)) File.Delete(ad.LocalPath); } catch { }

                            // Only the download that empties the active list shows the summary, so
                            // a batch ends with one dialog.
                            if (_activeDownloads.Count == 0)
                            {
                                btnStop.Enabled = false;
                                UpdateDownloadSummaryUI();
                                ShowDownloadResultDialog();
                            }
                        }
                        catch { }
                    });
                };
                try
                {
                    // DownloadFileAsync returns at once; the two handlers above run as the
                    // transfer moves along and when it ends.
                    wc.DownloadFileAsync(parsed, localPath);
                    // Added only after the download has started. Holds the local path of the
                    // download.
                    _downloadedFiles.Add(localPath);
                }
                catch (Exception downloadEx)
                {
                    WinUtils.ShowError("下载启动时发生错误：" + downloadEx.Message);

                    SafeInvoke(delegate {
                        _activeDownloads.Remove(ad);
                        _downloadedFiles.Remove(fileName);
                    });
                }
            }
            catch (Exception ex)
            {
                WinUtils.ShowError("下载流程创建发生错误：" + ex.Message);
                
                SafeInvoke(delegate {
                    _activeDownloads.Remove(ad);
                    _downloadedFiles.Remove(fileName);
                });
            }
        }

        /// <summary>
        /// Shows the summary first. Then, if any download completed or failed, it shows an offer to
        /// open the last file (when there were no failures) or a failure notice. Only the last
        /// recorded path is considered.
        /// </summary>
        private void ShowDownloadResultDialog()
        {
            // 展示统计摘要
            SafeInvoke(delegate
            {
                try
                {
                    var sb = new System.Text.StringBuilder();
                    // The first count is capped at the attempt total: with 3 attempts and 4
                    // recorded outcomes it reads 3/3.
                    sb.AppendFormat("尝试：{0}/{1}", Math.Min(_completedDownloads + _failedDownloads + _canceledDownloads, _totalAttempts), _totalAttempts);
                    sb.AppendLine();
                    sb.AppendFormat("完成：{0}  失败：{1}  取消：{2}", _completedDownloads, _failedDownloads, _canceledDownloads);
                    sb.AppendLine();
                    MessageBox.Show(sb.ToString(), "本轮下载统计", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch { }
            });

            // Runs only when some download completed or failed; a round of nothing but
            // cancellations stops after the summary.
            if (_completedDownloads + _failedDownloads > 0)
            {
                if (_failedDownloads == 0)
                {
                    // Entries are the local download paths recorded in StartDownloadViaLinkUrl.
                    bool exists = _downloadedFiles.Count > 0 && File.Exists(_downloadedFiles[_downloadedFiles.Count - 1]);
                    SafeInvoke(delegate
                    {
                        XxjResultDialog dlg = new XxjResultDialog((exists ? "下载成功" : "下载失败") + ",是否打开下载文件？", "确定", "取消");
                        dlg.StartPosition = FormStartPosition.CenterParent;

                        IWin32Window owner = this;
                        // Walks up to the outermost parent control, which owns the dialog. With no
                        // parent, the form itself is the owner.
                        for (Control c = this; c.Parent != null; c = c.Parent) owner = c.Parent;

                        if (dlg.ShowDialog(owner) == DialogResult.OK && exists)
                        {
                            string originalPath = _downloadedFiles[_downloadedFiles.Count - 1];
                            string extractedFile = originalPath;

                            // 如果是zip文件，尝试查找附件目录中的实际文件
                            if (originalPath.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                            {
                                // 优先查找常见表格/图片/文档扩展名
                                string[] searchPatterns = {
                                    "*.xls", "*.xlsx", "*.xlsm", "*.csv", "*.json",
                                    "*.png", "*.jpg", "*.jpeg",
                                    "*.pdf", "*.doc", "*.docx",
                                    "*.*"
                                };

                                // For a .zip path, the first pattern in this list with any hit in
                                // PubClass.Attachment (top folder only) wins. The newest file
                                // matching it is opened, and *.* catches everything else.
                                foreach (string pattern in searchPatterns)
                                {
                                    var files = new DirectoryInfo(PubClass.Attachment).GetFiles(pattern)
                                        .OrderByDescending(f => f.LastWriteTime)
                                        .ToArray();

                                    if (files.Length > 0)
                                    {
                                        extractedFile = files[0].FullName;
                                        break;
                                    }
                                }
                            }

                            // Non-zip paths, and zips where no file was found, open the path
                            // itself.
                            UISecureUtil.SafeOpenFile(this, extractedFile);
                        }
                    });
                }
                else
                {
                    SafeInvoke(delegate
                    {
                        MessageBox.Show("下载失败！", "提示");
                    });
                }
            }
        }

        /// <summary>
        /// Replaces each character that is invalid in a file name with '_', and null becomes
        /// "file". For example "a:b?c" becomes "a_b_c".
        /// </summary>
        private static string GetSafeFileName(string name)
        {
            string n = name ?? "file";
            foreach (char c in Path.GetInvalidFileNameChars()) n = n.Replace(c, '_');
            return n;
        }

        /// <summary>
        /// Shows outcomes done/attempts and then each counter. Done is the sum of the three outcome
        /// counters and, unlike in the dialog, is not capped.
        /// </summary>
        private void UpdateDownloadSummaryUI()
        {
            SafeInvoke(delegate
            {
                try
                {
                    int done = _completedDownloads + _failedDownloads + _canceledDownloads;
                    if (lblDownCount != null)
                        lblDownCount.Text = String.Format("下载统计：尝试 {0}/{1}，完成 {2}，失败 {3}，取消 {4}", done, _totalAttempts, _completedDownloads, _failedDownloads, _canceledDownloads);
                }
                catch { }
            });
        }

        /// <summary>
        /// Clamps percent to 0–100 before setting progressBar1. A control that is null is skipped.
        /// </summary>
        private void UpdateCurrentFileUI(string fileName, int percent)
        {
            SafeInvoke(delegate
            {
                try
                {
                    if (lblCurrentDownFile != null) lblCurrentDownFile.Text = fileName;
                    if (progressBar1 != null)
                    {
                        int v = percent; if (v < 0) v = 0; else if (v > 100) v = 100; progressBar1.Value = v;
                    }
                }
                catch { }
            });
        }
        
        /// <summary>
        /// Context-menu handlers: the first two act on lstInfoPrice, the last two on
        /// lstDownloading.
        /// </summary>
        private void miDownloadSelected_Click(object sender, EventArgs e) { DownloadSelectedFromInfoList(); }
        private void miDownloadAll_Click(object sender, EventArgs e) { DownloadAllFromInfoList(); }
        private void miRemoveSelected_Click(object sender, EventArgs e) { RemoveSelectedFromDownloading(); }
        private void miRemoveAll_Click(object sender, EventArgs e) { RemoveAllFromDownloading(); }

        /// <summary>
        /// Starts each selected row in turn. StartDownload catches its own errors, so one failure
        /// does not stop the rest, and each call can show its own message box.
        /// </summary>
        private void DownloadSelectedFromInfoList()
        {
            try
            {
                if (lstInfoPrice == null || lstInfoPrice.SelectedItems == null || lstInfoPrice.SelectedItems.Count == 0)
                {
                    MessageBox.Show("请先在右侧信息价列表选择要下载的条目！");
                    return;
                }
                for (int i = 0; i < lstInfoPrice.SelectedItems.Count; i++)
                {
                    var lvi = lstInfoPrice.SelectedItems[i].Tag as XXJItemDto;
                    if (lvi != null)
                        StartDownload(lvi);
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs on the UI thread and starts every row. Rows already on disk each show the
        /// already-downloaded message.
        /// </summary>
        private void DownloadAllFromInfoList()
        {
            try
            {
                SafeInvoke(delegate
                {
                    if (lstInfoPrice == null || lstInfoPrice.Items.Count == 0)
                    {
                        MessageBox.Show("当前无可下载的信息价条目！");
                        return;
                    }
                    foreach (ListViewItem lvi in lstInfoPrice.Items)
                    {
                        var tag = lvi.Tag as XXJItemDto;
                        if (tag != null)
                        {
                            StartDownload(tag);
                        }
                    }
                });
            }
            catch { }
        }

        /// <summary>
        /// Walks the selected rows from last to first, because removing a row also drops it from
        /// SelectedItems. Each matching download is cancelled and dropped from the active list;
        /// CancelAsync later raises the completion handler, which counts it and may show the
        /// summary.
        /// </summary>
        private void RemoveSelectedFromDownloading()
        {
            try
            {
                if (lstDownloading == null || lstDownloading.SelectedItems.Count == 0) return;
                for (int i = lstDownloading.SelectedItems.Count - 1; i >= 0; i--)
                {
                    ListViewItem li = lstDownloading.SelectedItems[i];
                    var ad = _activeDownloads.FirstOrDefault(x => ReferenceEquals(x.ListItem, li));
                    if (ad != null && ad.Client != null) { try { ad.Client.CancelAsync(); } catch { } }
                    if (ad != null) _activeDownloads.Remove(ad);
                    lstDownloading.Items.Remove(li);
                }
                // Stop is disabled as soon as nothing is active, without waiting for the
                // cancellations to finish.
                if (_activeDownloads.Count == 0) btnStop.Enabled = false;
            }
            catch { }
        }

        /// <summary>
        /// Asks every active download to cancel, then clears the list and the rows at once. The
        /// completion handler still runs for each cancelled transfer.
        /// </summary>
        private void RemoveAllFromDownloading()
        {
            try
            {
                if (lstDownloading == null) return;
                foreach (var ad in _activeDownloads)
                {
                    if (ad.Client != null) { try { ad.Client.CancelAsync(); } catch { } }
                }
                _activeDownloads.Clear();
                lstDownloading.Items.Clear();
                btnStop.Enabled = false;
            }
            catch { }
        }

        /// <summary>
        /// Returns localPath unchanged; sourceUrl is not read.
        /// </summary>
        private string ExtractAndMove(string localPath, string sourceUrl = null)
        {
            return localPath;
        }
        #endregion
        /// <summary>
        /// Enter is marked handled. On the year box it opens or closes the drop-down; on the month
        /// box it runs the query again.
        /// </summary>
        private void cbYear_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.Handled = true;
                    var isYearCom = cbYear.Focused;
                    var isMonthCom = cbMonth.Focused;
                    if (isYearCom) cbYear.DroppedDown = !cbYear.DroppedDown;
                    if (isMonthCom) LoadXxjItems();
                }
            }
            catch { }
        }

        /// <summary>
        /// 第一个 Tag（或文本）为 key 的节点，含子节点；没有时为 null
        /// </summary>
        private static TreeNode FindNodeRecursive(TreeNodeCollection nodes, string key)
        {
            foreach (TreeNode node in nodes)
            {
                if (string.Equals(node.Tag as string, key, StringComparison.OrdinalIgnoreCase) || string.Equals(node.Text, key, StringComparison.OrdinalIgnoreCase))
                    return node;
                // A node is tested before its children, and an earlier sibling's whole subtree
                // before later siblings, so the first match in pre-order wins.
                TreeNode found = FindNodeRecursive(node.Nodes, key);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// 在 parent 下加地区 area 的节点（文本为名称，Tag 为地区），其子地区在其下
        /// </summary>
        private static void AddAreaNodeRecursive(TreeNode parent, XXJAreaDto area)
        {
            var node = new TreeNode(area.Name) { Tag = area };
            parent.Nodes.Add(node);
            // A null Children list counts as empty. Recursion goes as deep as the area tree.
            foreach (XXJAreaDto child in area.Children ?? new List<XXJAreaDto>())
                AddAreaNodeRecursive(node, child);
        }

        /// <summary>
        /// 图标换好后重绘信息价列表
        /// </summary>
        private void ListInfoPricePrepDrawGraFun()
        {
            lstInfoPrice.Invalidate();
        }

        /// <summary>
        /// One running download: its URL, display name, temp path (later the final path), its
        /// WebClient and its row in lstDownloading. Removal code finds the entry by reference
        /// through ListItem.
        /// </summary>
        private class ActiveDownload
        {
            public string Url { get; set; }
            public string FileName { get; set; }
            public string LocalPath { get; set; }
            public System.Net.WebClient Client { get; set; }
            public ListViewItem ListItem { get; set; }
        }

        /// <summary>
        /// components holds the two context menus, so disposing it releases them together with the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            panel1 = new Panel();
            treeView1 = new TreeView();
            panel2 = new Panel();
            tableLayoutPanel1 = new TableLayoutPanel();
            groupBox1 = new GroupBox();
            panel3 = new Panel();
            lstArea = new ListBox();
            groupBox2 = new GroupBox();
            panel4 = new Panel();
            btnDownload = new Button();
            label1 = new Label();
            cbMonth = new ComboBox();
            label2 = new Label();
            cbYear = new ComboBox();
            lstInfoPrice = new ListView();
            lstDownloading = new ListView();
            panel5 = new Panel();
            btnStop = new Button();
            label4 = new Label();
            label3 = new Label();
            progressBar1 = new ProgressBar();
            progressBar2 = new ProgressBar();
            lblCurrentDownFile = new Label();
            label6 = new Label();
            label5 = new Label();
            lblDownCount = new Label();
            toolStrip1 = new ToolStrip();
            panel6 = new Panel();
            btnLarge = new ToolStripButton();
            btnSmall = new ToolStripButton();
            btnList = new ToolStripButton();
            btnDetails = new ToolStripButton();
            cmdInfo = new ContextMenuStrip(components);
            miDownloadSelected = new ToolStripMenuItem();
            miDownloadAll = new ToolStripMenuItem();
            cmdDown = new ContextMenuStrip(components);
            miRemoveSelected = new ToolStripMenuItem();
            miRemoveAll = new ToolStripMenuItem();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            groupBox1.SuspendLayout();
            panel3.SuspendLayout();
            groupBox2.SuspendLayout();
            panel4.SuspendLayout();
            panel5.SuspendLayout();
            toolStrip1.SuspendLayout();
            panel6.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(224, 224, 224);
            panel1.BackgroundImageLayout = ImageLayout.Stretch;
            panel1.Controls.Add(treeView1);
            panel1.Dock = DockStyle.Left;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(242, 1002);
            panel1.TabIndex = 0;
            // 
            // treeView1
            // 
            treeView1.Dock = DockStyle.Fill;
            treeView1.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            treeView1.Location = new Point(0, 0);
            treeView1.Name = "treeView1";
            treeView1.Size = new Size(242, 1002);
            treeView1.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.Controls.Add(tableLayoutPanel1);
            panel2.Controls.Add(panel5);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(242, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(1158, 1002);
            panel2.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.InsetDouble;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 38F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 62F));
            tableLayoutPanel1.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel1.Controls.Add(groupBox2, 1, 0);
            tableLayoutPanel1.Controls.Add(lstInfoPrice, 0, 1);
            tableLayoutPanel1.Controls.Add(lstDownloading, 1, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 55.11468F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 44.88532F));
            tableLayoutPanel1.Size = new Size(1158, 942);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(panel3);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Font = new Font("Microsoft Sans Serif", 13.8F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 134);
            groupBox1.Location = new Point(5, 5);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(437, 508);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "地区";
            // 
            // panel3
            // 
            panel3.Controls.Add(lstArea);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(3, 34);
            panel3.Name = "panel3";
            panel3.Size = new Size(431, 471);
            panel3.TabIndex = 0;
            // 
            // lstArea
            // 
            lstArea.Dock = DockStyle.Fill;
            lstArea.Font = new Font("宋体", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 134);
            lstArea.FormattingEnabled = true;
            lstArea.ItemHeight = 18;
            lstArea.Location = new Point(0, 0);
            lstArea.Name = "lstArea";
            lstArea.Size = new Size(431, 471);
            lstArea.TabIndex = 0;
            lstArea.SelectedIndexChanged += lstArea_SelectedIndexChanged;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(panel4);
            groupBox2.Dock = DockStyle.Fill;
            groupBox2.Font = new Font("宋体", 13.8F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 134);
            groupBox2.Location = new Point(450, 5);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(696, 508);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "年指数、材价信息";
            // 
            // panel4
            // 
            panel4.Controls.Add(btnDownload);
            panel4.Controls.Add(label1);
            panel4.Controls.Add(cbMonth);
            panel4.Controls.Add(label2);
            panel4.Controls.Add(cbYear);
            panel4.Dock = DockStyle.Top;
            panel4.Location = new Point(3, 34);
            panel4.Name = "panel4";
            panel4.Size = new Size(690, 58);
            panel4.TabIndex = 0;
            // 
            // btnDownload
            // 
            btnDownload.Location = new Point(538, 12);
            btnDownload.Name = "btnDownload";
            btnDownload.Size = new Size(130, 25);
            btnDownload.TabIndex = 5;
            btnDownload.Text = "下载该年指数";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(164, 18);
            label1.Name = "label1";
            label1.Size = new Size(32, 14);
            label1.TabIndex = 4;
            label1.Text = "月份";
            // 
            // cbMonth
            // 
            cbMonth.FormattingEnabled = true;
            cbMonth.Items.AddRange(new object[] { "2023" });
            cbMonth.Location = new Point(202, 15);
            cbMonth.Name = "cbMonth";
            cbMonth.Size = new Size(121, 23);
            cbMonth.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(3, 18);
            label2.Name = "label2";
            label2.Size = new Size(32, 14);
            label2.TabIndex = 2;
            label2.Text = "年份";
            // 
            // cbYear
            // 
            cbYear.FormattingEnabled = true;
            cbYear.Location = new Point(41, 15);
            cbYear.Name = "cbYear";
            cbYear.Size = new Size(100, 23);
            cbYear.TabIndex = 1;
            cbYear.KeyDown += cbYear_KeyDown;
            // 
            // lstInfoPrice
            // 
            lstInfoPrice.ContextMenuStrip = cmdInfo;
            lstInfoPrice.Dock = DockStyle.Fill;
            lstInfoPrice.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            lstInfoPrice.Location = new Point(5, 523);
            lstInfoPrice.Name = "lstInfoPrice";
            lstInfoPrice.Size = new Size(437, 414);
            lstInfoPrice.TabIndex = 2;
            lstInfoPrice.UseCompatibleStateImageBehavior = false;
            lstInfoPrice.DoubleClick += lstInfoPrice_DoubleClick;
            // 
            // lstDownloading
            // 
            lstDownloading.ContextMenuStrip = cmdDown;
            lstDownloading.Dock = DockStyle.Fill;
            lstDownloading.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            lstDownloading.Location = new Point(450, 523);
            lstDownloading.Name = "lstDownloading";
            lstDownloading.Size = new Size(696, 414);
            lstDownloading.TabIndex = 3;
            lstDownloading.UseCompatibleStateImageBehavior = false;
            // 
            // panel5
            // 
            panel5.Controls.Add(btnStop);
            panel5.Controls.Add(label4);
            panel5.Controls.Add(label3);
            panel5.Controls.Add(progressBar1);
            panel5.Controls.Add(progressBar2);
            panel5.Controls.Add(lblCurrentDownFile);
            panel5.Controls.Add(label6);
            panel5.Controls.Add(label5);
            panel5.Controls.Add(lblDownCount);
            panel5.Dock = DockStyle.Bottom;
            panel5.Location = new Point(0, 942);
            panel5.Name = "panel5";
            panel5.Size = new Size(1158, 60);
            panel5.TabIndex = 5;
            // 
            // btnStop
            // 
            btnStop.Location = new Point(683, 8);
            btnStop.Name = "btnStop";
            btnStop.Size = new Size(112, 22);
            btnStop.TabIndex = 8;
            btnStop.Text = "停止";
            // 
            // label4
            // 
            label4.BackColor = Color.FromArgb(215, 229, 242);
            label4.Location = new Point(316, 35);
            label4.Name = "label4";
            label4.Size = new Size(202, 16);
            label4.TabIndex = 7;
            label4.Text = "发 送:";
            label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.BackColor = Color.FromArgb(215, 229, 242);
            label3.Location = new Point(6, 35);
            label3.Name = "label3";
            label3.Size = new Size(202, 16);
            label3.TabIndex = 6;
            label3.Text = "接 收:";
            label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // progressBar1
            // 
            progressBar1.Location = new Point(223, 32);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(571, 22);
            progressBar1.TabIndex = 5;
            // 
            // progressBar2
            // 
            progressBar2.Location = new Point(16, 32);
            progressBar2.Name = "progressBar2";
            progressBar2.Size = new Size(571, 22);
            progressBar2.TabIndex = 4;
            // 
            // lblCurrentDownFile
            // 
            lblCurrentDownFile.BackColor = Color.FromArgb(215, 229, 242);
            lblCurrentDownFile.BorderStyle = BorderStyle.FixedSingle;
            lblCurrentDownFile.Location = new Point(100, 3);
            lblCurrentDownFile.Name = "lblCurrentDownFile";
            lblCurrentDownFile.Size = new Size(572, 27);
            lblCurrentDownFile.TabIndex = 3;
            // 
            // label6
            // 
            label6.BackColor = Color.FromArgb(215, 229, 242);
            label6.BorderStyle = BorderStyle.FixedSingle;
            label6.Location = new Point(6, 4);
            label6.Name = "label6";
            label6.Size = new Size(101, 26);
            label6.TabIndex = 2;
            label6.Text = "当前下载:";
            label6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            label5.BackColor = Color.FromArgb(215, 229, 242);
            label5.BorderStyle = BorderStyle.FixedSingle;
            label5.Location = new Point(842, 3);
            label5.Name = "label5";
            label5.Size = new Size(101, 27);
            label5.TabIndex = 1;
            label5.Text = "已下载:";
            label5.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDownCount
            // 
            lblDownCount.AutoSize = true;
            lblDownCount.BackColor = Color.FromArgb(215, 229, 242);
            lblDownCount.BorderStyle = BorderStyle.FixedSingle;
            lblDownCount.FlatStyle = FlatStyle.Flat;
            lblDownCount.Location = new Point(821, 11);
            lblDownCount.MinimumSize = new Size(162, 22);
            lblDownCount.Name = "lblDownCount";
            lblDownCount.RightToLeft = RightToLeft.No;
            lblDownCount.Size = new Size(162, 24);
            lblDownCount.TabIndex = 0;
            lblDownCount.Text = "下载统计：";
            lblDownCount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // toolStrip1
            // 
            toolStrip1.BackgroundImageLayout = ImageLayout.Stretch;
            toolStrip1.Dock = DockStyle.Fill;
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.ImageScalingSize = new Size(16, 16);
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnLarge, btnSmall, btnList, btnDetails });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(1400, 27);
            toolStrip1.TabIndex = 3;
            // 
            // panel6
            // 
            panel6.Controls.Add(toolStrip1);
            panel6.Dock = DockStyle.Top;
            panel6.Location = new Point(242, 0);
            panel6.Name = "panel6";
            panel6.Size = new Size(1158, 27);
            panel6.TabIndex = 4;
            // 
            // btnLarge
            // 
            btnLarge.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnLarge.Image = Properties.Resources.ico1_unfold;
            btnLarge.ImageScaling = ToolStripItemImageScaling.None;
            btnLarge.ImageTransparentColor = Color.Magenta;
            btnLarge.Name = "btnLarge";
            btnLarge.Size = new Size(24, 24);
            btnLarge.Text = "大图";
            btnLarge.ToolTipText = "把图标显示为大图标";
            // 
            // btnSmall
            // 
            btnSmall.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnSmall.Image = Properties.Resources.ico1_unfold;
            btnSmall.ImageScaling = ToolStripItemImageScaling.None;
            btnSmall.ImageTransparentColor = Color.Magenta;
            btnSmall.Name = "btnSmall";
            btnSmall.Size = new Size(24, 24);
            btnSmall.Text = "小图";
            btnSmall.ToolTipText = "把图标显示为小图标";
            // 
            // btnList
            // 
            btnList.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnList.Image = Properties.Resources.ico1_unfold;
            btnList.ImageScaling = ToolStripItemImageScaling.None;
            btnList.ImageTransparentColor = Color.Magenta;
            btnList.Name = "btnList";
            btnList.Size = new Size(24, 24);
            btnList.Text = "列表";
            btnList.ToolTipText = "按列表形式显示";
            // 
            // btnDetails
            // 
            btnDetails.Checked = true;
            btnDetails.CheckState = CheckState.Checked;
            btnDetails.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnDetails.Image = Properties.Resources.ico1_unfold;
            btnDetails.ImageScaling = ToolStripItemImageScaling.None;
            btnDetails.ImageTransparentColor = Color.Magenta;
            btnDetails.Name = "btnDetails";
            btnDetails.Size = new Size(24, 24);
            btnDetails.Text = "详细信息";
            btnDetails.ToolTipText = "显示详细信息";
            // 
            // cmdInfo
            // 
            cmdInfo.Font = new Font("宋体", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 134);
            cmdInfo.ImageScalingSize = new Size(20, 20);
            cmdInfo.Items.AddRange(new ToolStripItem[] { miDownloadSelected, miDownloadAll });
            cmdInfo.Name = "cmdInfo";
            cmdInfo.Size = new Size(181, 70);
            // 
            // miDownloadSelected
            // 
            miDownloadSelected.Name = "miDownloadSelected";
            miDownloadSelected.Size = new Size(180, 22);
            miDownloadSelected.Text = "下载选中";
            miDownloadSelected.Click += miDownloadSelected_Click;
            // 
            // miDownloadAll
            // 
            miDownloadAll.Name = "miDownloadAll";
            miDownloadAll.Size = new Size(180, 22);
            miDownloadAll.Text = "全部下载";
            miDownloadAll.Click += miDownloadAll_Click;
            // 
            // cmdDown
            // 
            cmdDown.Font = new Font("宋体", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 134);
            cmdDown.ImageScalingSize = new Size(20, 20);
            cmdDown.Items.AddRange(new ToolStripItem[] { miRemoveSelected, miRemoveAll });
            cmdDown.Name = "cmdDown";
            cmdDown.Size = new Size(181, 70);
            // 
            // miRemoveSelected
            // 
            miRemoveSelected.Name = "miRemoveSelected";
            miRemoveSelected.Size = new Size(180, 22);
            miRemoveSelected.Text = "移除选中项";
            miRemoveSelected.Click += miRemoveSelected_Click;
            // 
            // miRemoveAll
            // 
            miRemoveAll.Name = "miRemoveAll";
            miRemoveAll.Size = new Size(180, 22);
            miRemoveAll.Text = "全部移除";
            miRemoveAll.Click += miRemoveAll_Click;
            // 
            // InfoPriceUpdateForm
            // 
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1400, 1002);
            Controls.Add(panel2);
            Controls.Add(panel6);
            Controls.Add(panel1);
            Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            Name = "InfoPriceUpdateForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "信息价 & 预算材价 下载管理";
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            panel6.ResumeLayout(false);
            panel6.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private IContainer components;
        private Panel panel1;
        private TreeView treeView1;
        private Panel panel2;
        private Panel panel3;
        /// <summary>
        /// Bound to the _fujianAreas districts with ValueMember Id; its selection drives
        /// LoadXxjItems.
        /// </summary>
        private ListBox lstArea;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Panel panel4;
        private Label label1;
        /// <summary>
        /// The designer's single item is cleared and replaced by InitializeYearMonthFilters.
        /// </summary>
        private ComboBox cbMonth;
        private Label label2;
        private ComboBox cbYear;
        /// <summary>
        /// Result rows; each row's Tag is its XXJItemDto.
        /// </summary>
        private ListView lstInfoPrice;
        /// <summary>
        /// Rows of running downloads. Each row's Tag is the file name string, and
        /// ActiveDownload.ListItem points back to the row.
        /// </summary>
        private ListView lstDownloading;
        private Panel panel5;
        /// <summary>
        /// Enabled while any download is active and disabled when the active list empties.
        /// </summary>
        private Button btnStop;
        private Button btnDownload;
        private Label label4;
        private Label label3;
        /// <summary>
        /// Shows the progress of whichever download reported most recently.
        /// </summary>
        private ProgressBar progressBar1;
        private ProgressBar progressBar2;
        private Label lblCurrentDownFile;
        private Label label6;
        private Label label5;
        private Label lblDownCount;
        private ToolStrip toolStrip1;
        private Panel panel6;
        private ToolStripButton btnLarge;
        private ToolStripButton btnSmall;
        private ToolStripButton btnList;
        private ToolStripButton btnDetails;
        private ContextMenuStrip cmdInfo;
        private ContextMenuStrip cmdDown;
        private ToolStripMenuItem miDownloadSelected;
        private ToolStripMenuItem miDownloadAll;
        private ToolStripMenuItem miRemoveSelected;
        private ToolStripMenuItem miRemoveAll;
    }
}
