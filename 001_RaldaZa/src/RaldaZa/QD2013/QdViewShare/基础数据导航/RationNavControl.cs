/*
 * A ration browser control: a category TreeView (tvClass) on the left and a DevExpress TreeList
 * (tlRation) of ration rows on the right, with a search box, a selection combo and a pnlAddKind
 * panel that passes a chosen row onward. Init or ckbXmtzHsCheckState fill the category tree from
 * RationNavigationManager. Selecting a category, calling Filter, or changing the combo loads a
 * RationData that is bound through the RationData setter. The setter keeps the focused ration and
 * drops the qdsj column when the panel is shown. The _canFind flag tells the combo handler when an
 * index change comes from a load rather than from the user. While drawing, each cell asks
 * DekwBusiness whether its ration is canceled (struck out) or adjusted (recolored); other helpers
 * match a ration by code, name and feature text so callers can focus it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.QdParametric;
using System.Text.RegularExpressions;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.定额勘误;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航
{
    /// <summary>
    /// 定额
    /// </summary>
    // ReSharper disable LocalizableElement
    // ReSharper disable InconsistentNaming
    // ReSharper disable MemberCanBePrivate.Global
    public partial class RationNavControl : UserControl
    {
        /// <summary>
        /// Base point size for tree fonts. Fonts are always built at FontSize + 1, so the default 9
        /// gives 10-point text. SetFontSize replaces it.
        /// </summary>
        private int FontSize = 9;
        /// <summary>
        /// 选项改变
        /// </summary>
        public event OptionsChangedEventHandler OptionsChanged;

        /// <summary>
        /// Category rows with ID, DMMC and FDMID columns, where FDMID holds the parent row's ID.
        /// Read by GengergalClassData and GengeralClass; Init sets it back to null.
        /// </summary>
        private DataTable _dtClass;
        private DataTable _dtDeTail;
        /// <summary>
        /// Flat list of the category entries added to the tree. Each build path gives it a new list
        /// before filling it.
        /// </summary>
        private List<TreeNodeData> _treeList;
        /// <summary>
        /// Keyed by parent text concatenated with child text, mapping to the child node. A child
        /// whose own text is already a key is left out of both dictionaries but stays in the tree.
        /// </summary>
        private Dictionary<string, TreeNode> _treeNameDict;
        /// <summary>
        /// Child node ID to node, filled in the same step as _treeNameDict. Dictionary.Add throws
        /// if a repeated ID gets past the name check.
        /// </summary>
        private Dictionary<int, TreeNode> _treeIdDict;
        /// <summary>
        /// Manager from the latest Filter or FillDetail call. GetSingleSpecialRate calls through
        /// it, so one of those must have run first.
        /// </summary>
        private RationNavigationManager _operate;

        /// <summary>
        /// 专业名称
        /// </summary>
        public string SpecialtyName
        {
            get { return _specialtyName; }
            set { _specialtyName = value; }
        }

        private string _specialtyName;
        /// <summary>
        /// Set when a build finishes. InitCustomRation returns at once while it is true, and only
        /// UnInit clears it.
        /// </summary>
        private bool _inited;
        /// <summary>
        /// Last text given to Filter. The combo handler passes it to IsAcquisitionPointQuery to
        /// choose between the two lookups.
        /// </summary>
        internal string _filter;
        /// <summary>
        /// While false, comboBoxEdit1_SelectedIndexChanged returns at once. Code can then set
        /// SelectedIndex during a load without starting a second query.
        /// </summary>
        private bool _canFind;
        /// <summary>
        /// 初始化
        /// </summary>
        public RationNavControl()
        {
            InitializeComponent();
            ckbXmtzHs.Visible = true;
        }

        /// <summary>
        /// Builds the user-defined ration view once per _inited cycle. The category tree is hidden
        /// and the list is bound directly to the manager's user data, with no category step.
        /// </summary>
        public void InitCustomRation()
        {
            // Repeat calls do nothing until UnInit clears _inited.
            if (_inited) return;
            this._canFind = false;

            //树
            splitContainer1.Panel1Collapsed = true;

            _treeList = new List<TreeNodeData>();
            _treeNameDict = new Dictionary<string, TreeNode>();
            _treeIdDict = new Dictionary<int, TreeNode>();

            tlRation.DataSource = null;
            var navManager = new RationNavigationManager();
            tlRation.DataSource = navManager.GetRationUserConstitude();

            this._canFind = true;
            _inited = true;

        }

        /// <summary>
        /// Rebuilds the standard category tree and binds an empty placeholder table. Unlike
        /// InitCustomRation, it is not guarded by _inited and rebuilds on every call.
        /// </summary>
        public void Init()
        {
            this._canFind = false;

            //工程类别
            _dtClass = null;

            //树
            splitContainer1.Panel1Collapsed = true;

            _treeList = new List<TreeNodeData>();
            _treeNameDict = new Dictionary<string, TreeNode>();
            _treeIdDict = new Dictionary<int, TreeNode>();

            // Clearing first stops repeated Init calls from stacking a second copy of the
            // top-level nodes.
            tvClass.Nodes.Clear();
            // _dtClass was set to null just above, so this branch runs. Top-level nodes come from
            // GetRationCategoryTreeData, each keeping its Tag for later ID lookups.
            if (this._dtClass == null)
            {
                RationNavigationManager navManager = new RationNavigationManager();
                this._treeList = navManager.GetRationCategoryTreeData();
                this._treeList.ForEach(a =>
                {
                    var childNode = new TreeNode(a.Name);
                    childNode.Tag = a.Tag;
                    tvClass.Nodes.Add(childNode);
                });
                // Adds children under the new top nodes from _dtClass. With _dtClass null it
                // returns at once, leaving only the top level.
                GengeralClass(tvClass.Nodes);
            }
            else
                this.GengergalClassData();

            // Adds 3 to the header height on every call, so repeated Init calls keep making the
            // header taller.
            this.tlRation.ColumnPanelRowHeight += 3;
            // The placeholder table keeps a DataTable bound until a category is chosen, so
            // searching (by the name column MC) and ReturnData have a table to work on.
            DataTable dt = new DataTable();
            dt.Columns.Add("qdsj", typeof(string));
            dt.Columns.Add("rninfo", typeof(string));
            dt.Columns.Add("MC", typeof(string));
            this.tlRation.DataSource = dt;

            // Both flags are set only after the tree and list are in place, so the combo handler
            // stays idle during the build.
            this._inited = true;
            this._canFind = true;
        }

        /// <summary>
        /// Undoes Init. It turns off the combo handler, clears _inited so InitCustomRation can run
        /// again, drops the lookup collections, and empties the tree and list.
        /// </summary>
        private void UnInit()
        {
            this._canFind = false;
            this._inited = false;
            this._treeNameDict = null;
            this._treeIdDict = null;
            this._treeList = null;

            this.tvClass.Nodes.Clear();
            this.tlRation.DataSource = null;
        }

        /// <summary>
        /// 过滤
        /// </summary>
        /// <param name="filter"></param>
        public void Filter(string filter)
        {
            // Loads rations that match filter, together with their parent rows, and keeps filter
            // in _filter for the combo handler. On success the combo is reset to index 0 with
            // _canFind off, so the handler does not replace the data just bound. On null an empty
            // RationData is bound and a prompt is shown.
            _operate = new RationNavigationManager();
            _filter = filter;
            RationData data = _operate.GetRationDatasIncludeParents(filter);
            if (data != null)
            {
                this.RationData = data;
                this._canFind = false;
                this.cmbSelectRationX.SelectedIndex = 0;
                this._canFind = true;
            }
            else
            {
                this.RationData = new RationData();
                MessageDialog.ShowPromptMessage(@"未检索到符合规则的定额");
            }
        }


        /// <summary>
        /// 工程类别数据
        /// </summary>
        private void GengergalClassData()
        {
            // Builds the tree from _dtClass. Every row becomes a top-level node, and rows whose
            // FDMID equals its ID are added under it. Example: rows ID 1 (no parent) and ID 2
            // (FDMID 1) give top nodes 1 and 2, with 2 also shown as a child of 1.
            tvClass.Nodes.Clear();
            foreach (DataRow drow in _dtClass.Rows)
            {
                TreeNode tn = new TreeNode();
                TreeNodeData tnd = new TreeNodeData();
                tn.Text = drow["DMMC"] as string;
                tnd.Tag = tn.Tag = drow["ID"];
                tnd.Name = tn.Text;
                _treeList.Add(tnd);
                // Same size rule as SetFontSize (FontSize + 1). Nodes keep this font even if the
                // size changes later.
                tn.NodeFont = new System.Drawing.Font("Times New Roman", FontSize + 1, System.Drawing.FontStyle.Regular);
                tvClass.Nodes.Add(tn);
                // The filter expression is FDMID=<id> with the ID inserted unquoted, so IDs must
                // be numeric for DataTable.Select to parse it.
                DataRow[] drowNext = _dtClass.Select(string.Format("FDMID={0}", drow["ID"]));
                foreach (DataRow dr1 in drowNext)
                {
                    TreeNode nn = new TreeNode();
                    TreeNodeData ntd = new TreeNodeData();
                    nn.Text = dr1["DMMC"] as string;
                    ntd.Tag = nn.Tag = dr1["ID"];
                    ntd.Name = nn.Text;
                    tn.Nodes.Add(nn);
                    _treeList.Add(ntd);
                    // The child's own text is checked against keys that are parent+child joins. A
                    // skip happens only when some earlier join equals this text.
                    if (_treeNameDict.ContainsKey(nn.Text))
                        continue;

                    // The unboxing cast needs the ID column to hold Int32 values; any other type
                    // throws here.
                    _treeIdDict.Add((int)nn.Tag, nn);
                    // Example: parent "A" with child "B" is stored under "AB".
                    string tempFullName = string.Concat(tn.Text, nn.Text);
                    _treeNameDict.Add(tempFullName, nn);
                }
            }
        }

        /// <summary>
        /// 工程类别数据
        /// </summary>
        private void GengeralClass(TreeNodeCollection nds)
        {
            // Recursive form of the build. For each node it adds the rows whose FDMID equals the
            // node's Tag, then descends into that node's children, including the ones just added,
            // so every depth is reached. Without _dtClass it adds nothing.
            if (_dtClass == null)
                return;
            foreach (TreeNode node in nds)
            {
                // Nodes tagged 819807 get no child lookup and are not descended into. The cast
                // needs an int Tag.
                if ((int)node.Tag == 819807)
                    continue;
                DataRow[] drowNext = _dtClass.Select(string.Format("FDMID={0}", node.Tag));
                foreach (DataRow dr1 in drowNext)
                {
                    TreeNode nn = new TreeNode();
                    TreeNodeData ntd = new TreeNodeData();
                    nn.Text = dr1["DMMC"] as string;
                    ntd.Tag = nn.Tag = dr1["ID"];
                    ntd.Name = nn.Text;
                    node.Nodes.Add(nn);
                    _treeList.Add(ntd);
                    if (_treeNameDict.ContainsKey(nn.Text))
                        continue;

                    _treeIdDict.Add((int)nn.Tag, nn);
                    string tempFullName = string.Concat(node.Text, nn.Text);
                    _treeNameDict.Add(tempFullName, nn);
                }
                GengeralClass(node.Nodes);
            }
        }

        /// <summary>
        /// 选项改变
        /// </summary>
        /// <param name="e"></param>
        private void OnOptionsChanged(OptionsChangedEventArgs e)
        {
            // Raises OptionsChanged only when someone has subscribed; the caller supplies the
            // arguments.
            if (OptionsChanged != null)
                OptionsChanged(this, e);
        }

        private RationData _rationDataCache;

        /// <summary>
        /// 根据树的选项展示此树选项的数据
        /// </summary>
        private void FillDetail(TreeNode tn)
        {
            // Loads the rations of the chosen category. A null node is ignored. The list panel is
            // shown, the node is marked blue (BeforeSelect and Leave set it back to black), and
            // the data is fetched by the node's Tag. _canFind is off only around the query, so
            // setting SelectedIndex to 0 afterwards can run the combo handler if the index
            // changes.
            if (tn == null) return;
            if (splitContainer1.Panel2Collapsed)
                splitContainer1.Panel2Collapsed = false;
            tn.ForeColor = System.Drawing.Color.Blue;

            // Convert.ToInt32 accepts any convertible Tag (int, long, numeric string). It is boxed
            // into object and unboxed back to int at the call.
            object classid = Convert.ToInt32(tn.Tag);

            _operate = new RationNavigationManager();
            this._canFind = false;
            RationData ds = _operate.GetRationInfoByCode((int)classid);
            this._canFind = true;

            if (ds != null)
            {
                this.RationData = ds;
                this.cmbSelectRationX.SelectedIndex = 0;
            }
            else
            {
                // With no data, only the combo items are cleared; the list keeps its previous
                // source.
                this.cmbSelectRationX.Properties.Items.Clear();
            }
            // Processes pending window messages so the list repaints before control returns. This
            // can also run other queued handlers.
            Application.DoEvents();
        }

        private void FillDetailWithCustomRationData(TreeNode tn)
        {
            // Same flow as FillDetail but for user-defined rations. The direct (int) cast here
            // needs Tag to be a boxed int, where FillDetail converts.
            if (tn == null) return;
            if (splitContainer1.Panel2Collapsed) splitContainer1.Panel2Collapsed = false;
            tn.ForeColor = System.Drawing.Color.Blue;

            int pid = (int)tn.Tag;

            _operate = new RationNavigationManager();
            this._canFind = false;
            RationData ds = _operate.GetCustomRationDataInfoByCode(pid);
            this._canFind = true;

            if (ds != null)
            {
                this.RationData = ds;
                this.cmbSelectRationX.SelectedIndex = 0;
            }
            else
            {
                this.cmbSelectRationX.Properties.Items.Clear();
            }
            Application.DoEvents();
        }

        private void tvClass_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // AfterSelect loads the node that has just been selected.
            TreeNode tn = tvClass.SelectedNode;
            FillDetail(tn);
        }

        private void tvClass_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // In BeforeSelect, SelectedNode is still the old node, so its blue mark is cleared
            // before FillDetail colors the new one.
            TreeNode tn = tvClass.SelectedNode;
            if (tn != null)
            {
                tn.ForeColor = System.Drawing.Color.Black;
            }
        }
        private void tvClass_Leave(object sender, EventArgs e)
        {
            // Clears the blue mark when the tree loses focus. The selection itself stays visible
            // because HideSelection is false.
            TreeNode tn = tvClass.SelectedNode;
            if (tn != null)
            {
                tn.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void tlRation_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
            // Leaf rows, and calls with no node, show their visible position plus one in the row
            // indicator, so the first visible leaf shows "1". Parent rows keep the default
            // indicator.
            if (e.Node == null || !e.Node.HasChildren)
            {
                DevExpress.Utils.Drawing.IndicatorObjectInfoArgs args = e.ObjectArgs as DevExpress.Utils.Drawing.IndicatorObjectInfoArgs;
                if (args != null)
                    args.DisplayText = (tlRation.GetVisibleIndexByNode(e.Node) + 1).ToString();
            }
        }

        /// <summary>
        /// 获得定额数据集
        /// </summary>
        /// <returns></returns>
        public RationData GetRationData()
        {
            // Returns null when the bound source is not a RationData, for example the plain
            // DataTable bound by Init.
            return this.tlRation.DataSource as RationData;
        }

        /// <summary>
        /// 操作数据
        /// </summary>
        private void InvokeDataAction()
        {
            // Saves the bound rows through ReturnData, then publishes a newly created ReturnArgs
            // on QdThirdGeneral.
            ReturnArgs args = new ReturnArgs();
            ReturnData();
            PublicGeneral.QdThirdGeneral.ReturnArgs = args;
        }

        /// <summary>
        /// 双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlRation_DoubleClick(object sender, EventArgs e)
        {
            // Acts only on a focused leaf row, and only while pnlAddKind is shown. The designer
            // also wires this handler; InvokeDataActionKindVisible detaches it or keeps a single
            // copy.
            if (tlRation.FocusedNode == null || tlRation.FocusedNode.HasChildren) return;
            if (this.pnlAddKind != null && this.pnlAddKind.Visible == true)
            {
                this.InvokeDataAction();
            }
        }

        private void tlRation_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
            if(e!=null && e.Column!=null)
            {
                // Fills the header with the system Control color, lets the painter draw the header
                // content, and sets Handled so the grid skips its own header drawing. A new brush
                // is created on each paint.
                e.Cache.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.SystemColors.Control), e.Bounds);
                e.Painter.DrawObject(e.ObjectArgs);
                e.Handled = true;
            }
        }

        /// <summary>
        /// 返回数据
        /// </summary>
        private void ReturnData()
        {
            // Runs only when the source is a DataTable. The stored replacement entries for the
            // current project, part and user part are deleted and then re-added from the table, so
            // they match the current rows.
            DataTable data = this.tlRation.DataSource as DataTable;
            if (data != null)
            {
                RaldaZa.QD2013.QdViewShare.QDPreference.PreferenceManager.RationReplace.DeleteRationReplace(QdThirdGeneral.ProjectId, QdThirdGeneral.ProjectPartId, QdThirdGeneral.UserPartId);
                RaldaZa.QD2013.QdViewShare.QDPreference.PreferenceManager.RationReplace.AddRationReplace(QdThirdGeneral.ProjectId, QdThirdGeneral.ProjectPartId, QdThirdGeneral.UserPartId, data);
            }
        }

        /// <summary>
        /// 返回自定义数据
        /// </summary>
        private void ReturnCustomData()
        {
        }

        /// <summary>
        /// 定额数据集
        /// </summary>
        public RationData RationData
        {
            // Returns a new empty RationData instead of null when there is no source or the read
            // throws. The as-cast still gives null when the source is some other table type.
            get
            {
                try
                {
                    if (this.tlRation != null && this.tlRation.DataSource != null)
                    {
                        return this.tlRation.DataSource as RationData;
                    }
                    return new RationData();
                }
                catch (Exception)
                {
                    return new RationData();
                }
            }
            set
            {
                // When pnlAddKind is shown, the setter records the qdmc of the row whose qdybh
                // matches the focused node's code. It then removes qdsj from value, binds, expands
                // and refreshes, and finally refocuses the first top-level node whose second
                // column equals the recorded name.
                string focusedQdmc = null;
                if (this.pnlAddKind.Visible == true)
                {
                    TreeListNode node = this.tlRation.FocusedNode;
                    try
                    {
                        if (node != null)
                        {
                            // The focused ration's code is read with riNum as the GetValue key. A
                            // null value becomes "".
                            string qdbh = Convert.ToString(node.GetValue(this.riNum));
                            foreach (DataRow row in value.Rows)
                            {
                                // as string turns DBNull into null, so rows with no code never
                                // match a non-empty code.
                                if (row["qdybh"] as string == qdbh)
                                {
                                    focusedQdmc = row["qdmc"] as string;
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex) { ex.ToString(); }
                    // Outside the try: while the panel is shown, value must contain a qdsj column,
                    // because DataColumnCollection.Remove throws when it is missing.
                    value.Columns.Remove("qdsj");
                }
                this.tlRation.DataSource = value;
                // Expanding shows child rows, such as those under parent rows loaded by Filter.
                this.tlRation.ExpandAll();
                this.RefreshDekwDisplay();
                if (focusedQdmc != null)
                {
                    for (int i = 0; i < tlRation.Nodes.Count; i++)
                    {
                        // Only top-level nodes are searched, by column index 1.
                        if (tlRation.Nodes[i] is TreeListNode node && node.GetValue(1) as string == focusedQdmc)
                        {
                            tlRation.SetFocusedNode(node);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On a click on a leaf row, while the panel is shown, copies the row into a
        /// RationPerspectiveView and gives it to the panel. A DBNull qdybh becomes null. The other
        /// text fields go through Convert.ToString, which turns DBNull into "". Quantity is fixed
        /// at 1, and Qdgc and UserExpression are null. The row needs ID, qdmc, qdybh, qdtz, qddw
        /// and rninfo columns.
        /// </summary>
        private void MouseEventHandler(object sender, MouseEventArgs e)
        {
            if (tlRation.FocusedNode == null || tlRation.FocusedNode.HasChildren) return;
            if (this.InvokeDataActionKindVisible)
            {
                DataRow dr = tlRation.GetDataRecordByNode(tlRation.FocusedNode) as DataRow;
                if (dr == null) return;
                BriskQueryDataModule.RationPerspectiveView data = new BriskQueryDataModule.RationPerspectiveView();
                data.Id = Convert.ToInt32(dr["ID"]);
                data.Qdmc = Convert.ToString(dr["qdmc"]);
                if (dr["qdybh"] == DBNull.Value)
                    data.Qdybh = null;
                else
                    data.Qdybh = Convert.ToString(dr["qdybh"]);
                data.Qdgc = null;
                data.Qdtz = Convert.ToString(dr["qdtz"]);
                data.Qddw = Convert.ToString(dr["qddw"]);
                data.UserExpression = null;
                data.SYSJ = Convert.ToString(dr["rninfo"]);
                data.Qdgcl = 1;
                pnlAddKind.SetInvokeData(data);
            }
        }

        /// <summary>
        /// Showing the panel also sets column 6 to 55 pixels (0 hides it), attaches the
        /// double-click and click handlers, and moves the checkbox right of the panel area. Hiding
        /// does the reverse.
        /// </summary>
        public bool InvokeDataActionKindVisible
        {
            get { return this.pnlAddKind.Visible; }
            set
            {
                this.pnlAddKind.Visible = value;
                if (value)
                {
                    treeListColumn6.Width = 55;
                    // Removing before adding keeps repeated true assignments from stacking
                    // handlers. The designer's own DoubleClick subscription is removed here too,
                    // so one copy remains.
                    tlRation.DoubleClick -= tlRation_DoubleClick;
                    tlRation.DoubleClick += tlRation_DoubleClick;
                    tlRation.MouseClick -= MouseEventHandler;
                    tlRation.MouseClick += MouseEventHandler;
                    this.ckbXmtzHs.Location = new System.Drawing.Point(299, 5);
                    this.ckbXmtzHs.Size = new System.Drawing.Size(400, 18);
                }
                else
                {
                    treeListColumn6.Width = 0;
                    tlRation.DoubleClick -= tlRation_DoubleClick;
                    tlRation.MouseClick -= MouseEventHandler;
                    this.ckbXmtzHs.Location = new System.Drawing.Point(79, 5);
                    this.ckbXmtzHs.Size = new System.Drawing.Size(400, 18);
                }
            }
        }

        /// <summary>
        /// Stores size for node fonts built later and applies size + 1 to the tree and combo now.
        /// Example: 12 gives 13-point text. Nodes already built keep their own NodeFont.
        /// </summary>
        public void SetFontSize(int size)
        {
            this.FontSize = size;
            tvClass.Font = new System.Drawing.Font("Times New Roman", size + 1, System.Drawing.FontStyle.Regular);
            cmbSelectRationX.Font = new System.Drawing.Font("Times New Roman", size + 1, System.Drawing.FontStyle.Regular);
        }

        /// <summary>
        /// 定位定额
        /// </summary>
        /// <param name="bh"></param>
        public void LocationRation(string bh)
        {
            // Switches to the ration tab and focuses the first leaf whose code equals bh, either
            // as-is or with every "R" removed. Example: code "R1-2" matches bh "1-2", and "R1-R2"
            // also becomes "1-2".
            TabDe.SelectedTab = tabPage1;
            foreach (TreeListNode node in this.tlRation.GetNodeList())
            {

                if (node == null || node.HasChildren) continue;
                string ybh = GetRationBh(node);
                if (ybh.Replace(@"R", "") == bh || ybh == bh)
                {
                    node.Selected = true;
                    this.tlRation.FocusedNode = node;
                    break;
                }
            }
        }

        public void FindNode(string bh, TreeNodeCollection nodes)
        {
            // Depth-first search for a node whose Tag is RationNodeData with Bh equal to bh.
            // Selecting it raises AfterSelect, which loads that category. break ends only the loop
            // at the current level; outer levels keep scanning, so a later match can replace the
            // selection.
            foreach (TreeNode node in nodes)
            {
                if (node.Tag != null)
                {
                    RationNodeData data = node.Tag as RationNodeData;
                    if (data != null)
                    {
                        if (data.Bh == bh)
                        {
                            this.tvClass.SelectedNode = node;
                            break;
                        }
                    }
                }
                if (node.Nodes.Count > 0)
                    FindNode(bh, node.Nodes);
            }
        }

        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index changes made during a load are ignored here.
            if(this._canFind==false)
            {
                return;
            }
            if (this.cmbSelectRationX.SelectedIndex < 0)
            {
                return;
            }
            // The selected item's text is passed to the manager as the lookup key.
            string type = this.cmbSelectRationX.Properties.Items[this.cmbSelectRationX.SelectedIndex].ToString();
            RationNavigationManager engine = new RationNavigationManager();
            if (engine != null)
            {
                RationData result;
                // The last Filter text decides the lookup: the version that includes parent rows,
                // or the plain one.
                if (engine.IsAcquisitionPointQuery(this._filter))
                {
                    result = engine.GetRationDatasIncludeById(type);
                }
                else
                    result = engine.GetRationInfoById(type);
                // A null or empty result leaves the current list unchanged.
                if (result != null && result.Rows.Count > 0)
                {
                    this.RationData = result;
                }
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // The prompt the box shows when left empty is no keyword: the rows stay as the emptied
            // box left them.
            if (this.txtSearch.Text == "输入关键字查找定额,匹配方式：模糊匹配")
                return;
            // Non-empty text becomes a DataView RowFilter on MC with LIKE '%text%', with single
            // quotes doubled so they stay literal. Example: typing O'K gives MC like '%O''K%'.
            // Empty text gives a null filter, which removes any earlier one.
            string filter = null;
            if (this.txtSearch.Text.Trim() != "")
            {
                filter = "MC like '%" + this.txtSearch.Text.Trim().Replace("'", "''") + "%'";
                this.panel1.Visible = false;
            }
            else
            {
                this.panel1.Visible = true;
                // The combo is rebuilt with only the first choice, and only when the table has
                // rows. Setting index 0 can then run the combo handler.
                this.cmbSelectRationX.Properties.Items.Clear();
                var ds = this.tlRation.DataSource as DataTable;
                if (ds != null && ds.Rows.Count>0)
                {
                    this.cmbSelectRationX.Properties.Items.Add("全部定额");
                    this.cmbSelectRationX.SelectedIndex = 0;
                }
            }

            if (this.tlRation.DataSource is DataTable dt)
            {
                dt.DefaultView.RowFilter = filter;
            }
        }

        /// <summary>
        /// The regex matches when the text starts with the prompt. Clearing it here raises
        /// TextChanged with "", which takes the empty-box branch.
        /// </summary>
        private void txtSearch_Enter(object sender, EventArgs e)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(txtSearch.Text, @"^输入关键字查找定额,匹配方式：模糊匹配.*"))
            {
                txtSearch.Text = "";

                txtSearch.BackColor = System.Drawing.SystemColors.HighlightText;
                txtSearch.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void txtSearch_Leave(object sender, EventArgs e)
        {
            // A blank box gets the prompt back. The TextChanged it raises stops at the prompt
            // check, so the rows stay as the cleared box left them.
            if (string.IsNullOrWhiteSpace(this.txtSearch.Text))
            {
                txtSearch.Text = "输入关键字查找定额,匹配方式：模糊匹配";
                txtSearch.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            }
        }

        /// <summary>
        /// Switching tabs redraws the list so the cell styles are current.
        /// </summary>
        private void TabDe_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshDekwDisplay();
        }

        /// <summary>
        /// Reloads the list from its source, which redraws the cells and reapplies the canceled and
        /// adjusted styles.
        /// </summary>
        public void RefreshDekwDisplay()
        {
            this.tlRation.RefreshDataSource();
        }

        private void tlRation_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            try
            {
                // Each cell is reset before any checks so styles from an earlier cell do not carry
                // over. Rows with no code, or with no active document open, keep plain drawing.
                // Canceled rations take priority over adjusted ones. Only BaseException is caught,
                // and it shows a prompt from inside the paint event.
                string ybh = this.GetRationBh(e.Node);

                ResetRationCellAppearance(e);
                if (string.IsNullOrWhiteSpace(ybh))
                    return;

                // The document is only tested for presence; its contents are not used.
                QD2013.Model.Document document = GetActiveDocument();
                if (document == null)
                    return;

                // A new DekwBusiness is created and queried for every cell drawn.
                DekwRationDisplayInfo displayInfo = GetRationDisplayInfo(ybh);
                if (displayInfo == null)
                    return;

                if (displayInfo.IsCanceled)
                    ApplyCanceledRationCellStyle(e);
                else if (displayInfo.HasPropertyAdjustment)
                    ApplyRationPropertyAdjustmentStyle(e, displayInfo);
            }
            catch (BaseException exception)
            {
                MessageDialog.ShowPromptMessage(exception.Message);
            }
        }

        private static Document GetActiveDocument()
        {
            // Null when there is no workspace, no active child, or the active child is not a
            // DocumentWorkspace.
            return (Global.AppWorkspace?.ActiveMdiChild as DocumentWorkspace)?.Document;
        }

        private static DekwRationDisplayInfo GetRationDisplayInfo(string debh)
        {
            return new DekwBusiness().GetRationDisplayInfo(debh);
        }

        private string GetRationBh(TreeListNode node)
        {
            // A null node, a null value or DBNull all give "", so callers can test with
            // IsNullOrWhiteSpace.
            object value = node?.GetValue(this.riNum);
            return value == DBNull.Value || value == null ? "" : value.ToString();
        }

        private static void ResetRationCellAppearance(CustomDrawNodeCellEventArgs e)
        {
            // Resets the shared appearance and sets black regular text, so each cell starts from
            // the same base.
            e.Appearance.Reset();
            e.Appearance.ForeColor = System.Drawing.Color.Black;
            e.Appearance.FontStyleDelta = System.Drawing.FontStyle.Regular;
        }

        private static void ApplyCanceledRationCellStyle(CustomDrawNodeCellEventArgs e)
        {
            // Default drawing runs first; the strikeout is then set on the appearance.
            e.DefaultDraw();
            e.Appearance.FontStyleDelta = System.Drawing.FontStyle.Strikeout;
        }

        private static void ApplyRationPropertyAdjustmentStyle(
            CustomDrawNodeCellEventArgs e,
            DekwRationDisplayInfo displayInfo)
        {
            // Uses the color from TextColorHtml (ColorTranslator.FromHtml accepts forms such as
            // "#RRGGBB" or a color name) and word-wraps the text without trimming.
            e.DefaultDraw();
            e.Appearance.ForeColor = System.Drawing.ColorTranslator.FromHtml(displayInfo.TextColorHtml);
            e.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            e.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            // The cell gets the highlight background, and is drawn again, when it is in the
            // focused column or its absolute row index is in RatioAllowedHighlightRowIndices.
            if (e.Column == e.Node.TreeList.FocusedColumn
                || Array.IndexOf(DekwRationDisplayInfo.RatioAllowedHighlightRowIndices, e.Node.AbsoluteIndex) > -1)
            {
                e.Appearance.BackColor = System.Drawing.SystemColors.HighlightText;
                e.DefaultDraw();
            }
            else if (e.Column == e.Node.TreeList.FocusedColumn
                && Array.IndexOf(DekwRationDisplayInfo.RatioNotAllowedHighlightRowIndices, e.Node.AbsoluteIndex) > -1)
            {
                e.Appearance.BackColor = System.Drawing.SystemColors.HighlightText;
                e.DefaultDraw();
            }
        }

        private void tlRation_VisibleChanged(object sender, EventArgs e)
        {
        }

        public void InvokeDataHandler(object sender, RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj> e)
        {
            // Null arguments are ignored. When the static IsInvokeData flag is false, the list is
            // placed at y = 30, and its height is cut by 30 on each such call. The flag and the
            // event are then passed to the panel.
            if (e == null || e.Arg == null) return;
            if (!RaldaZa.QD2013.QDCommon.InvokeDataObj.IsInvokeData)
            {
                tlRation.Location = new System.Drawing.Point(0, 30);
                tlRation.Height -= 30;
            }
            pnlAddKind.IsInvokeData = RaldaZa.QD2013.QDCommon.InvokeDataObj.IsInvokeData;
            pnlAddKind.OnInvokeDataHandler(sender, e);

        }

        private System.EventHandler<RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>> _invokeDataHandler;

        /// <summary>
        /// The setter stores the handler and hands it to pnlAddKind. It also gives the panel a
        /// callback that widens column 6 to 55 whenever the reported style is anything other than
        /// true.
        /// </summary>
        public System.EventHandler<RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>> OnInvokeDataHandler
        {
            get
            {
                return _invokeDataHandler;
            }

            set
            {
                _invokeDataHandler = value;
                pnlAddKind.OnInvokeDataHandler = value;
                pnlAddKind.SetFarmStyle = isfarmstyle =>
                {
                    if (isfarmstyle != true)
                    {
                        treeListColumn6.Width = 55;
                    }
                };
            }
        }

        public void ChangeSpecialtyNameHandler(object sender,
            RaldaZa.Framework.Core.EventArgs<string> e)
        {
            // SpecialtyName is also the specialty key GetSingleSpecialRate passes to the rules
            // lookup.
            this.SpecialtyName = e.Arg;
            this.pnlAddKind.ChangeSpecialtyNameHandler(sender,e);
        }

        private System.EventHandler<RaldaZa.Framework.Core.EventArgs<string>> _changeSpecialtyNameHandler;

        /// <summary>
        /// Only stored here; the panel receives specialty changes through
        /// ChangeSpecialtyNameHandler.
        /// </summary>
        public System.EventHandler<RaldaZa.Framework.Core.EventArgs<string>> OnChangeSpecialtyNameHandler
        {
            get
            {
                return _changeSpecialtyNameHandler;
            }

            set
            {
                _changeSpecialtyNameHandler = value;
            }
        }

        /// <summary>
        /// 按编号或定额名称与定额调整类型等条件查找节点数据行
        /// </summary>
        /// <param name="qdybh"></param>
        /// <param name="qdmc"></param>
        /// <param name="qdtz"></param>
        /// <returns></returns>
        public bool SelectNodeByIdOrName(string qdybh,string qdmc,string qdtz, string catalogId, string catalogName)
        {
            // Find searches node Name keys at every level. The first hit must have a Tag whose
            // text equals a non-blank catalogId; otherwise the method returns false without
            // changing the selection.
            var catalogNodes = this.tvClass.Nodes.Find(catalogName, true);
            if(catalogNodes==null || catalogNodes.Length == 0)
            {
                return false;
            }
            var catalogNode = (TreeNode)catalogNodes.First();
            if(catalogNode.Tag==null
                || string.IsNullOrWhiteSpace(catalogId) 
                || catalogId != catalogNode.Tag.ToString())
            {
                return false;
            }

            // Selecting the node raises AfterSelect, which loads that category's rations. DoEvents
            // lets that finish before the row is focused.
            this.tvClass.SelectedNode = catalogNode;
            this.tvClass.SelectedNode.EnsureVisible();
            Application.DoEvents();
            SetTlRationFocusedNode(qdmc, qdybh, qdtz);
            return true;
        }

        private void SetTlRationFocusedNode(string qdmc, string qdybh, string qdtz)
        {
            // If the DataTable source has a row with this code, the top-level nodes are scanned
            // for a matching name in column 1. With no qdtz, the first name match wins. Otherwise
            // column 2 must equal qdtz, or the qdtz display text must equal its normalized form.
            // If no row has the code, or the source is not a DataTable, the ration is fetched and
            // appended as a new top-level node.
            if (this.tlRation.DataSource is DataTable dt)
            {
                // Quotes are doubled for the Select expression. A null code becomes qdybh = ''.
                DataRow[] foundRows = dt.Select("qdybh = '"+ qdybh?.Replace("'", "''") + "'");
                if (foundRows != null && foundRows.Length>0)
                {
                    foreach (TreeListNode node in this.tlRation.Nodes)
                    {
                        string nodeQdmc = node.GetValue(1) as string;
                        if (string.IsNullOrWhiteSpace(nodeQdmc) == false
                            && nodeQdmc == qdmc)
                        {
                            if (qdtz != null)
                            {
                                if (node[2] as string == qdtz)
                                {
                                    this.tlRation.FocusedNode = node;
                                    return;
                                }
                                string displayTextNodeTz = node.GetDisplayText("qdtz");
                                if(string.IsNullOrWhiteSpace(displayTextNodeTz) == false)
                                {
                                    if (displayTextNodeTz == GetNormalizationStr(qdtz))
                                    {
                                        this.tlRation.FocusedNode = node;
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                this.tlRation.FocusedNode = node;
                                return;
                            }

                        }
                    }
                }
                else
                {
                    var ds = new RationNavigationManager().GetRationInfoByCodeOrName(qdybh,qdmc,qdtz);
                    // The fetch must return at least one row; Rows[0] throws on an empty result.
                    TreeListNode node = this.tlRation.AppendNode(ds.Rows[0].ItemArray, null);
                    if (node != null)
                    {
                        this.tlRation.FocusedNode = node;
                    }
                }
            }
            else
            {
                var ds = new RationNavigationManager().GetRationInfoByCodeOrName(qdybh, qdmc, qdtz);
                TreeListNode node = this.tlRation.AppendNode(ds.Rows[0].ItemArray, null);
                if (node != null)
                {
                    this.tlRation.FocusedNode = node;
                }
            }
        }

        private string GetNormalizationStr(string tz)
        {
            // Null is returned unchanged. Other text is rewritten by the whitespace regex. Text
            // whose pattern match starts with PE给水管道 then has some words swapped for pipe terms
            // through GetReplaceDict, followed by the 电熔连接 replacement. All other text is returned
            // after the whitespace rewrite only.
            if (tz == null)
                return tz;
            var reg = new System.Text.RegularExpressions.Regex(@"\s*");
            string temptz = reg.Replace(tz, " ");
            Match match = reg.Match(temptz);
            var reg1 = new System.Text.RegularExpressions.Regex("([一-龥A-Za-z]+)(\\s*)(\\sC-[一-龥]C[一-龥]|\\d+-\\d+m3)(\\s*)(\\S+外径（mm内）\\d+)");
            var match1 = reg1.Match(match.Value);
            if (match1.Value.StartsWith("PE给水管道"))
            {
                if (match1.Success)
                {
                    var replaceDict = GetReplaceDict(new string[] { "盘圈", "承插口"}, match);
                    var str = temptz;
                    foreach (var item in replaceDict)
                    {
                        str = str.Replace(item.Key, item.Value);
                    }
                    str = str.Replace("电熔连接", "管道");
                    return str;
                }
                var reg2 = new System.Text.RegularExpressions.Regex("([一-龥A-Za-z]+)(\\s*)(\\sC-[一-龥]C[一-龥]|\\d+-\\d+m3|新旧管连接)(\\s*)(\\S+外径（mm内）\\d+)");
                Match match2 = reg2.Match(match.Value);
                if (match2.Success)
                {
                    var replaceDict = GetReplaceDict(new string[] { "盘圈", "承插口", "承插连接" }, match);
                    var str = temptz;
                    foreach (var item in replaceDict)
                    {
                        str = str.Replace(item.Key, item.Value);
                    }
                    str = str.Replace("电熔连接", "管道");
                    return str;
                }
            }
            return temptz;
        }

        private Dictionary<string, string> GetReplaceDict(IEnumerable<string> keys,Match match)
        {
            // Two keys: the first maps to sz and the second to 管道. Three keys: the first maps to
            // sz and the other two to 管道. Any other count gives an empty dictionary. sz is cut
            // from the first run of CJK ideographs or Latin letters in match.
            var dict = new Dictionary<string, string>();
            var reg = new System.Text.RegularExpressions.Regex(@"[一-龥A-Za-z]+");
            Match match1 = reg.Match(match.Value);
            string sz = match1.Value.Substring(match1.Value.LastIndexOf(' '));
            if (keys.Count() == 2)
            {
                dict.Add(keys.ElementAt(0), sz);
                dict.Add(keys.ElementAt(1), "管道");
            }
            else if (keys.Count() == 3)
            {
                dict.Add(keys.ElementAt(0), sz);
                dict.Add(keys.ElementAt(1), "管道");
                dict.Add(keys.ElementAt(2), "管道");
            }
            else return dict;
            return dict;
        }

        private double GetSpecialRate(string clearStr, string mc)
        {
            // Looks in clearStr for an optional joint or size prefix followed by an outer-diameter
            // token. On a match it defers to GetSingleSpecialRate with type ""; otherwise the rate
            // is 1.
            var rgx = new System.Text.RegularExpressions.Regex(@"(\sC-[一-龥]C[一-龥]|\d+-\d+m3|新旧管连接|电熔连接|承插连接|承插口|直｜)?(\S+外径（mm内）\d+)");
            var match = rgx.Match(clearStr);
            if (match.Success)
            {
                var rgx1 = new System.Text.RegularExpressions.Regex(@"\S+外径（mm内）\d+");
                var match1 = rgx1.Match(match.Value);
                return GetSingleSpecialRate(match, match1, clearStr, mc, "");
            }
            return 1;
        }

        private double GetSingleSpecialRate(Match match, Match match1,string clearStr,string mc,string type)
        {
            // A rate is looked up only when the whole match equals its diameter-only part, meaning
            // no prefix was captured. The value is split on "-" ("╳" for type "1") and needs at
            // least two parts. If the whole match equals the right part, the rate stays 1. The
            // result is rounded to 3 decimals.
            if (string.IsNullOrWhiteSpace(match.Value) == false && match.Value == match1.Value)
            {
                string midSymbol = "-";
                if (type == "1")
                    midSymbol = "╳";
                var left = match.Value.Split(new string[] {midSymbol }, StringSplitOptions.RemoveEmptyEntries)[0];
                var right = match.Value.Split(new string[] { midSymbol }, StringSplitOptions.RemoveEmptyEntries)[1];
                double result = 1;
                if (match.Value != right)
                {
                    string queryValue = null;
                    if (type == "")
                    {
                        // Example: "DN20-DN25" gives 25. A value with no DN pattern gives null,
                        // which Convert.ToString turns into "".
                        queryValue = match.Value.StartsWith("导流钢丝网套管")
                            ? Convert.ToString(this.GetRightEndpoint(right)) : Convert.ToString(this.GetRightEndpoint(match.Value));
                        if (clearStr.EndsWith("焊（电熔）接") && !queryValue.Contains("承插"))
                        {
                            queryValue = queryValue + "承插";
                        }
                        // The rules lookup gets the constant 80 here. A null or blank answer keeps
                        // the rate at 1; any other answer must parse as a double.
                        var rate2 = this._operate.GetRationRulesInfo20230205(this.SpecialtyName, mc, queryValue, clearStr, 80);
                        result = 1;
                        if (rate2 != null && string.IsNullOrWhiteSpace(Convert.ToString(rate2)) == false)
                        {
                            result = Convert.ToDouble(rate2);
                        }
                    }
                    else
                    {
                        // This branch passes 79 and expects an answer of the form AxB, read as the
                        // decimal A.B. Example: "3x5" gives 3.5.
                        var rate2 = this._operate.GetRationRulesInfo20230205(this.SpecialtyName, mc, match.Value, clearStr, 79);
                        result = 1;
                        if (rate2 != null && string.IsNullOrWhiteSpace(Convert.ToString(rate2)) == false)
                        {
                            var qdmc = (Convert.ToString(rate2));
                            result = Convert.ToDouble(qdmc.Split(new string[] { "x" }, StringSplitOptions.RemoveEmptyEntries)[0] + "." +
                                qdmc.Split(new string[] { "x" }, StringSplitOptions.RemoveEmptyEntries)[1]);
                            
                        }
                    }
                }
                return Math.Round(result, 3);
            }
            return 1;
        }

        private double? GetRightEndpoint(string input)
        {
            // Takes the first match of DN<number>-DN<number> and returns the second number as a
            // double?. Example: "DN20-DN25" gives 25. No match gives null, and a digit run too
            // long for int makes int.Parse throw.
            Regex regex = new Regex(@"DN(\d+)-DN(\d+)");
            Match match = regex.Match(input);

            if (match.Success)
            {
                string rightEndpointStr = match.Groups[2].Value;
                return int.Parse(rightEndpointStr);
            }

            return null; // 没有匹配
        }

        private void ckbXmtzHs_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the checkbox state in the global flag, then reloads the list so it redraws.
            XjhResources.GlobalParas.DemoGeneral.FarmStvle = this.ckbXmtzHs.Checked;
            this.tlRation.RefreshDataSource();
        }

        public void ckbXmtzHsCheckState()
        {
            // Checking the box raises CheckedChanged when the state changes, which sets the global
            // flag. The category top level is then rebuilt with fresh collections. Existing tree
            // nodes are not cleared first. A null category list adds nothing, and only
            // BaseException is caught.
            this.ckbXmtzHs.CheckState = CheckState.Checked;
            try
            {
                //树
                splitContainer1.Panel1Collapsed = true;

                _treeList = new List<TreeNodeData>();
                _treeNameDict = new Dictionary<string, TreeNode>();
                _treeIdDict = new Dictionary<int, TreeNode>();
                RationNavigationManager navManager = new RationNavigationManager();
                this._treeList = navManager.GetRationCategoryTreeData();
                if(this._treeList != null )
                {
                    this._treeList.ForEach(a =>
                    {
                        if(tvClass.Nodes!=null)
                        {
                            TreeNode childNode = new TreeNode(a.Name);
                            childNode.Tag = a.Tag;
                            tvClass.Nodes.Add(childNode);
                        }
                    });
                }
            }
            catch (BaseException ex)
            {
                MessageDialog.ShowPromptMessage(ex.Message);
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvClass;
        public System.Windows.Forms.TabControl TabDe;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox txtSearch;
        private DevExpress.XtraEditors.ComboBoxEdit cmbSelectRationX;
        private DevExpress.XtraTreeList.TreeList tlRation;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit riMc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        /// <summary>
        /// Width is switched between 55 and 0 by InvokeDataActionKindVisible and the farm-style
        /// callback; 0 hides the column.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        /// <summary>
        /// Editor of treeListColumn6. The cell drawing, the RationData setter and LocationRation
        /// pass it to GetValue to read a ration's code.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riNum;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        /// <summary>
        /// Receives the row picked by a click and the invoke-data and specialty events forwarded by
        /// this control.
        /// </summary>
        private RaldaZa.QD2013.BaseNavigation.InvokeDataActionKindPanle pnlAddKind;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox ckbXmtzHs;
        /// <summary>
        /// 定额导航的控件：左为专业分类树，右为定额列表（调用方式、查找框、专业选择在上）
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tvClass = new System.Windows.Forms.TreeView();
            this.pnlAddKind = new InvokeDataActionKindPanle();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.cmbSelectRationX = new DevExpress.XtraEditors.ComboBoxEdit();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.TabDe = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tlRation = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riMc = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riNum = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ckbXmtzHs = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlRation)).BeginInit();
            this.TabDe.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1: 调用方式、查找框、勘误选择、项目特征换算
            // 
            this.panel1.Controls.Add(this.ckbXmtzHs);
            this.panel1.Controls.Add(this.cmbSelectRationX);
            this.panel1.Controls.Add(this.txtSearch);
            this.panel1.Controls.Add(this.pnlAddKind);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 26);
            // 
            // pnlAddKind
            // 
            this.pnlAddKind.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAddKind.Name = "pnlAddKind";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(0, 0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(200, 21);
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
            this.txtSearch.Leave += new System.EventHandler(this.txtSearch_Leave);
            // 
            // cmbSelectRationX
            // 
            this.cmbSelectRationX.Location = new System.Drawing.Point(290, 0);
            this.cmbSelectRationX.Name = "cmbSelectRationX";
            this.cmbSelectRationX.Properties.Items.AddRange(new object[] { "全部定额", "勘误定额" });
            this.cmbSelectRationX.Size = new System.Drawing.Size(100, 21);
            this.cmbSelectRationX.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            // 
            // ckbXmtzHs
            // 
            this.ckbXmtzHs.AutoSize = true;
            this.ckbXmtzHs.Location = new System.Drawing.Point(400, 3);
            this.ckbXmtzHs.Name = "ckbXmtzHs";
            this.ckbXmtzHs.Text = "项目特征换算";
            this.ckbXmtzHs.CheckedChanged += new System.EventHandler(this.ckbXmtzHs_CheckedChanged);
            // 
            // splitContainer1: 左为目录树，右为定额页
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tvClass);
            this.splitContainer1.Panel2.Controls.Add(this.TabDe);
            this.splitContainer1.Size = new System.Drawing.Size(800, 474);
            // 
            // tvClass
            // 
            this.tvClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvClass.HideSelection = false;
            this.tvClass.Name = "tvClass";
            this.tvClass.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvClass_AfterSelect);
            this.tvClass.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvClass_BeforeSelect);
            this.tvClass.Leave += new System.EventHandler(this.tvClass_Leave);
            // 
            // TabDe
            // 
            this.TabDe.Controls.Add(this.tabPage1);
            this.TabDe.Controls.Add(this.tabPage2);
            this.TabDe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabDe.Name = "TabDe";
            this.TabDe.SelectedIndex = 0;
            this.TabDe.SelectedIndexChanged += new System.EventHandler(this.TabDe_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tlRation);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "定额";
            // 
            // tabPage2
            // 
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "说明";
            // 
            // tlRation
            // 
            this.tlRation.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1, this.treeListColumn2, this.treeListColumn3, this.treeListColumn6,
            this.treeListColumn4, this.treeListColumn5});
            this.tlRation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlRation.Name = "tlRation";
            this.tlRation.OptionsBehavior.Editable = false;
            this.tlRation.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.riMc, this.riNum });
            this.tlRation.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.tlRation_CustomDrawNodeIndicator);
            this.tlRation.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.tlRation_CustomDrawColumnHeader);
            this.tlRation.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlRation_CustomDrawNodeCell);
            this.tlRation.DoubleClick += new System.EventHandler(this.tlRation_DoubleClick);
            this.tlRation.VisibleChanged += new System.EventHandler(this.tlRation_VisibleChanged);
            // 
            // treeListColumn1..7: 编号、名称、单位、单价、工程量、价格、合价
            // 
            this.treeListColumn1.Caption = "编号";
            this.treeListColumn1.FieldName = "BH";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.ColumnEdit = this.riMc;
            this.treeListColumn2.FieldName = "MC";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn3.Caption = "单位";
            this.treeListColumn3.FieldName = "DW";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            this.treeListColumn6.Caption = "单价";
            this.treeListColumn6.ColumnEdit = this.riNum;
            this.treeListColumn6.FieldName = "DJ";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 3;
            this.treeListColumn4.Caption = "工程量";
            this.treeListColumn4.FieldName = "GCL";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 4;
            this.treeListColumn5.Caption = "价格";
            this.treeListColumn5.FieldName = "JG";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 5;
            this.riMc.Name = "riMc";
            this.riNum.Name = "riNum";
            // 
            // RationNavControl
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Name = "RationNavControl";
            this.Text = "定额";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.TabDe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlRation)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
