/*
 * Binds a document's project overview to a tree view and a cxTreeList. All state sits in static
 * fields, so the document, controls and workspace from the latest binding call are what the other
 * methods use, and binding another form replaces them. BandGcgkCatalog builds the overview node
 * and stores the overview items in its Tag. BandGcgkInfo configures the list, whose value callback
 * reads those items back out of the node Tag into rows. GoTofocus needs _tl and OnBzlbChanged
 * needs _doc to have been set.
 */
using RaldaZa.QD2013.工程概况.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using RaldaZa.Framework;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.工程概况.Actions
{
    /// <summary>
    /// 项目概况窗体绑定帮助类
    /// </summary>
    public partial class ProjectOverviewBandHelper
    {
        private static Model.Document _doc;

        private static TreeView _tv;

        private static cxTreeList _tl;

        /// <summary>
        /// 当前工作空间
        /// </summary>
        public static IDocumentWorkspace Workspace;

        /// <summary>
        /// 绑定工程概况目录
        /// </summary>
        /// <param name="tv">目录控件</param>
        /// <param name="doc">文档</param>
        public static void BandGcgkCatalog(TreeView tv, Model.Document doc)
        {
            _doc = doc;
            _tv = tv;
            // Redraws of the tree are held off until EndUpdate below.
            tv.BeginUpdate();
            Workspace = _doc.Workspace;

            // The view must already hold a root node; its children are cleared and rebuilt under
            // Nodes[0], which throws on an empty view.
            var RootNode = tv.Nodes[0];
            RootNode.Nodes.Clear();
            var gcgkNode = RootNode.Nodes.Add(BillDocNode.NodeName__GCGK, Const.GCGK);
            var item = _doc.GetGcgkItems();
            // GetGcgkItems must yield an IEnumerable<GcgkItem>, otherwise the as cast gives null
            // and ToList throws ArgumentNullException.
            var gcgkItem = item as IEnumerable<GcgkItem>;
            // The Tag holds the items themselves, and DoGetNodeValueEvent later turns them into
            // rows.
            gcgkNode.Tag = gcgkItem;
            // The catalog is copied into a new list, so DealGcgkCatalog works on its own list
            // rather than the document's collection.
            var gcgkCatalogs = new List<GcgkCatalog>();
            gcgkCatalogs.AddRange(_doc.GcgkCatalog);
            DealGcgkCatalog(gcgkNode, gcgkCatalogs, gcgkItem.ToList());
            RootNode.ExpandAll();
            tv.EndUpdate();
        }
        /// <summary>
        /// 绑定工程概况信息
        /// </summary>
        /// <param name="tv">树状视图</param>
        /// <param name="tl">汇总表树列</param>
        /// <param name="doc">文件</param>
        public static void BandGcgkInfo(TreeView tv, cxTreeList tl, Model.Document doc)
        {
            _doc = doc;
            _tv = tv;
            _tl = tl;
            // Node values are supplied and accepted through these two callbacks.
            tl.GetNodeValue = DoGetNodeValueEvent;
            tl.SetNodeValue = DoSetNodeValueEvent;
            tl.IsCheckStyle = true;
            tl.OptionsBehavior.Editable = false;
            tl.OptionsBehavior.CacheValues = false;
            tl.OptionsCustomization.AllowBandMoving = false;
            tl.OptionsCustomization.AllowColumnMoving = false;
            tl.OptionsCustomization.AllowColumnResizing = false;
            tl.OptionsCustomization.AllowFilter = false;
            tl.OptionsCustomization.AllowSort = false;
            tl.OptionsCustomization.AllowQuickHideColumns = false;
            tl.OptionsView.ShowColumns = false;
            tl.OptionsView.GroupFooterShowMode = DevExpress.XtraTreeList.GroupFooterShowMode.VisibleIfExpanded;
            tl.OptionsView.ShowIndicator = false;
            tl.EndInit();

            // Every column ends up hidden, and with ShowColumns off no header is shown either.
            foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in tl.Columns)
            {
                col.Visible = false;
            }
        }
        /// <summary>
        /// 异步获取节点值事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">获取节点值事件参数</param>
        private static void DoGetNodeValueEvent(object sender, GetNodeValueEventArgs e)
        {
            // Clearing first means a node that fails the checks below leaves an empty table rather
            // than the previous node's rows.
            e.Columns.Rows.Clear();
            if (e == null || e.TreeListNode.OriginalNode == null || e.TreeListNode.OriginalNode.Tag == null || !(e.TreeListNode.OriginalNode.Tag is IEnumerable<GcgkItem>))
            {
                return;
            }

            if (e.Columns == null || e.Columns.Columns.Count < 1)
            {
                return;
            }

            // Adds one row per overview item, so two items give two rows; the table must have
            // columns with these names. IsChecked takes the item's hand-select flag, and Tag keeps
            // the item itself.
            IEnumerable<GcgkItem> datas = e.TreeListNode.OriginalNode.Tag as IEnumerable<GcgkItem>;
            foreach(var d in datas)
            {
                var newRow = e.Columns.Rows.NewRow();
                newRow["MC"] = d.MC;
                newRow["BL"] = d.BL;
                newRow["ZhiJSB"] = d.ZhiJSB;
                newRow["RL"] = d.RL;
                newRow["XL"] = d.XL;
                newRow["XSW"] = d.XSW;
                newRow["Unit"] = d.Unit;
                newRow["IsChecked"] = d.IsHandSelect;
                newRow["ID"] = d.ID;
                newRow["Tag"] = d;

                e.Columns.Rows.Add(newRow);
            }
        }
        /// <summary>
        /// 异步设置节点值事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">设置节点值事件参数</param>
        private static void DoSetNodeValueEvent(object sender, SetNodeValueEventArgs e)
        {
            // Goes on only when the node's Tag is a GcgkItem sequence and the table has at least
            // one row.
            if (e == null || e.Columns == null || e.TreeListNode == null || e.TreeListNode.OriginalNode == null || e.TreeListNode.OriginalNode.Tag == null || !(e.TreeListNode.OriginalNode.Tag is IEnumerable<GcgkItem>))
            {
                return;
            }

            if (e.Columns.Rows == null || e.Columns.Rows.Count < 1)
            {
                return;
            }
        }
        /// <summary>
        /// 经费类别
        /// </summary>
        private static void OnBzlbChanged(string oldBzlb, string newBzlb)
        {
            // Passes the old and new values along with the workspace of the last bound document,
            // so _doc must already be set.
            DocEvents.Intance.OnBzlbChanged(_doc.Workspace, oldBzlb, newBzlb);
        }
        /// <summary>
        /// 根据标例寻找工程概况树节点
        /// </summary>
        /// <param name="bl">标例</param>
        private static void GoTofocus(string bl)
        {
            // Focus is cleared first, so it stays null when no node matches.
            _tl.FocusedNode = null;
            _tl.BeginUpdate();
            // find is declared as null before it is assigned so the delegate can call itself on
            // child nodes.
            Action<TreeListNodes> find = null;
            var finded = false;
            find = delegate (TreeListNodes nodes)
            {
                // Once a match sets finded, every later call returns at once.
                if (finded)
                {
                    return;
                }
                foreach (TreeListNode node in nodes)
                {
                    if (node.Tag is GcgkCatalogItem && (node.Tag as GcgkCatalogItem).IsGcgkItem)
                    {
                        // BL is compared by its ToString() text, so a BL whose text is 3 matches
                        // "3" but not "03".
                        string val = (node.Tag as GcgkCatalogItem).BL.ToString();
                        if (val == bl)
                        {
                            _tl.FocusedNode = node;
                            _tl.MakeNodeVisible(node);
                            _tl.Select();
                            finded = true;
                            return;
                        }
                    }

                    // Children are searched after the node itself, so the walk goes parent before
                    // children, depth-first.
                    find(node.Nodes);
                }
            };

            find(_tl.Nodes);

            _tl.EndUpdate();
        }
    }
}
