/*
 * Shows a modal dialog for a workspace document's project overview: a catalog tree on the left,
 * built from the document's overview, party and item elements, and a grid on the right that lists
 * the Caption/Value children of the selected catalog element. ShowGcgkInfo creates the form,
 * stores the workspace and an optional callback, fills both views through DoRefresh and then shows
 * the form. Selecting a catalog node rebuilds the grid. Double-clicking a grid row either passes
 * that row's item to the callback or, with no callback, matches the row against snapshots of the
 * selected element and the document's items, applies caption-specific side effects and stores a
 * serialized snapshot back on the element. The form then hands a clone of the document to
 * Document.SaveDocumentEvent, and GkXm is the item tree these steps exchange and serialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.UIControl;
using TreeNode = System.Windows.Forms.TreeNode;
using RaldaZa.Framework.Extension;


namespace RaldaZa.QD2013.编制说明
{
    public partial class GkInfoFrm : Form
    {
        /// <summary>
        /// Must be set before DoRefresh or any row double-click, because both read its Document and
        /// the double-click path also reads its Config.
        /// </summary>
        public IDocumentWorkspace Workspace
        {
            get { return _Workspace; }
            set { _Workspace = value; }
        }

        private IDocumentWorkspace _Workspace;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView tvOverviewDirectory;
        private RaldaZa.UIControl.cxSplitter splitter1;
        private RaldaZa.UIControl.cxTreeList tvProjectInfos;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;

        /// <summary>
        /// The catalog must be built before BandGcgkInfo reads its selected node, and ExpandAll
        /// runs last so that all the newly added nodes show expanded.
        /// </summary>
        private void DoRefresh()
        {
            CalcDocument();

            BandGcgkCatalog(tvOverviewDirectory, _Workspace.Document);
            BandGcgkInfo();
            tvOverviewDirectory.ExpandAll();
        }

        public GkInfoFrm()
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// The callback is stored before DoRefresh, so every double-click already sees it, and
        /// ShowDialog blocks until the form closes. With a null callback, double-clicks run the
        /// local edit path instead.
        /// </summary>
        public static void ShowGcgkInfo(IDocumentWorkspace workspace, IWin32Window owner, Action<GkXm> invokeVarItemAction = null)
        {
            var frm = new GkInfoFrm();
            frm._doInvokeVarItem = invokeVarItemAction;
            frm.Workspace = workspace;
            frm.DoRefresh();
            frm.ShowDialog(owner);
        }

        private void CalcDocument()
        {
        }

        /// <summary>
        /// Returns true when any Xmbzxsdws_new entry has a Dwgcs item whose Name equals zyMc; an
        /// empty array or no match gives false.
        /// </summary>
        private static bool IsDwgcOfDocument(string zyMc , Document doc)
        {
            var zyXm =doc.Xmbzxsdws_new.LastOrDefault(g => g.Dwgcs.Any(c => c.Name == zyMc));
            if (zyXm != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the catalog tree without touching a TreeView. The 基本单位 and 专业类别 nodes and the two
        /// plain 基建科目 leaves carry no Tag, so selecting them leaves the grid empty.
        /// </summary>
        public TreeNode GetGcgkRootNode(Document doc)
        {
            // Declared null first so the lambda can call itself for each child element, mapping a
            // whole subtree with Caption as text, Name as key and the source element in Tag, which
            // later handlers read back.
            Func<XElement, TreeNode> fun = null;
            fun = x =>
            {
                TreeNode node = new TreeNode { Text = x.TryGetAttrValue("Caption"), Name = x.TryGetAttrValue("Name"), Tag = x };
                foreach (XElement child in x.Elements())
                {
                    node.Nodes.Add(fun(child));
                }
                return node;
            };
            TreeNode gcgkRootNode = new TreeNode
            {
                Text = "工程概况"
            };
            TreeNode jbdwTn = new TreeNode { Text = "基本单位", Name = "JBDW" };
            gcgkRootNode.Nodes.Add(jbdwTn);
            TreeNode zyLbTn = new TreeNode { Text = "专业类别", Name = "ZYLB" };
            gcgkRootNode.Nodes.Add(zyLbTn);
            // Only overview items whose Sfch equals one of the two feature indexes are turned into
            // nodes by fun; the others stay out of the tree.
            var fx1 = doc.GcgkItems.Where(g => g.Sfch == FeatureManager.Instance.Idx.GcgkItem_Sfch_All || g.Sfch == FeatureManager.Instance.Idx.GcgkItem_Sfch_Auditor).
                ConvertFun(fun).ToArray();
            // AddRange runs only when at least one item passed the filter.
            if (fx1.Length > 0)
            {
                gcgkRootNode.Nodes.AddRange(fx1);
            }

            // Each party node gets a plain 基建科目 child first, then one subtree per element of
            // JfItems or YfItems, in sequence order.
            TreeNode jfNode = new TreeNode { Text = "甲方", Name = "JF" };
            jfNode.Nodes.Add("基建科目");
            foreach (var node in doc.JfItems.Select(fun))
            {
                jfNode.Nodes.Add(node);
            }
            gcgkRootNode.Nodes.Add(jfNode);
            TreeNode yfNode = new TreeNode { Text = "乙方", Name = "YF" };
            yfNode.Nodes.Add("基建科目");
            foreach (var node in doc.YfItems.Select(fun))
            {
                yfNode.Nodes.Add(node);
            }
            gcgkRootNode.Nodes.Add(yfNode);
            return gcgkRootNode;
        }

        /// <summary>
        /// Called off the UI thread, it re-enters itself through Invoke, which blocks until the UI
        /// thread has run it. BeginUpdate and EndUpdate stop the tree from redrawing while it is
        /// cleared and refilled, and the tree's Tag keeps the document's overview element.
        /// </summary>
        public void BandGcgkCatalog(TreeView tv, Document doc)
        {
            if (tv.InvokeRequired)
            {
                tv.Invoke(new Action(() => BandGcgkCatalog(tv, doc)));
            }
            else
            {
                tv.BeginUpdate();
                tv.Nodes.Clear();
                tv.Tag = doc.Gcgk.XElement;
                var docRootNode = GetGcgkRootNode(doc);

                tv.Nodes.Add(docRootNode);
                tv.EndUpdate();
            }
        }

        /// <summary>
        /// Uses the same marshalling as BandGcgkCatalog. The grid is bound to whatever node the
        /// catalog has selected at that moment. Column 1, the 内容 column bound to Value, then gets
        /// width 80 and a 9pt 宋体 font.
        /// </summary>
        public void BandGcgkInfo()
        {
            if (tvProjectInfos.InvokeRequired)
            {
                tvProjectInfos.Invoke(new Action(BandGcgkInfo));
            }
            else
            {
                tvProjectInfos.Nodes.Clear();
                tvProjectInfos.DataSource = this.tvOverviewDirectory.SelectedNode;
                var c = tvProjectInfos.Columns[1];
                c.Width = 80;
                c.AppearanceCell.Font = new Font("宋体", 9F);
            }
        }

        /// <summary>
        /// A static sample overview, parsed once per type. Its sections JBDW, ZYLB, GK03 and GK04
        /// hold Variable elements with Caption and Value, and GK03 and GK04 also nest a 基建科目 group.
        /// Only GetGcgkInfo reads it.
        /// </summary>
        private static readonly System.Xml.Linq.XElement RootXElement = System.Xml.Linq.XElement.Parse(@"
<root caption='概况'>
    <JBDW caption='基本单位'>
        <Variable Caption='工程名称' Value='DOC975云溪花园南区一期'/>
        <Variable Caption='用途' Value='公建项目'/>
        <Variable Caption='建设（施工）地点' Value='青石市云溪街道长安路1号'/>
        <Variable Caption='建设（施工）性质' Value='建设'/>
        <Variable Caption='建筑类型' Value='民用建筑'/>
        <Variable Caption='审价性质' Value='竣工结算审价'/>
        <Variable Caption='审价范围' Value='除消防工程、按实结算养护及后期维护保修验收以后的工程，及双方另行约定不纳入此次审计的零星工程、其他配套工程'/>
        <Variable Caption='审计基准期' Value='2014年12月'/>
        <Variable Caption='核查基准日' Value='2016年9月10日'/>
    </JBDW>
    <ZYLB caption='专业类别'>
        <Variable Caption='单体数量1' Value='10栋'/>
        <Variable Caption='单体数量2' Value='31090.97平方米'/>
        <Variable Caption='总造价' Value='DOC10972人民币壹亿陆仟玖佰壹拾陆万叁仟零伍拾元整'/>
        <Variable Caption='单方造价' Value='DOC115449631.23/元/平方米'/>
        <Variable Caption='合计合同外部分工程造价' Value='DOC10971 元'/>
        <Variable Caption='经济指标' Value='DOC10974 元/平方米'/>
    </ZYLB>
    <GK03 caption='甲方'>
        <基建科目>
            <Variable Caption='土地' Value='20000.00万元'/>
            <Variable Caption='管理费' Value='1000.00万元'/>
            <Variable Caption='招标费' Value='20.00万元'/>
            <Variable Caption='可行性研究费' Value='30.00万元'/>
            <Variable Caption='勘察费' Value='30.00万元'/>
            <Variable Caption='设计费' Value='1000.00万元'/>
            <Variable Caption='施工图审查费' Value='35.00万元'/>
            <Variable Caption='建设监理费' Value='10.00万元'/>
            <Variable Caption='环评、验收费' Value='10.00万元'/>
            <Variable Caption='总承包管理费' Value='10.00万元'/>
            <Variable Caption='质量监督检测费' Value='5.00万元'/>
            <Variable Caption='市政配套费' Value='40.00万元'/>
            <Variable Caption='临时用电费' Value='1.00万元'/>
            <Variable Caption='服务费' Value='840.00万元'/>
            <Variable Caption='审价费' Value='9.00万元'/>
            <Variable Caption='预备费' Value='1000.00万元'/>
            <Variable Caption='其他款项' Value='1000.00万元'/>
        </基建科目>
        <Variable Caption='预算价' Value=''/>
        <Variable Caption='现结价' Value=''/>
        <Variable Caption='预算价合计' Value=''/>
        <Variable Caption='现结价合计' Value=''/>
        <Variable Caption='扣除企业费' Value='620.00万元'/>
        <Variable Caption='建设单位人工和材料控制价例合计金额' Value='DOC10973 10696399.40 元'/>
        <Variable Caption='建筑类别' Value='二类'/>
        <Variable Caption='计税方式' Value='简易征收'/>
        <Variable Caption='税率' Value='3'/>
        <Variable Caption='安全文明施工' Value='3'/>
        <Variable Caption='结算价调整与核对' Value='13'/>
    </GK03>
    <GK04 caption='乙方'>
        <基建科目>
            <Variable Caption='原合同价' Value='4080.00万元'/>
            <Variable Caption='结算价' Value='DOC09751 0.00万元'/>
            <Variable Caption='增减金额' Value='-4080.00万元'/>
            <Variable Caption='增减幅度' Value='-100%'/>
            <Variable Caption='增项' Value='合同价中未包括D栋工程、E栋工程、F栋工程、G栋工程、H栋工程图纸范围内其他工程'/>
            <Variable Caption='漏项' Value='合同价中未包括D栋工程、E栋工程、F栋工程、G栋工程、H栋工程图纸范围内其他工程'/>
        </基建科目>
    </GK04>
</root>
        ");

        /// <summary>
        /// Lists the items of a top-level section of RootXElement, not of the document. The Id is
        /// split on '/' with empty parts dropped. With exactly one segment, that segment must name
        /// a section under root, and each direct child that has a Value attribute becomes a ZyItem;
        /// a missing Name or GcgkRef is read as "". For example, "/JBDW/" gives the nine JBDW
        /// variables, and "GK03" gives its eleven direct variables but skips its 基建科目 group, which
        /// has no Value. Any other segment count returns an empty list.
        /// </summary>
        public System.Collections.Generic.List<ZyItem> GetGcgkInfo(GcgkCatalogItem gcgkCatalogItem, Document doc)
        {
            string[] filterIdList = gcgkCatalogItem.Id.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToArray();

            if (filterIdList.Length == 1)
            {
                var g = RootXElement.Element(filterIdList[0]).Elements().Where(item => item.Attributes().Any(c => c.Name == "Value")).Select(item => new ZyItem
                {
                    Caption = item.Attribute("Caption").Value,
                    CaptionMerge = item.Attribute("Caption").Value,
                    Value = item.Attribute("Value").Value,
                    Name = item.Attribute("Name") == null ? "" : item.Attribute("Name").Value,
                    GcgkRef = item.Attribute("GcgkRef") == null ? "" : item.Attribute("GcgkRef").Value
                }).ToList();
                return g;
            }
            return new List<ZyItem>();
        }

        /// <summary>
        /// The grid lists the items of the selected catalog node: the elements with a Value under its
        /// descendant named by the last segment of its Id. A node without an Id lists nothing.
        /// </summary>
        private void OnFocusedNodeChanged(TreeNode curNode)
        {
            // Nodes built by GetGcgkRootNode carry their source XElement in Tag. Plain nodes carry
            // none, so the cast gives null and the grid is cleared.
            var element = curNode.Tag as XElement;
            var items = new List<ZyItem>();
            if (element != null && element.Attribute("Id") != null)
            {
                // Only the last Id segment is used: for an Id such as "GK03/基建科目", the code
                // searches the element's descendants for the first one whose Name attribute is
                // "基建科目".
                string filterId = element.Attribute("Id").Value.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
                XElement subItem = element.Descendants().FirstOrDefault(x => x.TryGetAttrValue("Name") == filterId);
                if (subItem != null)
                {
                    // Only direct children with a Value attribute become rows, so a nested group
                    // without one is not listed.
                    items = subItem.Elements().Where(x => x.Attribute("Value") != null).Select(x => new ZyItem
                    {
                        Caption = x.TryGetAttrValue("Caption"),
                        Value = x.TryGetAttrValue("Value"),
                        Name = x.TryGetAttrValue("Name")
                    }).ToList();
                }
            }
            // Assigned in every case, so a node without Tag, Id or a matching descendant shows an
            // empty grid rather than the previous rows.
            tvProjectInfos.DataSource = items;
        }

        /// <summary>
        /// A null node is ignored; otherwise the grid is rebuilt from the newly selected catalog
        /// node, between two debug log lines.
        /// </summary>
        private void tvOverviewDirectory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                Log.DebugFormat("概况信息全量刷线开始");
                OnFocusedNodeChanged(e.Node);
                Log.DebugFormat("概况信息全量刷线完成");
            }
        }

        #region 格子编辑过程

        /// <summary>
        /// The handler supplied through ShowGcgkInfo. When it is set, a row double-click only hands
        /// it the row's item and skips every local edit step.
        /// </summary>
        private Action<GkXm> _doInvokeVarItem;

        /// <summary>
        /// Acts on the focused grid row under the selected catalog node. Both must exist, and the
        /// node must be one that carries an XElement with an Id attribute.
        /// </summary>
        private void tvProjectInfos_DoubleClick(object sender, EventArgs e)
        {
            var gkXm = GetCurrentGkXm();
            var gcgkRootNode = tvOverviewDirectory.SelectedNode;
            var gcgkRootElement = gcgkRootNode.Tag as XElement;
            #region rebuild getNewGcxm
            var filterIdList = gcgkRootElement.Attribute("Id").Value.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToArray();
            // Takes a snapshot of the selected element as a GkXm tree four levels deep: the
            // element, its children, grandchildren and great-grandchildren; anything deeper is not
            // copied. The snapshot is used only at the end, as the serialized value stored on the
            // element.
            var getNewGcxm = new Func<XElement, GkXm>(g =>
                new GkXm
                {
                    Mc = g.TryGetAttrValue("Name"),
                    Bl = g.TryGetAttrValue("Bl"),
                    Bz = g.TryGetAttrValue("Bz"),
                    Caption = g.TryGetAttrValue("Caption"),
                    Value = g.TryGetAttrValue("Value"),
                    GkXmList = g.Elements().Select(c => new GkXm
                    {
                        Mc = c.TryGetAttrValue("Name"),
                        Bl = c.TryGetAttrValue("Bl"),
                        Caption = c.TryGetAttrValue("Caption"),
                        Bz = c.TryGetAttrValue("Bz"),
                        Value = c.TryGetAttrValue("Value"),
                        GkXmList = c.Elements().Select(f => new GkXm
                        {
                            Mc = f.TryGetAttrValue("Name"),
                            Bl = f.TryGetAttrValue("Bl"),
                            Bz = f.TryGetAttrValue("Bz"),
                            Caption = f.TryGetAttrValue("Caption"),
                            Value = f.TryGetAttrValue("Value"),
                            GkXmList = f.Elements().Select(d => new GkXm
                            {
                                Mc = d.TryGetAttrValue("Name"),
                                Bl = d.TryGetAttrValue("Bl"),
                                Bz = d.TryGetAttrValue("Bz"),
                                Caption = d.TryGetAttrValue("Caption"),
                                Value = d.TryGetAttrValue("Value")
                            }).ToList()
                        }).ToList()
                    }).ToList()
                }
                );
            #endregion
            var invokeVarItemAction = this._doInvokeVarItem;
            if (invokeVarItemAction != null)
            {
                invokeVarItemAction(gkXm);
            }
            else
            {
                // A three-level snapshot of the selected element, used to find the group that
                // holds the edited row.
                GkXm gkxm = GetSelectedGkXm();
                // Chooses the group by the number of Id segments. "A" gives the snapshot itself
                // and "A/B" gives the child captioned B. "A/B/C" gives the child captioned B if
                // one exists, else the child captioned C; with four or more segments both tests
                // name the same segment. Any choice other than the snapshot goes through
                // GetGkXmFromCollection, which returns the document's own item of that caption.
                var gcxm = filterIdList.Length <= 2
                            ? (filterIdList.Length == 1
                                ? gkxm
                                : GetGkXmFromCollection(g => g.Caption == filterIdList[1], gkxm.GkXmList))
                            : (gkxm.GkXmList.Any(g => g.Caption == filterIdList[filterIdList.Length-2])
                                ? GetGkXmFromCollection(g => g.Caption == filterIdList[filterIdList.Length - 2], gkxm.GkXmList)
                                : GetGkXmFromCollection(g => g.Caption == filterIdList[2], gkxm.GkXmList));
                // Looks for the row first among the group's items by caption, then one level
                // further down inside each item's own list. GkXmList is null when the snapshot had
                // no children, which is why the null checks are needed.
                var gkxml = gcxm.GkXmList == null ? null : gcxm.GkXmList.FirstOrDefault(c => c.Caption == gkXm.Caption);
                if (gkxml == null && gcxm.GkXmList != null && gcxm.GkXmList.Any())
                {
                    gkxml = (from temp in gcxm.GkXmList where temp.GkXmList != null select temp.GkXmList.FirstOrDefault(m => (m.Caption == gkXm.Caption)) into filter where filter != null select filter).FirstOrDefault();
                }

                // On a match, the edited value is copied into the group's item and gkXm is rebound
                // to it, so later steps see that item's Mc, Bl and Bz together with the row's
                // value.
                if (gkxml != null)
                {
                    gkxml.Value = gkXm.Value;
                    gkXm = gkxml;

                }
                // Only 单体数量1 opens an extra dialog. It is modal, shares the workspace and is
                // placed 300 right and 150 down from this form's desktop position.
                switch (gkXm.Caption)
                {
                    case "单体数量1":
                        Num_F710A form = new Num_F710A();
                        form.Workspace = _Workspace;
                        form.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                        form.Location = new Point(this.DesktopLocation.X +300, this.DesktopLocation.Y + 150);
                        form.ShowDialog();
                        break;
                    default:
                       break;
                }

                Document doc = _Workspace.Document;
                string caption = gkXm.Caption;
                // The last Xmbzxsdws_new entry takes the value: 建筑面积 goes to its jzmj attribute
                // and 单体数量2 to dtsl, after which the workspace raises its file-changed event. With
                // no entries, or with any other caption, nothing is written here.
                XElement xmbzxs = doc.Xmbzxsdws_new.Length > 0 ? doc.Xmbzxsdws_new.Last().XElement : null;
                if (xmbzxs != null && (caption == "建筑面积" || caption == "单体数量2"))
                {
                    if (caption == "建筑面积")
                    {
                        xmbzxs.SetAttributeValue("jzmj", gkXm.Value);
                        Log.DebugFormat("更改-项目主体修改了建筑面积,，修改为：{0}",gkXm.Value);

                    }
                    else
                    {
                        xmbzxs.SetAttributeValue("dtsl", gkXm.Value);
                        Log.DebugFormat("更改-项目主体修改了单体数量,，修改为：{0}", gkXm.Value);

                    }
                    _Workspace.RaiseFileChangedEvent();
                }
                if (gkxml != null)
                {
                    gkxml.Value = gkXm.Value;
                }
                // Replaces the selected element's Value attribute with the XML text of its
                // four-level snapshot. A clone of the document is then serialized and passed, with
                // the configured JSFilePath, to Document.SaveDocumentEvent.
                gcgkRootElement.CreateOrSetAttribute("Value", getNewGcxm(gcgkRootElement).ToXElement().ToString());
               Document cloneDocument= _Workspace.Document.Clone();
                Document.SaveDocumentEvent(cloneDocument.XDocument.ToString(), _Workspace.Config.JSFilePath);
            }

        }
        #endregion

        /// <summary>
        /// Builds a three-level snapshot of the selected catalog element: the element, its children
        /// and its grandchildren. Only the top-level list is set to null when empty, and the
        /// double-click handler's null checks rely on that; deeper lists stay as empty lists.
        /// </summary>
        private GkXm GetSelectedGkXm()
        {
            var gcgkRootNode = tvOverviewDirectory.SelectedNode;
            var gcgkRootElement = gcgkRootNode.Tag as XElement;
            var filterIdList = gcgkRootElement.Attribute("Id").Value.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToArray();
            var getNewGcxm = new Func<XElement, GkXm>(g =>
            {
                var item = new GkXm()
                {
                    Mc = g.TryGetAttrValue("Name"),
                    Bl = g.TryGetAttrValue("Bl"),
                    Bz = g.TryGetAttrValue("Bz"),
                    Caption = g.TryGetAttrValue("Caption"),
                    Value = g.TryGetAttrValue("Value"),
                    GkXmList = g.Elements().Select(c => new GkXm
                    {
                        Mc = c.TryGetAttrValue("Name"),
                        Bl = c.TryGetAttrValue("Bl"),
                        Caption = c.TryGetAttrValue("Caption"),
                        Bz = c.TryGetAttrValue("Bz"),
                        Value = c.TryGetAttrValue("Value"),
                        GkXmList = c.Elements().Select(f => new GkXm
                        {
                            Mc = f.TryGetAttrValue("Name"),
                            Bl = f.TryGetAttrValue("Bl"),
                            Bz = f.TryGetAttrValue("Bz"),
                            Caption = f.TryGetAttrValue("Caption"),
                            Value = f.TryGetAttrValue("Value")
                        }).ToList()
                    }).ToList()
                };

                if (item.GkXmList.Count == 0)
                {
                    item.GkXmList = null;
                }
                return item;
            }
                );
            return getNewGcxm(gcgkRootElement);
        }

        /// <summary>
        /// Picks the first snapshot item matching func; LINQ First throws InvalidOperationException
        /// when none does. It then returns the GxglGcgkItems entry with the same caption, cast to
        /// GkXm, after replacing that entry's GkXmList with the snapshot item's list. The
        /// document's item is changed in place and its list now references the snapshot's objects.
        /// </summary>
        GkXm GetGkXmFromCollection(Func<GkXm, bool> func, List<GkXm> gkXmList)
        {
            GkXm newGcxm = gkXmList.First(func);
            var gkXm = (GkXm)_Workspace.Document.GxglGcgkItems.First(g => g.Caption == newGcxm.Caption);
            gkXm.GkXmList = newGcxm.GkXmList;
            return gkXm;

        }
        /// <summary>
        /// Builds a GkXm from the focused grid row. Column 0 (Caption), with spaces removed,
        /// becomes Caption, and column 1 (Value) becomes Value, or "" when the cell is null.
        /// </summary>
        private GkXm GetCurrentGkXm()
        {

            var gcgkRootNode = tvOverviewDirectory.SelectedNode;
            var gcgkRootElement = gcgkRootNode.Tag as XElement;

            int row = tvProjectInfos.FocusedNode.Id;
            // Get the specific cell's value.
            var value = tvProjectInfos.GetValue(tvProjectInfos.Columns[1],row);
            var name = "";
            try
            {
                // This read is only for the debug log; if it throws, "0" is logged instead.
                name= tvProjectInfos.GetValue(tvProjectInfos.Columns[0],row).ToString();
            }
            catch (Exception)
            {
                name = "0";
            }
           
            Log.DebugFormat("获取{0}这一行，值为{1}", name, value);
            var gkXm = new GkXm
            {
                Caption = tvProjectInfos.GetValue(tvProjectInfos.Columns[0], row).ToString().Replace(" ", ""),
                Value = value == null ? "" : value.ToString(),
            };

            // Finds the group holding the row, normally the first descendant whose Name equals the
            // last Id segment. When such a match exists and the Id has exactly three segments, the
            // middle segment is used instead, so "A/B/C" searches for Name "B".
            var filterIdList = gcgkRootElement.Attribute("Id").Value.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToArray();
            string filterId = filterIdList.Last();
            XElement subItem = gcgkRootElement.Descendants().FirstOrDefault(x => x.TryGetAttrValue("Name") == filterId);
            if (subItem != null && filterIdList.Length==3)
            {
               subItem = gcgkRootElement.Descendants().FirstOrDefault(x => x.TryGetAttrValue("Name") == filterIdList[filterIdList.Length - 2]);
            }
            // Only direct children of that group are searched. A caption match supplies Mc from
            // its Name attribute, plus Bl and Bz; without a match these stay null.
            XElement elementTemp = subItem.Elements().FirstOrDefault(x => x.TryGetAttrValue("Caption") == gkXm.Caption);
            if (elementTemp != null)
            {
                gkXm.Mc = elementTemp.TryGetAttrValue("Name");
                gkXm.Bl = elementTemp.TryGetAttrValue("Bl");
                gkXm.Bz = elementTemp.TryGetAttrValue("Bz");
            }
            return gkXm;
        }

        /// <summary>
        /// The shared logger from Program.Logger, used for the debug traces of selection and row
        /// reads.
        /// </summary>
        private static readonly log4net.ILog Log = Program.Logger;

        /// <summary>
        /// Designer-style layout. The panel adds the grid, then the splitter, then the tree, and
        /// WinForms docks from the last control added. The tree therefore sits at the left, 200
        /// wide, with the splitter next to it and the grid filling the rest. GetCurrentGkXm reads
        /// the grid columns by index, so the Caption, Value, Name order matters. The grid is not
        /// editable; edits go through the double-click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.tvOverviewDirectory = new System.Windows.Forms.TreeView();
            this.splitter1 = new RaldaZa.UIControl.cxSplitter();
            this.tvProjectInfos = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tvProjectInfos)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // tvOverviewDirectory
            this.tvOverviewDirectory.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvOverviewDirectory.HideSelection = false;
            this.tvOverviewDirectory.Name = "tvOverviewDirectory";
            this.tvOverviewDirectory.Width = 200;
            this.tvOverviewDirectory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvOverviewDirectory_AfterSelect);
            // splitter1
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitter1.Name = "splitter1";
            // treeListColumn1..3: 项目, 内容, 名称
            this.treeListColumn1.Caption = "项目";
            this.treeListColumn1.FieldName = "Caption";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 160;
            this.treeListColumn2.Caption = "内容";
            this.treeListColumn2.FieldName = "Value";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn3.Caption = "名称";
            this.treeListColumn3.FieldName = "Name";
            this.treeListColumn3.Name = "treeListColumn3";
            // tvProjectInfos
            this.tvProjectInfos.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.treeListColumn1, this.treeListColumn2, this.treeListColumn3 });
            this.tvProjectInfos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvProjectInfos.Name = "tvProjectInfos";
            this.tvProjectInfos.OptionsBehavior.Editable = false;
            this.tvProjectInfos.DoubleClick += new System.EventHandler(this.tvProjectInfos_DoubleClick);
            // panel1
            this.panel1.Controls.Add(this.tvProjectInfos);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.tvOverviewDirectory);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            // GkInfoFrm
            this.ClientSize = new System.Drawing.Size(620, 420);
            this.Controls.Add(this.panel1);
            this.Name = "GkInfoFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "工程概况";
            ((System.ComponentModel.ISupportInitialize)(this.tvProjectInfos)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
    /// <summary>
    /// A tree item made of Mc, Caption, Bl, Bz and Value strings plus an optional list of child
    /// items. The form builds it from catalog elements and grid rows, and ToXElement serializes it.
    /// </summary>
    public class GkXm
    {

        public string Mc
        {
            get;
            set;
        }

        public string Caption { get; set; }

        public string Bl
        {
            get;
            set;
        }
        public string Bz { get; set; }

        public string Value
        {
            get;
            set;
        }

        public List<GkXm> GkXmList { get; set; }

        /// <summary>
        /// Reads a public property by name through reflection. A name with no such property makes
        /// GetProperty return null, and the call then throws NullReferenceException.
        /// </summary>
        public object GetPropertyValue(string name)
        {
            return GetType().GetProperty(name).GetValue(this, null);
        }

        /// <summary>
        /// The item as XML: a GkXm element with its non-null values as attributes and its items as
        /// child elements.
        /// </summary>
        public XElement ToXElement()
        {
            var element = new XElement("GkXm");
            foreach (var name in new[] { "Mc", "Caption", "Bl", "Bz", "Value" })
            {
                // Properties are read by name in this fixed order and null ones are skipped, so an
                // item with only Caption "税率" and Value "3" becomes <GkXm Caption="税率" Value="3"
                // />.
                var value = GetPropertyValue(name);
                if (value != null) element.SetAttributeValue(name, value);
            }
            if (GkXmList != null)
            {
                // Children are serialized recursively into nested GkXm elements in list order; a
                // null or empty list adds nothing.
                element.Add(GkXmList.Select(g => g.ToXElement()));
            }
            return element;
        }
    }
}
