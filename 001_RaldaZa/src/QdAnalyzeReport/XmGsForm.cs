/*
 * Shows analyze items in a grid and lets the user change how they are grouped. RefreshData reads
 * the grouping settings from ZbPrjHelper's AnalyzeSet, asks the helper for view items and binds
 * them to grdItems. The eight toolbar check boxes write DetailsGSX or DetailsLJSD and refresh the
 * grid. One checkbox tree, treeView1, is shared by the popup editors of the GSX and XMTZ columns.
 * When a node is checked, the change spreads up to its parents or down to its children, and
 * _checkedNodes is kept in step with it. Closing a popup can trigger another refresh, guarded by a
 * tick stamp kept in treeView1.Tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.UIBase;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.Analyze;
using DevExpress.XtraGrid.Columns;
using QdAnalyze;
using RaldaZa.QD2013.Interface;
using DevExpress.XtraGrid.Views.Grid;

namespace QdAnalyzeReport
{
    public partial class XmGsForm:Form
    {
        /// <summary>
        /// Set once by the constructor. RefreshData, tsrbFx_Click, LoadGsrules and
        /// gridView1_RowCellStyle all read settings or data through it, so it must not be null.
        /// </summary>
        ZbProjectHelper ZbPrjHelper;
        #region 构造函数
        private PopupContainerControl popupContainerControl1;
        private PopupContainerControl popupContainerControl2;
        /// <summary>
        /// A single tree instance for both popups. Adding a control to another parent's Controls
        /// removes it from the old parent, so the tree appears in whichever popup last added it.
        /// </summary>
        private RaldaZa.Framework.UIBase.cxTreeView treeView1;

        /// <summary>
        /// Pairs a root id and an id with the analyze item they refer to.
        /// </summary>
        class GsxItem
        {
            public int RootId { get; set; }
            public int Id { get; set; }
            public QdAnalzeItem Tag { get; set; }
        }

        /// <summary>
        /// InitializeComponent creates treeView1, the popups and the repository items, so all
        /// wiring below must come after it.
        /// </summary>
        public XmGsForm(ZbProjectHelper aZbPrjHelper)
        {
            this.IsChanged = false;
            ZbPrjHelper = aZbPrjHelper;
            InitializeComponent();

            // These run alongside each other. Each handler sets _checkLock so the Checked changes
            // it makes in code do not cascade again.
            this.treeView1.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(treeView1_BeforeCheck);
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(treeView1_AfterCheck);
            
            this.popupContainerControl1.Size = new System.Drawing.Size(300, 400);
            treeView1.Dock = DockStyle.Fill;
            this.popupContainerControl1.Controls.Add(treeView1);
            this.repositoryItemPopupContainerEdit1.PopupControl = popupContainerControl1;
            // This runs in addition to repositoryItemPopupContainerEdit1_BeforePopup, which
            // InitializeComponent wired. It takes the tree back if popup2 was the last to hold it.
            this.repositoryItemPopupContainerEdit1.BeforePopup += (s, e) => this.popupContainerControl1.Controls.Add(treeView1);

            this.popupContainerControl2.Size = new System.Drawing.Size(300, 400);
            treeView1.Dock = DockStyle.Fill;
            // From here until popup1 opens, the tree is parented by popupContainerControl2,
            // because the Add on the line above moved it there.
            this.popupContainerControl2.Controls.Add(treeView1);
            this.repositoryItemPopupContainerEdit2.PopupControl = popupContainerControl2;
            // Before each popup opens, treeView1 is moved into that popup's container.
            this.repositoryItemPopupContainerEdit2.BeforePopup += (s, e) => this.popupContainerControl2.Controls.Add(treeView1);
        }

        

        /// <summary>
        /// Sets band widths from the highest Column index in elements. It returns early on null
        /// arguments or a grid with no views. elements must not be empty, because Max throws on an
        /// empty sequence.
        /// </summary>
        private void BandGrid(GridControl grid, IEnumerable<ZbViewModelItem> elements)
        {
            if (elements == null || grid == null || grid.Views.Count <= 0)
                return;
            // Column indexes 0 to 3 give rows = 4.
            int rows = elements.Select(o => o.Column).Max() + 1;
            IEnumerable<TreeListBand> bands = new List<TreeListBand>() { treeListBand3, treeListBand9, treeListBand4, treeListBand1, treeListBand1, treeListBind3, treeListBind4, treeListBind5 };
            // This path applies only when rows is larger than the summed width of the listed
            // bands. A rows value outside 4 to 7 then returns with no widths changed.
            if (rows > bands.Select(o => o.Width).Sum())
            {
                switch (rows)
                {
                    case 4:
                        treeListBand1.Width = 1;
                        bm.Width = 1;
                        sbm.Width = 1;
                        break;
                    case 5:
                        treeListBind2.Width = 1;
                        mc.Width = 1;
                        smc.Width = 1;
                        break;
                    case 6:
                        treeListBind3.Width = 1;
                        dw.Width = 1;
                        sdw.Width = 1;
                        break;
                    case 7:
                        treeListBind4.Width = 1;
                        sl.Width = 1;
                        ssl.Width = 1;

                        break;
                    default:
                        return;
                }

            }


            // For rows 4 to 7 this runs whether or not the first switch ran.
            switch (rows)
            {
                case 4:
                    {
                        treeListBand1.Width = 17;
                        treeListBand5.Width = 1;// 第二列
                        treeListBand9.Width = 15; //第一列
                        bm.Width = 1;
                        sbm.Width = 1;
                        treeListBand13.Width = 19;

                    }
                    break;
                case 5:
                    treeListBind2.Width = 1;
                    mc.Width = 1;
                    smc.Width = 1;
                    treeListBand13.Width = 15;
                    break;
                case 6:
                    treeListBind3.Width = 1;
                    dw.Width = 1;
                    sdw.Width = 1;
                    treeListBind4.Width = 1;
                    treeListBand13.Width = 1;
                    break;
                case 7:
                    treeListBind5.Width = 1;
                    sl.Width = 1;
                    ssl.Width = 1;
                    treeListBand13.Width = 1;
                    break;
                default:
                    break;
            }

            // This runs after the switch and sets treeListBand1 again. For rows = 4 the final
            // widths are treeListBand1 16, treeListBand5 1, treeListBand9 15, treeListBand13 19,
            // bm 1 and sbm 1.
            if (rows == 4)
            {
                treeListBand1.Width = 16;
                treeListBand5.Width = 1;
                treeListBand9.Width = 15;
                treeListBand13.Width = 19;
            }
        }

        #endregion 构造函数

        /// <summary>
        /// 数据是否有修改
        /// </summary>
        public bool IsChanged { get; set; }

        #region 刷新数据

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void RefreshData()
        {
            // Settings are read fresh on each call, so values that tsrbFx_Click just wrote take
            // effect right away.
            var setGsx = ZbPrjHelper.ZbModel.AnalyzeSet.DetailsGSX;
            var setLjsd = ZbPrjHelper.ZbModel.AnalyzeSet.DetailsLJSD;
            // Each stored details value is deserialized into a typed item list for the helper.
            var setZb = ParameterDetails.Deserialize<ZbGvmItem>(ZbPrjHelper.ZbModel.AnalyzeSet.DetailsZB);
            var setRcj = ParameterDetails.Deserialize<RcgvmItem>(ZbPrjHelper.ZbModel.AnalyzeSet.DetailsRCJ);
            var setJg = ParameterDetails.Deserialize<JgvmItem>(ZbPrjHelper.ZbModel.AnalyzeSet.DetailsXm);

            // LJSD is passed only in GSX mode 0. For example, GSX 2 with LJSD 1 passes 0.
            var grdItem = ZbPrjHelper.GetAnalyzeViewItems(setGsx, setGsx == 0 ? setLjsd : 0, setZb, setRcj, setJg);
            grdItems.DataSource = grdItem;
        }

        #endregion 刷新数据

        #region 界面事件方法
        /// <summary>
        /// 取消选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trbAll_Click(object sender, EventArgs e)
        {
            // Only root-level nodes are unchecked. These changes come from code, so their Action
            // is not ByMouse: the check handlers do no cascading, and _checkedNodes is left as it
            // was.
            foreach (TreeNode node in treeView1.Nodes)
            {
                node.Checked = false;
            }
            // A string Tag fails the "is int" test in both CloseUp handlers, so they return until
            // a BeforePopup stores an int again.
            treeView1.Tag = "";
            // The popup1 CloseUp handler is attached here. BeforeCheck, AfterCheck and popup1's
            // BeforePopup all detach it.
            repositoryItemPopupContainerEdit1.CloseUp += repositoryItemPopupContainerEdit1_CloseUp;
        }

        /// <summary>
        /// 数据量巨大的情况下，使用字典快速查找
        /// </summary>
        SortedDictionary<int, TreeNode> _checkedNodes = new SortedDictionary<int, TreeNode>();

        /// <summary>
        /// 字典所有节点
        /// </summary>
        Dictionary<string, TreeNode> _allNodes = new Dictionary<string, TreeNode>();

        private int _gsxNodeIndex;

        /// <summary>
        /// 构造费工树.添加到视图中
        /// </summary>
        /// <param name="list"></param>
        private void LoadGsrules(IEnumerable<QdAnalzeItem> list)
        {
            // The dictionaries and the tree are cleared together so that no lookup can return a
            // node from a previous load.
            _checkedNodes.Clear();
            _allNodes.Clear();
            this.treeView1.Nodes.Clear();
            if (list != null)
            {
                // True only when GSX mode is 0 and LJSD is 1. Only then do jz items get the paired
                // lookup below.
                bool isLjsd = this.ZbPrjHelper.ZbModel.AnalyzeSet.DetailsGSX == 0
                 && this.ZbPrjHelper.ZbModel.AnalyzeSet.DetailsLJSD == 1;
                // The delegate variable must exist before the lambda is assigned to it, so the
                // lambda can call itself for child items.
                Action<TreeNode, IEnumerable<QdAnalzeItem>> loop = null;
                loop = new Action<TreeNode, IEnumerable<QdAnalzeItem>>(
                      (node, items) =>
                      {
                          foreach (var item in items)
                          {
                              var n2 = new TreeNode();
                              n2.Tag = item;
                              // A node starts checked only when DataChecked is exactly "1".
                              n2.Checked = item.DataChecked.Equals("1", StringComparison.CurrentCulture);
                              n2.ToolTipText = item.DataVal;
                              node.Nodes.Add(n2);
                              // jz nodes get no children. Each is keyed "k_" plus Id. A checked
                              // one also pulls in the node with the next Id, if that node was
                              // registered earlier. For example, Id 7 checked with "k_8" already
                              // present adds keys 7 and 8. A "k_8" met later is not picked up.
                              if (GsxType.jz == item.DataType && isLjsd)
                              {
                                  // int.Parse throws FormatException if Id is not numeric, and
                                  // that aborts the whole load.
                                  int k, id = k = int.Parse(item.Id);
                                  if (this._allNodes.ContainsKey("k_" + k) == false)
                                      this._allNodes.Add("k_" + k, n2);

                                  if (item.DataChecked != "1")
                                      continue;
                                  if (_checkedNodes.ContainsKey(k) == false)
                                      _checkedNodes[k] = n2;

                                  if (_checkedNodes.ContainsKey(id + 1) == false)
                                  {
                                      if (this._allNodes.ContainsKey("k_" + (id + 1)))
                                      {
                                          _checkedNodes[id + 1] = this._allNodes["k_" + (id + 1)];
                                      }
                                  }
                                  continue;
                              }
                              // yj nodes are handled whatever isLjsd is. They pair with the
                              // previous Id: Id 5 checked adds 5 and, if "y_4" was already seen,
                              // 4.
                              if (GsxType.yj == item.DataType)
                              {
                                  int parId, id = int.Parse(item.Id);
                                  if (this._allNodes.ContainsKey("y_" + id) == false)
                                      this._allNodes.Add("y_" + id, n2);
                                  if (item.DataChecked != "1")
                                      continue;
                                  if (_checkedNodes.ContainsKey(id) == false)
                                      _checkedNodes[id] = n2;
                                  parId = id - 1;
                                  if (_checkedNodes.ContainsKey(parId) == false)
                                  {
                                      if (this._allNodes.ContainsKey("y_" + parId))
                                      {
                                          _checkedNodes[parId] = this._allNodes["y_" + parId];
                                      }
                                  }
                                  continue;
                              }

                              // Every other item type gets its children added recursively, ordered
                              // by DataComment and then DataType, the same order used at the top
                              // level.
                              loop(n2, item.ChildNode.OrderBy(u => u.DataComment).ThenBy(u => u.DataType));
                          }
                      });
                loop(this.treeView1.Root, list.OrderBy(u => u.DataComment).ThenBy(u => u.DataType));


            }
        }


        /// <summary>
        /// Builds a label from the flags in lj, tested in a fixed order. A value holding only rc
        /// and glf, each a separate bit, gives "1人5管". If no listed flag matches, the result is
        /// "0".
        /// </summary>
        private string GetLjsdString(Ljfs lj)
        {
            StringBuilder strbuf = new StringBuilder(50);
            if ((lj & Ljfs.rc) == Ljfs.rc)
                strbuf.Append("1人");
            if ((lj & Ljfs.rj) == Ljfs.rj)
                strbuf.Append("2机");
            if ((lj & Ljfs.rk) == Ljfs.rk)
                strbuf.Append("3材");
            if ((lj & Ljfs.ynj) == Ljfs.ynj)
                strbuf.Append("4员");
            if ((lj & Ljfs.glf) == Ljfs.glf)
                strbuf.Append("5管");
            if ((lj & Ljfs.swf) == Ljfs.swf)
                strbuf.Append("6税");
            if ((lj & Ljfs.qt) == Ljfs.qt)
                strbuf.Append("7其");
            if ((lj & Ljfs.qs) == Ljfs.qs)
                strbuf.Append("8缺");
            if (strbuf.Length == 0)
                strbuf.Append("0");

            return strbuf.ToString();
        }

        /// <summary>
        /// Handles CheckedChanged for all eight toolbar check boxes. Box names map to DetailsGSX 0
        /// to 5 or DetailsLJSD 0 or 1. The grid refreshes only when the stored value actually
        /// changes.
        /// </summary>
        private void tsrbFx_Click(object sender, EventArgs e)
        {
            if (!(sender is CheckBox))
                return;
            // The current mode is captured before the switch, so each case can compare against it.
            var setGsx = ZbPrjHelper.ZbModel.AnalyzeSet.DetailsGSX;
            var rdo = sender as CheckBox;
            // Unchecking a box does nothing. The boxes are independent, so checking one does not
            // uncheck the others.
            if (rdo.Checked == false)
                return;
            switch (rdo.Name)
            {
                case "trbGsx":
                    if (setGsx != 0)
                    {
                        ZbPrjHelper.ZbModel.AnalyzeSet.DetailsGSX = 0;
                        RefreshData();
                    }
                    break;
                case "trbGcl":
                    if (setGsx != 1)
                    {
                        ZbPrjHelper.ZbModel.AnalyzeSet.DetailsGSX = 1;
                        RefreshData();
                    }
                    break;
                case "trbCll":
                    if (setGsx != 2)
                    {
                        ZbPrjHelper.ZbModel.AnalyzeSet.DetailsGSX = 2;
                        RefreshData();
                    }
                    break;
                case "trbJxl":
                    if (setGsx != 3)
                    {
                        ZbPrjHelper.ZbModel.AnalyzeSet.DetailsGSX = 3;
                        RefreshData();
                    }
                    break;
                case "trbGlf":
                    if (setGsx != 4)
                    {
                        ZbPrjHelper.ZbModel.AnalyzeSet.DetailsGSX = 4;
                        RefreshData();
                    }
                    break;
                case "trbSwf":
                    if (setGsx != 5)
                    {
                        ZbPrjHelper.ZbModel.AnalyzeSet.DetailsGSX = 5;
                        RefreshData();
                    }
                    break;

                // LJSD is written only while mode 0 is active.
                case "trbSl":
                    if (setGsx == 0)
                    {
                        // Mode 0 with LJSD 1 is what makes isLjsd true in LoadGsrules.
                        ZbPrjHelper.ZbModel.AnalyzeSet.DetailsLJSD = 0;
                        RefreshData();
                    }
                    break;
                case "trbRcl":
                    if (setGsx == 0)
                    {
                        ZbPrjHelper.ZbModel.AnalyzeSet.DetailsLJSD = 1;
                        RefreshData();
                    }
                    break;
            }
            // This is reached for any checked box, even when no setting changed or the name
            // matched no case.
            this.IsChanged = true;
        }

        /// <summary>
        /// 递归选中节点
        /// </summary>
        /// <param name="node"></param>
        private void CheckNode(TreeNode node)
        {
            // Checks node and its whole subtree, children before parents. Each node's Tag must be
            // a QdAnalzeItem, or the DataId lookups throw. Nodes are added to _checkedNodes under
            // DataId. The ContainsKey test avoids the exception SortedDictionary.Add throws on a
            // duplicate key.
            Action<TreeNode, bool> action = null;
            action = new Action<TreeNode, bool>
                (
                (n, isCheck) =>
                {
                    foreach (TreeNode node2 in n.Nodes)
                    {
                        action(node2, isCheck);
                    }
                    if (isCheck == false)
                    {
                        n.Checked = false;

                        if (this._checkedNodes.ContainsKey((n.Tag as QdAnalzeItem).DataId))
                        {
                            this._checkedNodes.Remove((n.Tag as QdAnalzeItem).DataId);
                        }
                        return;
                    }

                    if (n.Checked == false)
                        n.Checked = true;
                    if (this._checkedNodes.ContainsKey((n.Tag as QdAnalzeItem).DataId) == false)
                    {
                        this._checkedNodes.Add((n.Tag as QdAnalzeItem).DataId, n);
                    }
                }
                );

            action(node, true);
        }

        /// <summary>
        /// 递归取消选中节点
        /// </summary>
        /// <param name="node"></param>
        private void UncheckNode(TreeNode node)
        {
            // Unchecks node and its whole subtree, children first. SortedDictionary.Remove returns
            // false for a missing key, so nodes that were never recorded need no test.
            Action<TreeNode, bool> action = null;
            action = new Action<TreeNode, bool>
                (
                (n, isCheck) =>
                {
                    foreach (TreeNode node2 in n.Nodes)
                    {
                        action(node2, isCheck);
                    }
                    if (isCheck)
                        return;
                    if (n.Checked)
                        n.Checked = false;
                    this._checkedNodes.Remove((n.Tag as QdAnalzeItem).DataId);
                }
                );
            action(node, false);
        }

        /// <summary>
        /// 设置过程锁,这里true右锁，进入前false开锁
        /// </summary>
        private bool _checkLock;
        /// <summary>
        /// 刷新数据过程锁
        /// </summary>
        private int _refreshDataLock;

        /// <summary>
        /// 选择前关联操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void treeView1_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Setting Checked from code inside CheckNode or UncheckNode raises BeforeCheck and
            // AfterCheck again. _checkLock makes those nested calls return at once, and the finally block
            // always clears it.
            if (this._checkLock == true)
                return;
            // The lock is set before any Checked change made in code, so the BeforeCheck and
            // AfterCheck events those changes raise return at once.
            this._checkLock = true;
            try
            {
                // Detaching a handler that is not attached does nothing. After a mouse check,
                // closing popup1 does not refresh unless trbAll_Click attached the handler again.
                this.repositoryItemPopupContainerEdit1.CloseUp -= this.repositoryItemPopupContainerEdit1_CloseUp;
                switch (e.Action)
                {
                    // Keyboard toggles change only the node itself, with no cascading.
                    case TreeViewAction.ByKeyboard:
                        break;
                    case TreeViewAction.ByMouse:
                        // Here Checked still holds the old state, so false means the node is about
                        // to be checked. The toggle goes ahead afterwards, and AfterCheck runs the
                        // same logic again. Once the first pass has checked the parents, the
                        // second pass stops at the first checked parent.
                        if (e.Node.Checked == false)
                            this.CheckParentNode(e.Node);
                        else
                            this.UncheckNode(e.Node);
                        break;
                }
            }
            catch (Exception ex)
            {
                // RefreshData rebinds only the grid. treeView1 and _checkedNodes keep whatever
                // state the failed call left.
                this.RefreshData();
            }
            finally
            {
                this._checkLock = false;
            }
        }

        void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this._checkLock == true)
                return;
            this._checkLock = true;
            try
            {
                this.repositoryItemPopupContainerEdit1.CloseUp -= this.repositoryItemPopupContainerEdit1_CloseUp;
                switch (e.Action)
                {
                    case TreeViewAction.ByKeyboard:
                        break;
                    case TreeViewAction.ByMouse:
                        // Unlike BeforeCheck, e.Node.Checked here already holds the new state, so
                        // true means the user is checking the node.
                        if (e.Node.Checked)
                            this.CheckParentNode(e.Node);
                        else
                            this.UncheckNode(e.Node);
                        break;
                }
            }
            catch (Exception ex)
            {
                this.RefreshData();
            }
            finally
            {
                this._checkLock = false;
            }
        }

        /// <summary>
        /// Runs only when Tag holds an int other than the current stamp. The stamp is the tick
        /// count cast to int, which in the default unchecked context keeps the low 32 bits and can
        /// be negative. During RefreshData, Tag equals the stamp, so a nested CloseUp returns at
        /// once. Afterwards Tag is stamp − 1: a stamp of 1000 leaves 999.
        /// </summary>
        void repositoryItemPopupContainerEdit1_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (!(this.treeView1.Tag is int) || (int)this.treeView1.Tag == _refreshDataLock)
                return;
            _refreshDataLock = (int)DateTime.Now.Ticks;
            this.treeView1.Tag = _refreshDataLock;
            this.RefreshData();
            this.treeView1.Tag = _refreshDataLock - 1;
            this.IsChanged = true;
        }

        /// <summary>
        /// Same stamp logic as the popup1 handler. InitializeComponent attaches this handler, and
        /// the popup2 BeforePopup keeps it attached.
        /// </summary>
        void repositoryItemPopupContainerEdit2_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (!(this.treeView1.Tag is int) || (int)this.treeView1.Tag == _refreshDataLock)
                return;
            _refreshDataLock = (int)DateTime.Now.Ticks;
            this.treeView1.Tag = _refreshDataLock;
            this.RefreshData();
            this.treeView1.Tag = _refreshDataLock - 1;
            this.IsChanged = true;
        }

        /// <summary>
        /// Stamp − 1 is an int that differs from the stamp, so it arms the check in CloseUp. This
        /// popup still detaches its own CloseUp handler.
        /// </summary>
        void repositoryItemPopupContainerEdit1_BeforePopup(object sender, EventArgs e)
        {
            this.treeView1.Tag = _refreshDataLock - 1;
            this.repositoryItemPopupContainerEdit1.CloseUp -= repositoryItemPopupContainerEdit1_CloseUp;
        }
     
        /// <summary>
        /// Removing and then re-adding keeps exactly one subscription, starting from the one
        /// InitializeComponent added.
        /// </summary>
        void repositoryItemPopupContainerEdit2_BeforePopup(object sender, EventArgs e)
        {
            this.treeView1.Tag = _refreshDataLock - 1;
            this.repositoryItemPopupContainerEdit2.CloseUp -= repositoryItemPopupContainerEdit2_CloseUp;
            this.repositoryItemPopupContainerEdit2.CloseUp += repositoryItemPopupContainerEdit2_CloseUp;
        }

        /// <summary>
        /// 父节点选中或都不选
        /// </summary>
        /// <param name="node"></param>
        private void CheckParentNode(TreeNode node)
        {
            // Walks up from node. At each unchecked ancestor with no checked child, the whole
            // ancestor subtree is checked. For example, with P unchecked and its children X and Y
            // unchecked, CheckParentNode(X) calls CheckNode(P), which checks P, X and Y, and the
            // walk then tests P's parent. The walk stops at the root, at a checked ancestor, or at
            // an ancestor that already has a checked child.
            var toNode = new Func<TreeNode, TreeNode>((n) => { return n.Parent; });
            
            // Shared with the travels closure and reset at each level, so one level's result does
            // not carry over to the next.
            bool isAnyChecked = false;
            var travels = new Action<TreeNode>(
                   (n) =>
                   {
                       foreach (TreeNode node3 in n.Nodes)
                       {
                           if (node3.Checked)
                           {
                               isAnyChecked = true;
                               // This return leaves only the lambda and ends the scan of the
                               // children.
                               return;
                           }
                       }
                   });
            
            // Redrawing is held until every level has been updated.
            treeView1.BeginUpdate();
            // The assignment inside the condition moves node up one level on each pass.
            while ((node = toNode(node)) != null && node.Checked == false)
            {
                isAnyChecked = false;
                travels(node);
                if (isAnyChecked == true)
                    break;
                CheckNode(node);
            }
            treeView1.EndUpdate();
        }

        /// <summary>
        /// Affects only the SL column. When FbQdIncludeSubGs of the first cxDoXmGskss entry is 0,
        /// every SL cell takes the column's default back color. Otherwise only rows whose GSBZ
        /// parses to 0 or less do. For example, GSBZ "2" keeps the appearance it already had.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (!(e.Column.FieldName == "SL"))
                return;
            if (this.ZbPrjHelper.EzPrjProvider.cxDoXmGskss[0].FbQdIncludeSubGs == 0)
            {
                e.Appearance.BackColor = e.Column.AppearanceCell.BackColor;
                return;
            }
            // The double negative lets the method go on only when GSBZ is 0 or less. A GSBZ value
            // that is null or not an integer throws here.
            if (!(int.Parse(e.Column.View.GetRowCellValue(e.RowHandle, "GSBZ").ToString()) <= 0))
                return;
            e.Appearance.BackColor = e.Column.AppearanceCell.BackColor;
        }

        #endregion 界面事件方法

        /// <summary>
        /// Builds every control. The CheckedChanged handlers of all eight boxes go to tsrbFx_Click.
        /// Only popup2's CloseUp is attached here. Popup1's CloseUp is attached only by
        /// trbAll_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.popupContainerControl1 = new PopupContainerControl();
            this.popupContainerControl2 = new PopupContainerControl();
            this.treeView1 = new RaldaZa.Framework.UIBase.cxTreeView();
            this.panel1 = new Panel();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButton1 = new ToolStripButton();
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStrip2 = new ToolStrip();
            this.listView1 = new ListView();
            this.label1 = new Label();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.grdItems = new GridControl();
            this.gridView1 = new GridView();
            this.colBH = new GridColumn();
            this.colMc = new GridColumn();
            this.colDW = new GridColumn();
            this.colGG = new GridColumn();
            this.colGSX = new GridColumn();
            this.colSL = new GridColumn();
            this.colDJ = new GridColumn();
            this.colHJ = new GridColumn();
            this.colLJSD = new GridColumn();
            this.colXMTZ = new GridColumn();
            this.colPath = new GridColumn();
            this.riLJSD = new RepositoryItemComboBox();
            this.repositoryItemPopupContainerEdit1 = new RepositoryItemPopupContainerEdit();
            this.repositoryItemPopupContainerEdit2 = new RepositoryItemPopupContainerEdit();
            this.treeListBand3 = new TreeListBand();
            this.treeListBand9 = new TreeListBand();
            this.treeListBand4 = new TreeListBand();
            this.treeListBand1 = new TreeListBand();
            this.treeListBand2 = new TreeListBand();
            this.treeListBand5 = new TreeListBand();
            this.treeListBand6 = new TreeListBand();
            this.treeListBand02 = new TreeListBand();
            this.treeListBand05 = new TreeListBand();
            this.treeListBand06 = new TreeListBand();
            this.treeListBand07 = new TreeListBand();
            this.treeListBand08 = new TreeListBand();
            this.treeListBand010 = new TreeListBand();
            this.treeListBand011 = new TreeListBand();
            this.treeListBand012 = new TreeListBand();
            this.treeListBand013 = new TreeListBand();
            this.treeListBand014 = new TreeListBand();
            this.treeListBand015 = new TreeListBand();
            this.treeListBand016 = new TreeListBand();
            this.treeListBand017 = new TreeListBand();
            this.bm = new TreeListBand();
            this.mc = new TreeListBand();
            this.dw = new TreeListBand();
            this.sl = new TreeListBand();
            this.hj = new TreeListBand();
            this.gsx = new TreeListBand();
            this.lj = new TreeListBand();
            this.treeListBand7 = new TreeListBand();
            this.treeListBand8 = new TreeListBand();
            this.treeListBand10 = new TreeListBand();
            this.treeListBand11 = new TreeListBand();
            this.treeListBand12 = new TreeListBand();
            this.treeListBand13 = new TreeListBand();
            this.treeListBand14 = new TreeListBand();
            this.treeListBand15 = new TreeListBand();
            this.treeListBand16 = new TreeListBand();
            this.treeListBand17 = new TreeListBand();
            this.sbm = new TreeListBand();
            this.smc = new TreeListBand();
            this.sdw = new TreeListBand();
            this.ssl = new TreeListBand();
            this.dj = new TreeListBand();
            this.shj = new TreeListBand();
            this.sgsx = new TreeListBand();
            this.slj = new TreeListBand();
            this.treeListBand18 = new TreeListBand();
            this.treeListBand22 = new TreeListBand();
            this.treeListBand23 = new TreeListBand();
            this.treeListBand24 = new TreeListBand();
            this.treeListBind2 = new TreeListBand();
            this.treeListBind3 = new TreeListBand();
            this.treeListBind4 = new TreeListBand();
            this.treeListBind5 = new TreeListBand();
            this.treeListBind14 = new TreeListBand();
            this.treeListBind8 = new TreeListBand();
            this.treeListBind13 = new TreeListBand();
            this.treeListBind9 = new TreeListBand();
            this.treeListBind10 = new TreeListBand();
            this.treeListBind12 = new TreeListBand();
            this.treeListBind15 = new TreeListBand();
            this.SuspendLayout();
            // 
            // 列宽带: BandGrid sets their widths from the rows' Column index
            // 
            this.treeListBand3.Name = "treeListBand3";
            this.treeListBand9.Name = "treeListBand9";
            this.treeListBand4.Name = "treeListBand4";
            this.treeListBand1.Name = "treeListBand1";
            this.treeListBand2.Name = "treeListBand2";
            this.treeListBand5.Name = "treeListBand5";
            this.treeListBand6.Name = "treeListBand6";
            this.treeListBand02.Name = "treeListBand02";
            this.treeListBand05.Name = "treeListBand05";
            this.treeListBand06.Name = "treeListBand06";
            this.treeListBand07.Name = "treeListBand07";
            this.treeListBand08.Name = "treeListBand08";
            this.treeListBand010.Name = "treeListBand010";
            this.treeListBand011.Name = "treeListBand011";
            this.treeListBand012.Name = "treeListBand012";
            this.treeListBand013.Name = "treeListBand013";
            this.treeListBand014.Name = "treeListBand014";
            this.treeListBand015.Name = "treeListBand015";
            this.treeListBand016.Name = "treeListBand016";
            this.treeListBand017.Name = "treeListBand017";
            this.bm.Name = "bm";
            this.mc.Name = "mc";
            this.dw.Name = "dw";
            this.sl.Name = "sl";
            this.hj.Name = "hj";
            this.gsx.Name = "gsx";
            this.lj.Name = "lj";
            this.treeListBand7.Name = "treeListBand7";
            this.treeListBand8.Name = "treeListBand8";
            this.treeListBand10.Name = "treeListBand10";
            this.treeListBand11.Name = "treeListBand11";
            this.treeListBand12.Name = "treeListBand12";
            this.treeListBand13.Name = "treeListBand13";
            this.treeListBand14.Name = "treeListBand14";
            this.treeListBand15.Name = "treeListBand15";
            this.treeListBand16.Name = "treeListBand16";
            this.treeListBand17.Name = "treeListBand17";
            this.sbm.Name = "sbm";
            this.smc.Name = "smc";
            this.sdw.Name = "sdw";
            this.ssl.Name = "ssl";
            this.dj.Name = "dj";
            this.shj.Name = "shj";
            this.sgsx.Name = "sgsx";
            this.slj.Name = "slj";
            this.treeListBand18.Name = "treeListBand18";
            this.treeListBand22.Name = "treeListBand22";
            this.treeListBand23.Name = "treeListBand23";
            this.treeListBand24.Name = "treeListBand24";
            this.treeListBind2.Name = "treeListBind2";
            this.treeListBind3.Name = "treeListBind3";
            this.treeListBind4.Name = "treeListBind4";
            this.treeListBind5.Name = "treeListBind5";
            this.treeListBind14.Name = "treeListBind14";
            this.treeListBind8.Name = "treeListBind8";
            this.treeListBind13.Name = "treeListBind13";
            this.treeListBind9.Name = "treeListBind9";
            this.treeListBind10.Name = "treeListBind10";
            this.treeListBind12.Name = "treeListBind12";
            this.treeListBind15.Name = "treeListBind15";
            // 
            // toolStrip1: 全部取消
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "全部取消";
            this.toolStripButton1.Click += new EventHandler(this.trbAll_Click);
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Text = "刷新";
            this.toolStripButton2.Click += delegate (object sender, EventArgs e) { this.RefreshData(); };
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripButton1, this.toolStripSeparator1, this.toolStripButton2 });
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStrip2: 显示方式 (trbGsx ... trbSwf: DetailsGSX 0-5; trbSl, trbRcl: DetailsLJSD 0-1)
            // 
            this.toolStrip2.Items.Add(new ToolStripControlHost(new CheckBox() { Name = "trbGsx", Text = "归属项", AutoSize = true, BackColor = Color.Transparent }) { Name = "host_trbGsx" });
            this.toolStrip2.Items.Add(new ToolStripControlHost(new CheckBox() { Name = "trbGcl", Text = "工程量", AutoSize = true, BackColor = Color.Transparent }) { Name = "host_trbGcl" });
            this.toolStrip2.Items.Add(new ToolStripControlHost(new CheckBox() { Name = "trbCll", Text = "材料量", AutoSize = true, BackColor = Color.Transparent }) { Name = "host_trbCll" });
            this.toolStrip2.Items.Add(new ToolStripControlHost(new CheckBox() { Name = "trbJxl", Text = "机械量", AutoSize = true, BackColor = Color.Transparent }) { Name = "host_trbJxl" });
            this.toolStrip2.Items.Add(new ToolStripControlHost(new CheckBox() { Name = "trbGlf", Text = "管理费", AutoSize = true, BackColor = Color.Transparent }) { Name = "host_trbGlf" });
            this.toolStrip2.Items.Add(new ToolStripControlHost(new CheckBox() { Name = "trbSwf", Text = "税费", AutoSize = true, BackColor = Color.Transparent }) { Name = "host_trbSwf" });
            this.toolStrip2.Items.Add(new ToolStripControlHost(new CheckBox() { Name = "trbSl", Text = "数量", AutoSize = true, BackColor = Color.Transparent }) { Name = "host_trbSl" });
            this.toolStrip2.Items.Add(new ToolStripControlHost(new CheckBox() { Name = "trbRcl", Text = "人材量", AutoSize = true, BackColor = Color.Transparent }) { Name = "host_trbRcl" });
            foreach (ToolStripControlHost host in this.toolStrip2.Items.OfType<ToolStripControlHost>())
            {
                ((CheckBox)host.Control).CheckedChanged += new EventHandler(this.tsrbFx_Click);
            }
            this.toolStrip2.Name = "toolStrip2";
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Right;
            this.label1.Name = "label1";
            this.listView1.Dock = DockStyle.Right;
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(0, 0);
            this.listView1.Visible = false;
            this.panel1.Controls.Add(this.toolStrip2);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(900, 52);
            // 
            // grdItems: 明细
            // 
            this.riLJSD.Name = "riLJSD";
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            this.repositoryItemPopupContainerEdit1.BeforePopup += new EventHandler(this.repositoryItemPopupContainerEdit1_BeforePopup);
            this.repositoryItemPopupContainerEdit2.Name = "repositoryItemPopupContainerEdit2";
            this.repositoryItemPopupContainerEdit2.BeforePopup += new EventHandler(this.repositoryItemPopupContainerEdit2_BeforePopup);
            this.repositoryItemPopupContainerEdit2.CloseUp += new CloseUpEventHandler(this.repositoryItemPopupContainerEdit2_CloseUp);
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.colBH.Caption = "编码";
            this.colBH.FieldName = "BH";
            this.colBH.Name = "colBH";
            this.colBH.Visible = true;
            this.colBH.VisibleIndex = 0;
            this.colMc.Caption = "名称";
            this.colMc.FieldName = "MC";
            this.colMc.Name = "colMc";
            this.colMc.Visible = true;
            this.colMc.VisibleIndex = 1;
            this.colDW.Caption = "单位";
            this.colDW.FieldName = "DW";
            this.colDW.Name = "colDW";
            this.colDW.Visible = true;
            this.colDW.VisibleIndex = 2;
            this.colGG.Caption = "规格";
            this.colGG.FieldName = "GG";
            this.colGG.Name = "colGG";
            this.colGG.Visible = true;
            this.colGG.VisibleIndex = 3;
            this.colGSX.Caption = "归属项";
            this.colGSX.FieldName = "GSX";
            this.colGSX.Name = "colGSX";
            this.colGSX.Visible = true;
            this.colGSX.VisibleIndex = 4;
            this.colSL.Caption = "数量";
            this.colSL.FieldName = "SL";
            this.colSL.Name = "colSL";
            this.colSL.Visible = true;
            this.colSL.VisibleIndex = 5;
            this.colDJ.Caption = "单价";
            this.colDJ.FieldName = "DJ";
            this.colDJ.Name = "colDJ";
            this.colDJ.Visible = true;
            this.colDJ.VisibleIndex = 6;
            this.colHJ.Caption = "合价";
            this.colHJ.FieldName = "HJ";
            this.colHJ.Name = "colHJ";
            this.colHJ.Visible = true;
            this.colHJ.VisibleIndex = 7;
            this.colLJSD.Caption = "累计设定";
            this.colLJSD.FieldName = "LJSD";
            this.colLJSD.Name = "colLJSD";
            this.colLJSD.Visible = true;
            this.colLJSD.VisibleIndex = 8;
            this.colXMTZ.Caption = "项目特征";
            this.colXMTZ.FieldName = "XMTZ";
            this.colXMTZ.Name = "colXMTZ";
            this.colXMTZ.Visible = true;
            this.colXMTZ.VisibleIndex = 9;
            this.colPath.Caption = "路径";
            this.colPath.FieldName = "Path";
            this.colPath.Name = "colPath";
            this.colPath.Visible = true;
            this.colPath.VisibleIndex = 10;
            this.colGSX.ColumnEdit = this.repositoryItemPopupContainerEdit1;
            this.colLJSD.ColumnEdit = this.riLJSD;
            this.colXMTZ.ColumnEdit = this.repositoryItemPopupContainerEdit2;
            this.colMc.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridView1.Columns.AddRange(new GridColumn[] { this.colBH, this.colMc, this.colDW, this.colGG, this.colGSX, this.colSL, this.colDJ, this.colHJ, this.colLJSD, this.colXMTZ, this.colPath });
            this.gridView1.GridControl = this.grdItems;
            this.gridView1.Name = "gridView1";
            this.gridView1.RowCellStyle += new RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.grdItems.MainView = this.gridView1;
            this.grdItems.Dock = DockStyle.Fill;
            this.grdItems.Name = "grdItems";
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl2.Name = "popupContainerControl2";
            this.treeView1.CheckBoxes = true;
            this.treeView1.Name = "treeView1";
            // 
            // XmGsForm
            // 
            this.ClientSize = new Size(900, 560);
            this.Controls.Add(this.grdItems);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.popupContainerControl1);
            this.Controls.Add(this.popupContainerControl2);
            this.Name = "XmGsForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "项目归属";
            this.ResumeLayout(false);
        }

        #region 自动生成的

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the container's components, then runs the base Form dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private IContainer components;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripSeparator toolStripSeparator1;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand9;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand1;
        private ListView listView1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand02;
        private TreeListBand treeListBand05;
        private TreeListBand treeListBand06;
        private TreeListBand treeListBand07;
        private TreeListBand treeListBand08;
        private TreeListBand treeListBand010;
        private TreeListBand treeListBand011;
        private TreeListBand treeListBand012;
        private TreeListBand treeListBand013;
        private TreeListBand treeListBand014;
        private TreeListBand treeListBand015;
        private TreeListBand treeListBand016;
        private TreeListBand treeListBand017;
        private TreeListBand bm;
        private TreeListBand mc;
        private TreeListBand dw;
        private TreeListBand sl;
        private TreeListBand hj;
        private TreeListBand gsx;
        private TreeListBand lj;
        private TreeListBand treeListBand7;
        private TreeListBand treeListBand8;
        private TreeListBand treeListBand10;
        private TreeListBand treeListBand11;
        private TreeListBand treeListBand12;
        private TreeListBand treeListBand13;
        private TreeListBand treeListBand14;
        private TreeListBand treeListBand15;
        private TreeListBand treeListBand16;
        private TreeListBand treeListBand17;
        private TreeListBand sbm;
        private TreeListBand smc;
        private TreeListBand sdw;
        private TreeListBand ssl;
        private TreeListBand dj;
        private TreeListBand shj;
        private TreeListBand sgsx;
        private TreeListBand slj;
        private TreeListBand treeListBand18;
        private Label label1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private TreeListBand treeListBand22;
        private TreeListBand treeListBand23;
        private TreeListBand treeListBand24;
        private TreeListBand treeListBind2;
        private TreeListBand treeListBind3;
        private TreeListBand treeListBind4;
        private TreeListBand treeListBind5;
        private TreeListBand treeListBind14;
        private TreeListBand treeListBind8;
        private TreeListBand treeListBind13;
        private TreeListBand treeListBind9;
        private TreeListBand treeListBind10;
        private TreeListBand treeListBind12;
        private TreeListBand treeListBind15;
        private ToolStrip toolStrip2;
        private GridControl grdItems;
        private GridView gridView1;
        private GridColumn colBH;
        private GridColumn colMc;
        private GridColumn colDW;
        private GridColumn colGG;
        private GridColumn colGSX;
        private GridColumn colSL;
        private GridColumn colDJ;
        private GridColumn colHJ;
        private GridColumn colLJSD;
        private RepositoryItemComboBox riLJSD;
        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private GridColumn colXMTZ;
        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit2;
        private GridColumn colPath;
    }
}
