/*
 * Lets the user tick unit projects in a tree and switch them to one set of basis files. The
 * constructor fills the tree and SelectedDwgcs with every unit project, then copies the
 * workspace's selections into the xxjFilesControl dropdowns. Changing the bulletin box stores the
 * chosen InfoPrice in SelectedXxjIdent and MatchedAtts, and the tree tick handlers keep
 * SelectedDwgcs in line with user clicks. On OK, btnOK_Click updates the workspace's selected
 * items along the keep or overwrite path and runs XxjService matching on MatchedAtts. It then
 * writes each ticked unit project through ApplyXxjToSelectedDWGC, and loads and applies the
 * matched files before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.计价依据.类;
using RaldaZa.QD2013.QdViewShare;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.计价依据
{
    /// <summary>
    /// Dialog that applies the chosen basis files to the ticked unit projects (Dwgc) of the
    /// workspace. It also mirrors the result back into the workspace's selected items.
    /// </summary>
    public class ChangeXxjFrm : Form
    {
        private List<JgwjItem> XxjFilesInDoc { get; set; }
        /// <summary>
        /// When this is null or empty, btnOK_Click ignores cbJxtb and takes the plain matching
        /// call.
        /// </summary>
        private List<JgwjItem> JxtbFilesInDoc { get; set; }
        private CljgHelper CljgHelper { get; set; }
        /// <summary>
        /// The bulletin ident written to every ticked unit project. It starts from the workspace,
        /// is replaced whenever the bulletin box changes, and on the overwrite path is replaced by
        /// the matched ident.
        /// </summary>
        public long SelectedXxjIdent { get; set; }
        public string SelectedXxjName { get; set; }
        /// <summary>
        /// Copied from the workspace. It becomes the price-file ident only when the document has
        /// price files and cbJxtb is ticked.
        /// </summary>
        private long SelectedJxtbIdent { get; set; }
        /// <summary>
        /// Starts with every workspace unit project, which agrees with the all-ticked tree built by
        /// LoadTree. From then on only user clicks in treeView1_AfterCheck add or remove entries.
        /// </summary>
        private List<Dwgc> SelectedDwgcs { get; set; } = new List<Dwgc>();
        /// <summary>
        /// Carries the bulletin and attachment idents from the bulletin box handler, through
        /// XxjService matching, into ApplyXxjToSelectedDWGC and the final load and apply calls.
        /// </summary>
        private XxjMatchedAtt MatchedAtts { get; set; } = new XxjMatchedAtt();
        /// <summary>
        /// Set to true only by the keep path of btnOK_Click. When it is true,
        /// CalcOrderPriceOfNewXxj is skipped for every unit project.
        /// </summary>
        private bool KeepUserEdit { get; set; }
        private bool CogradientYzgjXxj { get; set; }
        /// <summary>
        /// Order matters: InitXxjFilesControl reads Workspace, so Workspace must be set first. The
        /// last line then puts the bulletin box back to its first entry, whatever index
        /// InitXxjFilesControl matched.
        /// </summary>
        public ChangeXxjFrm(IDocumentWorkspace workspace)
        {
            InitializeComponent();
            CogradientYzgjXxj = workspace.CogradientYzgjXxj;
            Workspace = workspace;
            xxjFilesControl.BindJyjg(workspace);
            // The handler is attached after binding, so it does not see any index set during
            // binding. It does see every index set afterwards, including those made by
            // InitXxjFilesControl and by the last line of the constructor.
            xxjFilesControl.popXxjTxtBox.SelectedIndexChanged += popXxjTxtBox_SelectedIndexChanged;
            LoadTree();
            SelectedDwgcs.AddRange(workspace.Dwgcs);
            InitXxjFilesControl();
            // These reads come after InitXxjFilesControl, whose index changes may already have run
            // the bulletin handler. The workspace values overwrite whatever the handler stored.
            SelectedJxtbIdent = workspace.SelectedJxtbIdent;
            SelectedXxjIdent = workspace.SelectedXxjIdent;
            // "无相关信息" is the placeholder when the workspace has no bulletin. XxjLocateHepler uses
            // the same text for a catalog with Ident -1.
            SelectedXxjName = workspace.SelectedXxj==null?"无相关信息":workspace.SelectedXxj.Name;
            // If this changes the index, the handler runs again and replaces SelectedXxjIdent and
            // SelectedXxjName with the values of entry 0. If the index is already 0, the workspace
            // values set above remain.
            xxjFilesControl.popXxjTxtBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Copies each workspace selection into its dropdown by matching Ident. Labour and
        /// machinery entries compare through RgbFileInfo and JxjgbFileInfo. With no selection or no
        /// match, that box keeps its current index.
        /// </summary>
        private void InitXxjFilesControl()
        {
           // The bulletin box is matched first. Each index set here goes through
           // popXxjTxtBox_SelectedIndexChanged, which also loads MatchedAtts with that bulletin.
           var  jyjgXxjItem = Workspace.ListJyjgXxjItem;
            if (null != jyjgXxjItem.SelectedItem)
            {
                for (int i = 0; i < jyjgXxjItem.ItemsSource.Count; i++)
                {
                    if (jyjgXxjItem.ItemsSource[i].Ident == jyjgXxjItem.SelectedItem.Ident)
                    {
                        xxjFilesControl.popXxjTxtBox.SelectedIndex = i;
                        break;
                    }
                }
            }

            if (null != Workspace.ListJyjgRgItem.SelectedItem)
            {
                for (int i = 0; i < Workspace.ListJyjgRgItem.ItemsSource.Count; i++)
                {
                    // Labour entries are keyed by the ident of their RgbFileInfo, the same key
                    // btnOK_Click uses when it writes the selection back.
                    if (Workspace.ListJyjgRgItem.ItemsSource[i].RgbFileInfo.Ident == Workspace.ListJyjgRgItem.SelectedItem.RgbFileInfo.Ident)
                    {
                        xxjFilesControl.popRgTxtBox.SelectedIndex = i;
                        break;
                    }
                }
            }

            if (null != Workspace.ListJyjgJxItem.SelectedItem)
            {
                for (int i = 0; i < Workspace.ListJyjgJxItem.ItemsSource.Count; i++)
                {
                    // Machinery entries are keyed by the ident of their JxjgbFileInfo rather than
                    // by their own Ident.
                    if (Workspace.ListJyjgJxItem.ItemsSource[i].JxjgbFileInfo.Ident == Workspace.ListJyjgJxItem.SelectedItem.JxjgbFileInfo.Ident)
                    {
                        xxjFilesControl.popJxTxtBox.SelectedIndex = i;
                        break;
                    }
                }
            }

            if (null != Workspace.ListJyjgCljgItem.SelectedItem)
            {
                for (int i = 0; i < Workspace.ListJyjgCljgItem.ItemsSource.Count; i++)
                {
                    if (Workspace.ListJyjgCljgItem.ItemsSource[i].Ident == Workspace.ListJyjgCljgItem.SelectedItem.Ident)
                    {
                        xxjFilesControl.popCljgTxtBox.SelectedIndex = i;
                        break;
                    }
                }
            }

            if (null != Workspace.ListJyjgJxtbItem.SelectedItem)
            {
                for (int i = 0; i < Workspace.ListJyjgJxtbItem.ItemsSource.Count; i++)
                {
                    if (Workspace.ListJyjgJxtbItem.ItemsSource[i].Ident == Workspace.ListJyjgJxtbItem.SelectedItem.Ident)
                    {
                        xxjFilesControl.popJxtbTxtBox.SelectedIndex = i;
                        break;
                    }
                }
            }
            // For these project file types, four boxes are forced to their first entry. This
            // overrides the material and price-file matches made above.
            if(Workspace.FileType == (long)(EnumFileType.EstimateObjectFile)
                || Workspace.FileType == (long)(EnumFileType.BillFile)
                ||Workspace.FileType == (long)(EnumFileType.CrossPriceFile)
                ||Workspace.FileType == (long)(EnumFileType.SettlementObjectFile)
                ||Workspace.FileType == (long)(EnumFileType.PartnerCloud))
            { //为工程文件时：
                    xxjFilesControl.popXfTxtBox.SelectedIndex = 0;
                    xxjFilesControl.popJxjgbTxtBox.SelectedIndex = 0;
                    xxjFilesControl.popCljgTxtBox.SelectedIndex = 0;
                    xxjFilesControl.popJxtbTxtBox.SelectedIndex = 0;
            }
        }

        private void SetDefaultItem()
        {
        }

        /// <summary>The bulletin chosen in the panel is the one applied and matched.</summary>
        private void popXxjTxtBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = xxjFilesControl.popXxjTxtBox.SelectedIndex;
            // SelectedIndex -1 means nothing is selected. In that case, and for an index beyond
            // the workspace list, the previous choice stays in place.
            if (index < 0 || index >= Workspace.ListJyjgXxjItem.ItemsSource.Count)
                return;
            InfoPrice chosen = Workspace.ListJyjgXxjItem.ItemsSource[index];
            SelectedXxjIdent = chosen.Ident;
            SelectedXxjName = chosen.Name;
            // Storing both the ident and the InfoPrice makes this bulletin the input to
            // XxjService.MatchAttFiles when OK is clicked.
            MatchedAtts.JyjgXxjItemIdent = chosen.Ident;
            MatchedAtts.JyjgXxjItem = chosen;
        }

        private IDocumentWorkspace Workspace { get; set; }

        /// <summary>
        /// 应用到工程文件中的单位工程。
        /// </summary>
        public void ApplyXxjToSelectedDWGC()
        {
            // LoadTree ticks every node again. SelectedDwgcs is not rebuilt, so the loop below
            // still uses the unit projects the user ticked.
            LoadTree();
            if (SelectedDwgcs != null)
            {
                string Message = string.Empty;
                // The message starts with the top tree node's text. Each processed unit project
                // then adds one line.
                Message = Message + string.Format("增加二维码反扫接口！：:{0}{1}", treeView1.Nodes[0].Text, Environment.NewLine);

                foreach (Dwgc dwgc in SelectedDwgcs)
                {
                    // The session's current unit-project ident points at this dwgc only around the
                    // change-log call. It is restored right after, so the setters and service
                    // calls below run under the original ident.
                    long dwgc_ident = SessionContext.Get<long>(SessionKeys.DWGC_IDENT);
                    SessionContext.Set(SessionKeys.DWGC_IDENT, dwgc.Ident);
                    XxjService.SetProjectChgNetContent(SessionContext.Get<long>(SessionKeys.DWGC_IDENT), string.Format("修改了单位工程[{0}]的计价依据！", dwgc.Name));
                    Message = Message + string.Format("单位工程:{0}{1}", dwgc.Name, Environment.NewLine);
                    SessionContext.Set(SessionKeys.DWGC_IDENT, dwgc_ident);
                    // The bulletin comes from SelectedXxjIdent, which btnOK_Click has already
                    // settled for both radio choices. The other four idents come from MatchedAtts,
                    // so matching must happen before this method.
                    dwgc.SetJyjgXxjItemIdent(SelectedXxjIdent);
                    dwgc.SetJyjgJxItemIdent(MatchedAtts.JyjgJxItemIdent);
                    dwgc.SetJyjgCljgItemIdent(MatchedAtts.JyjgCljgItemIdent);
                    dwgc.SetJyjgRgjItemIdent(MatchedAtts.JyjgRgItemIdent);
                    dwgc.SetJyjgJxtbItemIdent(MatchedAtts.JyjgJxtbItemIdent);

                    // With keep-edits off, order prices are recalculated from the new bulletin
                    // before the unit project is written. With it on, they are written unchanged.
                    if (!KeepUserEdit)
                    {
                        XxjService.CalcOrderPriceOfNewXxj(dwgc);
                    }
                    // The unit project is written only after all five idents are set and, when
                    // keep-edits is off, after its prices are recalculated.
                    DwgcService.WriteDwgc(dwgc);
                    // Edit info is reloaded only after WriteDwgc. Each appended file of the unit
                    // project is reloaded the same way.
                    XxjService.LoadEditJyjgInfoOfDwgc(dwgc);
                    foreach (AppendToDwgcFile appendToDwgcFile in dwgc.AppendToDwgcFile)
                    {
                        XxjService.LoadEditJyjgInfoOfDwgc(appendToDwgcFile);
                    }
                }

                  SessionContext.Set(SessionKeys.CUR_DOCUMENT_BOOKMARK, null); // 该document下的所有单位工程都更改估价依据，不能构成下级局部刷新的条件
                // A single box lists the whole run. With an empty SelectedDwgcs it shows only the
                // header line.
                MessageBox.Show(Message);

            }
        }

        /// <summary>
        /// Rebuilds the top node's children from Workspace.Dwgcs, all ticked. Any earlier children
        /// and their ticks are dropped.
        /// </summary>
        private void LoadTree()
        {
            //添加单位工程的复选节点
            {
                // Only the first root is filled, which is the "全选" node added in
                // InitializeComponent.
                treeView1.Nodes[0].Nodes.Clear();
                foreach (Dwgc dwgc in Workspace.Dwgcs)
                {
                    TreeNode node = new TreeNode(dwgc.Name);
                    node.Tag = dwgc;   // SetNodeChecked方法依赖Tag
                    // This tick does not put the unit project into SelectedDwgcs. The constructor
                    // fills that list itself.
                    node.Checked = true;
                    treeView1.Nodes[0].Nodes.Add(node);
                }
            }
        }
        /// <summary>
        /// Depth-first search for the first node whose GcCatalog Code equals the target, ignoring
        /// case. That node is ticked, together with its direct children whose Code differs.
        /// </summary>
        private void SetNodeChecked(TreeView treeView, GcCatalog gcCatalog)
        {
            // Ticks each direct child whose Code differs from the target. A child without a
            // GcCatalog tag yields a null Code, which string.Compare treats as unequal to any
            // non-null code, so that child is ticked as well.
            Action<TreeNodeCollection> for_each_child_nodes = treenode_collection =>
            {
                foreach (TreeNode node in treenode_collection)
                {
                    if (string.Compare((node.Tag as GcCatalog)?.Code, gcCatalog.Code, true) != 0)
                        node.Checked = true;
                }
            };

            // The lambda returns false on every path. So a match found in a subtree only ends the
            // loop at that level, and outer levels keep searching.
            Func<TreeNodeCollection, GcCatalog, bool> action = null;
            action = (nodes, curCatalog) =>
            {
                foreach (TreeNode node in nodes)
                {
                    // The comparison ignores case, so the codes "A01" and "a01" count as equal.
                    if (string.Compare((node.Tag as GcCatalog)?.Code, gcCatalog.Code, true) == 0)
                    {
                        for_each_child_nodes(node.Nodes);
                        node.Checked = true;
                        break;
                    }

                    // 递归
                    if (node.Nodes.Count > 0 && action(node.Nodes, curCatalog))
                        break;
                }

                return false;
            };

            // curCatalog is passed down unchanged. Only gcCatalog is compared at every level.
            action(treeView.Nodes, gcCatalog);
        }
        /// <summary>
        /// 绑定估价auto控件
        /// </summary>
        private void BandJgwjItems(ComboBox comboBox, List<JgwjItem> datasource)
        {
            #region 绑定
            {
                // DisplayMember and ValueMember are set before DataSource, so the binding uses
                // Name and Ident from the start.
                comboBox.DisplayMember = "Name";
                comboBox.ValueMember = "Ident";
                comboBox.DataSource = datasource;
                // An empty list leaves nothing to select, so the box text is cleared instead.
                if (comboBox.Items.Count > 0)
                    comboBox.SelectedIndex = 0;
                else
                {
                    comboBox.Text = string.Empty;
                }
            }
            #endregion
        }

        /// <summary>
        /// Runs on OK. It requires at least one ticked unit project and chooses the keep or
        /// overwrite path from rdoKeep. It then runs matching, writes the unit projects, and loads
        /// and applies MatchedAtts.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is applied unless at least one unit project is ticked.
            if (null == SelectedDwgcs || 0 == SelectedDwgcs.Count)
            {
                MessageBox.Show("请先选择单位工程！");
                return;
            }

            // Keep-edits path: the bulletin must exist in the workspace list, or First throws
            // InvalidOperationException. The other lists leave their selection unchanged when no
            // entry matches.
            if (rdoKeep.Checked)
            {
                KeepUserEdit = true;
                MatchedAtts.JyjgXxjItemIdent = SelectedXxjIdent;
                // FirstOrDefault leaves JyjgXxjItem null when no workspace bulletin carries this
                // ident.
                MatchedAtts.JyjgXxjItem = Workspace.ListJyjgXxjItem.ItemsSource.FirstOrDefault(n => n.Ident == MatchedAtts.JyjgXxjItemIdent);
                var curXxj = Workspace.ListJyjgXxjItem;
                // A null ItemsSource skips the loop and leaves the workspace selection as it was.
                if (curXxj.ItemsSource != null)
                {
                    foreach (var item in curXxj.ItemsSource)
                    {
                        if (SelectedXxjIdent == item.Ident)
                        {
                            Workspace.ListJyjgXxjItem.SelectedItem = item;
                            break;
                        }
                    }
                }

                // These four loops read the attachment idents MatchedAtts already holds. Matching
                // for this click runs only later, at MatchAttFiles.
                if (Workspace.ListJyjgRgItem.ItemsSource != null)
                {
                    foreach (var item in Workspace.ListJyjgRgItem.ItemsSource)
                    {
                        if (MatchedAtts.JyjgRgItemIdent == item.RgbFileInfo.Ident)
                        {
                            Workspace.ListJyjgRgItem.SelectedItem = item;
                            break;
                        }
                    }
                }
                
                if (Workspace.ListJyjgJxItem.ItemsSource != null)
                {
                    foreach (var item in Workspace.ListJyjgJxItem.ItemsSource)
                    {
                        if (MatchedAtts.JyjgJxItemIdent == item.JxjgbFileInfo.Ident)
                        {
                            Workspace.ListJyjgJxItem.SelectedItem = item;
                            break;
                        }
                    }
                }
               
                if (Workspace.ListJyjgCljgItem.ItemsSource != null)
                {
                    foreach (var item in Workspace.ListJyjgCljgItem.ItemsSource)
                    {
                        if (MatchedAtts.JyjgCljgItemIdent == item.Ident)
                        {
                            Workspace.ListJyjgCljgItem.SelectedItem = item;
                            break;
                        }
                    }
                }
               
                if (Workspace.ListJyjgJxtbItem.ItemsSource != null)
                {
                    foreach (var item in Workspace.ListJyjgJxtbItem.ItemsSource)
                    {
                        if (MatchedAtts.JyjgJxtbItemIdent == item.Ident)
                        {
                            Workspace.ListJyjgJxtbItem.SelectedItem = item;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Overwrite path: the matched bulletin replaces the user's pick. Each of the four
                // First calls throws if its list lacks the matched ident, and each list must be
                // non-null.
                SelectedXxjIdent = MatchedAtts.JyjgXxjItemIdent;
                // The workspace bulletin follows the matched ident. If no entry matches, the old
                // item stays selected.
                foreach (var item in Workspace.ListJyjgXxjItem.ItemsSource)
                {
                    if (SelectedXxjIdent == item.Ident)
                    {
                        Workspace.ListJyjgXxjItem.SelectedItem = item;
                        break;
                    }
                }
                // FirstOrDefault sets SelectedItem to null when no entry carries the matched
                // ident. On this path an unmatched list loses its selection, whereas the keep path
                // leaves it unchanged.
                Workspace.ListJyjgRgItem.SelectedItem = Workspace.ListJyjgRgItem.ItemsSource.FirstOrDefault(n => n.RgbFileInfo.Ident == MatchedAtts.JyjgRgItemIdent);

                Workspace.ListJyjgJxItem.SelectedItem = Workspace.ListJyjgJxItem.ItemsSource.FirstOrDefault(n => n.JxjgbFileInfo.Ident == MatchedAtts.JyjgJxItemIdent);
                Workspace.ListJyjgCljgItem.SelectedItem = Workspace.ListJyjgCljgItem.ItemsSource.FirstOrDefault(n => n.Ident == MatchedAtts.JyjgCljgItemIdent);
                Workspace.ListJyjgJxtbItem.SelectedItem = Workspace.ListJyjgJxtbItem.ItemsSource.FirstOrDefault(n => n.Ident == MatchedAtts.JyjgJxtbItemIdent);
            }

            // The document's own price file is used only when the document has one and cbJxtb is
            // ticked. In that case it overrides the matched price file before matching.
            if (null == JxtbFilesInDoc || JxtbFilesInDoc.Count == 0 || cbJxtb.Checked == false)
            {
                // Without a document price file in use, MatchAttFiles gets MatchedAtts with no
                // extra flag.
                XxjService.MatchAttFiles(MatchedAtts);
                
            }
            else
            {
                MatchedAtts.JyjgJxtbItemIdent = SelectedJxtbIdent;
                // The true flag is passed only here, together with the document's price-file ident
                // set just above.
                XxjService.MatchAttFiles(MatchedAtts, true);
            }

            // 在此对选中的单位工程进行处理
            ApplyXxjToSelectedDWGC();

            // 加载
            XxjService.LoadMatchedAttsToForm(MatchedAtts);

            // 应用
            XxjService.ApplyMatchedAttsToForm(MatchedAtts);

            // Sequence is match, then write unit projects, then load, then apply to the form. Each
            // later step reads the MatchedAtts filled by the earlier ones.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only user clicks are handled, since programmatic Checked changes report
        /// TreeViewAction.Unknown. For that reason the "全选" branch walks the children itself after
        /// ticking them.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // 设置组织工程节点
            Action<TreeNode, bool> fun2 = (node, b) =>
            {
                foreach (TreeNode item in node.Nodes)
                    item.Checked = b;
            };
            // 选择组织工程节点
            Action<TreeNode> fun1 = node =>
            {
                // A tick adds the node's Dwgc only once, because Contains prevents duplicates, and
                // also selects the node. An untick removes the Dwgc. Nodes without a Dwgc tag only
                // change the selection.
                if (node.Checked)
                {
                    if (node.Tag is Dwgc && !SelectedDwgcs.Contains(node.Tag as Dwgc))
                    {
                        SelectedDwgcs.Add(node.Tag as Dwgc);
                    }

                    if (treeView1.SelectedNode != node)
                    {
                        // Selecting raises treeView1_AfterSelect. That handler returns at once for
                        // a Dwgc-tagged node, because it acts only on GcCatalog tags.
                        treeView1.SelectedNode = node;
                    }
                }
                else
                {
                    if (node.Tag is Dwgc)
                    {
                        SelectedDwgcs.Remove(node.Tag as Dwgc);
                    }
                }
            };

            if (e.Action != TreeViewAction.Unknown)
            {
                // 设置/取消所有节点的选中状态
                if (e.Node.Text == "全选")
                {
                    // Children take the parent's new tick state. The loop below then brings
                    // SelectedDwgcs in line with each child's tick.
                    fun2(e.Node, e.Node.Checked);
                    // A "全选" node with no children selects itself.
                    treeView1.SelectedNode = e.Node.FirstNode ?? e.Node;

                    // 设置组织工程节点
                    foreach (var item in treeView1.Nodes[0].Nodes)
                    {
                        // The loop reads the top root's children, not e.Node's. With the
                        // designer's tree these are the children of the same "全选" node.
                        fun1(item as TreeNode);
                    }
                }
                else if (e.Node.Text == "无")
                {
                    // "无" unticks its children and empties SelectedDwgcs, whatever its own tick
                    // state.
                    fun2(e.Node, false);
                    SelectedDwgcs.Clear();
                    treeView1.SelectedNode = e.Node;
                }
                else
                    fun1(e.Node);
            }
        }

        /// <summary>
        /// Besides ticking, selecting a node moves the host document to the bill whose Guid is on
        /// that node's catalog.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //通知Excel执行跳转
            if (!(e.Node.Tag is GcCatalog))
                return;
            // Any ticks SetNodeChecked makes here raise AfterCheck with action Unknown, so
            // SelectedDwgcs is left untouched.
            SetNodeChecked(treeView1, e.Node.Tag as GcCatalog);
            Utility.RenavigateToGCBillId((e.Node.Tag as GcCatalog).GuidId);
        }

        /// <summary>
        /// For each entry, an Ident match is tested before the name match. So an earlier entry
        /// whose Mc contains xxjMc wins over a later Ident match. Only the Ident match also updates
        /// the workspace selection.
        /// </summary>
        private void SetPopXxjText(string xxjMc)
        {
            // index counts entries of ItemsSource. It matches the box position only while the box
            // lists the same entries in the same order.
            int index = 0;
            foreach (InfoPrice p in Workspace.ListJyjgXxjItem.ItemsSource)
            {
                //字符串完全匹配或部分匹配
                if (p.Ident == SelectedXxjIdent)
                {
                    Workspace.ListJyjgXxjItem.SelectedItem = p;
                    xxjFilesControl.popXxjTxtBox.SelectedIndex = index;
                    return;
                }
                // This is a case-sensitive substring test. For example, with xxjMc "2023", an
                // entry named "2023-05" matches.
                if (p.Mc.Contains(xxjMc))
                {
                    xxjFilesControl.popXxjTxtBox.SelectedIndex = index;
                    break;
                }
                index++;
            }
        }

        /// <summary>
        /// Releases the lists, helper and workspace reference. Call it once, after the dialog is
        /// finished; afterwards the form cannot be used.
        /// </summary>
        public void Clear()
        {
            this.imgList1.Dispose();
            this.imgList1 = null;
            this.MatchedAtts = null;
            this.CljgHelper.Clear();
            this.CljgHelper = null;
            this.Workspace = null;
            this.XxjFilesInDoc.Clear();
            this.XxjFilesInDoc = null;
            this.JxtbFilesInDoc.Clear();
            this.JxtbFilesInDoc = null;
            this.SelectedDwgcs.Clear();
            this.SelectedDwgcs = null;
            this.SelectedXxjName = null;
        }
        /// <summary>
        /// Defaults to ticked, as set in the designer.
        /// </summary>
        public bool IsEnableHistory()
        {
            return cbEnableHistory.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbEnableHistory = new System.Windows.Forms.CheckBox();
            this.cbJxtb = new System.Windows.Forms.CheckBox();
            this.rdoYzgjXxjNotKeep = new System.Windows.Forms.RadioButton();
            this.rdoYzgjXxjKeep = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rdoNoKeep = new System.Windows.Forms.RadioButton();
            this.rdoKeep = new System.Windows.Forms.RadioButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.gbHelp = new System.Windows.Forms.GroupBox();
            this.txtHelp = new System.Windows.Forms.TextBox();
            this.imgList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.xxjFilesControl = new RaldaZa.QD2013.QdViewShare.XxjFilesControl();
            this.groupBox1.SuspendLayout();
            this.gbHelp.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.cbEnableHistory);
            this.groupBox1.Controls.Add(this.rdoYzgjXxjNotKeep);
            this.groupBox1.Controls.Add(this.rdoYzgjXxjKeep);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rdoNoKeep);
            this.groupBox1.Controls.Add(this.rdoKeep);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.btnOK);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbJxtb);
            this.groupBox1.Font = new System.Drawing.Font("宋体", 15F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold)
						| System.Drawing.FontStyle.Italic))));
            this.groupBox1.Location = new System.Drawing.Point(1, 277);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(609, 190);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "修改估价依据";
            //
            // cbEnableHistory
            //
            this.cbEnableHistory.AutoSize = true;
            this.cbEnableHistory.Checked = true;
            this.cbEnableHistory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbEnableHistory.Font = new System.Drawing.Font("宋体", 9F);
            this.cbEnableHistory.Location = new System.Drawing.Point(432, 87);
            this.cbEnableHistory.Name = "cbEnableHistory";
            this.cbEnableHistory.Size = new System.Drawing.Size(78, 16);
            this.cbEnableHistory.TabIndex = 11;
            this.cbEnableHistory.Text = "定额历史库";
            this.cbEnableHistory.UseVisualStyleBackColor = true;
            //
            // cbJxtb
            //
            this.cbJxtb.AutoSize = true;
            this.cbJxtb.Font = new System.Drawing.Font("宋体", 9F);
            this.cbJxtb.Location = new System.Drawing.Point(120, 100);
            this.cbJxtb.Name = "cbJxtb";
            this.cbJxtb.Text = "使用工程中的机械台班";
            //
            // rdoYzgjXxjNotKeep
            //
            this.rdoYzgjXxjNotKeep.AutoCheck = false;
            this.rdoYzgjXxjNotKeep.AutoSize = true;
            this.rdoYzgjXxjNotKeep.Checked = true;
            this.rdoYzgjXxjNotKeep.Font = new System.Drawing.Font("宋体", 11F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Italic)
						| System.Drawing.FontStyle.Strikeout))));
            this.rdoYzgjXxjNotKeep.Location = new System.Drawing.Point(219, 125);
            this.rdoYzgjXxjNotKeep.Name = "rdoYzgjXxjNotKeep";
            this.rdoYzgjXxjNotKeep.Size = new System.Drawing.Size(143, 18);
            this.rdoYzgjXxjNotKeep.TabIndex = 10;
            this.rdoYzgjXxjNotKeep.TabStop = true;
            this.rdoYzgjXxjNotKeep.Text = "覆盖项目中编辑过的";
            //
            // rdoYzgjXxjKeep
            //
            this.rdoYzgjXxjKeep.AutoCheck = false;
            this.rdoYzgjXxjKeep.AutoSize = true;
            this.rdoYzgjXxjKeep.Font = new System.Drawing.Font("宋体", 11F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Italic)
						| System.Drawing.FontStyle.Strikeout))));
            this.rdoYzgjXxjKeep.Location = new System.Drawing.Point(431, 125);
            this.rdoYzgjXxjKeep.Name = "rdoYzgjXxjKeep";
            this.rdoYzgjXxjKeep.Size = new System.Drawing.Size(152, 18);
            this.rdoYzgjXxjKeep.TabIndex = 9;
            this.rdoYzgjXxjKeep.Text = "保留项目中编辑过的";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F);
            this.label2.Location = new System.Drawing.Point(29, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(577, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "注：工程文件中的“信息价、工料机、价格文件”是为方便造价人员词排时使用的，它不是造价改变或变动的必要工作内容。如果不熟悉，建议你不要随便选择。";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F);
            this.label1.Location = new System.Drawing.Point(29, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(347, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "注：工程文件反扫衔接江苏省一级平台时，不能使用地方估价依据。";
            //
            // rdoNoKeep
            //
            this.rdoNoKeep.AutoCheck = false;
            this.rdoNoKeep.AutoSize = true;
            this.rdoNoKeep.Checked = true;
            this.rdoNoKeep.Font = new System.Drawing.Font("宋体", 11F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Italic)
						| System.Drawing.FontStyle.Strikeout))));
            this.rdoNoKeep.Location = new System.Drawing.Point(31, 94);
            this.rdoNoKeep.Name = "rdoNoKeep";
            this.rdoNoKeep.Size = new System.Drawing.Size(143, 18);
            this.rdoNoKeep.TabIndex = 5;
            this.rdoNoKeep.TabStop = true;
            this.rdoNoKeep.Text = "覆盖项目中编辑过的";
            //
            // rdoKeep
            //
            this.rdoKeep.AutoCheck = false;
            this.rdoKeep.AutoSize = true;
            this.rdoKeep.Font = new System.Drawing.Font("宋体", 11F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Italic)
						| System.Drawing.FontStyle.Strikeout))));
            this.rdoKeep.Location = new System.Drawing.Point(243, 94);
            this.rdoKeep.Name = "rdoKeep";
            this.rdoKeep.Size = new System.Drawing.Size(152, 18);
            this.rdoKeep.TabIndex = 4;
            this.rdoKeep.Text = "保留项目中编辑过的";
            //
            // btnCancel
            //
            this.btnCancel.Appearance.Font = new System.Drawing.Font("宋体", 11F);
            this.btnCancel.Location = new System.Drawing.Point(243, 149);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 37);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnOK
            //
            this.btnOK.Appearance.Font = new System.Drawing.Font("宋体", 11F);
            this.btnOK.Location = new System.Drawing.Point(129, 149);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(61, 37);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F);
            this.label3.Location = new System.Drawing.Point(31, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(347, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "注：该操作无法撤销，无法更改估价依据的项目请先进入明细再进行操作";
            //
            // treeView1
            //
            this.treeView1.CheckBoxes = true;
            this.treeView1.Nodes.Add("全选");
            this.treeView1.Font = new System.Drawing.Font("宋体", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(175)));
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(250, 464);
            this.treeView1.TabIndex = 2;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            //
            // gbHelp
            //
            this.gbHelp.Controls.Add(this.txtHelp);
            this.gbHelp.Font = new System.Drawing.Font("宋体", 15F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold)
						| System.Drawing.FontStyle.Italic))));
            this.gbHelp.Location = new System.Drawing.Point(256, 203);
            this.gbHelp.Name = "gbHelp";
            this.gbHelp.Size = new System.Drawing.Size(347, 68);
            this.gbHelp.TabIndex = 2;
            this.gbHelp.TabStop = false;
            this.gbHelp.Text = "注";
            //
            // txtHelp
            //
            this.txtHelp.BackColor = System.Drawing.SystemColors.Control;
            this.txtHelp.Font = new System.Drawing.Font("宋体", 10F);
            this.txtHelp.Location = new System.Drawing.Point(7, 24);
            this.txtHelp.Multiline = true;
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.ReadOnly = true;
            this.txtHelp.Size = new System.Drawing.Size(339, 41);
            this.txtHelp.TabIndex = 0;
            this.txtHelp.Text = "勾选要修改的单位工程，选择编制依据后点“确定”，所选单位工程将使用新的计价依据。";
            //
            // imgList1
            //
            this.imgList1.TransparentColor = System.Drawing.Color.Transparent;
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.xxjFilesControl);
            this.groupBox2.Font = new System.Drawing.Font("宋体", 15F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold)
						| System.Drawing.FontStyle.Italic))));
            this.groupBox2.Location = new System.Drawing.Point(256, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(347, 189);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选择使用编制依据";
            //
            // xxjFilesControl
            //
            this.xxjFilesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xxjFilesControl.Font = new System.Drawing.Font("宋体", 11F);
            this.xxjFilesControl.Location = new System.Drawing.Point(3, 18);
            this.xxjFilesControl.Name = "xxjFilesControl";
            this.xxjFilesControl.Size = new System.Drawing.Size(341, 168);
            this.xxjFilesControl.TabIndex = 0;
            //
            // ChangeXxjFrm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 464);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbHelp);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("宋体", 10.5F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeXxjFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改局部计价依据";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbHelp.ResumeLayout(false);
            this.gbHelp.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// btnOK_Click reads only rdoKeep. Any other state, including rdoNoKeep being ticked, takes
        /// the overwrite path.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoNoKeep;
        private System.Windows.Forms.RadioButton rdoKeep;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.GroupBox gbHelp;
        /// <summary>
        /// Public field. Clear disposes it and then sets it to null.
        /// </summary>
        public System.Windows.Forms.ImageList imgList1;
        private System.Windows.Forms.TextBox txtHelp;
        /// <summary>
        /// Read from outside through IsEnableHistory.
        /// </summary>
        private System.Windows.Forms.CheckBox cbEnableHistory;
        /// <summary>
        /// btnOK_Click uses the document's own price file only when this box is ticked and the
        /// document has price files.
        /// </summary>
        private System.Windows.Forms.CheckBox cbJxtb;
        private System.Windows.Forms.RadioButton rdoYzgjXxjNotKeep;
        private System.Windows.Forms.RadioButton rdoYzgjXxjKeep;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Hosts the dropdowns that InitXxjFilesControl sets and whose bulletin box drives
        /// SelectedXxjIdent and MatchedAtts.
        /// </summary>
        private RaldaZa.QD2013.QdViewShare.XxjFilesControl xxjFilesControl;
    }
}
