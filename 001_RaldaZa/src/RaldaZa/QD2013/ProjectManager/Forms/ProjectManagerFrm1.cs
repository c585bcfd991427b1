/*
 * Runs the project manager window: a folder tree on the left, built from the folder rows that
 * ProjectDirBll and DALProject return, and on the right a list of the chosen folder's entries,
 * each a ProjectInfo kept as JSON in a row's Tag column. Choosing a tree node raises AfterSelect,
 * which runs GcListBinding: GetProjectInfos reads the rows, AddProjectItem turns each one into a
 * list item whose Tag is the entry's disk path, and GroupProjectFile and the shared column sorter
 * order the result. The handlers share state: the menu check marks, _newSortName and
 * _newGroupName, _showChildDirProject and the reused _wait progress form. The constructor must run
 * first, because it fills the sort maps and loads the folder category into QDConfig.CatTypeNum;
 * Shown then builds the columns before LoadDirectory chooses a node. New, imported, copied and
 * recovered files all pass through LoadData, which adds their rows and binds the list again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using RaldaZa.Framework;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.UIBase;
using RaldaZa.UIControl;
using RaldaZa.Framework.Core.Serialization.Json;
using JsonHelper = RaldaZa.Framework.Core.Serialization.Json.JsonHelper;
using RaldaZa.Framework.Extension;
using RaldaZa.Framework.FileRecycle.Common;

namespace RaldaZa.QD2013.ProjectManager.Forms
{
    using View = System.Windows.Forms.View;

    /// <summary>
    /// Project manager form.
    /// </summary>
    /// <remarks>工程管理器</remarks>
    public partial class ProjectManagerFrm1 : Form
    {
        private static int imageSize;
        private static int smallSize;
        /// <summary>
        /// When true, GetProjectInfos and the filter handlers query GetChildDirList, which covers
        /// the chosen folder and the folders under it; when false they read only rows whose
        /// ParentId is the chosen folder's id. tsBtnShowChildProject_Click toggles it and binds
        /// again.
        /// </summary>
        private bool _showChildDirProject;
        /// <summary>
        /// The one sorter for the list. Bulk fills (search, filter) detach it by setting
        /// ListViewItemSorter to null and attach it again afterwards. ProjectFileSortByColumn and
        /// the column-click handler change its SortColumn and Order, and then call Sort.
        /// </summary>
        private readonly ListViewColumnSorter _lvwColumnSorter;

        /// <summary>
        /// 保存查询结果
        /// </summary>
        private List<ListViewItem> _queryResultList;

        /// <summary>
        /// 新的列表排序方法
        /// </summary>
        private string _newSortName;

        /// <summary>
        /// 旧的列表排序方法，用于递归排序菜单
        /// </summary>
        private string _oldSortName;

        /// <summary>
        /// 新的分组方式
        /// </summary>
        private string _newGroupName;

        /// <summary>
        /// When this is non-empty, ReSetMenuGroupAndSort clears every check in the group drop-down,
        /// and both group order checks, before it sets the new ones.
        /// </summary>
        private string _oldGroupName;

        /// <summary>
        /// 排序菜单项=》列表排序
        /// </summary>
        private readonly Dictionary<string, ToolStripMenuItem> _listTsmiSort;

        /// <summary>
        /// 目录=》目录分组
        /// </summary>
        private readonly Dictionary<int, string> _dirGroup;

        /// <summary>
        /// Filled by GroupProjectFile with _dirGroup sorted by key, so the -1 entry "空白" comes
        /// first and "修改时间" (6) comes last.
        /// </summary>
        private List<KeyValuePair<int, string>> _listGroup;
        /// <summary>
        /// Path of the file last passed to LocateAndSelectFile. CleanLastProjectFile resets it to
        /// null.
        /// </summary>
        private string _locateFile;

        /// <summary>
        /// Created by the refresh handler and handed to the wait form. GcListBinding checks it
        /// before each item it adds, and when a cancel is requested it shows the partial list and
        /// returns.
        /// </summary>
        private CancellationTokenSource _cancelTokenSource;

        public string CurrentAction { get; set; }
        /// <summary>
        /// When set before the form is shown, the Shown handler locates and selects this file once,
        /// then clears the property.
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Filled in the constructor. The refresh-rename handler tests entry extensions against it
        /// with string.Contains.
        /// </summary>
        private string _projectFileTypes = "";
        private string _configFileNames = "";

        /// <summary>
        /// 列表视图图标索引
        /// </summary>
        private static ImageList _imageList = new ImageList();

        /// <summary>
        /// One progress form, reused through the "_wait ?? new ProgressForm()" pattern. Long
        /// operations set its message, show it and then set _ChildThreadComplete. Refresh and
        /// export dispose it and set it to null, so the next use creates a fresh one.
        /// </summary>
        private ProgressForm _wait;

        private int _bhIndex;
        private int _mcIndex;
        private int _gcBmIndex;

        /// <summary>
        /// Owns the context menus and the function image list created with it. Dispose releases
        /// them.
        /// </summary>
        private IContainer components;
        private Panel pnlLeft;
        private ToolStrip tvToolBar;
        private Panel pnlCenter;
        private ToolStripSplitButton tsBtnNewDirectory;
        private ToolStripButton tsBtnDeleteDirectory;
        private ToolStripButton tsBtnRenameDirectory;
        private ToolStrip lvToolBar;
        private ToolStripButton tsBtnOpen;
        private ToolStripButton tsBtnImport;
        private ToolStripSplitButton tsBtnExport;
        private ToolStripButton tsBtnCopy;
        private ToolStripButton tsBtnDelete;
        private ToolStripButton tsBtnRename;
        private ToolStripButton tsBtnRecovery;
        /// <summary>
        /// Each node's Tag holds the int Id of its folder row. Handlers read it with ToInt() for
        /// database lookups, and LoadChildDirectory and MoveDirNode depend on it.
        /// </summary>
        private TreeView tvProjectDirectory;
        /// <summary>
        /// Each item's Tag holds the entry's path string (set by AddProjectItem). Rename, delete,
        /// open and locate all read the path from it. The items carry seven texts (name plus six
        /// sub-items).
        /// </summary>
        private ListViewEx lvProjectFile;
        private ContextMenuStrip tvPopupMenu;
        private ToolStripMenuItem tsmiCreateChildDir;
        private ToolStripMenuItem tsmiRenameDir;
        private ToolStripMenuItem tsmiDeleteDir;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsmiExpandOrCollapse;
        private ToolStripMenuItem tsmiUpDir;
        private ToolStripMenuItem tsmiDownDir;
        private ContextMenuStrip lvItemPopupMenu;
        private ToolStripMenuItem tmsiOpenProjectFile;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem tsmiQuickCopyPoject;
        private ToolStripMenuItem tsmiDeleteProjectFile;
        private ToolStripMenuItem tsmiRenameProjectFile;
        private ToolStripMenuItem tsmiExport;
        private ToolStripMenuItem tsmiRecovery;
        private SaveFileDialog sfdProjectFile;
        private OpenFileDialog ofdProjectInfo;
        private ToolStripButton tsBtnNew;
        private Panel pnlSearch;
        private Panel pnlProjectFile;
        private Button btnClose;
        private cxSplitter splitter1;
        private ToolStripMenuItem tsmiCreateShortCut;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel tslblPath;
        private ToolStripMenuItem tsmiUpdateShortCut;
        private ToolStripMenuItem tsmiOpenSelectFile;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripButton toolStripButton1;
        private ToolStripMenuItem tsmiNewDir;
        private ToolStripMenuItem tsmiNewShortCut;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSplitButton tsBtnLookProjectFile;
        private ToolStripButton tsBtnRefresh;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton tsBtnShowChildProject;
        private ToolStripMenuItem tsmiListDetail;
        private ToolStripMenuItem tsmiListLargeIcon;
        private ToolStripMenuItem tmsiNewProjectFile;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tsmiImport;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem tsmiLookProject;
        private ToolStripMenuItem tsmiSort;
        private ToolStripMenuItem tsmiRefresh;
        private ToolStripMenuItem tsmiGroup;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem tsmiSearch;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem tsmiOpenFileDir;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem tsmiAttribute;
        private ToolStripMenuItem tsmiShowDetail;
        private ToolStripMenuItem tsmiShowLargeIcon;
        private ToolStripMenuItem tsmiSortName;
        private ToolStripMenuItem tsmiSortGGBH;
        private ToolStripMenuItem tsmiSortGGLX;
        private ToolStripMenuItem tsmiSortGGZY;
        private ToolStripMenuItem tsmiSortJJLX;
        private ToolStripMenuItem tsmiSortGGZJ;
        private ToolStripMenuItem tsmiSortCJSJ;
        private ToolStripMenuItem tsmiSortXGSJ;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem tsmiSortAsc;
        private ToolStripMenuItem tsmiSortDesc;
        private ImageList ilListFunc;
        private ToolStripButton tsBtnAttribute;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox txtFilter;
        private ToolStripButton tsBtnFilter;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox txtSearchName;
        private ToolStripButton btnPrev;
        private ToolStripButton btnNext;
        private ToolStripStatusLabel tslblProjectNum;
        private ToolStripStatusLabel tslblFillterStatus;
        private ToolStripMenuItem tsmiGroupGGMC;
        private ToolStripMenuItem tsmiGroupGGLX;
        private ToolStripMenuItem tsmiGroupGGZY;
        private ToolStripMenuItem tsmiGroupJJLX;
        private ToolStripMenuItem tsmiGroupCJSJ;
        private ToolStripMenuItem tsmiGroupXGSJ;
        private ToolStripMenuItem tsmiGroupNull;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem tsmiGroupAsc;
        private ToolStripMenuItem tsmiGroupDesc;
        private ToolStripMenuItem tsmiExportAProject;
        private ToolStripMenuItem 批量导出ToolStripMenuItem;
        private ToolStripMenuItem tsBtnExportAProject;
        private ToolStripMenuItem tsmiExportProjects;
        private ToolStripButton tsBtnMoveUp;
        private ToolStripButton tsbtnMoveDown;
        private ToolStripMenuItem tsmiExpandAll;
        private ToolStripMenuItem tsmiCollapseAll;
        /// <summary>
        /// At Shown this is reparented into the list view and hidden.
        /// </summary>
        private TextBox txtEditor;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectManagerFrm1"/> class.
        /// </summary>
        public ProjectManagerFrm1()
        {
            // Must run first: every later line reads or changes controls that this creates.
            InitializeComponent();
            tvProjectDirectory.ShowLines = false;
            // Shown and FormClosed are attached here. The designer method wires the control
            // events.
            Shown += ProjectManagerFrm_Shown;
            FormClosed += ProjectManagerFrm_FormClosed;

            // Sets QDConfig.CatTypeNum from the saved options. The button text below and the tree
            // query in LoadDirectory depend on it.
            LoadUserConfig();
            AdjustSizeByScr();
            // Called on every construction, before the tree is loaded.
            QDConfig.CreateProjectAutoNum();

            //Get column index
            _bhIndex = GetColumnIndexByColumnName("工程编码");
            _mcIndex = GetColumnIndexByColumnName("名称");
            _gcBmIndex = GetColumnIndexByColumnName("编码");

            // The keys "openfolder" and "folder" are the ImageKey/SelectedImageKey values given to
            // every folder node. DeleteSelectDir and the directory rename handler pick folder
            // nodes by ImageKey == "folder".
            tvProjectDirectory.ImageList = new ImageList();
            tvProjectDirectory.ImageList.Images.Add("openfolder", Properties.Resources.openFolder);
            tvProjectDirectory.ImageList.Images.Add("folder", Properties.Resources.closeFolder);

            // Attached before any items are added, so every fill is sorted through this comparer.
            _lvwColumnSorter = new ListViewColumnSorter();
            lvProjectFile.ListViewItemSorter = _lvwColumnSorter;

            // Strips the asterisks, leaving one joined string. A Contains test then accepts any of
            // its parts, e.g. ".xml" or ".js" matches, and ".doc" does not.
            _projectFileTypes = "cxgcl*.js*cxgcl*.xml*cxgcl*.ser".Replace("*", "");
            _configFileNames = "cxgbtj*cxgbtj*.*cxgczcx*cxgcbh*cxgcbh*.*cxgcdz*cxgcjj*.*gsxx*datas*.*cxgbln.xml*.cxgcl*.*cxjlf*.*ColorMark*.*ColorMark*.*ebak*.*gclFileName*.*gcOpen*.*gevs*.*gLastFileType*.*gPath*.*lastOpen*.*layOutMode*.*newProp*.*newPropItems*.*onlys*.*rebak*.*romTime*.*templater*.Project1*.*templater*.*UsedShotCuts*.*UsedAppPath*.*UsedMenuKeyId*.*UseKeys*.*ziduan*.*cxgcdz*.*cxgcbh*.*cxgcjj*.*gsxx*.*cxbgcmjxx*.*cxbdmx*.*cxgbln*.*cxgbtj*.*shotCutRecord*".Replace("*", "");

            // The real columns are created on Shown by CreateColumns. Until then the list has
            // none.
            lvProjectFile.Columns.Clear();
            lvProjectFile.ShowGroups = true;
            // The order sets the list's icon indexes: 0 folderLink, 1 word, 2 excel, 3 html, 4
            // txt, 5 text, 6 folder, 7 projectIcon, then "cxgcl" at 8. GetProjectImageIndexByExt
            // returns these numbers, and index 0 marks folder entries throughout the form. The
            // list is static, so each new form appends again.
            _imageList.Images.Add(Properties.Resources.folderLink);
            _imageList.Images.Add(Properties.Resources.word);
            _imageList.Images.Add(Properties.Resources.excel);
            _imageList.Images.Add(Properties.Resources.html);
            _imageList.Images.Add(Properties.Resources.txt);
            _imageList.Images.Add(Properties.Resources.text);
            _imageList.Images.Add(Properties.Resources.folder);
            _imageList.Images.Add(Properties.Resources.projectIcon);

            //其它后缀也添加到图片列表中，显示默认文件图标
            _imageList.Images.Add("cxgcl", Properties.Resources.folder);

            // The small image list is the same static list used in every view. The two view
            // methods change its ImageSize.
            lvProjectFile.SmallImageList = _imageList;

            //Set tsBtnNewdirectory default text
            if (QDConfig.CatTypeNum == 1) tsBtnNewDirectory.Text = @"新建目录";
            if (QDConfig.CatTypeNum == 2) tsBtnNewDirectory.Text = @"新建方案目录";

            //set menu group and sort
            _listTsmiSort = new Dictionary<string, ToolStripMenuItem>();
            _dirGroup = new Dictionary<int, string>();
            GetTsmiSort();

            // Must be a key of _listTsmiSort: ReSetMenuGroupAndSort and GcListBinding index the
            // map with it directly, and any other value throws KeyNotFoundException.
            _newSortName = "名称";

            // Starts in Details view with 14×14 icons, with the sub-folder toggle enabled.
            UpdateProjectViewToDetail();
        }

        private void ProjectManagerFrm_Shown(object sender, EventArgs e)
        {
            // Columns must exist before LoadDirectory: choosing a node raises AfterSelect, which
            // binds items and maps sort menu items to column headers by header text.
            CreateColumns();

            // The editor box lives inside the list so that it positions relative to the list's
            // client area. It stays hidden until used.
            txtEditor.Parent = lvProjectFile;
            txtEditor.Visible = false;

            // Checks the sort and group menu items that match _newSortName and _newGroupName
            // before the first binding reads them.
            ReSetMenuGroupAndSort();

            // Builds the tree and chooses the last-used folder, which binds the list through
            // AfterSelect.
            LoadDirectory();

            // A file name handed in before showing is located once and then cleared, so that a
            // later Shown does not repeat the jump.
            if (!String.IsNullOrEmpty(FileName))
            {
                LocateAndSelectFile(FileName);
                FileName = "";
            }
        }

        /// <summary>
        /// Projects the manager form form closed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FormClosedEventArgs"/> instance containing the event data.</param>
        private void ProjectManagerFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            //保存列宽度
            //如果当前工程管理器=工程管理器种类=方案管理器，则将当前宽度保存到方案宽度。
            //如果当前工程管理器=工程管理器种类！=方案管理器，则将当前宽度保存到工程宽度。
            string xml = DataStorage.LoadOption("ProjectManagerCatTypeNum");
            // The key is the stored category option, not QDConfig.CatTypeNum. With "1" or "2" the
            // widths go to the project or scheme width option; any other value saves nothing.
            switch (xml)
            {
                case "1":
                    // Joins the widths with a trailing "$" each, e.g. widths 260 and 126 become
                    // "260$126$". CreateColumns splits this string on "$" again.
                    DataStorage.SaveOption("ProjectColumnWidth", lvProjectFile.Columns.Cast<ColumnHeader>().Aggregate("", (current, t) => current + t.Width + "$"));
                    break;
                case "2":
                    DataStorage.SaveOption("SchemeColumnWidth", lvProjectFile.Columns.Cast<ColumnHeader>().Aggregate("", (current, t) => current + t.Width + "$"));
                    break;
            }
        }

        /// <summary>
        /// Load user configuration
        /// </summary>
        private void LoadUserConfig()
        {
            //set oldSplitterDistance value,using hide projectFile screen
            pnlProjectFile.Size = new Size(2, 2);
            // The tag drives btnClose_Click: "hide" means the bottom panel is collapsed to 2×2,
            // and the next click opens it.
            btnClose.Tag = "hide";

            //根据配置文件添加组件:show/hide
            string xml = DataStorage.LoadOption("ProjectManagerCatTypeNum");
            // A missing option is saved as "1", so that later reads (FormClosed, column widths)
            // always find a value. Convert.ToInt32 throws on a stored value that is not numeric.
            if (string.IsNullOrEmpty(xml))
            {
                xml = "1";
                DataStorage.SaveOption("ProjectManagerCatTypeNum", xml);
            }
            QDConfig.CatTypeNum = Convert.ToInt32(xml);

            xml = DataStorage.LoadOption("ProjectManagerLeftInfoDescribe");
            if (string.IsNullOrEmpty(xml))
            {
                xml = "1";
                DataStorage.SaveOption("ProjectManagerLeftInfoDescribe", xml);
            }

            // An even value selects the "开始按钮->工程->" style path text. AfterSelect and
            // AfterLabelEdit apply the same parity test, e.g. 2 gives that style and 1 the plain
            // path.
            if (Convert.ToInt32(xml) % 2 == 0)
                tslblPath.Text = @"开始按钮->工程->我的工程……";
        }

        /// <summary>
        /// Appends the same nine images, in the same order, to the shared static list without a
        /// form instance.
        /// </summary>
        public static void InitGcFileTypeIcons()
        {
            _imageList.Images.Add(Properties.Resources.folderLink);
            _imageList.Images.Add(Properties.Resources.word);
            _imageList.Images.Add(Properties.Resources.excel);
            _imageList.Images.Add(Properties.Resources.html);
            _imageList.Images.Add(Properties.Resources.txt);
            _imageList.Images.Add(Properties.Resources.text);
            _imageList.Images.Add(Properties.Resources.folder);
            _imageList.Images.Add(Properties.Resources.projectIcon);

            //其它后缀也添加到图片列表中，显示默认文件图标
            _imageList.Images.Add("cxgcl", Properties.Resources.folder);
        }

        /// <summary>
        /// Keeps the window at least 1020 wide and 520 high, whatever size it was given.
        /// </summary>
        private void AdjustSizeByScr()
        {
            if (Width < 1020)
            {
                Width = 1020;
            }
            if (Height < 520)
            {
                Height = 520;
            }
        }

        private TreeNode GetLastSelectedDirNode()
        {
            // The option key depends on the category: "SelectedDirId" for 1, "SelectedSchemeId"
            // otherwise.
            int selectedDirId = DataStorage.LoadOption(QDConfig.CatTypeNum == 1 ? "SelectedDirId" : "SelectedSchemeId").ToInt();
            if (tvProjectDirectory.Nodes.Count > 0)
            {
                // Only the first root's subtree is searched. An id of 0 or less, or an id that is
                // not found, yields that first root, because RecursionNodeByText falls back to the
                // node it was given.
                return selectedDirId > 0 ? RecursionNodeByText(tvProjectDirectory.Nodes[0], selectedDirId) : tvProjectDirectory.Nodes[0];
            }
            return null;
        }

        private void DataValidate(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 加载目录
        /// </summary>
        private void LoadRegeditDir()
        {
            // Category 1 uses the project folder id, 2 the scheme folder id, and anything else
            // stores -1.
            int directoryId;
            switch (QDConfig.CatTypeNum)
            {
                case 1:
                    directoryId = QDConfig.ProjectDirId;
                    break;
                case 2:
                    directoryId = QDConfig.SchemeDirId;
                    break;
                default:
                    directoryId = -1;
                    break;
            }

            // The id is stored under the key named by QDConfig.ProjectType. The list is then
            // emptied; the caller fills it again through AfterSelect.
            DataStorage.SaveOption(QDConfig.ProjectType, directoryId.ToStr());

            CleanLastProjectFile();
        }

        /// <summary>
        /// 显示查询结果工具栏
        /// </summary>
        private void ShowSearchView()
        {
            // Toggles the search bar. Opening it snapshots the current items into
            // _queryResultList, and closing it only resets the count label.
            pnlSearch.Visible = !pnlSearch.Visible;
            if (pnlSearch.Visible)
            {
                _queryResultList = new List<ListViewItem>();
                List<ListViewItem> list;
                // Without groups every item is taken. With groups only the items of the first
                // group are taken, read on the tree's thread when called from another one.
                if (lvProjectFile.Groups.Count == 0)
                    list = lvProjectFile.Items.Cast<ListViewItem>().ToList();
                else
                    list = tvProjectDirectory.InvokeRequired ? (List<ListViewItem>)tvProjectDirectory.Invoke((Func<List<ListViewItem>>)(() => GetListViewItems(lvProjectFile.Groups[0]))) : GetListViewItems(lvProjectFile.Groups[0]);

                // An empty list yields an empty snapshot rather than a null one, because
                // _queryResultList was already set to a new list above.
                if (lvProjectFile == null || lvProjectFile.Items == null || lvProjectFile.Items.Count == 0)
                    list = null;
                if (list != null)
                    _queryResultList = list.ToList();
                // Applies whatever is in the search box to the fresh snapshot, so the list shows
                // matches straight away. Empty text matches every item.
                txtSearchName_TextChanged(null, null);
            }
            else
            {
                tslblProjectNum.Text = "共0个";
            }
        }

        /// <summary>
        /// 获取用户是否选择了列表排序菜单
        /// </summary>
        private void GetTsmiSort()
        {
            // Keys must equal the sort menu items' Text: tsmiSort_Click looks up the clicked item
            // by its caption, and a caption that is not a key is ignored there.
            _listTsmiSort.Add("名称", tsmiSortName);
            _listTsmiSort.Add("单位工程编码", tsmiSortGGBH);
            _listTsmiSort.Add("规范类型", tsmiSortGGLX);
            _listTsmiSort.Add("规范作用", tsmiSortGGZY);
            _listTsmiSort.Add("计价类型", tsmiSortJJLX);
            _listTsmiSort.Add("工程造价", tsmiSortGGZJ);
            _listTsmiSort.Add("创建时间", tsmiSortCJSJ);
            _listTsmiSort.Add("修改时间", tsmiSortXGSJ);

            // Group choices by number. GroupProjectFile orders them by key, so "空白" (-1) sorts
            // before "名称" (0).
            _dirGroup.Add(0, "名称");
            _dirGroup.Add(1, "单位工程编码");
            _dirGroup.Add(2, "规范类型");
            _dirGroup.Add(3, "规范作用");
            _dirGroup.Add(4, "计价类型");
            _dirGroup.Add(5, "创建时间");
            _dirGroup.Add(6, "修改时间");
            _dirGroup.Add(-1, "空白");
        }

        /// <summary>
        /// 更新工程属性
        /// </summary>
        private void UpdateProjectAttribute()
        {
            // Needs a chosen node. A child folder's dialog runs inside a try that logs any
            // failure; the root's runs without it.
            if (tvProjectDirectory.SelectedNode.Parent != null)
            {
                // The folder row comes from "tb_dir". A missing row shows no dialog.
                DataRow r = ProjectDirBll.GetEntityWithTbName(tvProjectDirectory.SelectedNode.Tag.ToInt(), "tb_dir");
                if (r != null)
                {
                    try
                    {
                        ProjectAttributeFrm frm = new ProjectAttributeFrm(r);
                        DataRow _r = ProjectDirBll.GetEntity(r["Id"].ToInt());
                        if (_r != null)
                        {
                            // The dialog starts from the entry JSON stored in the row's Tag. When
                            // the row is gone the dialog keeps its own defaults.
                            frm.ProjectInfo = JsonHelper.JsonToModel<ProjectInfo>(_r["Tag"].ToString());
                        }

                        //Show attribute for project folder
                        if (frm.ShowDialog() == DialogResult.Yes)
                        {
                            // Only a Yes result writes back: the edited ProjectInfo is serialised
                            // and stored in the chosen folder's Tag column.
                            string projectInfo = JsonHelper.ModelToJson(frm.ProjectInfo);
                            ProjectDirBll.UpdateEntityColumns(StringHelper.ToMultString(tvProjectDirectory.SelectedNode.Tag.ToInt()), "Tag", projectInfo);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures are only logged. No message reaches the user.
                        ExportLogHelper.ExportLog(ex.Message);
                    }
                }

            }
            else
            {
                // The root folder follows the same read, edit and save steps.
                DataRow r = ProjectDirBll.GetEntityWithTbName(tvProjectDirectory.SelectedNode.Tag.ToInt(), "tb_dir");
                if (r == null) return;
                ProjectAttributeFrm frm = new ProjectAttributeFrm(r);
                DataRow _r = ProjectDirBll.GetEntity(r["Id"].ToInt());
                if (_r != null)
                {
                    frm.ProjectInfo = JsonHelper.JsonToModel<ProjectInfo>(_r["Tag"].ToString());
                }

                //Show attribute for project folder
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    string projectInfo = JsonHelper.ModelToJson(frm.ProjectInfo);
                    ProjectDirBll.UpdateEntityColumns(StringHelper.ToMultString(tvProjectDirectory.SelectedNode.Tag.ToInt()), "Tag", projectInfo);
                }
            }
        }

        /// <summary>
        /// 创建配置目录
        /// </summary>
        private void CreateConfigDirs()
        {
            //Setting config value
            string projectDir = Environment.CurrentDirectory + "\\" + "MyProject";

            // All four QDConfig roots get the same "<current directory>\MyProject" base, then the
            // same version folder, e.g. C:\App gives C:\App\MyProject\<VersionDesc>.
            QDConfig.ProjectName = Environment.CurrentDirectory + "\\" + "MyProject";
            QDConfig.SchemeName = QDConfig.ProjectName;
            QDConfig.HelpName = QDConfig.ProjectName;
            QDConfig.FavoriteName = QDConfig.ProjectName;

            // The version text names a sub-folder under each root, so data for different versions
            // stays apart.
            string versionDir = ProjectConfig.VersionDesc;
            QDConfig.ProjectName = QDConfig.ProjectName + "\\" + versionDir;
            QDConfig.SchemeName = QDConfig.SchemeName + "\\" + versionDir;
            QDConfig.HelpName = QDConfig.HelpName + "\\" + versionDir;
            QDConfig.FavoriteName = QDConfig.FavoriteName + "\\" + versionDir;

            //Create floder:MyProject\V8.10.6.1110
            StringHelper.MakeDir(projectDir);
            // The MyProject folder itself is made first, then the mapped version folder.
            StringHelper.MakeDir(ProjectConfig.VersionDesc.ToMapPath());
            DirectoryInfo dir = new DirectoryInfo(ProjectConfig.VersionDesc.ToMapPath());

            //Create tempater directory
            string templatePath = QDConfig.ProjectName.ToMapPath();
            // Four template folders are created under the project root if missing. MakeDir is
            // called for each one on every load.
            string[] image = new[] { "相关图集配置", "规范说明", "施工图预算模板", "预算文件模板" };

            foreach (string floder in image.Select(t => templatePath + "\\" + t))
            {
                StringHelper.MakeDir(floder);
            }
        }

        /// <summary>
        /// Load my projects directory tree
        /// </summary>
        private void LoadDirectory()
        {
            //Create configure directory
            CreateConfigDirs();

            //Get last selected dirId
            int selectedDirId = DataStorage.LoadOption(QDConfig.CatTypeNum == 1 ? "SelectedDirId" : "SelectedSchemeId").ToInt();

            //Get directory by dirType
            RaldaZa.QD2013.Framework2016.DALProject ds = new RaldaZa.QD2013.Framework2016.DALProject();
            // The type filter {1, -1} plus the current category decides which folder rows come
            // back.
            DataTable dirList = ds.GetDirListByType(new[] { 1, -1 }, QDConfig.CatTypeNum);
            // CopyToDataTable throws InvalidOperationException on an empty selection, so when no
            // row has TbName 'tb_dir', dirInfo is left null.
            DataRow[] dirRows = dirList.Select("TbName='" + "tb_dir" + "'");
            DataTable dirInfo = dirRows.Length > 0 ? dirRows.CopyToDataTable() : null;

            // With no folder rows the old tree is kept. ExpandAll and the saves below still run.
            if (dirInfo != null)
            {
                // Roots are rows whose ParentId is 0 or less. Each root gets its subtree from
                // LoadChildDirectory.
                tvProjectDirectory.Nodes.Clear();

                //Node
                foreach (TreeNode node in from DataRow r in dirInfo.Rows
                                          where r["ParentId"].ToInt() <= 0
                                          select new TreeNode
                                          {
                                              Text = r["text"].ToStr(),
                                              Tag = r["Id"].ToInt(),
                                              ContextMenuStrip = tvPopupMenu,
                                              ImageKey = @"folder",
                                              SelectedImageKey = @"openfolder",
                                          })
                {
                    // The root is added before its children load, so FullPath is valid for the
                    // recursive calls.
                    tvProjectDirectory.Nodes.Add(node);

                    //Sub Node
                    LoadChildDirectory(QDConfig.ProjectName + "\\" + node.Text, node);
                }
                // Setting SelectedNode raises AfterSelect, which binds the list and saves that
                // node's id under "SelectedDirId". The id read at the start is written back under
                // the category's key afterwards, so the stored choice stays as it was before
                // loading.
                tvProjectDirectory.SelectedNode = GetLastSelectedDirNode();
            }
            // The tree is always shown fully expanded after a load, and the toggle item's caption
            // is set to collapse-all to match.
            tvProjectDirectory.ExpandAll();
            DataStorage.SaveOption(QDConfig.ProjectManagerTreeViewExpand, (1) + "");
            tsmiExpandOrCollapse.Text = "全部收缩";

            //Reset last selected dirId
            DataStorage.SaveOption(QDConfig.CatTypeNum == 1 ? "SelectedDirId" : "SelectedSchemeId", selectedDirId + "");
        }

        /// <summary>
        /// 加载子目录
        /// </summary>
        /// <param name="fileDir">文件目录</param>
        /// <param name="parentNode">父节点</param>
        private void LoadChildDirectory(string fileDir, TreeNode parentNode)
        {
            // Each call queries the whole folder list again, so a tree with n folders runs about n
            // queries.
            RaldaZa.QD2013.Framework2016.DALProject ds = new RaldaZa.QD2013.Framework2016.DALProject();
            DataTable dirList = ds.GetDirListByType(new[] { QDConfig.CatTypeNum, -1 }, QDConfig.CatTypeNum);
            // The filter text is built from the node's int tag, e.g. Tag 12 gives "ParentId In
            // (12)". No matching row means the node is left as it is and recursion stops.
            DataRow r = dirList.Select("TbName='" + "tb_dir" + "' And ParentId In (" + parentNode.Tag + ")").GetFirstRow();

            if (r != null)
            {
                // Existing children are cleared, so a reload does not duplicate nodes.
                parentNode.Nodes.Clear();
                // Children are rows whose ParentId equals this node's id, added in the order the
                // table returns.
                foreach (DataRow r1 in from DataRow row in dirList.Rows where row["ParentId"].ToInt() == parentNode.Tag.ToInt() select row)
                {
                    // Blank JSON fields are filled from the row's own columns. A Tag that does not
                    // parse gives null and is left so.
                    ProjectInfo info = JsonHelper.JsonToModel<ProjectInfo>(r1["Tag"].ToString());
                    if (info != null)
                    {
                        if (string.IsNullOrEmpty(info.Name)) info.Name = r1["name"].ToStr();
                        if (string.IsNullOrEmpty(info.Code)) info.Code = r1["code"].ToStr();
                        if (string.IsNullOrEmpty(info.Remark)) info.Remark = r1["Remark"].ToStr();
                        if (string.IsNullOrEmpty(info.CreateTime)) info.CreateTime = r1["CreateTime"].ToStr();
                    }
                    // Every child node shares the tree's context menu and the folder icon keys,
                    // like the roots.
                    TreeNode node = new TreeNode
                    {
                        Text = r1["text"].ToStr(),
                        Tag = r1["Id"].ToInt(),
                        ContextMenuStrip = tvPopupMenu,
                        ImageKey = @"folder",
                        SelectedImageKey = @"openfolder",
                    };
                    // Added before recursing so that the grandchildren attach to a node that is
                    // already in the tree.
                    parentNode.Nodes.Add(node);

                    //Load child directory's child
                    LoadChildDirectory(fileDir + @"\" + r1["text"].ToStr(), node);
                }
            }
        }

        /// <summary>
        /// 新建目录
        /// </summary>
        private void NewDirectory()
        {
            // Needs a chosen node. The first candidate name is the prefix plus (child count + 1),
            // e.g. three children give "工程4", or "方案4" in category 2.
            int childCount = tvProjectDirectory.SelectedNode.Nodes.Count;
            string name = QDConfig.CatTypeNum == 1 ? "工程" : "方案";
            string text = name + (childCount + 1);
            string dirName = text;
            int nameId = childCount + 1;

            // Loops until no "tb_dir" row has that text. Each clash moves to the larger of the
            // next number and GetNewNameId(), e.g. children 工程1, 工程2, 工程4 with 工程4 taken gives
            // max(5, 5) → 工程5.
            while (true)
            {
                if (IsExistDataRow("tb_dir", QDConfig.ProjectType, dirName, "text"))
                {
                    nameId = Math.Max(nameId + 1, GetNewNameId());
                    dirName = name + nameId;
                }
                else
                {
                    break;
                }
            }
            // Builds an empty folder row of kind 1. Its new id is taken from AddEntity below.
            DataRow dirRow = new ProjectDirectoryEntity().CreateEntityTbByCatTypeNum(1, out int _);
            dirRow["ParentId"] = tvProjectDirectory.SelectedNode.Tag;

            dirRow["Name"] = dirName;
            dirRow["Text"] = dirName;
            // The entry JSON stored in Tag holds the folder name, its creation time text in
            // "yyyy-MM-dd HH:mm:ss" form and the company name.
            ProjectInfo projectInfo = new ProjectInfo(dirName, "", "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                 "", "", QDConfig.CompanyName, 0);
            dirRow["Tag"] = JsonHelper.ModelToJson(projectInfo);

            dirRow["CatTypeNum"] = 1;
            dirRow["CreateTime"] = DateTime.Now;
            dirRow["Remark"] = "无";

            // An id of 0 or less means nothing was added, and the tree is left unchanged.
            int dirId = ProjectDirBll.AddEntity(dirRow);

            if (dirId > 0)
            {
                TreeNode node = new TreeNode
                {
                    Text = dirName,
                    Tag = dirId,
                    ContextMenuStrip = tvPopupMenu,
                    ImageKey = @"folder",
                    SelectedImageKey = @"openfolder",
                };
                // Adding the node and then choosing it raises AfterSelect, which already binds the
                // list.
                tvProjectDirectory.SelectedNode.Nodes.Add(node);
                tvProjectDirectory.SelectedNode = node;

                //Automatic switch to new configure name
                DataStorage.SaveOption("SelectedDirId", node.Tag.ToStr());
                // LoadRegeditDir empties the list, so AfterSelect is called again below to fill it
                // back for the new folder.
                LoadRegeditDir();

                lvProjectFile.ListViewItemSorter = _lvwColumnSorter;

                // BeginEdit then opens the new node's label for renaming. BeforeLabelEdit allows
                // it because the node has a parent.
                tvProjectDirectory_AfterSelect(null, null);
                tvProjectDirectory.SelectedNode.BeginEdit();
            }
        }

        /// <summary>
        /// 获取Index最大值
        /// </summary>
        /// <returns>System.Int32.</returns>
        private int GetNewNameId()
        {
            // The 0 seed makes a folder with no children return 1.
            List<int> items = new List<int>() { 0 };
            foreach (TreeNode item in tvProjectDirectory.SelectedNode.Nodes)
            {
                // When QDConfig.ProjectName is empty no child is counted, so the result is 1.
                if (!String.IsNullOrEmpty(QDConfig.ProjectName))
                {
                    try
                    {
                        // Drops the two-character prefix and parses the rest, e.g. "工程7" gives 7.
                        // A text shorter than the prefix throws and counts as 0.
                        string s1 = item.Text.Substring((QDConfig.CatTypeNum == 1 ? "工程" : "方案").Length);
                        items.Add(s1.ToInt());
                    }
                    catch
                    {
                        items.Add(0);
                    }
                }
            }
            // One past the largest number found, e.g. children 工程1 and 工程7 give 8.
            return (items.Max() + 1);
        }

        private void DeleteSelectDir()
        {
            // With no chosen node nothing happens. A folder with children needs a second
            // confirmation here, after the toolbar's own prompt.
            if (tvProjectDirectory.SelectedNode == null) return;

            //Remove dir from database
            int id = tvProjectDirectory.SelectedNode.Tag.ToInt();
            // Children are found by ParentId in the database, not by the tree's nodes.
            if (ProjectDirBll.IsExistEntityChildByPid(id.ToStr()))
            {
                if (MessageBox.Show("该目录存在子目录或子工程。您真的要删除吗?", @"系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    //Show wait form
                    _wait = _wait ?? new ProgressForm();
                    _wait.SetProgressMessage("操作正在执行中...");
                    // The wait form is shown and its _ChildThreadComplete flag is set once the
                    // rows are gone.
                    _wait.ShowDialog();

                    //Remove project from database
                    IEnumerable<TreeNode> nodes = tvProjectDirectory.SelectedNode.GetAllNodesByLastExpand().Where(p => p.ImageKey == @"folder");

                    // For every folder node under the chosen one, the rows whose ParentId is that
                    // folder are deleted.
                    foreach (TreeNode node in nodes)
                    {
                        ProjectDirBll.DeleteEntityByParentId(node.Tag.ToInt());
                    }

                    //Destory  dir&sub dir from TreeView node
                    tvProjectDirectory.SelectedNode.Remove();
                    // The node leaves the tree before its own child rows go, so the tree no longer
                    // shows the folder even if a later delete fails.
                    ProjectDirBll.DeleteEntityByParentId(id.ToInt());

                    //Hide wait form
                    _wait._ChildThreadComplete = true;
                }

            }
            else
            {
                //Destory  dir from TreeView node
                tvProjectDirectory.SelectedNode.Remove();

                // A folder without children is deleted without the second prompt.
                ProjectDirBll.DeleteEntityByParentId(id.ToInt());
            }
        }

        /// <summary>
        /// 获取已创建的快捷方式路径
        /// </summary>
        /// <returns>System.String.</returns>
        private string IsCreatedShortCut(string path)
        {
            // Shortcuts live in "快捷方式" under the program folder, named after the file without its
            // extension, e.g. "D:\P\a.cxgclsx" gives "...\快捷方式\a.lnk".
            string directory = Application.StartupPath + @"\快捷方式\";
            string filePath = directory + Path.GetFileNameWithoutExtension(path) + ".lnk";

            // Returns "" when no such shortcut exists, never null.
            return File.Exists(filePath) ? filePath : "";
        }

        /// <summary>
        /// 创建方案/工程的快捷方式到方案目录
        /// </summary>
        private void NewDirShortCut()
        {
            // Needs a chosen list item. Its Tag path is passed as is.
            string path = lvProjectFile.SelectedItems[0].Tag.ToStr();
            ApplicationUtil.CreateDirShortcut(path);
        }

        private void UpdateProjectViewToDetail()
        {
            lvProjectFile.View = View.Details;
            // The image list is static, so resizing it changes every list that uses it.
            _imageList.ImageSize = new Size(14, 14);
            tsBtnShowChildProject.Enabled = true;
        }

        private void UpdateProjectViewToLargeIcon()
        {
            lvProjectFile.View = View.LargeIcon;
            _imageList.ImageSize = new Size(32, 32);
            // In large-icon view the sub-folder toggle is disabled. Details view enables it again.
            tsBtnShowChildProject.Enabled = false;
        }

        private void UpdateDirShortCut()
        {
            //Remove old shot cut
            string file = tvProjectDirectory.SelectedNode.Tag.ToStr() + ".lnk";
            // The shortcut file is named after the chosen folder's id, e.g. Tag 12 gives "12.lnk"
            // under QDConfig.WPath\快捷方式.
            string filePath = QDConfig.WPath + @"\快捷方式\" + file;

            if (File.Exists(filePath))
                File.Delete(filePath);
        }

        /// <summary>
        /// 打开工程文件
        /// </summary>
        private void OpenProjectFile()
        {
            // Opens the first chosen item's path in the program. Any exception, an empty selection
            // included, is dropped silently.
            try
            {
                FileHelper.ShowUsedFunForm(lvProjectFile.SelectedItems[0].Tag.ToStr(), true, false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 工程文件根据指定列和排序方式排序
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="sortOrder"></param>
        private void ProjectFileSortByColumn(int columnIndex, SortOrder sortOrder = SortOrder.Ascending)
        {
            // Sets the shared sorter's column and order and then sorts once. The sorter stays set
            // for later additions.
            _lvwColumnSorter.SortColumn = columnIndex;
            _lvwColumnSorter.Order = sortOrder;
            lvProjectFile.Sort();
        }

        /// <summary>
        /// 移动目录节点
        /// </summary>
        /// <param name="i">UP-→-1：Down-→1</param>
        private void MoveDirNode(int i)
        {
            //Move dir and sub dir
            TreeNode selectDirNode = tvProjectDirectory.SelectedNode;
            // -1 moves the chosen folder up, 1 moves it down, and any other value does nothing.
            switch (i)
            {
                case -1:
                    {
                        //Up
                        if (selectDirNode != null && selectDirNode.PrevNode != null)
                        {
                            if (selectDirNode == null) return;
                            // Only siblings are swapped. A first node (no PrevNode) cannot move
                            // up.
                            int selectedNodeId = selectDirNode.Tag.ToInt();
                            int prevNodeId = selectDirNode.PrevNode.Tag.ToInt();

                            // Each lookup also returns the table the row came from. The swap runs
                            // only when both rows came from the same table.
                            ProjectInfo selectedNodeInfo = ProjectDirBll.GetEntity(selectedNodeId, out string tbName);
                            ProjectInfo prevNodeInfo = ProjectDirBll.GetEntity(prevNodeId, out string tbName2);

                            if (selectedNodeInfo != null && prevNodeInfo != null)
                            {
                                if (tbName.Equals(tbName2))
                                {
                                    //Up DataRow
                                    ProjectDirBll.UpdateEntityColumns(selectedNodeId.ToStr(), "Sort", prevNodeInfo.Sort.ToStr());
                                    // The two rows exchange their Sort values, so the next load
                                    // keeps the new order.
                                    ProjectDirBll.UpdateEntityColumns(prevNodeId.ToStr(), "Sort", selectedNodeInfo.Sort.ToStr());

                                    //Up Node
                                    TreeNodeCollection nodes = selectDirNode.Parent != null ? selectDirNode.Parent.Nodes : tvProjectDirectory.Nodes;
                                    // Roots live in the tree's own collection, other nodes in
                                    // their parent's.
                                    TreeNode prevNode = selectDirNode.PrevNode;
                                    int oldNodeIndex = selectDirNode.Index;

                                    nodes.Remove(prevNode);
                                    // Removing the previous sibling and inserting it at the chosen
                                    // node's old index swaps them, e.g. [A, B, C] with C chosen: B
                                    // is removed → [A, C], B inserted at 2 → [A, C, B].
                                    nodes.Insert(oldNodeIndex, prevNode);
                                    tvProjectDirectory.SelectedNode = selectDirNode;
                                }
                            }
                        }
                    }
                    break;
                // Down mirrors Up with the next sibling, e.g. [A, B, C] with A chosen: B is
                // removed → [A, C], B inserted at 0 → [B, A, C].
                case 1:
                    //Down
                    if (selectDirNode != null && selectDirNode.NextNode != null)
                    {
                        int selectedNodeId = selectDirNode.Tag.ToInt();
                        int nextNodeId = selectDirNode.NextNode.Tag.ToInt();

                        ProjectInfo selectedNodeInfo = ProjectDirBll.GetEntity(selectedNodeId, out string tbName);
                        ProjectInfo nextNodeInfo = ProjectDirBll.GetEntity(nextNodeId, out string tbName2);

                        // Rows from different tables are not swapped, so the order stays as it
                        // was.
                        if (tbName.Equals(tbName2))
                        {
                            //Down DataRow
                            ProjectDirBll.UpdateEntityColumns(selectedNodeId.ToStr(), "Sort", nextNodeInfo.Sort.ToStr());
                            ProjectDirBll.UpdateEntityColumns(nextNodeId.ToStr(), "Sort", selectedNodeInfo.Sort.ToStr());

                            //Down Node
                            TreeNodeCollection nodes = selectDirNode.Parent != null ? selectDirNode.Parent.Nodes : tvProjectDirectory.Nodes;
                            TreeNode nextNode = selectDirNode.NextNode;
                            int oldNodeIndex = selectDirNode.Index;

                            nodes.Remove(nextNode);
                            nodes.Insert(oldNodeIndex, nextNode);
                            tvProjectDirectory.SelectedNode = selectDirNode;
                        }
                    }
                    break;
            }
        }

        private string GetGgTypeBySelectFileName()
        {
            // Reads a template description for the chosen item: from the item's saved path it
            // builds a ProjectName.txt path under the program's Temp folder.
            TreeNode node = lvProjectFile.SelectedItems[0].Tag as TreeNode;
            string path = GetLastSavePath(node);

            string file = Application.StartupPath + "\\Temp\\" + path.GetSubStringByStart("\\Temp\\").Split('\\')[0] + "\\ProjectName.txt";
            string text = File.ReadAllText(file);
            var dto = JsonHelper.JsonToModel<TemplateDto>(text);

            // Returns the template type field of the JSON in that file. Read or parse errors are
            // not caught here.
            return dto.模板类型;
        }

        /// <summary>
        /// Climbs until the node's parent is a root, e.g. Root &gt; A &gt; B &gt; C gives A. The
        /// node must sit below a root, because a root has no Parent to test.
        /// </summary>
        private TreeNode GetSecondLevel(TreeNode node)
        {
            TreeNode result;
            while (node.Parent.Parent != null)
            {
                node = node.Parent;
            }

            result = node;
            return result;
        }

        private void UnCheckOldGroupName()
        {
            // Requires _listGroup, which GroupProjectFile fills, and clears the checks of the
            // group drop-down's menu items.
            foreach (var t in from object item in tsmiGroup.DropDownItems where item != (object)_listGroup[_listGroup.Count - 1].Value let t = item as ToolStripMenuItem where t != null select t)
            {
                t.Checked = false;
            }
        }

        private void TranslationGroupNum()
        {
            // Stores in each sort menu item's Tag the column whose header matches its key, and
            // GcListBinding sorts by that column. "单位工程编码" maps to the header "工程编码" (column 1),
            // "规范作用" to 2, "工程造价" to 4 and "创建时间" to 6. Keys with no header, such as "名称", keep
            // their old Tag.
            foreach (string item in _listTsmiSort.Keys)
            {
                string columnText = item == "单位工程编码" ? "工程编码" : item;
                ColumnHeader key = lvProjectFile.Columns.Cast<ColumnHeader>().FirstOrDefault(t => t.Text == columnText);
                if (key != null)
                    _listTsmiSort[item].Tag = key;
            }
        }

        private void GroupProjectFile(bool groupAsc)
        {
            // Rebuilt from _dirGroup on every call, ordered by key.
            _listGroup = _dirGroup.OrderBy(s => s.Key).ToList();
            if (String.IsNullOrEmpty(_newGroupName))
            {
                _newGroupName = "名称";
            }
            // Old groups are dropped before any early return, so "名称" or "空白" leaves the list
            // without groups.
            lvProjectFile.Groups.Clear();

            // Refreshes the sort menu items' column tags at the same time.
            TranslationGroupNum();

            if (_newGroupName == "名称" || _newGroupName == "空白")
            {
                lvProjectFile.ShowGroups = false;
                return;
            }

            // Same header translation as for sorting. A group name with no matching header turns
            // grouping off.
            string columnText = _newGroupName == "单位工程编码" ? "工程编码" : _newGroupName;
            ColumnHeader column = lvProjectFile.Columns.Cast<ColumnHeader>().FirstOrDefault(t => t.Text == columnText);
            if (column == null)
            {
                lvProjectFile.ShowGroups = false;
                return;
            }

            // Grouping forces Details view, because groups show only there.
            lvProjectFile.ShowGroups = true;
            lvProjectFile.View = View.Details;

            List<ListViewItem> items = lvProjectFile.Items.Cast<ListViewItem>().ToList();
            // One group per distinct text in that column. Items too short for the column fall
            // under the empty-text group.
            IEnumerable<string> groupNames = items.Select(t => t.SubItems.Count > column.Index ? t.SubItems[column.Index].Text : "").Distinct();
            // Ascending or descending by the string order of the group names, e.g. "A", "C", "B"
            // give A, B, C or C, B, A.
            groupNames = groupAsc ? groupNames.OrderBy(t => t) : groupNames.OrderByDescending(t => t);

            foreach (string groupName in groupNames)
            {
                // The group's key and header are both the text, so the lookup below finds it by
                // name.
                lvProjectFile.Groups.Add(groupName, groupName);
            }

            foreach (ListViewItem item in items)
            {
                string groupName = item.SubItems.Count > column.Index ? item.SubItems[column.Index].Text : "";
                // Each item joins the group whose key is its own text in the column.
                item.Group = lvProjectFile.Groups[groupName];
            }
        }

        /// <summary>
        /// Makes the menu check marks match _newSortName/_newGroupName. It runs before every
        /// binding, so it must not depend on the list's items.
        /// </summary>
        private void ReSetMenuGroupAndSort()
        {
            // "名称" is unchecked first, so after a change only the current sort key stays checked.
            tsmiSortName.Checked = false;

            //remove old checked
            if (!String.IsNullOrEmpty(_oldSortName))
            {
                // _oldSortName must be a key of the map when set: tsmiSort_Click only stores names
                // it found there.
                _listTsmiSort[_oldSortName].Checked = false;
            }

            //set new checked
            _listTsmiSort[_newSortName].Checked = true;

            //remove old checked
            if (!String.IsNullOrEmpty(_oldGroupName))
            {
                // Clears every group drop-down item, the order items included, before checking the
                // current group.
                tsmiGroup.DropDownItems.OfType<ToolStripMenuItem>().ToList().ForEach(t => t.Checked = false);
            }

            //set new checked
            ToolStripMenuItem groupItem = tsmiGroup.DropDownItems.OfType<ToolStripMenuItem>().FirstOrDefault(t => t.Text == _newGroupName);
            // The group item is found by caption. A name with no matching item leaves none
            // checked.
            if (groupItem != null) groupItem.Checked = true;
            // The drop-down's Tag holds the current group name under key 0.
            tsmiGroup.Tag = new KeyValuePair<int, string>(0, _newGroupName);

            //remove old checked
            if (!String.IsNullOrEmpty(_oldGroupName))
            {
                tsmiGroupAsc.Checked = false;
                tsmiGroupDesc.Checked = false;
            }

            //set new checked
            if (!tsmiGroupDesc.Checked) tsmiGroupAsc.Checked = true;
        }

        private void GcListBinding()
        {
            // The sorter is attached again in case a search or filter fill left it detached.
            lvProjectFile.ListViewItemSorter = _lvwColumnSorter;

            ReSetMenuGroupAndSort();

            // The list is hidden while items are added one by one, and shown again on every exit
            // path.
            lvProjectFile.Hide();
            lvProjectFile.Cursor = Cursors.WaitCursor;

            // The wait form may belong to another thread, so its message is set through
            // InvokeIfRequired.
            if (_wait != null)
                _wait.InvokeIfRequired(t => _wait.SetProgressMessage("正在加载列表数据..."));

            //Bind project file list
            lvProjectFile.Items.Clear();
            // Null only when no tree node is chosen. The list is then left empty.
            List<ProjectInfo> projectInfos = GetProjectInfos();

            if (projectInfos != null)
            {
                foreach (ProjectInfo projectInfo in projectInfos)
                {
                    // A cancel from the wait form stops between items and shows what was added so
                    // far.
                    if (_cancelTokenSource != null && _cancelTokenSource.IsCancellationRequested)
                    {
                        lvProjectFile.Show();
                        return;
                    }
                    AddProjectItem(projectInfo);
                }
            }

            //Sort
            ColumnHeader sortColumn = _listTsmiSort[_newSortName].Tag as ColumnHeader;

            int fileCount = lvProjectFile.Items.Count;
            // An empty folder shows "共0个" and skips grouping and sorting.
            if (fileCount <= 0)
            {
                tslblProjectNum.Text = "共0个";
                lvProjectFile.Cursor = Cursors.Arrow;
                lvProjectFile.Show();
                return;
            }

            int columnIndex = sortColumn == null ? 0 : sortColumn.Index;
            // Grouping runs on both paths with the group ascending flag, and GroupProjectFile
            // settles ShowGroups.
            if (columnIndex < 0 || tsmiGroupAsc.Checked)
            {
                GroupProjectFile(tsmiGroupAsc.Checked);
            }
            else
            {
                lvProjectFile.ShowGroups = true;
                GroupProjectFile(tsmiGroupAsc.Checked);
            }

            // Sorts only when one of the two order items is checked. With neither, the items keep
            // the sorter's previous order.
            if (tsmiSortAsc.Checked)
                ProjectFileSortByColumn(columnIndex, SortOrder.Ascending);
            else if (tsmiSortDesc.Checked)
                ProjectFileSortByColumn(columnIndex, SortOrder.Descending);

            // The count is read before grouping and sorting, e.g. 12 items give "共12个".
            tslblProjectNum.Text = @"共" + fileCount + "个";
            lvProjectFile.Cursor = Cursors.Arrow;
            lvProjectFile.Show();
        }

        /// <summary>
        /// 添加工程列表项
        /// </summary>
        /// <param name="info"></param>
        private void AddProjectItem(ProjectInfo info)
        {
            // The item text is the entry name and its icon index comes from the entry. Index 0
            // marks a folder.
            ListViewItem item = new ListViewItem(info.Name, info.ImgIndex);

            // Sub-items 1–6 hold code, remark, creation time, an empty slot, the ratio number and
            // the path. Files leave code and remark empty. Every item gets seven texts, which the
            // search filter depends on.
            if (info.ImgIndex == 0)
            {
                item.SubItems.Add(info.Code);
                item.SubItems.Add(info.Remark);
                item.SubItems.Add(info.CreateTime);
                item.SubItems.Add("");
                item.SubItems.Add(info.RatNumber.ToStr());
                item.SubItems.Add(info.Path);
            }
            else
            {
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.SubItems.Add(info.CreateTime);
                item.SubItems.Add("");
                item.SubItems.Add(info.RatNumber.ToStr());
                item.SubItems.Add(info.Path);
            }

            //Handle tag
            item.Tag = info.Path;

            // Under some groupings one sub-item is overwritten with the grouped value, e.g. "规范类型"
            // puts LaborType into sub-item 2 so that GroupProjectFile groups by it.
            switch (_newGroupName)
            {
                //工程编码 Or 规范类型 Or 规范专业 Or 计价类型
                case "单位工程编码":
                    item.SubItems[1].Text = info.Code.ToStr();
                    break;
                case "规范类型":
                    item.SubItems[2].Text = info.LaborType.ToStr();
                    break;
                case "规范作用":
                    item.SubItems[3].Text = info.CostType.ToStr();
                    break;
                case "计价类型":
                    item.SubItems[4].Text = info.ProjectCost.ToStr();
                    break;
            }

            //Add into list
            lvProjectFile.Items.Add(item);
        }

        /// <summary>
        /// Exact, case-sensitive match on the header text. Returns the first matching index, or -1
        /// when no header matches.
        /// </summary>
        private int GetColumnIndexByColumnName(string name)
        {
            for (int i = 0; i < lvProjectFile.Columns.Count; i++)
            {
                if (lvProjectFile.Columns[i].Text == name) return i;
            }
            return -1;
        }

        /// <summary>
        /// 获取工程文件类型图标
        /// </summary>
        /// <param name="ext"></param>
        /// <returns></returns>
        public int GetProjectImageIndexByExt(string ext)
        {
            // The returned numbers are positions in the shared image list, e.g. ".cxgclsx" → 1
            // (word), ".js" → 3, ".txt" → 4. Matching is exact and case-sensitive.
            switch (ext)
            {
                case ".cxgclsx":
                    return 1;
                case ".cxgclxh":
                    return 5;
                case ".cxgcl.txt":
                    return 5;
                case ".gsxx":
                    return 4;
                case ".cxgczcx":
                    return 3;
                case ".js":
                    return 3;
                case ".txt":
                    return 4;
                case ".folderLink":
                    return 0;
                // Any unknown extension gets 7, the project icon.
                default:
                    return 7;
            }
        }

        /// <summary>
        /// Create listView columns
        /// </summary>
        private void CreateColumns()
        {
            // Columns are built when none exist, or rebuilt while the search panel is visible and
            // the tree has nodes; otherwise the current columns are kept. Rebuilding also hides
            // the search panel.
            if (lvProjectFile.Columns.Count > 0 && (pnlSearch.Visible == false || tvProjectDirectory.Nodes.Count == 0))
            {
                return;
            }

            pnlSearch.Visible = false;

            // Saved widths are a "$"-joined string per category, as written by FormClosed.
            string str = DataStorage.LoadOption(QDConfig.CatTypeNum == 1 ? "ProjectColumnWidth" : "SchemeColumnWidth");
            // The stored alignment setting minus one, so 0 becomes -1, 1 becomes 0 and 2 becomes
            // 1.
            int leftOrCenter = (QDConfig.CatTypeNum == 1 ? ProjectConfig.ProjectLeftOrCenter : ProjectConfig.SchemeLeftOrCenter) - 1;
            // A saved string other than "" and "0$" is merged into the eleven defaults: up to
            // ColumnCountEx saved values replace the first defaults, e.g. "300$100$" with two
            // columns gives "300$100$200$155$…".
            if (str != "" && str != "0$")
            {
                string[] ws = new[] { "260$", "126$", "200$", "155$", "80$", "90$", "120$", "180$", "0$", "90$", "90$" };
                for (int i = 0; i < lvProjectFile.ColumnCountEx && i < ws.Length; i++)
                {
                    ws[i] = str.Split('$')[i] + "$";
                }
                str = ws.Aggregate("", (current, w) => current + w);
            }
            // With nothing saved the defaults are used directly. Splitting a "$"-ended string adds
            // an empty last element.
            string[] widths = str == "" ? new[] { "260$", "126$", "200$", "155$", "80$", "90$", "120$", "180$", "0$", "90$", "90$" } : str.Split('$');

            // Columns are rebuilt from scratch, so their order is fixed here: 工程名称, 工程编码, 规范作用,
            // 规范专业, 工程造价, 建设单位, 创建时间, 编辑时间, 工程定额, 分级.
            lvProjectFile.Columns.Clear();
            var newCol = new ColumnHeader { Text = "工程名称", Width = Convert.ToInt32(widths[0]) };
            // The name column is left-aligned only for 0 and centred otherwise.
            if (leftOrCenter == 0)
                newCol.TextAlign = HorizontalAlignment.Left;
            else
            {
                newCol.TextAlign = HorizontalAlignment.Center;
            }
            lvProjectFile.Columns.Add(newCol);

            newCol = new ColumnHeader { Text = "工程编码", Width = Convert.ToInt32(widths[1]) };
            // The other columns are left-aligned unless the value is -1, then centred, e.g.
            // setting 0 centres them all.
            if (leftOrCenter != -1)
                newCol.TextAlign = HorizontalAlignment.Left;
            else
            {
                newCol.TextAlign = HorizontalAlignment.Center;
            }
            lvProjectFile.Columns.Add(newCol);

            newCol = new ColumnHeader { Text = "规范作用", Width = Convert.ToInt32(widths[3]) };
            if (leftOrCenter != -1)
                newCol.TextAlign = HorizontalAlignment.Left;
            else
            {
                newCol.TextAlign = HorizontalAlignment.Center;
            }
            lvProjectFile.Columns.Add(newCol);

            newCol = new ColumnHeader { Text = "规范专业", Width = 38 };
            if (leftOrCenter != -1)
                newCol.TextAlign = HorizontalAlignment.Left;
            else
            {
                newCol.TextAlign = HorizontalAlignment.Center;
            }
            lvProjectFile.Columns.Add(newCol);

            newCol = new ColumnHeader { Text = "工程造价", Width = Convert.ToInt32(widths[5]) };
            if (leftOrCenter != -1)
                newCol.TextAlign = HorizontalAlignment.Left;
            else
            {
                newCol.TextAlign = HorizontalAlignment.Center;
            }
            // The cost column is always right-aligned, whatever the setting.
            newCol.TextAlign = HorizontalAlignment.Right;
            lvProjectFile.Columns.Add(newCol);

            newCol = new ColumnHeader { Text = "建设单位", Width = Convert.ToInt32(widths[6]) };
            if (leftOrCenter != -1)
                newCol.TextAlign = HorizontalAlignment.Left;
            else
            {
                newCol.TextAlign = HorizontalAlignment.Center;
            }
            lvProjectFile.Columns.Add(newCol);

            newCol = new ColumnHeader { Text = "创建时间", Width = Convert.ToInt32(widths[7]) };
            if (leftOrCenter != -1)
                newCol.TextAlign = HorizontalAlignment.Left;
            else
            {
                newCol.TextAlign = HorizontalAlignment.Center;
            }
            lvProjectFile.Columns.Add(newCol);

            // The last three columns have fixed widths, ignoring saved values. The level column
            // has width 0, so it stays hidden.
            newCol = new ColumnHeader { Text = "编辑时间", Width = 38 };
            lvProjectFile.Columns.Add(newCol);

            newCol = new ColumnHeader { Text = "工程定额", Width = 38 };
            lvProjectFile.Columns.Add(newCol);

            newCol = new ColumnHeader { Text = "分级", Width = 0 };
            lvProjectFile.Columns.Add(newCol);
        }

        /// <summary>
        /// 删除工程文件
        /// </summary>
        /// <returns></returns>
        private void DeleteProjectFile()
        {
            // Needs a chosen folder and at least one chosen item, then a confirmation.
            if (tvProjectDirectory.SelectedNode == null) return;

            ListView.SelectedIndexCollection indexs = lvProjectFile.SelectedIndices;

            if (indexs.Count <= 0) return;
            if (MessageBox.Show(@"确务要删除选中的工程文件吗？", @"系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                //Show wait form
                _wait = _wait ?? new ProgressForm();
                _wait.SetProgressMessage("正在删除工程文件，请稍候...");
                _wait.ShowDialog();

                // The selection is copied to an array first, because deleting removes items from
                // the live collection.
                ListViewItem[] selectedItems = lvProjectFile.SelectedItems.Cast<ListViewItem>().ToArray();
                for (int i = 0; i < selectedItems.Length; i++)
                {
                    // Each item has its own try: a failure is logged and the loop moves on to the
                    // next item.
                    try
                    {
                        ListViewItem listViewItem = selectedItems[i];
                        object obj = listViewItem.Tag;
                        // Items without a path are skipped.
                        if (obj == null) continue;
                        string fileName = obj.ToStr();
                        if (string.IsNullOrWhiteSpace(fileName))
                            continue;

                        // The row is found by a LIKE on the Tag JSON containing the folder id and
                        // then the path. Single quotes are doubled, e.g. "a'b" becomes "a''b".
                        DataRow dataRow = ProjectDirBll.GetEntity("tb_dir", "tag Like '%" + tvProjectDirectory.SelectedNode.Tag + "%" + fileName.Replace("'", "''") + "%'", out string tbName);
                        string invalidFileName, tempFileName, deletedFileName, tagSelectedNode, tagTvProjectItem;
                        tagSelectedNode = tvProjectDirectory.SelectedNode.Tag.ToStr();
                        tagTvProjectItem = dataRow["Id"].ToStr();

                        //压入垃圾桶后的路径
                        FileType fileType = fileName.GetFileTypeByExt();

                        // The file's shortcut record is removed before the open-file check.
                        FileHelper.RemoveShotCutRecord(fileName);

                        //判断该工程文件是否已打开
                        string openFile = fileName.GetOpenType();

                        // A file still open stops the whole delete at that item. Items already
                        // handled stay deleted.
                        if (openFile == "isOpen")
                        {
                            //删除路径
                            tempFileName = fileName.GetFileName();
                            deletedFileName = QDConfig.DeletedPath + "\\" + Path.GetFileName(tempFileName);

                            MessageBox.Show(@"删除的工程文件已打开请先关闭！", @"系统提示", MessageBoxButtons.OK);
                            return;
                        }

                        // Companion files move to the deleted folder first, e.g. "D:\P\a.cxgclsx"
                        // has "D:\P\Date\a.data" and "D:\P\b.cxgclxh" has "D:\P\b.timestamp".
                        if (fileType == FileType.ProjectSx)
                        {
                            invalidFileName = (Path.GetDirectoryName(fileName) + "\\Date\\" + Path.GetFileNameWithoutExtension(fileName) + ".data").ToMapPath();

                            if (File.Exists(invalidFileName))
                            {
                                //删除路径
                                tempFileName = fileName.GetFileName();
                                deletedFileName = QDConfig.DeletedPath + "\\" + Path.GetFileName(tempFileName);

                                FileHelper.MoveInvalidFileToDeletedDir(invalidFileName, deletedFileName);
                            }
                        }
                        else if (fileType == FileType.ProjectXh)
                        {
                            invalidFileName = fileName.Replace(".cxgclxh", ".timestamp");

                            if (File.Exists(invalidFileName))
                            {
                                //删除路径
                                tempFileName = fileName.GetFileName();
                                deletedFileName = QDConfig.DeletedPath + "\\" + Path.GetFileName(tempFileName);

                                FileHelper.MoveInvalidFileToDeletedDir(invalidFileName, deletedFileName);
                            }
                        }

                        // Reports progress as "done/total" using the list's current item count.
                        _wait.InvokeIfRequired(p => p.SetProgressMessageInfo((i + 1) + "/" + lvProjectFile.Items.Count));
                        // Project files move into QDConfig.DeletedPath and their item leaves the
                        // list. Other types pass to the delete menu handler.
                        switch (fileType)
                        {
                            case FileType.ProjectSx:
                            case FileType.ProjectXh:

                                //压入垃圾桶后的路径
                                tempFileName = fileName.GetFileName();

                                deletedFileName = QDConfig.DeletedPath + "\\" + Path.GetFileName(tempFileName);

                                FileHelper.ProjectDeletedByPath(fileName, deletedFileName);

                                lvProjectFile.Items.Remove(listViewItem);

                                break;
                            case FileType.RateExt:
                                {
                                    tagSelectedNode = tvProjectDirectory.SelectedNode.Tag.ToStr();
                                    tsmiDeleteProjectFile_Click(null, null);
                                }
                                continue;
                            case FileType.RatePackageExt:
                                {
                                    tagSelectedNode = tvProjectDirectory.SelectedNode.Tag.ToStr();
                                    tsmiDeleteProjectFile_Click(null, null);
                                }
                                continue;
                        }
                    }
                    catch (Exception ex)
                    {
                        ExportLogHelper.ExportLog(ex.Message);
                    }
                }

                // When the folder's mapped disk folder holds no files afterwards, the chosen
                // node's child nodes are cleared.
                FileInfo[] directoryInfos = new DirectoryInfo(tvProjectDirectory.SelectedNode.FullPath.ToMapPath()).GetFiles();

                if (directoryInfos.Length <= 0) tvProjectDirectory.SelectedNode.Nodes.Clear();

                //Hide wait form
                _wait._ChildThreadComplete = true;
            }
        }

        private void QuickCopyProjectFile()
        {
            // Needs a chosen folder and a chosen item, because the entry's Path is read directly.
            if (tvProjectDirectory.SelectedNode == null) return;

            ProjectInfo projectInfo = GetSelectProjectInfo();
            var f = DataStorage.LoadOption("HiddenFileInfo").ToBoolean();
            string t = FileHelper.GetCommonFileName(projectInfo.Path).BriefName;

            // The target folder id comes from the project or scheme option, chosen by
            // QDConfig.ProjectType.
            int gclID = DataStorage.LoadOption(QDConfig.ProjectType == "tb_dir" ? "ProjectDirId" : "SchemeDirId").ToInt();

            CopyForm cff = new CopyForm(projectInfo.Path, gclID);
            cff.ShowDialog();

            // Only an OK result files the new copy, and the history name records its path.
            if (cff.DialogResult == DialogResult.OK)
            {
                LoadData(cff.NewFilePath, @"工程文件加载历史记录");
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        private void UpdateData()
        {
            // Works on the first chosen item only. Its extension decides which cached data is
            // dropped.
            if (lvProjectFile.SelectedItems.Count <= 0) { return; }
            string fileName = lvProjectFile.SelectedItems[0].Tag.ToStr();

            if (fileName.GetFileTypeByExt() == FileType.ProjectSx)
            {
                XDocument doc;
                // The XML is read with DTDs prohibited and no resolver, so a DTD in the file
                // throws instead of being processed.
                using (XmlReader reader = XmlReader.Create(fileName, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    doc = XDocument.Load(reader);
                }
                // Every Project/ZapData element loses its attributes and children. The elements
                // themselves stay, and the file is saved in place.
                XElement[] xe = doc.Elements("Project").Elements("ZapData").ToArray();
                foreach (XElement xElement in xe)
                {
                    xElement.RemoveAll();
                }
                doc.Save(fileName);

                // The matching "Date\<name>.data" file is deleted, if present, after the XML is
                // saved.
                string invalidFileName = Path.GetDirectoryName(fileName) + "\\Date\\" + Path.GetFileNameWithoutExtension(fileName) + ".data";

                if (File.Exists(invalidFileName))
                {
                    File.Delete(invalidFileName);
                }
                MessageBox.Show(@"工程列表数据更新成功！", @"系统数据更新");
            }
            else if (fileName.GetFileTypeByExt() == FileType.ProjectXh)
            {
                // The ".timestamp" sibling of a ".cxgclxh" file is deleted, e.g. "b.cxgclxh" →
                // "b.timestamp".
                string invalidFileName = fileName.Replace(".cxgclxh", ".timestamp");

                if (File.Exists(invalidFileName))
                {
                    File.Delete(invalidFileName);
                }
                MessageBox.Show(@"工程列表数据更新成功！", @"系统数据更新");
            }
        }

        /// <summary>
        /// Imports the project file
        /// </summary>
        private void ImportProjectFile()
        {
            // Picks a data package (.cxgczj) or any file. LoadData unpacks or copies it into the
            // chosen folder.
            OpenFileDialog openFileDialog = new OpenFileDialog { Filter = @"工程造价数据包|*.cxgczj|所有文件|*.*" };

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                LoadData(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// 获取导出工程路径
        /// </summary>
        /// <param name="path"></param>
        /// <param name="dir"></param>
        /// <returns></returns>
        private string GetExportProjectPath(string path, string dir)
        {
            // Needs a chosen item, because the name is read from its entry.
            ProjectInfo project = GetSelectProjectInfo();

            // With no path given, the suggested name is the entry name, e.g. "桥梁" gives
            // "桥梁.cxgczj".
            string name = path == null ? project.Name : path.GetFileNameWithoutExtension();

            var dialog = new SaveFileDialog
            {
                Filter = @"工程造价数据包|*.cxgczj|所有文件|*.*",
                FilterIndex = 1,
                RestoreDirectory = true,
                FileName = name + @".cxgczj",
                ValidateNames = true
            };
            // Returns "" when the dialog is cancelled.
            return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
        }

        /// <summary>
        ///  Export the project file
        /// </summary>
        private void ExportProjectFile()
        {
            #region 指定路径

            // Returns at once while the save dialog's FileName is blank.
            string fileName = sfdProjectFile.FileName;
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return;
            }

            // A cancelled save dialog shows "没有指定工程！" and stops.
            string path = GetExportProjectPath(null, null);
            if (string.IsNullOrEmpty(path))
            {
                MessageBox.Show(@"没有指定工程！", @"系统提示", MessageBoxButtons.OK);
                return;
            }

            string pTag = lvProjectFile.SelectedItems[0].Tag.ToStr();
            // For an entry whose extension is "外标定额", the file name is used in place of the full
            // tag.
            if (ExtendName(pTag) == @"外标定额") pTag = pTag.GetFileName();

            // Collects the entries GetAllSubDir returns for the mapped path. The export base is
            // the tag's directory.
            var destFiles = pTag.ToMapPath().GetAllSubDir();
            var destFile = pTag;
            var destFilePath = pTag.GetDirectoryName();
            var fileContainer = @"RaldaZa.QD2013.计价管理器.2016.x64.专业版.v" + QDConfig.AppVersion;

            // Leaves out anything under Temp\<program folder name> and any ".gsxx" file.
            var files = destFiles.Where(t => !t.Contains(destFilePath + "\\Temp\\" + fileContainer) && t.FileExt() != @"gsxx");

            var zipFileName = path;
            // The wait form is shown without blocking, then disposed and set to null, so the next
            // operation makes a new one.
            _wait = _wait ?? new ProgressForm();

            _wait.Show();
            // Packs the kept files into the chosen .cxgczj path, relative to the tag's directory.
            ExportClass.RaldazaExport(zipFileName, destFilePath, files);
            _wait.Dispose();
            _wait = null;

            #endregion
        }

        private void tvProjectDirectory_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {

        }

        /// <summary>
        /// Runs for user clicks and for every SelectedNode assignment in code.
        /// </summary>
        private void tvProjectDirectory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // While the search bar is open the list keeps the search results and is not bound
            // again.
            if (pnlSearch.Visible == false)
            {
                GcListBinding();
            }

            // Refreshes the toolbar and menu states for the new folder.
            lvProjectFile_SelectedIndexChanged(null, null);

            // FullPath joins node texts with "\". The label text below is built from it.
            string path = tvProjectDirectory.SelectedNode.FullPath;

            // A path that contains the other category's root shows that root segment under a
            // display name: "我的套价书" in category 1, "我的工程" in category 2.
            if (QDConfig.CatTypeNum == 1 && path.Contains(QDConfig.SchemeName))
            {
                string[] schemeNames = QDConfig.SchemeName.Split('\\');
                int schemeIndex = tvProjectDirectory.SelectedNode.Text == "MyProject" ? 0 : 1;

                path = path.Replace(schemeNames[schemeNames.Length - 1 - schemeIndex], @"我的套价书");
            }
            else if (QDConfig.CatTypeNum == 2 && path.Contains(QDConfig.ProjectName))
            {
                string[] projectNames = QDConfig.ProjectName.Split('\\');
                int projectIndex = tvProjectDirectory.SelectedNode.Text == "MyProject" ? 0 : 1;

                path = path.Replace(projectNames[projectNames.Length - 1 - projectIndex], @"我的工程");
            }

            //Set label's text
            string startStr = tvProjectDirectory.SelectedNode.Text == @"MyProject" ? "" : @"开始按钮->工程->";

            // With even parity the label gets the "开始按钮->工程->" prefix unless the node is
            // MyProject, e.g. "MyProject\工程1" chosen on 工程1 gives "开始按钮->工程-> MyProject->工程1".
            if ((DataStorage.LoadOption("ProjectManagerLeftInfoDescribe").ToInt() % 2 == 0))
                tslblPath.Text = startStr + @" " + path.Replace("\\", "->").Replace("->MyProject", "");
            else
            {
                tslblPath.Text = path.Replace("->MyProject", "");
            }

            // The id goes to QDConfig.SelectDirId and is saved as "SelectedDirId", whatever the
            // category.
            if (tvProjectDirectory.SelectedNode != null) QDConfig.SelectDirId = tvProjectDirectory.SelectedNode.Tag.ToInt();
            if (tvProjectDirectory.SelectedNode != null) DataStorage.SaveOption("SelectedDirId", tvProjectDirectory.SelectedNode.Tag.ToStr());
        }

        private void tvProjectDirectory_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The first chosen item picks the path: a folder entry (icon 0) uses its own Tag,
        /// otherwise "&lt;folder id&gt;\&lt;item text&gt;", e.g. Tag 12 and "桥梁" give "12\桥梁".
        /// </summary>
        private void tsmiOpenFileDir_Click(object sender, EventArgs e)
        {
            //打开方式1：文件管理器
            if (lvProjectFile.SelectedItems.Count <= 0) return;
            ListViewItem selItem = lvProjectFile.SelectedItems[0];
            TreeNode selectedNode = tvProjectDirectory.SelectedNode;
            string filePath = selItem.ImageIndex == 0 ? selItem.Tag.ToStr() : selectedNode.Tag + "\\" + selItem.Text;

            FileHelper.ShowUsedFunForm(filePath, false, false);
        }

        /// <summary>
        /// 设置宽度
        /// </summary>
        /// <param name="rat"></param>
        private void SetRation(string rat)
        {
            int rat1, rat2, rat3, rat4;

            rat1 = rat.Substring(0, 1).ToInt();
            rat2 = rat.Substring(1, 1).ToInt();
            rat3 = rat.Substring(2, 1).ToInt();
            rat4 = rat.Substring(3, 1).ToInt();
        }

        /// <summary>
        /// Asks once here. DeleteSelectDir asks again when the folder has children.
        /// </summary>
        private void tsBtnDeleteDirectory_Click(object sender, EventArgs e)
        {
            if (tvProjectDirectory.SelectedNode == null) return;
            if (MessageBox.Show("确定要删除吗？", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                DeleteSelectDir();
            }
        }

        /// <summary>
        /// Shows the wait form before checking for a chosen node.
        /// </summary>
        private void tsBtnRenameDirectory_Click(object sender, EventArgs e)
        {
            //Show wait form
            _wait = _wait ?? new ProgressForm();
            // For folder-link items whose extension appears in _projectFileTypes, the parsed entry
            // is written into the chosen folder's Tag. Null entries are skipped by
            // UpdateHeardInfo.
            _wait.SetProgressMessage("操作正在执行中...");
            _wait.ShowDialog();

            TreeNode selectNodeDir = tvProjectDirectory.SelectedNode;

            if (selectNodeDir == null) return;

            //Update project value by pic index(0)
            IEnumerable<ListViewItem> items = lvProjectFile.Items.Cast<ListViewItem>()
                .Where(p => p.ImageIndex == @".folderLink".GetFileTypeIndexByExt());

            // The disk path passed to the path update is the project root plus the chosen node's
            // FullPath.
            string pathTag = QDConfig.ProjectName + @"\" + selectNodeDir.FullPath;
            foreach (var item in from item in items let status = ExtendName(item.Tag.ToStr()) where !string.IsNullOrEmpty(status) && _projectFileTypes.Contains(status) select item)
            {
                UpdateHeardInfo(JsonHelper.JsonToModel<ProjectInfo>(item.Tag.ToStr()), tvProjectDirectory.SelectedNode.Tag.ToStr());
            }

            //Update project value by project'path
            IEnumerable<TreeNode> k = tvProjectDirectory.SelectedNode.GetSubAllByLastExpand().Where(p => p.ImageKey == "folder");

            // Collects the ids of the chosen node's sub-folder nodes and of the roots that are
            // leaves and have a "MyProject" node just before them. With none, the wait form is
            // marked done and nothing else happens.
            List<int> list = k.Concat(tvProjectDirectory.Nodes.Cast<TreeNode>()).Where(node => node.Nodes.Count <= 0 && node.PrevNode != null && node.PrevNode.Text == @"MyProject").Select(item => item.Tag.ToInt()).ToList();
            if (list.Count == 0)
            {
                //Hide wait form
                _wait._ChildThreadComplete = true;
                return;
            }

            // Updates the rows' stored paths for the folder, marks the wait form done, then opens
            // the attributes dialog for the chosen folder.
            ProjectDirBll.UpdateProjectDirInfoByPath(pathTag);

            //Hide wait form
            _wait._ChildThreadComplete = true;

            //Handle attribute
            tsmiAttribute_Click(null, null);
        }

        /// <summary>
        /// AfterLabelEdit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvProjectDirectory_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            //重命名后经将节点从旧目录中移动到新目录
            //Rename directory file
            StringHelper.RenameDirectory(e, tvProjectDirectory.SelectedNode);

            //Set label's text
            if (DataStorage.LoadOption("ProjectManagerLeftInfoDescribe").ToInt() % 2 == 0)
                tslblPath.Text = tvProjectDirectory.SelectedNode.FullPath.Replace("MyProject", "开始按钮->工程->我的工程").Replace("\\", "->");
            else
            {
                // RenameDirectory moves the folder on disk first. The label then shows the path,
                // with even parity replacing "MyProject" by "开始按钮->工程->我的工程", e.g. "MyProject\A" →
                // "开始按钮->工程->我的工程->A"; odd parity only swaps "\" for "->".
                tslblPath.Text = tvProjectDirectory.SelectedNode.FullPath.Replace("\\", "->");
            }

        }

        private void tvProjectDirectory_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Roots cannot be renamed. Only nodes with a parent enter label edit.
            if (e.Node == null || e.Node.Parent == null)
                e.CancelEdit = true;
        }

        private void tsmiCreateChildDir_Click(object sender, EventArgs e)
        {
            NewDirectory();
        }

        private void tsmiRenameDir_Click(object sender, EventArgs e)
        {
            tsBtnRenameDirectory_Click(null, null);
        }

        private void tvProjectDirectory_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A right-click does not choose a node by itself, so choosing the clicked node here
            // makes the context menu act on it.
            tvProjectDirectory.SelectedNode = e.Node;
        }

        private void tsmiDeleteDir_Click(object sender, EventArgs e)
        {
            tsBtnDeleteDirectory_Click(null, null);
        }

        private void tsmiCreateShortCut_Click(object sender, EventArgs e)
        {
            JoinLinkToDesktop();
        }

        private void tsmiUpDir_Click(object sender, EventArgs e)
        {
            MoveDirNode(-1);
        }

        private void tsmiDownDir_Click(object sender, EventArgs e)
        {
            MoveDirNode(1);
        }

        private void tsmiOpenSelectFile_Click(object sender, EventArgs e)
        {
            //打开方式2：当前程序
            if (tvProjectDirectory.SelectedNode == null) return;
            // Needs a chosen item. Folder-link items are ignored, and other items open through the
            // double-click path.
            ListViewItem selItem = lvProjectFile.SelectedItems[0];
            if (selItem.ImageIndex == @".folderLink".GetFileTypeIndexByExt()) return;
            lvProjectFile_MouseDoubleClick(null, null);
        }

        private void tsmiUpdateShortCut_Click(object sender, EventArgs e)
        {
            tsmiCreateShortCut_Click(null, null);
        }

        private void tsBtnNew_Click(object sender, EventArgs e)
        {
            // Creates a new project file in the chosen folder. Afterwards it chooses again, inside
            // the chosen node's subtree, the node whose id is QDConfig.SelectDirId, falling back
            // to the node itself.
            EditorProjectFile();

            //for ribbon new_button
            if (tvProjectDirectory.SelectedNode != null)
                tvProjectDirectory.SelectedNode = RecursionNodeByText(tvProjectDirectory.SelectedNode, QDConfig.SelectDirId);
        }

        /// <summary>
        /// OnKey-UP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvProjectDirectory_KeyUp(object sender, KeyEventArgs e)
        {
            tvProjectDirectory_Leave(null, null);
        }

        private void tsmiExpandOrCollapse_Click(object sender, EventArgs e)
        {
            // The caption holds the state: "全部收缩" means the tree is expanded. Each click does the
            // action and switches the caption.
            if (this.tsmiExpandOrCollapse.Text == "全部收缩")
            {
                this.tvProjectDirectory.CollapseAll();
                this.tsmiExpandOrCollapse.Text = "全部展开";
            }
            else
            {
                this.tvProjectDirectory.ExpandAll();
                this.tsmiExpandOrCollapse.Text = "全部收缩";
            }
        }

        private void tsmiExpandAll_Click(object sender, EventArgs e)
        {
            tvProjectDirectory.ExpandAll();
        }

        private void tsmiCollapseAll_Click(object sender, EventArgs e)
        {
            tvProjectDirectory.CollapseAll();
        }

        private void tsBtnRename_Click(object sender, EventArgs e)
        {
            tsmiRenameProjectFile_Click(null, null);
        }

        private void tsBtnNewDirectory_ButtonClick(object sender, EventArgs e)
        {
            NewDirectory();
        }

        private void tsmiNewDir_Click(object sender, EventArgs e)
        {
            NewDirectory();
        }

        private void tsmiNewShortCut_Click(object sender, EventArgs e)
        {
            tsmiCreateShortCut_Click(null, null);
        }

        private void tsBtnOpen_Click(object sender, EventArgs e)
        {
            tmsiOpenProjectFile_Click(null, null);
        }

        private void tsBtnDelete_Click(object sender, EventArgs e)
        {
            tsmiDeleteProjectFile_Click(null, null);
        }

        private void tsBtnCopy_Click(object sender, EventArgs e)
        {
            tsmiQuickCopyPoject_Click(null, null);
        }

        private void tsBtnImport_Click(object sender, EventArgs e)
        {
            tsmiImport_Click(null, null);
        }

        private void tsBtnExport_Click(object sender, EventArgs e)
        {
            tsmiExport_Click(null, null);
        }

        private void tsBtnLookProjectFile_ButtonClick(object sender, EventArgs e)
        {
            tsmiOpenFileDir_Click(null, null);
            //打开方式1：文件管理器
        }

        private void tsBtnSearch_Click(object sender, EventArgs e)
        {
            //Search the project file's list
            ShowSearchView();
        }

        private void tsmiListDetail_Click(object sender, EventArgs e)
        {
            UpdateProjectViewToDetail();
        }

        private void tsmiListLargeIcon_Click(object sender, EventArgs e)
        {
            UpdateProjectViewToLargeIcon();
        }

        private void tsBtnRefresh_Click(object sender, EventArgs e)
        {
            // A new wait form and token are made on every refresh, and the old form is not reused.
            _wait = null;
            _wait = new ProgressForm();
            // The wait form holds the token, so cancelling it makes GcListBinding stop between
            // items.
            _cancelTokenSource = new CancellationTokenSource();
            _wait.CancelTokenSource = _cancelTokenSource;
            _wait.SetProgressMessage("加载中...");
            _wait.Show();
            _wait.Update();

            // A pool thread marshals the binding to the UI thread. Afterwards the wait form is
            // disposed through InvokeIfRequired and the field is cleared, so the next use creates
            // a new form.
            ThreadPool.QueueUserWorkItem(s =>
            {
                // Invoke blocks the pool thread until the UI thread has finished binding, so the
                // wait form is closed only after the list is complete or cancelled.
                Invoke((MethodInvoker)GcListBinding);
                //Hide wait form
                _wait._ChildThreadComplete = true;
                // The form is disposed on its own thread. The field is then cleared from the pool
                // thread.
                _wait.InvokeIfRequired(p => p.Dispose());
                _wait = null;
            });
        }

        private void tsBtnShowChildProject_Click(object sender, EventArgs e)
        {
            // The button text shows what a click will switch to: "目录" while sub-folders are
            // included, "子目录" otherwise. The list is bound again at once.
            _showChildDirProject = !_showChildDirProject;
            tsBtnShowChildProject.Text = _showChildDirProject ? "目录" : "子目录";
            GcListBinding();
        }

        /// <summary>
        /// 列头点击排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvProjectFile_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Attached again because search and filter fills may have left the list without a
            // sorter.
            lvProjectFile.ListViewItemSorter = _lvwColumnSorter;

            // Determine if the column is the same as the last column that was clicked,
            // if it wasn't set the sort order to ascending and the column clicked to this new one,
            // else Determine whether the sort order is descending or ascending and set it appropriatly.
            if (e.Column != _lvwColumnSorter.SortColumn)
            {
                // Order flips on every click, a new column included, e.g. with Ascending last, a
                // click on another column sorts it Descending.
                _lvwColumnSorter.SortColumn = e.Column;
            }

            // 取得现在的排序方向.
            _lvwColumnSorter.Order = _lvwColumnSorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;

            // 进行按列排序的自动排序.
            lvProjectFile.Sort();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The button's Tag holds the panel state. "hide" opens a 250×105 panel docked at the
            // bottom, "show" shrinks it to 2×2.
            if (btnClose.Tag == null) return;
            switch (btnClose.Tag.ToStr())
            {
                case "hide":
                    pnlProjectFile.Size = new Size(250, 105);
                    pnlProjectFile.Dock = DockStyle.Bottom;
                    btnClose.Tag = "show";
                    break;
                case "show":
                    pnlProjectFile.Size = new Size(2, 2);
                    btnClose.Tag = "hide";
                    break;
            }
        }

        private void txtSearchName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The list is redrawn once at the end, with the sorter detached while the matches
                // are added.
                lvProjectFile.BeginUpdate();
                lvProjectFile.ListViewItemSorter = null;

                lvProjectFile.Hide();
                lvProjectFile.Items.Clear();

                // An item matches when any of its first seven texts contains the search text
                // (case-sensitive). Matches are cloned, because an item already in a list cannot
                // be added again, and the snapshot stays reusable for the next keystroke.
                lvProjectFile.Items.AddRange(_queryResultList.Where(p =>
                            p.SubItems[0].Text.Contains(txtSearchName.Text) ||
                            p.SubItems[1].Text.Contains(txtSearchName.Text) ||
                            p.SubItems[2].Text.Contains(txtSearchName.Text) ||
                            p.SubItems[3].Text.Contains(txtSearchName.Text) ||
                            p.SubItems[4].Text.Contains(txtSearchName.Text) ||
                            p.SubItems[5].Text.Contains(txtSearchName.Text) ||
                            p.SubItems[6].Text.Contains(txtSearchName.Text)
                        ).Select(item => (ListViewItem)item.Clone()).ToArray());

                lvProjectFile.Show();
                // The count shows the matches, e.g. "共3个". Any error is only logged.
                tslblProjectNum.Text = @"共" + lvProjectFile.Items.Count + @"个";

                lvProjectFile.ListViewItemSorter = _lvwColumnSorter;
                lvProjectFile.EndUpdate();
            }
            catch (Exception ex)
            {
                ExportLogHelper.ExportLog(ex.Message);
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            SelectFoundItem(-1);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            SelectFoundItem(1);
        }

        /// <summary>
        /// 上一个/下一个: chooses the list item before or after the chosen one (the first item when
        /// none is chosen), going round at either end.
        /// </summary>
        private void SelectFoundItem(int step)
        {
            int count = lvProjectFile.Items.Count;
            if (count == 0) return;
            // With nothing chosen, Next starts from -1 (giving item 0) and Previous from 0 (giving
            // the last item).
            int index = lvProjectFile.SelectedIndices.Count == 0 ? (step > 0 ? -1 : 0) : lvProjectFile.SelectedIndices[0];
            // The double modulo wraps both ways, e.g. 5 items: index 4 + 1 → 0, index 0 − 1 → (−1
            // % 5 + 5) % 5 = 4.
            index = ((index + step) % count + count) % count;
            lvProjectFile.SelectedItems.Cast<ListViewItem>().ToList().ForEach(t => t.Selected = false);
            lvProjectFile.Items[index].Selected = true;
            lvProjectFile.Items[index].EnsureVisible();
        }

        /// <summary>
        /// 工程目录节点双击，工程文件外部某方式打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmsiOpenProjectFile_Click(object sender, EventArgs e)
        {
            OpenProjectFile();
        }

        /// <summary>
        /// 工程文件列表节点双击，工程文件内部打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvProjectFile_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewHelper.OnItemActivated(lvProjectFile, sender, e);
        }

        private void tmsiNewProjectFile_Click(object sender, EventArgs e)
        {
            tsBtnNew_Click(null, null);
        }

        private void tsmiDeleteProjectFile_Click(object sender, EventArgs e)
        {
            DeleteProjectFile();
        }

        private void tsmiRenameProjectFile_Click(object sender, EventArgs e)
        {
            // Needs a chosen item. Shortcut entries, whose Tag holds both "path=" and
            // "directory=", are refused with a message.
            if (lvProjectFile.SelectedItems.Count <= 0) return;
            ListViewItem selItem = lvProjectFile.SelectedItems[0];

            //Avoid rename the lnk
            var shortPath = selItem.Tag.ToStr();
            if (shortPath.Contains("path=") && shortPath.Contains("directory="))
            {
                MessageBox.Show(@"快捷方式不允许命名！", @"系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Queued to run after the current click has finished, then turns label editing on just
            // for this edit.
            lvProjectFile.BeginInvoke(new EventHandler(delegate
            {
                lvProjectFile.LabelEdit = true;
                // Declared first and assigned after, so the handler can remove itself.
                LabelEditEventHandler afterLabelEdit = null;
                afterLabelEdit = (_, s) =>
                {
                    // Each rename attaches one handler, which removes itself on the first edit end
                    // so that later edits do not run it again.
                    lvProjectFile.AfterLabelEdit -= afterLabelEdit;
                    // Editing is turned off again. A label that is blank, has invalid file-name
                    // characters, or has any dot is cancelled, e.g. "桥梁.v2" is refused.
                    lvProjectFile.LabelEdit = false;

                    //error
                    if (string.IsNullOrWhiteSpace(s.Label) || s.Label.IndexOfAny(Path.GetInvalidFileNameChars()) > -1 || s.Label.Contains(".")) { s.CancelEdit = true; return; }
                    string folder = selItem.Tag.ToString().GetDirectoryName();
                    string filePath = selItem.Tag.ToString();

                    // The entry's extension decides what is renamed. Other types accept the new
                    // label on screen only.
                    switch (selItem.Tag.ToStr().GetFileTypeByExt())
                    {
                        #region 工程文件

                        // Project files get the new name written into Project/GclMc's F1 attribute
                        // before the file is moved.
                        case FileType.ProjectSx:
                        case FileType.ProjectXh:
                        case FileType.ProjectXh2:
                            {
                                //Update program name in the project file
                                XDocument doc;
                                using (XmlReader reader = XmlReader.Create(filePath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                                {
                                    doc = XDocument.Load(reader);
                                }
                                XElement proj = doc.Element("Project");

                                if (proj != null)
                                {
                                    XElement gclMc = proj.Element("GclMc");
                                    if (gclMc != null)
                                    {
                                        gclMc.SetAttributeValue(XName.Get("F1"), s.Label);
                                    }
                                }
                                doc.Save(filePath);

                                //Rename file
                                string newName = Path.GetDirectoryName(filePath) + @"\" + s.Label;
                                string newPath = newName + Path.GetExtension(filePath);

                                File.Move(filePath, newPath);
                                selItem.Tag = newPath;
                            }
                            break;

                        #endregion

                        #region 工程目录

                        // Folder entries rename the database row (JSON name, Name, text) first,
                        // then the folder on disk.
                        case FileType.EDir:
                            {
                                //Rename JSON
                                string newName = s.Label;
                                // The row is found by a LIKE on the Tag JSON containing the path,
                                // with single quotes doubled.
                                DataRow dirRow = ProjectDirBll.GetEntity("tb_dir", "tag Like '%" + filePath.Replace("'", "''") + "%'", out string tbName);
                                if (dirRow != null)
                                {
                                    ProjectInfo info = JsonHelper.JsonToModel<ProjectInfo>(dirRow["Tag"].ToStr());
                                    if (info != null)
                                    {
                                        info.Name = newName;
                                        ProjectDirBll.UpdateEntityColumns(dirRow["Id"].ToStr(), "Tag", JsonHelper.ModelToJson(info));
                                    }
                                    ProjectDirBll.UpdateEntityColumns(dirRow["Id"].ToStr(), "Name", newName);
                                    ProjectDirBll.UpdateEntityColumns(dirRow["Id"].ToStr(), "text", newName);
                                }

                                //Rename FileName
                                string oldDir = folder;

                                // The part replaced by the new label depends on whether the chosen
                                // tree node's previous sibling is "MyProject": the last folder
                                // alone, or the last two.
                                string newDir = oldDir.Replace((tvProjectDirectory.SelectedNode.PrevNode.Text == @"MyProject" ? oldDir.GetLastDir() : (oldDir.GetLastDir() + "\\" + oldDir.GetSecondDir())) + "\\", s.Label + "\\");
                                StringHelper.MoveDirectory(oldDir, newDir);
                            }
                            break;

                        #endregion

                        #region 工程文件快捷方式

                        // Shortcut entries are moved to the same folder under the new label with
                        // ".cxgclxh".
                        case FileType.ProjectLink:
                            {
                                string newName = Path.GetDirectoryName(selItem.Tag.ToStr()) + @"\\" + s.Label + ".cxgclxh";
                                File.Move(selItem.Tag.ToStr(), newName);
                            }
                            break;
                            #endregion
                    }
                };
                // The handler is attached just before BeginEdit, so it sees only this edit.
                lvProjectFile.AfterLabelEdit += afterLabelEdit;
                selItem.BeginEdit();
            }));
        }

        /// <summary>
        /// 快速复制工程文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiQuickCopyPoject_Click(object sender, EventArgs e)
        {
            QuickCopyProjectFile();
        }

        /// <summary>
        /// 导入工程文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiImport_Click(object sender, EventArgs e)
        {
            ImportProjectFile();
        }

        private void tsmiExport_Click(object sender, EventArgs e)
        {
            ExportProjectFile();
        }

        private void tsmiRefresh_Click(object sender, EventArgs e)
        {
            tsBtnRefresh_Click(null, null);
        }

        private void tsmiShowDetail_Click(object sender, EventArgs e)
        {
            UpdateProjectViewToDetail();
        }

        private void tsmiShowLargeIcon_Click(object sender, EventArgs e)
        {
            UpdateProjectViewToLargeIcon();
        }

        private void tsmiSearch_Click(object sender, EventArgs e)
        {
            tsBtnSearch_Click(null, null);
        }

        /// <summary>
        /// 工程列表排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiSort_Click(object sender, EventArgs e)
        {
            //获取排序条件
            ToolStripMenuItem sortItem = sender as ToolStripMenuItem;
            // Only captions that are keys of _listTsmiSort change the sort. The previous key is
            // kept so its check can be cleared.
            if (sortItem != null && _listTsmiSort.ContainsKey(sortItem.Text))
            {
                _oldSortName = _newSortName;
                _newSortName = sortItem.Text;
            }
            // Updates the checks, then binds again so the new column takes effect.
            ReSetMenuGroupAndSort();

            //工程列表排序
            GcListBinding();
        }

        /// <summary>
        /// 工程列表降序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiSortAscOrDesc_Click(object sender, EventArgs e)
        {
            // Both items flip together. Starting from the designer state (ascending checked) they
            // stay exclusive, and GcListBinding then sorts in the checked direction.
            tsmiSortAsc.Checked = !tsmiSortAsc.Checked;
            tsmiSortDesc.Checked = !tsmiSortDesc.Checked;

            //Smart sort
            if (_lvwColumnSorter == null)
                return;
            var item = tsmiSortAsc.Checked ? tsmiSortAsc : tsmiSortDesc;
            if (item.Tag.ToStr() == "名称" || item.Tag.ToStr() == "位工程编码" || item.Tag.ToStr() == "规范类型" || item.Tag.ToStr() == "规范作用" || item.Tag.ToStr() == "计价类型" || item.Tag.ToStr() == "修改时间")
                GcListBinding();
            else GcListBinding();
        }

        /// <summary>
        /// 目录右键菜单打开时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvPopupMenu_Opened(object sender, EventArgs e)
        {
            // With no chosen node or no id, eight items are hidden and the menu closes at once.
            if (tvProjectDirectory == null || tvProjectDirectory.SelectedNode == null || tvProjectDirectory.SelectedNode.Tag == null)
            {
                tmsiNewProjectFile.Visible = false;
                tsmiImport.Visible = false;
                tsmiUpdateShortCut.Visible = false;
                tsmiNewDir.Visible = false;
                tsmiAttribute.Visible = false;
                tsmiOpenFileDir.Visible = false;
                tsmiRenameDir.Visible = false;
                tsmiDeleteDir.Visible = false;
                tvPopupMenu.Close();
                return;
            }

            // The chosen folder's id is used to read a property of its row, converted to first
            // letters with any leading "<cxgcdz>" removed.
            int selectionNodeTag = tvProjectDirectory.SelectedNode.Tag.ToInt();

            string gcbh = ProjectDirBll.GetEntityProperty(selectionNodeTag, "tb_dir", "tag", 6);

            Regex q = new Regex("^<cxgcdz>");
            string gcLx = q.Replace(RaldaZa.QD2013.Data.Common.Utils.PinYinHelper.FirstLetterGo(gcbh), "");

            if (tvProjectDirectory.SelectedNode.Parent == null || (gcLx != "zzlx" && gcLx != "gclx"))
            {
                return;
            }
        }

        /// <summary>
        /// 禁用工程列表快捷菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvItemPopupMenu_Opened(object sender, EventArgs e)
        {
            int selectItemCount = lvProjectFile.SelectedItems.Count;
            // Open and quick copy need exactly one chosen item.
            tmsiOpenProjectFile.Enabled = !(selectItemCount <= 0 || selectItemCount > 1);
            tsmiQuickCopyPoject.Enabled = !(selectItemCount <= 0 || selectItemCount > 1);
            tsmiDeleteProjectFile.Enabled = selectItemCount != 0;
            tsmiRenameProjectFile.Enabled = selectItemCount == 1;
            tsmiExport.Enabled = selectItemCount == 1 && lvProjectFile.SelectedItems[0].ImageIndex == 0;
            tsmiRecovery.Enabled = selectItemCount == 1 && lvProjectFile.SelectedItems[0].ImageIndex == 0;
            // These later lines decide delete, rename, export and recovery: each needs exactly one
            // chosen folder entry (icon 0), e.g. two chosen items disable all four.
            tsmiDeleteProjectFile.Enabled = selectItemCount == 1 && lvProjectFile.SelectedItems[0].ImageIndex == 0;
            tsmiRenameProjectFile.Enabled = selectItemCount == 1 && lvProjectFile.SelectedItems[0].ImageIndex == 0;
        }

        /// <summary>
        /// 文件被选中时的动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvProjectFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete and recovery follow whether the chosen folder has an id. New is always
            // enabled.
            if (tvProjectDirectory.SelectedNode == null) return;
            bool enable = tvProjectDirectory.SelectedNode.Tag != null;
            tsBtnDelete.Enabled = enable;
            tsBtnRecovery.Enabled = enable;
            tsBtnNew.Enabled = true;

            //Handle project function action
            if (lvProjectFile.SelectedItems.Count <= 0) return;
            ListViewItem selItem = lvProjectFile.SelectedItems[0];
            string ext = Path.GetExtension(selItem.Tag.ToStr());

            bool n1, n2, del, reName, rePath, expand, moveUp, moveDown, open;
            n1 = n2 = del = reName = rePath = moveUp = moveDown = expand = open = false;

            // A path with no extension is treated as a folder: everything is enabled except new
            // shortcut.
            if (string.IsNullOrEmpty(ext))
            {
                n1 = true;
                n2 = false;
                del = true;
                reName = true;
                rePath = true;
                moveUp = true;
                expand = true;
                moveDown = true;
                open = true;
            }
            else
            {
                // The first matching test wins, in this order: project extensions, ".dir"
                // shortcut, then text tests on the Tag, e.g. "D:\P\a.cxgclsx" takes the first
                // branch (shortcut, delete, rename, open).
                if (ext == ".cxgclxh" || ext == ".cxgclsx" || ext == ".gsxx" || ext == RaldaZa.QD2013.Model.FileExtension.Document_Ex)
                {
                    n1 = false;
                    n2 = true;
                    del = true;
                    reName = true;
                    rePath = false;
                    moveUp = false;
                    moveDown = false;
                    expand = false;
                    open = true;
                }
                else if (ext == ".dir" && selItem.Tag.ToStr().Contains(".cxgclxh"))
                {
                    //工程目录快捷方式
                    n1 = false;
                    n2 = false;
                    del = true;
                    reName = true;
                    rePath = false;
                    moveUp = false;
                    moveDown = false;
                    expand = false;
                    open = true;
                }
                else if (selItem.Tag.ToStr().Contains("cxgczcx"))
                {
                    //规范大全压缩包
                    n1 = true;
                    n2 = false;
                    del = true;
                    reName = false;
                    rePath = false;
                    moveUp = false;
                    moveDown = false;
                    expand = false;
                    open = false;

                }
                else if (selItem.Tag.ToStr().Contains("cxgcl"))
                {
                    n1 = true;
                    n2 = false;
                    del = true;
                    reName = false;
                    rePath = false;
                    moveUp = false;
                    moveDown = false;
                    expand = false;
                    open = false;
                }
                else if (selItem.ImageIndex == 0 && ext != ".cxgclxh")
                {
                    n1 = true;
                    n2 = false;
                    del = true;
                    reName = true;
                    rePath = true;
                    moveUp = true;
                    moveDown = true;
                    expand = true;
                    open = true;
                }
                else if (selItem.Tag.ToStr().Contains(@".cxgclsx"))
                {
                    n1 = true;
                    n2 = false;
                    del = true;
                    reName = true;
                    rePath = true;
                    moveUp = true;
                    moveDown = true;
                    expand = true;
                    open = true;
                }
                else if (selItem.Tag.ToStr().Contains(@"fileName"))
                {
                    n1 = false;
                    n2 = true;
                    del = true;
                    reName = true;
                    rePath = false;
                    moveUp = false;
                    moveDown = false;
                    expand = false;
                    open = true;
                }
                else if (selItem.Tag.ToStr().Contains(@"directory"))
                {
                    n1 = false;
                    n2 = false;
                    del = true;
                    reName = false;
                    rePath = false;
                    moveUp = false;
                    moveDown = false;
                    expand = false;
                    open = true;
                }
            }
            // The order matters: SetFileMenuEnabled runs second and overwrites the items both set
            // (import, copy, export, delete, rename), so n2 decides copy and export.
            SetDirMenuEnabled(n1, n2, false, del, reName, moveUp, moveDown);
            SetFileMenuEnabled(n1, n2, del, reName, rePath, expand, moveUp, moveDown, open);
        }

        private void tsmiAttribute_Click(object sender, EventArgs e)
        {
            UpdateProjectAttribute();
        }

        private void tsBtnAttribute_Click(object sender, EventArgs e)
        {
            tsmiAttribute_Click(null, null);
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            // Get search text and filter routine text
            string matchList = txtFilter.Text;

            // Clear out the ListView and add all found items.
            try
            {
                // Terms are separated by ";", and a row matches when its Name contains any term,
                // e.g. "桥;路". A trailing ";" adds an empty term that matches every row.
                string[] items = matchList.Split(';');
                lvProjectFile.BeginUpdate();
                lvProjectFile.ListViewItemSorter = null;
                lvProjectFile.Items.Clear();
                int id = tvProjectDirectory.SelectedNode.Tag.ToInt();
                string tbName = QDConfig.ProjectType;

                // Without sub-folders, the direct children of the chosen folder are read from
                // QDConfig.ProjectType's table.
                if (_showChildDirProject == false)
                {
                    DataRow[] files = ProjectDirBll.GetEntities(tbName, "ParentId  =" + id).Select();
                    // An empty filter keeps every row.
                    if (matchList != "")
                    {
                        files = files.Where(r => items.Any(t => r["Name"].ToString().Contains(t))).ToArray();
                    }
                    foreach (DataRow r in files)
                    {
                        ProjectInfo info = JsonHelper.JsonToModel<ProjectInfo>(r["Tag"].ToString());
                        if (info != null)
                        {
                            if (info.Name == "") info.Name = r["name"].ToStr();
                            if (info.Code == "") info.Code = r["code"].ToStr();
                            if (info.Remark == "") info.Remark = r["Remark"].ToStr();
                            if (info.CreateTime == "") info.CreateTime = r["CreateTime"].ToStr();
                        }

                        AddProjectItem(info);
                    }
                }
                else
                {
                    bool file2File = true;

                    // A chosen path that holds the folder id followed by "外标定额" switches to that
                    // mode: the sibling folder of that type is found, matching items' tags are
                    // rewritten, and ".gsxx" rows stay listed.
                    if (tvProjectDirectory.SelectedNode.FullPath.Contains(tvProjectDirectory.SelectedNode.Tag + @"外标定额"))
                    {
                        file2File = false;
                        string dirPath = tvProjectDirectory.SelectedNode.FullPath.Replace(@"外标定额", "");
                        TreeNode node = (from TreeNode s in tvProjectDirectory.SelectedNode.Parent.Nodes let p = s.FullPath let pFile = p.GetFileTypeByExt() where pFile == FileType.WbFile && p.Contains(dirPath) select s).FirstOrDefault();
                        if (node == null) return;
                        foreach (ListViewItem item in from ListViewItem item in lvProjectFile.Items where ExtendName(item.Tag.ToStr()) == (@"外标定额") select item)
                        {
                            item.Tag = node.Tag + @"外标定额" + item.Tag.ToStr().GetFileName();
                        }
                    }

                    // The query excludes rows whose parent is in the set, e.g. id 12 gives
                    // "GetChildDirList Where Id in (12) and not exists(…)".
                    string sql = ("{0} Where Id in ({1}) and not exists(select id from [{2}] where " +
                                 " id =( select top 1 ParentId from [{2}] where id in ({1}) ) ) ")
                                     .FormatWith("GetChildDirList", id, "tb_dir");

                    DataRow[] files = ProjectDirBll.GetDirList(sql).Select();

                    if (matchList != "")
                    {
                        files = files.Where(r => items.Any(t => r["Name"].ToString().Contains(t))).ToArray();
                    }

                    foreach (DataRow r in files)
                    {
                        ProjectInfo info = JsonHelper.JsonToModel<ProjectInfo>(r["Tag"].ToString());
                        if (info != null)
                        {
                            if (info.Name == "") info.Name = r["name"].ToStr();
                            if (info.Code == "") info.Code = r["code"].ToStr();
                            if (info.Remark == "") info.Remark = r["Remark"].ToStr();
                            if (info.CreateTime == "") info.CreateTime = r["CreateTime"].ToStr();
                        }

                        // Outside that mode ".gsxx" entries are left out.
                        if (file2File && ExtendName(r["Tag"].ToStr()) == ".gsxx")
                            continue;
                        else
                            AddProjectItem(info);
                    }
                }

                lvProjectFile.Cursor = Cursors.Arrow;
                lvProjectFile.ListViewItemSorter = _lvwColumnSorter;

                lvProjectFile.EndUpdate();
            }
            catch (Exception ex)
            {
                ExportLogHelper.ExportLog(ex.Message);
            }
        }

        private void tsBtnFilter_Click(object sender, EventArgs e)
        {
            // Clearing the text raises txtFilter_TextChanged, which already fills the list with
            // every entry.
            txtFilter.Text = "";
            // CheckOnClick has already flipped Checked, so an unchecked button means the filter
            // was switched off.
            if (!tsBtnFilter.Checked) return;

            try
            {
                lvProjectFile.BeginUpdate();
                lvProjectFile.ListViewItemSorter = null;
                lvProjectFile.Items.Clear();

                int id = tvProjectDirectory.SelectedNode.Tag.ToInt();
                string tbName = QDConfig.ProjectType;

                if (_showChildDirProject == false)
                {
                    DataRow[] files = ProjectDirBll.GetEntities(tbName, "ParentId  =" + id).Select();
                    foreach (DataRow r in files)
                    {
                        ProjectInfo info = JsonHelper.JsonToModel<ProjectInfo>(r["Tag"].ToString());
                        if (info != null)
                        {
                            if (info.Name == "") info.Name = r["name"].ToStr();
                            if (info.Code == "") info.Code = r["code"].ToStr();
                            if (info.Remark == "") info.Remark = r["Remark"].ToStr();
                            if (info.CreateTime == "") info.CreateTime = r["CreateTime"].ToStr();
                        }
                        AddProjectItem(info);
                    }
                }
                else
                {
                    bool file2File = true;

                    if (tvProjectDirectory.SelectedNode.FullPath.Contains(tvProjectDirectory.SelectedNode.Tag + @"外标定额"))
                    {
                        file2File = false;
                        string dirPath = tvProjectDirectory.SelectedNode.FullPath.Replace(@"外标定额", "");
                        TreeNode node = (from TreeNode s in tvProjectDirectory.SelectedNode.Parent.Nodes let p = s.FullPath let pFile = p.GetFileTypeByExt() where pFile == FileType.WbFile && p.Contains(dirPath) select s).FirstOrDefault();
                        if (node == null) return;

                        foreach (ListViewItem item in from ListViewItem item in lvProjectFile.Items where ExtendName(item.Tag.ToStr()) == @"外标定额" select item)
                        {
                            item.Tag = node.Tag + @"外标定额" + item.Tag.ToStr().GetFileName();
                        }
                    }

                    string sql = ("{0} Where Id in ({1}) and not exists(select id from [{2}] where " +
                                 " id =( select top 1 ParentId from [{2}] where id in ({1}) ) ) ")
                                     .FormatWith("GetChildDirList", id, "tb_dir");

                    DataRow[] files = ProjectDirBll.GetDirList(sql).Select();
                    foreach (DataRow r in files)
                    {
                        ProjectInfo info = JsonHelper.JsonToModel<ProjectInfo>(r["Tag"].ToString());
                        if (info != null)
                        {
                            if (info.Name == "") info.Name = r["name"].ToStr();
                            if (info.Code == "") info.Code = r["code"].ToStr();
                            if (info.Remark == "") info.Remark = r["Remark"].ToStr();
                            if (info.CreateTime == "") info.CreateTime = r["CreateTime"].ToStr();
                        }

                        if (file2File && ExtendName(r["Tag"].ToStr()) == ".gsxx") continue;

                        AddProjectItem(info);
                    }
                }

                lvProjectFile.Cursor = Cursors.Arrow;
                lvProjectFile.ListViewItemSorter = _lvwColumnSorter;

                lvProjectFile.EndUpdate();
            }
            catch (Exception ex)
            {
                ExportLogHelper.ExportLog(ex.Message);
            }

            // Each checked click shows or hides the filter box.
            txtFilter.Visible = !txtFilter.Visible;
        }

        private void tsmiGroupAscOrDesc_Click(object sender, EventArgs e)
        {
            // Both items flip together. They stay exclusive because the designer starts with
            // ascending checked and descending unchecked. The rebind then runs
            // ReSetMenuGroupAndSort, which checks ascending only when descending is unchecked.
            tsmiGroupAsc.Checked = !tsmiGroupAsc.Checked;
            tsmiGroupDesc.Checked = !tsmiGroupDesc.Checked;

            GcListBinding();
        }

        private void tsmiGroupByAttribute_Click(object sender, EventArgs e)
        {
            // Like the order handler, flips both group order checks and binds again.
            tsmiGroupAsc.Checked = !tsmiGroupAsc.Checked;
            tsmiGroupDesc.Checked = !tsmiGroupDesc.Checked;

            GcListBinding();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            tsmiListDetail_Click(null, null);
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            tsmiListLargeIcon_Click(null, null);
        }

        private void tsmiExportProjects_Click(object sender, EventArgs e)
        {
            ExportProjectFile();
        }

        /// <summary>
        /// 恢复: a project chosen from the deleted projects (QDConfig.DeletedPath) is moved back
        /// into the chosen folder and filed there.
        /// </summary>
        private void tsBtnRecovery_Click(object sender, EventArgs e)
        {
            if (tvProjectDirectory.SelectedNode == null) return;
            // The deleted folder is created if missing, so the dialog can open there.
            StringHelper.MakeDir(QDConfig.DeletedPath);
            using (OpenFileDialog dialog = new OpenFileDialog { InitialDirectory = QDConfig.DeletedPath, Filter = @"工程文件|*" + RaldaZa.QD2013.Model.FileExtension.Document_Ex + ";*.cxgclsx;*.cxgclxh|所有文件|*.*" })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                // LoadData copies the file into the chosen folder's disk folder and files it.
                LoadData(dialog.FileName);
                // The source is deleted only when the copy exists and is a different file, e.g.
                // recovering from the folder itself keeps the file.
                string filed = Path.Combine(GetLastSavePath(tvProjectDirectory.SelectedNode), Path.GetFileName(dialog.FileName));
                if (File.Exists(filed) && !string.Equals(Path.GetFullPath(filed), Path.GetFullPath(dialog.FileName), StringComparison.OrdinalIgnoreCase))
                    File.Delete(dialog.FileName);
            }
        }

        private void lvProjectFile_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // The list is owner-drawn. Each draw handler sets DrawDefault so that the system
            // paints the header, item or sub-item.
            e.DrawDefault = true;
        }

        private void lvProjectFile_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void lvProjectFile_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void lvProjectFile_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
        {
        }

        private void lvProjectFile_SubItemClicked(object sender, SubItemEventArgs e)
        {
        }

        /// <summary>
        /// 右键菜单栏动态禁用
        /// </summary>
        /// <param name="n1">新建目录</param>
        /// <param name="n2">新建快捷方式</param>
        /// <param name="n3">复制(备用)</param>
        /// <param name="del">删除</param>
        /// <param name="reName">重命名</param>
        /// <param name="moveUp">上移</param>
        /// <param name="moveDown">下移</param>
        private void SetDirMenuEnabled(bool n1, bool n2, bool n3, bool del, bool reName, bool moveUp, bool moveDown)
        {
            // The items named by both setters (import, copy, export, delete, rename) take the last
            // value given, and the selection handler calls SetFileMenuEnabled second.
            tsmiNewDir.Enabled = n1;
            tsmiNewShortCut.Enabled = n2;
            tsmiImport.Enabled = n1;
            tsBtnImport.Enabled = n1;

            tsmiDeleteDir.Enabled = del;
            tsmiRenameDir.Enabled = reName;
            tsmiUpDir.Enabled = moveUp;
            tsmiDownDir.Enabled = moveDown;

            tmsiNewProjectFile.Enabled = n2;

            tsmiDeleteProjectFile.Enabled = del;
            tsmiRenameProjectFile.Enabled = reName;

            tsBtnCopy.Enabled = n1;
            tsmiExportProjects.Enabled = n1;
            tsBtnExport.Enabled = n1;
        }

        /// <summary>
        /// 右键菜单栏动态禁用
        /// </summary>
        /// <param name="n1">导入工程</param>
        /// <param name="n2">导出工程</param>
        /// <param name="del">删除</param>
        /// <param name="reName">重命名</param>
        /// <param name="rePath">资源管理器</param>
        /// <param name="expand">展开</param>
        /// <param name="moveUp">上移</param>
        /// <param name="moveDown">下移</param>
        /// <param name="open">打开工程</param>
        private void SetFileMenuEnabled(bool n1, bool n2, bool del, bool reName, bool rePath, bool expand, bool moveUp, bool moveDown, bool open)
        {
            // Attributes follow rename: any entry that can be renamed can have its attributes
            // edited.
            tsmiImport.Enabled = n1;
            tsBtnImport.Enabled = n1;
            tsmiExport.Enabled = n2;
            tsmiQuickCopyPoject.Enabled = n2;
            tsBtnCopy.Enabled = n2;
            tsmiExportProjects.Enabled = n2;
            tsBtnExport.Enabled = n2;
            tsmiOpenSelectFile.Enabled = n2;
            tsmiOpenFileDir.Enabled = rePath;

            tsmiRecovery.Enabled = n2;
            tsmiDeleteProjectFile.Enabled = del;
            tsmiRenameProjectFile.Enabled = reName;
            tsmiAttribute.Enabled = reName;
            tsBtnAttribute.Enabled = reName;
            tmsiOpenProjectFile.Enabled = open;
        }

        /// <summary>
        /// Selects the folder holding the file (or the folder itself) and the file's item in the
        /// list; nothing when the folder database has no entry with that path.
        /// </summary>
        private void LocateAndSelectFile(string path)
        {
            // Matches a "tb_dir" row whose Tag JSON contains the path, with single quotes doubled.
            // No row, or an empty tree, does nothing.
            DataRow row = ProjectDirBll.GetEntity("tb_dir", "Tag Like '%" + path.Replace("'", "''") + "%'", out string _);
            if (row == null || tvProjectDirectory.Nodes.Count == 0) return;
            _locateFile = path;
            // A folder row uses its own id, a file row its parent's.
            int folderId = row["CatTypeNum"].ToInt() == ProjectDirBll.FolderKind ? row["Id"].ToInt() : row["ParentId"].ToInt();
            // Each root's subtree is searched. Because RecursionNodeByText falls back to the root,
            // the filter keeps only a node with the exact id.
            TreeNode node = tvProjectDirectory.Nodes.Cast<TreeNode>().Select(n => RecursionNodeByText(n, folderId)).FirstOrDefault(n => n.Tag.ToInt() == folderId);
            if (node == null) return;
            // Choosing the node raises AfterSelect, which binds the list before the items are
            // matched below, unless that node was already chosen.
            tvProjectDirectory.SelectedNode = node;
            foreach (ListViewItem item in lvProjectFile.Items)
            {
                // The path is compared without case, so only items whose Tag equals it end up
                // chosen and scrolled into view.
                item.Selected = string.Equals(item.Tag.ToStr(), path, StringComparison.OrdinalIgnoreCase);
                if (item.Selected) item.EnsureVisible();
            }
        }

        /// <summary>The node with the folder id among the node and those under it; the node itself when none has it.</summary>
        private TreeNode RecursionNodeByText(TreeNode node, int id)
        {
            // e.g. id 7 under root 1 gives node 7, and id 99 not found gives the root itself.
            return node.GetAllNodesByLastExpand().FirstOrDefault(n => n.Tag.ToInt() == id) ?? node;
        }

        /// <summary>Forgets the file last located and empties the list, which the chosen folder fills again.</summary>
        private void CleanLastProjectFile()
        {
            // After this call the list stays empty until the next binding fills it.
            _locateFile = null;
            lvProjectFile.Items.Clear();
        }

        private List<ListViewItem> GetListViewItems(ListViewGroup group)
        {
            return group.Items.Cast<ListViewItem>().ToList();
        }

        private bool IsExistDataRow(string tbName, string projectType, string value, string column)
        {
            // Asks ProjectDirBll whether the named column holds the value in the given project
            // type's table.
            return ProjectDirBll.IsExist(projectType, column, value);
        }

        /// <summary>The disk folder of a tree folder (its tree path under the projects folder).</summary>
        private string GetLastSavePath(TreeNode node)
        {
            // A null node gives "".
            return node == null ? "" : node.FullPath.ToMapPath();
        }

        /// <summary>
        /// The entries of the chosen folder (with 子目录 on, of every folder under it): its folders
        /// (icon 0, their disk folder as path) and its project files.
        /// </summary>
        private List<ProjectInfo> GetProjectInfos()
        {
            TreeNode node = tvProjectDirectory.SelectedNode;
            if (node == null) return null;
            int id = node.Tag.ToInt();
            // The query depends on the toggle, e.g. id 12 gives "GetChildDirList Where Id in (12)"
            // or "ParentId = 12".
            DataTable rows = _showChildDirProject ? ProjectDirBll.GetDirList("GetChildDirList Where Id in (" + id + ")") : ProjectDirBll.GetEntities("tb_dir", "ParentId = " + id);
            List<ProjectInfo> infos = new List<ProjectInfo>();
            foreach (DataRow r in rows.Rows)
            {
                // A Tag that does not parse becomes an empty entry. Blank fields are then filled
                // from the row's columns.
                ProjectInfo info = JsonHelper.JsonToModel<ProjectInfo>(r["Tag"].ToStr()) ?? new ProjectInfo();
                if (string.IsNullOrEmpty(info.Name)) info.Name = r["name"].ToStr();
                if (string.IsNullOrEmpty(info.Code)) info.Code = r["code"].ToStr();
                if (string.IsNullOrEmpty(info.Remark)) info.Remark = r["Remark"].ToStr();
                if (string.IsNullOrEmpty(info.CreateTime)) info.CreateTime = r["CreateTime"].ToStr();
                // Folder rows get icon 0, which the list treats as "folder", and their disk path
                // when the JSON has none.
                if (r["CatTypeNum"].ToInt() == ProjectDirBll.FolderKind)
                {
                    info.ImgIndex = 0;
                    if (string.IsNullOrEmpty(info.Path)) info.Path = ProjectDirBll.GetFolderPath(r["Id"].ToInt()).ToMapPath();
                }
                infos.Add(info);
            }
            return infos;
        }

        /// <summary>The entry of the chosen list item; null when none is chosen.</summary>
        private ProjectInfo GetSelectProjectInfo()
        {
            if (lvProjectFile.SelectedItems.Count == 0) return null;
            ListViewItem item = lvProjectFile.SelectedItems[0];
            string path = item.Tag.ToStr();
            // Looks up the entry by a LIKE on its path, with single quotes doubled.
            DataRow row = ProjectDirBll.GetEntity("tb_dir", "Tag Like '%" + path.Replace("'", "''") + "%'", out string _);
            ProjectInfo info = row == null ? null : JsonHelper.JsonToModel<ProjectInfo>(row["Tag"].ToStr());
            // Without a stored entry, a new one is built from the item text. A missing Path falls
            // back to the item's Tag.
            if (info == null) info = new ProjectInfo { Name = item.Text };
            if (string.IsNullOrEmpty(info.Path)) info.Path = path;
            return info;
        }

        /// <summary>
        /// Files a project in the chosen folder: a data package (.cxgczj) is unpacked into the
        /// folder's disk folder and its project files filed, another file is copied there and
        /// filed; the file is kept under the history name given.
        /// </summary>
        private void LoadData(string path, string historyName = null)
        {
            TreeNode node = tvProjectDirectory.SelectedNode;
            // Does nothing without a chosen folder or an existing file.
            if (node == null || string.IsNullOrEmpty(path) || !File.Exists(path)) return;
            string dir = GetLastSavePath(node);
            StringHelper.MakeDir(dir);
            List<string> files = new List<string>();
            // Only ".cxgczj" (any case) is unpacked. Any other file is copied.
            if (string.Equals(Path.GetExtension(path), ".cxgczj", StringComparison.OrdinalIgnoreCase))
            {
                using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(path))
                {
                    // Existing files are overwritten silently. Only project-type entries (Sx, Xh,
                    // Xh2) are filed afterwards.
                    zip.ExtractAll(dir, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                    // Entry names use "/", so they are turned into local paths, e.g.
                    // "sub/a.cxgclsx" → "<dir>\sub\a.cxgclsx".
                    files.AddRange(zip.Entries.Where(t => !t.IsDirectory).Select(t => Path.Combine(dir, t.FileName.Replace('/', Path.DirectorySeparatorChar)))
                        .Where(f => f.GetFileTypeByExt() == FileType.ProjectSx || f.GetFileTypeByExt() == FileType.ProjectXh || f.GetFileTypeByExt() == FileType.ProjectXh2));
                }
            }
            else
            {
                // A file already in the target folder is not copied onto itself, but is still
                // filed.
                string target = Path.Combine(dir, Path.GetFileName(path));
                if (!string.Equals(Path.GetFullPath(target), Path.GetFullPath(path), StringComparison.OrdinalIgnoreCase))
                    File.Copy(path, target, true);
                files.Add(target);
            }

            // Paths already filed in this folder are skipped (without case), so importing twice
            // adds no duplicate rows.
            List<string> filed = ProjectDirBll.GetEntities("tb_dir", "ParentId = " + node.Tag.ToInt()).Rows.Cast<DataRow>()
                .Select(r => JsonHelper.JsonToModel<ProjectInfo>(r["Tag"].ToStr())).Where(t => t != null).Select(t => t.Path).ToList();
            foreach (string file in files.Where(f => !filed.Contains(f, StringComparer.OrdinalIgnoreCase)))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                DataRow row = new ProjectDirectoryEntity().CreateEntityTbByCatTypeNum(ProjectDirBll.FileKind, out int _);
                row["ParentId"] = node.Tag.ToInt();
                row["Name"] = name;
                row["Text"] = name;
                // Each new row stores its JSON with the file path, the icon index from its
                // extension (e.g. ".cxgclsx" → 1) and the folder id as DirId.
                row["Tag"] = JsonHelper.ModelToJson(new ProjectInfo(name, "", "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), file, "", QDConfig.CompanyName, GetProjectImageIndexByExt(Path.GetExtension(file))) { DirId = node.Tag.ToInt() });
                ProjectDirBll.AddEntity(row);
            }
            // With a history name, the source path is saved under it. The list is then bound
            // again.
            if (!string.IsNullOrEmpty(historyName)) DataStorage.SaveOption(historyName, path);
            GcListBinding();
        }

        /// <summary>The extension of a path, or of the path of an entry given as JSON.</summary>
        private static string ExtendName(string tag)
        {
            string path = tag;
            // A tag starting with "{" is read as entry JSON and its Path is used. A JSON tag that
            // does not parse gives "".
            if (tag != null && tag.TrimStart().StartsWith("{"))
            {
                ProjectInfo info = JsonHelper.JsonToModel<ProjectInfo>(tag);
                path = info == null ? "" : info.Path;
            }
            // Path.GetExtension can throw ArgumentException on invalid characters, in which case
            // "" is returned, e.g. "D:\a.cxgclxh" → ".cxgclxh".
            try
            {
                return Path.GetExtension(path ?? "");
            }
            catch (ArgumentException)
            {
                return "";
            }
        }

        /// <summary>Writes the entry into the folder's row.</summary>
        private void UpdateHeardInfo(ProjectInfo info, string dirId)
        {
            // A null entry writes nothing. Otherwise the folder row's whole Tag is replaced.
            if (info == null) return;
            ProjectDirBll.UpdateEntityColumns(dirId, "Tag", JsonHelper.ModelToJson(info));
        }

        /// <summary>Makes the shortcut of the chosen folder (快捷方式 under the program folder).</summary>
        private void JoinLinkToDesktop()
        {
            if (tvProjectDirectory.SelectedNode == null) return;
            // The chosen folder's disk path, not its id, is handed to the shortcut helper.
            ApplicationUtil.CreateDirShortcut(GetLastSavePath(tvProjectDirectory.SelectedNode));
        }

        /// <summary>
        /// 新建: a new project in the chosen folder, made from the program's new-project template
        /// (SystemData/DataCommon/默认模式.gcwj) as 新建工程N, filed and listed.
        /// </summary>
        private void EditorProjectFile()
        {
            TreeNode node = tvProjectDirectory.SelectedNode;
            if (node == null) return;
            // The template lives under SystemData\DataCommon next to the program. Without it a
            // warning is shown and nothing is created.
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + RaldaZa.QD2013.Model.FileExtension.Document_Ex);
            if (!File.Exists(template))
            {
                MessageBox.Show(@"没有找到新建工程的模板！", @"系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string dir = GetLastSavePath(node);
            StringHelper.MakeDir(dir);
            // The first free number is used, e.g. 新建工程1 and 新建工程2 present give 新建工程3.
            int n = 1;
            while (File.Exists(Path.Combine(dir, "新建工程" + n + RaldaZa.QD2013.Model.FileExtension.Document_Ex))) n++;
            string file = Path.Combine(dir, "新建工程" + n + RaldaZa.QD2013.Model.FileExtension.Document_Ex);
            // Copied without overwrite, then filed and listed through LoadData.
            File.Copy(template, file);
            LoadData(file);
        }

        /// <summary>
        /// The list's double-click: a folder entry opens its folder, a project file opens in the program.
        /// </summary>
        private static class ListViewHelper
        {
            public static void OnItemActivated(ListView list, object sender, MouseEventArgs e)
            {
                // The owning form is found from the list. With no form or no chosen item nothing
                // happens.
                ProjectManagerFrm1 form = list.FindForm() as ProjectManagerFrm1;
                if (form == null || list.SelectedItems.Count == 0) return;
                ListViewItem item = list.SelectedItems[0];
                // A folder entry (icon 0) jumps to its folder in the tree. Any other entry opens
                // in the program.
                if (item.ImageIndex == 0)
                    form.LocateAndSelectFile(item.Tag.ToStr());
                else
                    form.OpenProjectFile();
            }
        }

        /// <summary>
        /// Releases the components container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, lays them out, and wires the control events. The constructor adds
        /// Shown and FormClosed, and the rename handler adds its own AfterLabelEdit handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlLeft = new Panel();
            this.tvToolBar = new ToolStrip();
            this.pnlCenter = new Panel();
            this.tsBtnNewDirectory = new ToolStripSplitButton();
            this.tsBtnDeleteDirectory = new ToolStripButton();
            this.tsBtnRenameDirectory = new ToolStripButton();
            this.lvToolBar = new ToolStrip();
            this.tsBtnOpen = new ToolStripButton();
            this.tsBtnImport = new ToolStripButton();
            this.tsBtnExport = new ToolStripSplitButton();
            this.tsBtnCopy = new ToolStripButton();
            this.tsBtnDelete = new ToolStripButton();
            this.tsBtnRename = new ToolStripButton();
            this.tsBtnRecovery = new ToolStripButton();
            this.tvProjectDirectory = new TreeView();
            this.lvProjectFile = new ListViewEx();
            this.tvPopupMenu = new ContextMenuStrip(this.components);
            this.tsmiCreateChildDir = new ToolStripMenuItem();
            this.tsmiRenameDir = new ToolStripMenuItem();
            this.tsmiDeleteDir = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsmiExpandOrCollapse = new ToolStripMenuItem();
            this.tsmiUpDir = new ToolStripMenuItem();
            this.tsmiDownDir = new ToolStripMenuItem();
            this.lvItemPopupMenu = new ContextMenuStrip(this.components);
            this.tmsiOpenProjectFile = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.tsmiQuickCopyPoject = new ToolStripMenuItem();
            this.tsmiDeleteProjectFile = new ToolStripMenuItem();
            this.tsmiRenameProjectFile = new ToolStripMenuItem();
            this.tsmiExport = new ToolStripMenuItem();
            this.tsmiRecovery = new ToolStripMenuItem();
            this.sfdProjectFile = new SaveFileDialog();
            this.ofdProjectInfo = new OpenFileDialog();
            this.tsBtnNew = new ToolStripButton();
            this.pnlSearch = new Panel();
            this.pnlProjectFile = new Panel();
            this.btnClose = new Button();
            this.splitter1 = new cxSplitter();
            this.tsmiCreateShortCut = new ToolStripMenuItem();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.tslblPath = new ToolStripStatusLabel();
            this.tsmiUpdateShortCut = new ToolStripMenuItem();
            this.tsmiOpenSelectFile = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.toolStripButton1 = new ToolStripButton();
            this.tsmiNewDir = new ToolStripMenuItem();
            this.tsmiNewShortCut = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.tsBtnLookProjectFile = new ToolStripSplitButton();
            this.tsBtnRefresh = new ToolStripButton();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.tsBtnShowChildProject = new ToolStripButton();
            this.tsmiListDetail = new ToolStripMenuItem();
            this.tsmiListLargeIcon = new ToolStripMenuItem();
            this.tmsiNewProjectFile = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.tsmiImport = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.tsmiLookProject = new ToolStripMenuItem();
            this.tsmiSort = new ToolStripMenuItem();
            this.tsmiRefresh = new ToolStripMenuItem();
            this.tsmiGroup = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripSeparator();
            this.tsmiSearch = new ToolStripMenuItem();
            this.toolStripMenuItem5 = new ToolStripSeparator();
            this.tsmiOpenFileDir = new ToolStripMenuItem();
            this.toolStripMenuItem6 = new ToolStripSeparator();
            this.tsmiAttribute = new ToolStripMenuItem();
            this.tsmiShowDetail = new ToolStripMenuItem();
            this.tsmiShowLargeIcon = new ToolStripMenuItem();
            this.tsmiSortName = new ToolStripMenuItem();
            this.tsmiSortGGBH = new ToolStripMenuItem();
            this.tsmiSortGGLX = new ToolStripMenuItem();
            this.tsmiSortGGZY = new ToolStripMenuItem();
            this.tsmiSortJJLX = new ToolStripMenuItem();
            this.tsmiSortGGZJ = new ToolStripMenuItem();
            this.tsmiSortCJSJ = new ToolStripMenuItem();
            this.tsmiSortXGSJ = new ToolStripMenuItem();
            this.toolStripMenuItem8 = new ToolStripSeparator();
            this.tsmiSortAsc = new ToolStripMenuItem();
            this.tsmiSortDesc = new ToolStripMenuItem();
            this.ilListFunc = new ImageList(this.components);
            this.tsBtnAttribute = new ToolStripButton();
            this.toolStrip1 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.txtFilter = new ToolStripTextBox();
            this.tsBtnFilter = new ToolStripButton();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.toolStripLabel2 = new ToolStripLabel();
            this.txtSearchName = new ToolStripTextBox();
            this.btnPrev = new ToolStripButton();
            this.btnNext = new ToolStripButton();
            this.tslblProjectNum = new ToolStripStatusLabel();
            this.tslblFillterStatus = new ToolStripStatusLabel();
            this.tsmiGroupGGMC = new ToolStripMenuItem();
            this.tsmiGroupGGLX = new ToolStripMenuItem();
            this.tsmiGroupGGZY = new ToolStripMenuItem();
            this.tsmiGroupJJLX = new ToolStripMenuItem();
            this.tsmiGroupCJSJ = new ToolStripMenuItem();
            this.tsmiGroupXGSJ = new ToolStripMenuItem();
            this.tsmiGroupNull = new ToolStripMenuItem();
            this.toolStripMenuItem7 = new ToolStripSeparator();
            this.tsmiGroupAsc = new ToolStripMenuItem();
            this.tsmiGroupDesc = new ToolStripMenuItem();
            this.tsmiExportAProject = new ToolStripMenuItem();
            this.批量导出ToolStripMenuItem = new ToolStripMenuItem();
            this.tsBtnExportAProject = new ToolStripMenuItem();
            this.tsmiExportProjects = new ToolStripMenuItem();
            this.tsBtnMoveUp = new ToolStripButton();
            this.tsbtnMoveDown = new ToolStripButton();
            this.tsmiExpandAll = new ToolStripMenuItem();
            this.tsmiCollapseAll = new ToolStripMenuItem();
            this.txtEditor = new TextBox();
            this.pnlLeft.SuspendLayout();
            this.tvToolBar.SuspendLayout();
            this.pnlCenter.SuspendLayout();
            this.lvToolBar.SuspendLayout();
            this.tvPopupMenu.SuspendLayout();
            this.lvItemPopupMenu.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlProjectFile.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.tvProjectDirectory);
            this.pnlLeft.Controls.Add(this.tvToolBar);
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Width = 250;
            // 
            // tvToolBar
            // 
            this.tvToolBar.GripStyle = ToolStripGripStyle.Hidden;
            this.tvToolBar.Items.AddRange(new ToolStripItem[] {
                this.tsBtnNewDirectory,
                this.tsBtnDeleteDirectory,
                this.tsBtnRenameDirectory,
                this.toolStripSeparator3,
                this.tsBtnMoveUp,
                this.tsbtnMoveDown});
            this.tvToolBar.Name = "tvToolBar";
            // 
            // tsBtnNewDirectory
            // 
            this.tsBtnNewDirectory.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmiNewDir,
                this.tsmiNewShortCut});
            this.tsBtnNewDirectory.Name = "tsBtnNewDirectory";
            this.tsBtnNewDirectory.Text = "新建目录";
            this.tsBtnNewDirectory.ButtonClick += new EventHandler(this.tsBtnNewDirectory_ButtonClick);
            // 
            // tsmiNewDir
            // 
            this.tsmiNewDir.Name = "tsmiNewDir";
            this.tsmiNewDir.Text = "新建目录";
            this.tsmiNewDir.Click += new EventHandler(this.tsmiNewDir_Click);
            // 
            // tsmiNewShortCut
            // 
            this.tsmiNewShortCut.Name = "tsmiNewShortCut";
            this.tsmiNewShortCut.Text = "新建快捷方式";
            this.tsmiNewShortCut.Click += new EventHandler(this.tsmiNewShortCut_Click);
            // 
            // tsBtnDeleteDirectory
            // 
            this.tsBtnDeleteDirectory.Name = "tsBtnDeleteDirectory";
            this.tsBtnDeleteDirectory.Text = "删除";
            this.tsBtnDeleteDirectory.Click += new EventHandler(this.tsBtnDeleteDirectory_Click);
            // 
            // tsBtnRenameDirectory
            // 
            this.tsBtnRenameDirectory.Name = "tsBtnRenameDirectory";
            this.tsBtnRenameDirectory.Text = "重命名";
            this.tsBtnRenameDirectory.Click += new EventHandler(this.tsBtnRenameDirectory_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tsBtnMoveUp
            // 
            this.tsBtnMoveUp.Name = "tsBtnMoveUp";
            this.tsBtnMoveUp.Text = "上移";
            this.tsBtnMoveUp.Click += new EventHandler(this.tsmiUpDir_Click);
            // 
            // tsbtnMoveDown
            // 
            this.tsbtnMoveDown.Name = "tsbtnMoveDown";
            this.tsbtnMoveDown.Text = "下移";
            this.tsbtnMoveDown.Click += new EventHandler(this.tsmiDownDir_Click);
            // 
            // tvProjectDirectory
            // 
            this.tvProjectDirectory.ContextMenuStrip = this.tvPopupMenu;
            this.tvProjectDirectory.Dock = DockStyle.Fill;
            this.tvProjectDirectory.HideSelection = false;
            this.tvProjectDirectory.LabelEdit = true;
            this.tvProjectDirectory.Name = "tvProjectDirectory";
            this.tvProjectDirectory.BeforeLabelEdit += new NodeLabelEditEventHandler(this.tvProjectDirectory_BeforeLabelEdit);
            this.tvProjectDirectory.AfterLabelEdit += new NodeLabelEditEventHandler(this.tvProjectDirectory_AfterLabelEdit);
            this.tvProjectDirectory.BeforeSelect += new TreeViewCancelEventHandler(this.tvProjectDirectory_BeforeSelect);
            this.tvProjectDirectory.AfterSelect += new TreeViewEventHandler(this.tvProjectDirectory_AfterSelect);
            this.tvProjectDirectory.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvProjectDirectory_NodeMouseClick);
            this.tvProjectDirectory.KeyUp += new KeyEventHandler(this.tvProjectDirectory_KeyUp);
            this.tvProjectDirectory.Leave += new EventHandler(this.tvProjectDirectory_Leave);
            // 
            // tvPopupMenu
            // 
            this.tvPopupMenu.Items.AddRange(new ToolStripItem[] {
                this.tsmiCreateChildDir,
                this.tsmiRenameDir,
                this.tsmiDeleteDir,
                this.toolStripSeparator1,
                this.tsmiCreateShortCut,
                this.tsmiUpdateShortCut,
                this.toolStripSeparator2,
                this.tsmiUpDir,
                this.tsmiDownDir,
                this.tsmiExpandOrCollapse,
                this.tsmiExpandAll,
                this.tsmiCollapseAll});
            this.tvPopupMenu.Name = "tvPopupMenu";
            this.tvPopupMenu.Opened += new EventHandler(this.tvPopupMenu_Opened);
            // 
            // tsmiCreateChildDir
            // 
            this.tsmiCreateChildDir.Name = "tsmiCreateChildDir";
            this.tsmiCreateChildDir.Text = "新建子目录";
            this.tsmiCreateChildDir.Click += new EventHandler(this.tsmiCreateChildDir_Click);
            // 
            // tsmiRenameDir
            // 
            this.tsmiRenameDir.Name = "tsmiRenameDir";
            this.tsmiRenameDir.Text = "重命名";
            this.tsmiRenameDir.Click += new EventHandler(this.tsmiRenameDir_Click);
            // 
            // tsmiDeleteDir
            // 
            this.tsmiDeleteDir.Name = "tsmiDeleteDir";
            this.tsmiDeleteDir.Text = "删除";
            this.tsmiDeleteDir.Click += new EventHandler(this.tsmiDeleteDir_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tsmiCreateShortCut
            // 
            this.tsmiCreateShortCut.Name = "tsmiCreateShortCut";
            this.tsmiCreateShortCut.Text = "创建快捷方式";
            this.tsmiCreateShortCut.Click += new EventHandler(this.tsmiCreateShortCut_Click);
            // 
            // tsmiUpdateShortCut
            // 
            this.tsmiUpdateShortCut.Name = "tsmiUpdateShortCut";
            this.tsmiUpdateShortCut.Text = "更新快捷方式";
            this.tsmiUpdateShortCut.Click += new EventHandler(this.tsmiUpdateShortCut_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // tsmiUpDir
            // 
            this.tsmiUpDir.Name = "tsmiUpDir";
            this.tsmiUpDir.Text = "上移";
            this.tsmiUpDir.Click += new EventHandler(this.tsmiUpDir_Click);
            // 
            // tsmiDownDir
            // 
            this.tsmiDownDir.Name = "tsmiDownDir";
            this.tsmiDownDir.Text = "下移";
            this.tsmiDownDir.Click += new EventHandler(this.tsmiDownDir_Click);
            // 
            // tsmiExpandOrCollapse
            // 
            this.tsmiExpandOrCollapse.Name = "tsmiExpandOrCollapse";
            this.tsmiExpandOrCollapse.Text = "全部收缩";
            this.tsmiExpandOrCollapse.Click += new EventHandler(this.tsmiExpandOrCollapse_Click);
            // 
            // tsmiExpandAll
            // 
            this.tsmiExpandAll.Name = "tsmiExpandAll";
            this.tsmiExpandAll.Text = "全部展开";
            this.tsmiExpandAll.Click += new EventHandler(this.tsmiExpandAll_Click);
            // 
            // tsmiCollapseAll
            // 
            this.tsmiCollapseAll.Name = "tsmiCollapseAll";
            this.tsmiCollapseAll.Text = "全部收缩";
            this.tsmiCollapseAll.Click += new EventHandler(this.tsmiCollapseAll_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = DockStyle.Left;
            this.splitter1.Name = "splitter1";
            // 
            // pnlCenter
            // 
            this.pnlCenter.Controls.Add(this.lvProjectFile);
            this.pnlCenter.Controls.Add(this.pnlSearch);
            this.pnlCenter.Controls.Add(this.lvToolBar);
            this.pnlCenter.Controls.Add(this.pnlProjectFile);
            this.pnlCenter.Controls.Add(this.statusStrip1);
            this.pnlCenter.Dock = DockStyle.Fill;
            this.pnlCenter.Name = "pnlCenter";
            // 
            // lvToolBar
            // 
            this.lvToolBar.GripStyle = ToolStripGripStyle.Hidden;
            this.lvToolBar.Items.AddRange(new ToolStripItem[] {
                this.tsBtnNew,
                this.tsBtnOpen,
                this.toolStripSeparator4,
                this.tsBtnImport,
                this.tsBtnExport,
                this.tsBtnCopy,
                this.tsBtnDelete,
                this.tsBtnRename,
                this.tsBtnRecovery,
                this.toolStripSeparator5,
                this.tsBtnLookProjectFile,
                this.tsBtnRefresh,
                this.toolStripSeparator7,
                this.tsBtnShowChildProject,
                this.tsBtnAttribute,
                this.toolStripSeparator8,
                this.toolStripButton1});
            this.lvToolBar.Name = "lvToolBar";
            // 
            // tsBtnNew
            // 
            this.tsBtnNew.Name = "tsBtnNew";
            this.tsBtnNew.Text = "新建";
            this.tsBtnNew.Click += new EventHandler(this.tsBtnNew_Click);
            // 
            // tsBtnOpen
            // 
            this.tsBtnOpen.Name = "tsBtnOpen";
            this.tsBtnOpen.Text = "打开";
            this.tsBtnOpen.Click += new EventHandler(this.tsBtnOpen_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // tsBtnImport
            // 
            this.tsBtnImport.Name = "tsBtnImport";
            this.tsBtnImport.Text = "导入";
            this.tsBtnImport.Click += new EventHandler(this.tsBtnImport_Click);
            // 
            // tsBtnExport
            // 
            this.tsBtnExport.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsBtnExportAProject,
                this.批量导出ToolStripMenuItem});
            this.tsBtnExport.Name = "tsBtnExport";
            this.tsBtnExport.Text = "导出";
            this.tsBtnExport.ButtonClick += new EventHandler(this.tsBtnExport_Click);
            // 
            // tsBtnExportAProject
            // 
            this.tsBtnExportAProject.Name = "tsBtnExportAProject";
            this.tsBtnExportAProject.Text = "导出";
            this.tsBtnExportAProject.Click += new EventHandler(this.tsBtnExport_Click);
            // 
            // 批量导出ToolStripMenuItem
            // 
            this.批量导出ToolStripMenuItem.Name = "批量导出ToolStripMenuItem";
            this.批量导出ToolStripMenuItem.Text = "批量导出";
            this.批量导出ToolStripMenuItem.Click += new EventHandler(this.tsmiExportProjects_Click);
            // 
            // tsBtnCopy
            // 
            this.tsBtnCopy.Name = "tsBtnCopy";
            this.tsBtnCopy.Text = "快速复制";
            this.tsBtnCopy.Click += new EventHandler(this.tsBtnCopy_Click);
            // 
            // tsBtnDelete
            // 
            this.tsBtnDelete.Name = "tsBtnDelete";
            this.tsBtnDelete.Text = "删除";
            this.tsBtnDelete.Click += new EventHandler(this.tsBtnDelete_Click);
            // 
            // tsBtnRename
            // 
            this.tsBtnRename.Name = "tsBtnRename";
            this.tsBtnRename.Text = "重命名";
            this.tsBtnRename.Click += new EventHandler(this.tsBtnRename_Click);
            // 
            // tsBtnRecovery
            // 
            this.tsBtnRecovery.Name = "tsBtnRecovery";
            this.tsBtnRecovery.Text = "恢复";
            this.tsBtnRecovery.Click += new EventHandler(this.tsBtnRecovery_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // tsBtnLookProjectFile
            // 
            this.tsBtnLookProjectFile.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmiListDetail,
                this.tsmiListLargeIcon});
            this.tsBtnLookProjectFile.Name = "tsBtnLookProjectFile";
            this.tsBtnLookProjectFile.Text = "查看";
            this.tsBtnLookProjectFile.ButtonClick += new EventHandler(this.tsBtnLookProjectFile_ButtonClick);
            // 
            // tsmiListDetail
            // 
            this.tsmiListDetail.Name = "tsmiListDetail";
            this.tsmiListDetail.Text = "详细信息";
            this.tsmiListDetail.Click += new EventHandler(this.tsmiListDetail_Click);
            // 
            // tsmiListLargeIcon
            // 
            this.tsmiListLargeIcon.Name = "tsmiListLargeIcon";
            this.tsmiListLargeIcon.Text = "大图标";
            this.tsmiListLargeIcon.Click += new EventHandler(this.tsmiListLargeIcon_Click);
            // 
            // tsBtnRefresh
            // 
            this.tsBtnRefresh.Name = "tsBtnRefresh";
            this.tsBtnRefresh.Text = "刷新";
            this.tsBtnRefresh.Click += new EventHandler(this.tsBtnRefresh_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // tsBtnShowChildProject
            // 
            this.tsBtnShowChildProject.Name = "tsBtnShowChildProject";
            this.tsBtnShowChildProject.Text = "子目录";
            this.tsBtnShowChildProject.Click += new EventHandler(this.tsBtnShowChildProject_Click);
            // 
            // tsBtnAttribute
            // 
            this.tsBtnAttribute.Name = "tsBtnAttribute";
            this.tsBtnAttribute.Text = "属性";
            this.tsBtnAttribute.Click += new EventHandler(this.tsBtnAttribute_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "查找";
            this.toolStripButton1.Click += new EventHandler(this.tsBtnSearch_Click);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.toolStrip1);
            this.pnlSearch.Dock = DockStyle.Top;
            this.pnlSearch.Height = 25;
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.Fill;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripLabel1,
                this.txtFilter,
                this.tsBtnFilter,
                this.toolStripSeparator9,
                this.toolStripLabel2,
                this.txtSearchName,
                this.btnPrev,
                this.btnNext});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "筛选：";
            // 
            // txtFilter
            // 
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.TextChanged += new EventHandler(this.txtFilter_TextChanged);
            // 
            // tsBtnFilter
            // 
            this.tsBtnFilter.CheckOnClick = true;
            this.tsBtnFilter.Name = "tsBtnFilter";
            this.tsBtnFilter.Text = "筛选";
            this.tsBtnFilter.Click += new EventHandler(this.tsBtnFilter_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Text = "查找：";
            // 
            // txtSearchName
            // 
            this.txtSearchName.Name = "txtSearchName";
            this.txtSearchName.TextChanged += new EventHandler(this.txtSearchName_TextChanged);
            // 
            // btnPrev
            // 
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Text = "上一个";
            this.btnPrev.Click += new EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Name = "btnNext";
            this.btnNext.Text = "下一个";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // lvProjectFile
            // 
            this.lvProjectFile.ContextMenuStrip = this.lvItemPopupMenu;
            this.lvProjectFile.Dock = DockStyle.Fill;
            this.lvProjectFile.FullRowSelect = true;
            this.lvProjectFile.HideSelection = false;
            this.lvProjectFile.Name = "lvProjectFile";
            this.lvProjectFile.OwnerDraw = true;
            this.lvProjectFile.View = View.Details;
            this.lvProjectFile.ColumnClick += new ColumnClickEventHandler(this.lvProjectFile_ColumnClick);
            this.lvProjectFile.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.lvProjectFile_DrawColumnHeader);
            this.lvProjectFile.DrawItem += new DrawListViewItemEventHandler(this.lvProjectFile_DrawItem);
            this.lvProjectFile.DrawSubItem += new DrawListViewSubItemEventHandler(this.lvProjectFile_DrawSubItem);
            this.lvProjectFile.SelectedIndexChanged += new EventHandler(this.lvProjectFile_SelectedIndexChanged);
            this.lvProjectFile.MouseDoubleClick += new MouseEventHandler(this.lvProjectFile_MouseDoubleClick);
            this.lvProjectFile.SubItemClicked += this.lvProjectFile_SubItemClicked;
            this.lvProjectFile.SubItemEndEditing += this.lvProjectFile_SubItemEndEditing;
            // 
            // lvItemPopupMenu
            // 
            this.lvItemPopupMenu.Items.AddRange(new ToolStripItem[] {
                this.tmsiOpenProjectFile,
                this.tsmiOpenSelectFile,
                this.toolStripSeparator6,
                this.tmsiNewProjectFile,
                this.tsmiImport,
                this.tsmiExport,
                this.tsmiQuickCopyPoject,
                this.tsmiDeleteProjectFile,
                this.tsmiRenameProjectFile,
                this.tsmiRecovery,
                this.toolStripMenuItem1,
                this.tsmiLookProject,
                this.tsmiSort,
                this.tsmiGroup,
                this.toolStripMenuItem2,
                this.tsmiRefresh,
                this.toolStripMenuItem3,
                this.tsmiSearch,
                this.toolStripMenuItem4,
                this.tsmiOpenFileDir,
                this.toolStripMenuItem5,
                this.tsmiAttribute,
                this.toolStripMenuItem6});
            this.lvItemPopupMenu.Name = "lvItemPopupMenu";
            this.lvItemPopupMenu.Opened += new EventHandler(this.lvItemPopupMenu_Opened);
            // 
            // tmsiOpenProjectFile
            // 
            this.tmsiOpenProjectFile.Name = "tmsiOpenProjectFile";
            this.tmsiOpenProjectFile.Text = "打开";
            this.tmsiOpenProjectFile.Click += new EventHandler(this.tmsiOpenProjectFile_Click);
            // 
            // tsmiOpenSelectFile
            // 
            this.tsmiOpenSelectFile.Name = "tsmiOpenSelectFile";
            this.tsmiOpenSelectFile.Text = "打开方式";
            this.tsmiOpenSelectFile.Click += new EventHandler(this.tsmiOpenSelectFile_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // tmsiNewProjectFile
            // 
            this.tmsiNewProjectFile.Name = "tmsiNewProjectFile";
            this.tmsiNewProjectFile.Text = "新建";
            this.tmsiNewProjectFile.Click += new EventHandler(this.tmsiNewProjectFile_Click);
            // 
            // tsmiImport
            // 
            this.tsmiImport.Name = "tsmiImport";
            this.tsmiImport.Text = "导入";
            this.tsmiImport.Click += new EventHandler(this.tsmiImport_Click);
            // 
            // tsmiExport
            // 
            this.tsmiExport.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmiExportAProject,
                this.tsmiExportProjects});
            this.tsmiExport.Name = "tsmiExport";
            this.tsmiExport.Text = "导出";
            this.tsmiExport.Click += new EventHandler(this.tsmiExport_Click);
            // 
            // tsmiExportAProject
            // 
            this.tsmiExportAProject.Name = "tsmiExportAProject";
            this.tsmiExportAProject.Text = "导出";
            this.tsmiExportAProject.Click += new EventHandler(this.tsmiExport_Click);
            // 
            // tsmiExportProjects
            // 
            this.tsmiExportProjects.Name = "tsmiExportProjects";
            this.tsmiExportProjects.Text = "批量导出";
            this.tsmiExportProjects.Click += new EventHandler(this.tsmiExportProjects_Click);
            // 
            // tsmiQuickCopyPoject
            // 
            this.tsmiQuickCopyPoject.Name = "tsmiQuickCopyPoject";
            this.tsmiQuickCopyPoject.Text = "快速复制";
            this.tsmiQuickCopyPoject.Click += new EventHandler(this.tsmiQuickCopyPoject_Click);
            // 
            // tsmiDeleteProjectFile
            // 
            this.tsmiDeleteProjectFile.Name = "tsmiDeleteProjectFile";
            this.tsmiDeleteProjectFile.Text = "删除";
            this.tsmiDeleteProjectFile.Click += new EventHandler(this.tsmiDeleteProjectFile_Click);
            // 
            // tsmiRenameProjectFile
            // 
            this.tsmiRenameProjectFile.Name = "tsmiRenameProjectFile";
            this.tsmiRenameProjectFile.Text = "重命名";
            this.tsmiRenameProjectFile.Click += new EventHandler(this.tsmiRenameProjectFile_Click);
            // 
            // tsmiRecovery
            // 
            this.tsmiRecovery.Name = "tsmiRecovery";
            this.tsmiRecovery.Text = "恢复";
            this.tsmiRecovery.Click += new EventHandler(this.tsBtnRecovery_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // tsmiLookProject
            // 
            this.tsmiLookProject.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmiShowDetail,
                this.tsmiShowLargeIcon});
            this.tsmiLookProject.Name = "tsmiLookProject";
            this.tsmiLookProject.Text = "查看";
            // 
            // tsmiShowDetail
            // 
            this.tsmiShowDetail.Name = "tsmiShowDetail";
            this.tsmiShowDetail.Text = "详细信息";
            this.tsmiShowDetail.Click += new EventHandler(this.tsmiShowDetail_Click);
            // 
            // tsmiShowLargeIcon
            // 
            this.tsmiShowLargeIcon.Name = "tsmiShowLargeIcon";
            this.tsmiShowLargeIcon.Text = "大图标";
            this.tsmiShowLargeIcon.Click += new EventHandler(this.tsmiShowLargeIcon_Click);
            // 
            // tsmiSort
            // 
            this.tsmiSort.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmiSortName,
                this.tsmiSortGGBH,
                this.tsmiSortGGLX,
                this.tsmiSortGGZY,
                this.tsmiSortJJLX,
                this.tsmiSortGGZJ,
                this.tsmiSortCJSJ,
                this.tsmiSortXGSJ,
                this.toolStripMenuItem8,
                this.tsmiSortAsc,
                this.tsmiSortDesc});
            this.tsmiSort.Name = "tsmiSort";
            this.tsmiSort.Text = "排序方式";
            // 
            // tsmiSortName
            // 
            this.tsmiSortName.Name = "tsmiSortName";
            this.tsmiSortName.Text = "名称";
            this.tsmiSortName.Click += new EventHandler(this.tsmiSort_Click);
            // 
            // tsmiSortGGBH
            // 
            this.tsmiSortGGBH.Name = "tsmiSortGGBH";
            this.tsmiSortGGBH.Text = "单位工程编码";
            this.tsmiSortGGBH.Click += new EventHandler(this.tsmiSort_Click);
            // 
            // tsmiSortGGLX
            // 
            this.tsmiSortGGLX.Name = "tsmiSortGGLX";
            this.tsmiSortGGLX.Text = "规范类型";
            this.tsmiSortGGLX.Click += new EventHandler(this.tsmiSort_Click);
            // 
            // tsmiSortGGZY
            // 
            this.tsmiSortGGZY.Name = "tsmiSortGGZY";
            this.tsmiSortGGZY.Text = "规范作用";
            this.tsmiSortGGZY.Click += new EventHandler(this.tsmiSort_Click);
            // 
            // tsmiSortJJLX
            // 
            this.tsmiSortJJLX.Name = "tsmiSortJJLX";
            this.tsmiSortJJLX.Text = "计价类型";
            this.tsmiSortJJLX.Click += new EventHandler(this.tsmiSort_Click);
            // 
            // tsmiSortGGZJ
            // 
            this.tsmiSortGGZJ.Name = "tsmiSortGGZJ";
            this.tsmiSortGGZJ.Text = "工程造价";
            this.tsmiSortGGZJ.Click += new EventHandler(this.tsmiSort_Click);
            // 
            // tsmiSortCJSJ
            // 
            this.tsmiSortCJSJ.Name = "tsmiSortCJSJ";
            this.tsmiSortCJSJ.Text = "创建时间";
            this.tsmiSortCJSJ.Click += new EventHandler(this.tsmiSort_Click);
            // 
            // tsmiSortXGSJ
            // 
            this.tsmiSortXGSJ.Name = "tsmiSortXGSJ";
            this.tsmiSortXGSJ.Text = "修改时间";
            this.tsmiSortXGSJ.Click += new EventHandler(this.tsmiSort_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            // 
            // tsmiSortAsc
            // 
            this.tsmiSortAsc.Checked = true;
            this.tsmiSortAsc.Name = "tsmiSortAsc";
            this.tsmiSortAsc.Text = "升序";
            this.tsmiSortAsc.Click += new EventHandler(this.tsmiSortAscOrDesc_Click);
            // 
            // tsmiSortDesc
            // 
            this.tsmiSortDesc.Name = "tsmiSortDesc";
            this.tsmiSortDesc.Text = "降序";
            this.tsmiSortDesc.Click += new EventHandler(this.tsmiSortAscOrDesc_Click);
            // 
            // tsmiGroup
            // 
            this.tsmiGroup.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmiGroupGGMC,
                this.tsmiGroupGGLX,
                this.tsmiGroupGGZY,
                this.tsmiGroupJJLX,
                this.tsmiGroupCJSJ,
                this.tsmiGroupXGSJ,
                this.tsmiGroupNull,
                this.toolStripMenuItem7,
                this.tsmiGroupAsc,
                this.tsmiGroupDesc});
            this.tsmiGroup.Name = "tsmiGroup";
            this.tsmiGroup.Text = "分组依据";
            // 
            // tsmiGroupGGMC
            // 
            this.tsmiGroupGGMC.Name = "tsmiGroupGGMC";
            this.tsmiGroupGGMC.Text = "名称";
            this.tsmiGroupGGMC.Click += new EventHandler(this.tsmiGroupByAttribute_Click);
            // 
            // tsmiGroupGGLX
            // 
            this.tsmiGroupGGLX.Name = "tsmiGroupGGLX";
            this.tsmiGroupGGLX.Text = "规范类型";
            this.tsmiGroupGGLX.Click += new EventHandler(this.tsmiGroupByAttribute_Click);
            // 
            // tsmiGroupGGZY
            // 
            this.tsmiGroupGGZY.Name = "tsmiGroupGGZY";
            this.tsmiGroupGGZY.Text = "规范作用";
            this.tsmiGroupGGZY.Click += new EventHandler(this.tsmiGroupByAttribute_Click);
            // 
            // tsmiGroupJJLX
            // 
            this.tsmiGroupJJLX.Name = "tsmiGroupJJLX";
            this.tsmiGroupJJLX.Text = "计价类型";
            this.tsmiGroupJJLX.Click += new EventHandler(this.tsmiGroupByAttribute_Click);
            // 
            // tsmiGroupCJSJ
            // 
            this.tsmiGroupCJSJ.Name = "tsmiGroupCJSJ";
            this.tsmiGroupCJSJ.Text = "创建时间";
            this.tsmiGroupCJSJ.Click += new EventHandler(this.tsmiGroupByAttribute_Click);
            // 
            // tsmiGroupXGSJ
            // 
            this.tsmiGroupXGSJ.Name = "tsmiGroupXGSJ";
            this.tsmiGroupXGSJ.Text = "修改时间";
            this.tsmiGroupXGSJ.Click += new EventHandler(this.tsmiGroupByAttribute_Click);
            // 
            // tsmiGroupNull
            // 
            this.tsmiGroupNull.Name = "tsmiGroupNull";
            this.tsmiGroupNull.Text = "空白";
            this.tsmiGroupNull.Click += new EventHandler(this.tsmiGroupByAttribute_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            // 
            // tsmiGroupAsc
            // 
            this.tsmiGroupAsc.Checked = true;
            this.tsmiGroupAsc.Name = "tsmiGroupAsc";
            this.tsmiGroupAsc.Text = "升序";
            this.tsmiGroupAsc.Click += new EventHandler(this.tsmiGroupAscOrDesc_Click);
            // 
            // tsmiGroupDesc
            // 
            this.tsmiGroupDesc.Name = "tsmiGroupDesc";
            this.tsmiGroupDesc.Text = "降序";
            this.tsmiGroupDesc.Click += new EventHandler(this.tsmiGroupAscOrDesc_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // tsmiRefresh
            // 
            this.tsmiRefresh.Name = "tsmiRefresh";
            this.tsmiRefresh.Text = "刷新";
            this.tsmiRefresh.Click += new EventHandler(this.tsmiRefresh_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // tsmiSearch
            // 
            this.tsmiSearch.Name = "tsmiSearch";
            this.tsmiSearch.Text = "查找";
            this.tsmiSearch.Click += new EventHandler(this.tsmiSearch_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // tsmiOpenFileDir
            // 
            this.tsmiOpenFileDir.Name = "tsmiOpenFileDir";
            this.tsmiOpenFileDir.Text = "打开文件位置";
            this.tsmiOpenFileDir.Click += new EventHandler(this.tsmiOpenFileDir_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // 
            // tsmiAttribute
            // 
            this.tsmiAttribute.Name = "tsmiAttribute";
            this.tsmiAttribute.Text = "属性";
            this.tsmiAttribute.Click += new EventHandler(this.tsmiAttribute_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            // 
            // pnlProjectFile
            // 
            this.pnlProjectFile.Controls.Add(this.btnClose);
            this.pnlProjectFile.Dock = DockStyle.Bottom;
            this.pnlProjectFile.Name = "pnlProjectFile";
            // 
            // btnClose
            // 
            this.btnClose.Dock = DockStyle.Right;
            this.btnClose.Name = "btnClose";
            this.btnClose.Width = 20;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripStatusLabel1,
                this.tslblPath,
                this.tslblProjectNum,
                this.tslblFillterStatus});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "路径：";
            // 
            // tslblPath
            // 
            this.tslblPath.Name = "tslblPath";
            this.tslblPath.Spring = true;
            this.tslblPath.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tslblProjectNum
            // 
            this.tslblProjectNum.Name = "tslblProjectNum";
            this.tslblProjectNum.Text = "共0个";
            // 
            // tslblFillterStatus
            // 
            this.tslblFillterStatus.Name = "tslblFillterStatus";
            // 
            // ilListFunc
            // 
            this.ilListFunc.ColorDepth = ColorDepth.Depth32Bit;
            this.ilListFunc.ImageSize = new Size(16, 16);
            this.ilListFunc.TransparentColor = Color.Transparent;
            // 
            // sfdProjectFile
            // 
            this.sfdProjectFile.Filter = "工程造价数据包|*.cxgczj|所有文件|*.*";
            // 
            // ofdProjectInfo
            // 
            this.ofdProjectInfo.Filter = "工程造价数据包|*.cxgczj|所有文件|*.*";
            // 
            // txtEditor
            // 
            this.txtEditor.Name = "txtEditor";
            this.txtEditor.Visible = false;
            // 
            // ProjectManagerFrm1
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1020, 520);
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlLeft);
            this.Name = "ProjectManagerFrm1";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "工程管理器";
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.tvToolBar.ResumeLayout(false);
            this.tvToolBar.PerformLayout();
            this.pnlCenter.ResumeLayout(false);
            this.pnlCenter.PerformLayout();
            this.lvToolBar.ResumeLayout(false);
            this.lvToolBar.PerformLayout();
            this.tvPopupMenu.ResumeLayout(false);
            this.lvItemPopupMenu.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.pnlProjectFile.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
