using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.CalculateDetail
{
    /// <summary>
    /// 分部分项/技术措施视图: the work items (XmItem) of the workspace's active catalog in a tree,
    /// their child items below them (a row open as its item's Expanded); the item views (IXmViewExpansion: 消耗量, 工作特征, ...) in tabs
    /// under the tree follow the focused item through DocumentWorkspace.OnActiveXmItemChanged.
    /// </summary>
    public class CalculateDetailView : BaseDocumentExpansionView
    {
        /// <summary>
        /// 项目树
        /// </summary>
        public cxTreeList tlItems;

        /// <summary>
        /// 项目视图的页签 (消耗量, 工作特征, ...)
        /// </summary>
        private readonly XtraTabControl _tcItemViews;

        private GcCatalog _catalog;

        private readonly ContextMenuStrip cmsItems;

        public CalculateDetailView(FbFxParam param)
        {
            this.Param = param;
            this.tlItems = new cxTreeList();
            this.tlItems.Name = "tlItems";
            this.tlItems.Dock = DockStyle.Fill;
            // Several rows are picked with CTRL/SHIFT for the commands on the selected rows (GetSelectedItems, CurFbFxBase).
            this.tlItems.OptionsSelection.MultiSelect = true;
            // 编号, 名称, 单位 and 工程量 take what the user types (tlItems_SetNodeValue).
            this.tlItems.AddColumn("编号", "BH", 100, false, true);
            this.tlItems.AddColumn("名称", "MC", 200, false, true);
            this.tlItems.AddColumn("单位", "DW", 60, false, true);
            this.tlItems.AddColumn("工程量", "SL", 80, false, true);
            this.tlItems.AddColumn("单价", "DJ", 80, false);
            this.tlItems.AddColumn("合价", "HJ", 90, false);
            this.tlItems.FocusedNodeChanged += this.tlItems_FocusedNodeChanged;
            this.tlItems.DoSetNodeValue = this.tlItems_SetNodeValue;
            // The right-click menu: rows added and deleted here, the commands of the page on the selected rows.
            this.cmsItems = new ContextMenuStrip();
            this.cmsItems.Name = "cmsItems";
            this.cmsItems.Items.AddRange(new ToolStripItem[]
            {
                new ToolStripMenuItem("增加清单", null, (sender, e) => this.AddItem(new XmItem(), false)) { Name = "tsmiAddBill" },
                new ToolStripMenuItem("增加定额", null, (sender, e) => { if (this.ActiveXmItem != null) this.AddItem(new XmItem { MC = string.Empty }, true); }) { Name = "tsmiAddRation" },
                new ToolStripMenuItem("删除", null, this.tsmiDelete_Click) { Name = "tsmiDelete" },
                new ToolStripSeparator(),
            });
            this.cmsItems.Items.Add(new ToolStripMenuItem("工程量", null, CommandItems("工程量.", "更新工程量", "名称同步修改", "强制修改清单综合单价", "更新控制价量价",
                "计算变量表", "组价过滤", "重置清单编码", "重置定额编码", "重套机械", "自动生成目录节点", "更新定额", "上传清单组价", "清单自定义分类",
                "自定义清单合并", "材料编码", "Excel导入")));
            this.cmsItems.Items.Add(new ToolStripMenuItem("换算", null, CommandItems("", "基本换算", "砼换算", "块换算", "插入换算", "超高换算", "工日换算",
                "肯定换算", "叠加换算", "自动换算")));
            this.cmsItems.Items.AddRange(CommandItems("工作特征.", "筛选清单"));
            this.cmsItems.Items.AddRange(CommandItems("工程.", "清单综合单价反算"));
            this.tlItems.ContextMenuStrip = this.cmsItems;
            this.tlItems.AfterExpand += this.tlItems_AfterExpandOrCollapse;
            this.tlItems.AfterCollapse += this.tlItems_AfterExpandOrCollapse;
            this._tcItemViews = new XtraTabControl();
            this._tcItemViews.Name = "tcItemViews";
            this._tcItemViews.Dock = DockStyle.Bottom;
            this._tcItemViews.Height = 220;
            this.Controls.Add(this.tlItems);
            this.Controls.Add(this._tcItemViews);
            // The page is found by this text in the workspace's page layout (TabpageLayoutDocumentWorkspace).
            this.Text = param.FbFxKind == FbFxKind.措施 ? "技术措施" : "分部分项";
        }

        /// <summary>
        /// 视图的参数
        /// </summary>
        public FbFxParam Param { get; private set; }

        /// <summary>
        /// 显示其项目的类别: the workspace's active catalog when the data was last shown
        /// </summary>
        public GcCatalog Catalog
        {
            get { return this._catalog; }
        }

        /// <summary>
        /// 光标所在的项目, null when no item row is focused
        /// </summary>
        public XmItem ActiveXmItem
        {
            get { return this.tlItems.GetTagByNode<XmItem>(this.tlItems.FocusedNode); }
        }

        /// <summary>
        /// Shows the active catalog's items from now on, with the item views of the program below them.
        /// </summary>
        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
            if (this.Param.WorkSpace == null)
                this.Param.WorkSpace = workspace;
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            if (documentWorkspace != null)
            {
                documentWorkspace.ActiveCatalogChanged += this.Workspace_ActiveCatalogChanged;
                documentWorkspace.TcExpansions.SelectedPageChanged += this.Workspace_SelectedPageChanged;
                documentWorkspace.InvokeDataChanged += this.Workspace_InvokeDataChanged;
            }
            this.BandControls(this.cmsItems.Items);
            foreach (IXmViewExpansion expansion in DocumentViewExpansions.GetXmViewExpansions())
            {
                Control view = expansion.GenerateControl();
                if (view == null)
                    continue;
                this._tcItemViews.TabPages.Add(ExpansionsBandHelper<XtraTabPage, XtraTabControl, IXmViewExpansion>.NewPage(view, workspace));
            }
            this.RefreshData();
        }

        private void Workspace_ActiveCatalogChanged(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        /// <summary>
        /// The page of this view was brought to the front: the items are shown as they are now (a step done or undone
        /// while another page was in front refreshed only that page), its focused item the active item.
        /// </summary>
        private void Workspace_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (this.Workspace != null && this.Workspace.ActiveExpansionView == this)
                this.RefreshData();
        }

        /// <summary>
        /// 重新显示活动类别的项目: the tree is emptied when there is no active catalog; the focused
        /// item stays focused while it is shown
        /// </summary>
        public override void RefreshData()
        {
            XmItem focused = this.ActiveXmItem;
            DocumentWorkspace documentWorkspace = this.Workspace as DocumentWorkspace;
            this._catalog = documentWorkspace == null ? null : documentWorkspace.ActiveCatalog;
            // The item pages hear of the focused item once, after it is focused again, not of the rows in between.
            this.tlItems.FocusedNodeChanged -= this.tlItems_FocusedNodeChanged;
            this.tlItems.BeginUpdate();
            try
            {
                this.tlItems.Nodes.Clear();
                if (this._catalog != null)
                {
                    foreach (XmItem item in this._catalog.XmItems.Where(this.IsShown))
                        this.AddNode(item, null);
                }
            }
            finally
            {
                this.tlItems.EndUpdate();
            }
            if (focused != null)
                this.tlItems.FocusedNode = this.tlItems.FindNodeByTag(focused);
            // The cursor starts on the first row, as on a tree filled without an update block.
            if (this.tlItems.FocusedNode == null && this.tlItems.Nodes.Count > 0)
                this.tlItems.FocusedNode = this.tlItems.Nodes[0];
            this.tlItems.FocusedNodeChanged += this.tlItems_FocusedNodeChanged;
            this.OnActiveXmItemChanged();
        }

        /// <summary>
        /// 刷新视图 (the workspace's RefreshView, after an undo or a save): the items are shown again,
        /// or only repainted.
        /// </summary>
        public override void RefreshView(bool isOnlyRepaint = false)
        {
            if (isOnlyRepaint)
                this.tlItems.Refresh();
            else
                this.RefreshData();
        }

        /// <summary>
        /// Goes to the element (工程.向后导航/向前导航, an undone step): the row of its item (the element itself
        /// when it is one) is focused, when this view shows it.
        /// </summary>
        public override void GoTofocus(Element element)
        {
            TreeListNode node = element == null ? null : this.tlItems.FindNodeByTag(element.GetXmItem(null));
            if (node != null)
                this.tlItems.FocusedNode = node;
        }

        /// <summary>
        /// A top-level item belongs to the 技术措施 page when it is a measure item, else to the 分部分项 page.
        /// </summary>
        private bool IsShown(XmItem item)
        {
            // A list can hold an empty place (a catalog copied with its lists); it shows no row, nor does a deleted item.
            if (item == null || item.Deleted)
                return false;
            bool isMeasure = item.XmType == XmElementType.ConstructXm || item.XmType == XmElementType.ConstructHj;
            // Under a filter (工作特征.筛选清单) only the items whose features hold the filter's are shown.
            return isMeasure == (this.Param.FbFxKind == FbFxKind.措施) && (this._catalog == null || this._catalog.XmItems.IsShownBySh(item));
        }

        private void AddNode(XmItem item, TreeListNode parent)
        {
            TreeListNode node = this.tlItems.AppendNode(item, parent, item);
            if (item.XmItems == null)
                return;
            // Under a filter an item shows the children the filter left it (XmItem.FilteredChildren).
            foreach (XmItem child in (item.FilteredChildren ?? item.XmItems.ToList()).Where(child => child != null && !child.Deleted))
                this.AddNode(child, node);
            node.Expanded = item.Expanded;
        }

        /// <summary>
        /// An item's row was opened or closed (by the user, or by focusing a row inside it): the item keeps that
        /// state (Element.Expanded, which the file keeps) for the next fill.
        /// </summary>
        private void tlItems_AfterExpandOrCollapse(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            XmItem item = this.tlItems.GetTagByNode<XmItem>(e.Node);
            if (item != null)
                item.Expanded = e.Node.Expanded;
        }

        private void tlItems_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            this.OnActiveXmItemChanged();
        }

        /// <summary>
        /// Tells the workspace (and so the item views) which item is focused now, while this view is
        /// the shown page: the 分部分项 and 技术措施 pages share the workspace's one active item.
        /// </summary>
        private void OnActiveXmItemChanged()
        {
            DocumentWorkspace documentWorkspace = this.Workspace as DocumentWorkspace;
            if (documentWorkspace != null && documentWorkspace.ActiveExpansionView == this)
                documentWorkspace.OnActiveXmItemChanged(this.ActiveXmItem);
        }

        /// <summary>
        /// A bill called from 清单导航 goes to the end of the active catalog as a bill item.
        /// A ration called from a navigation pane (定额导航) goes into the shown bill page as a ration item: under the
        /// focused top-level item (a bill), beside a focused item under another (a ration), or at the end of the
        /// active catalog when no row is focused; it is one step of the history and is focused. A ration 定额复用 reuses comes
        /// whole (its lines and quantity, whose calculation gives its price).
        /// </summary>
        private void Workspace_InvokeDataChanged(object sender, RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj> e)
        {
            DocumentWorkspace documentWorkspace = this.Workspace as DocumentWorkspace;
            RationData data = e == null || e.Arg == null ? null : e.Arg.Data as RationData;
            ListingData listing = e == null || e.Arg == null ? null : e.Arg.Data as ListingData;
            // 定额复用 hands on a whole copy of the ration it reuses.
            XmItem copy = e == null || e.Arg == null ? null : e.Arg.Data as XmItem;
            if ((data == null && listing == null && copy == null) || documentWorkspace == null || documentWorkspace.ActiveExpansionView != this || this._catalog == null)
                return;
            if (listing != null)
                // A bill called from 清单导航 goes to the end of the active catalog.
                this.AddItem(new XmItem { BH = listing.ItemCode, MC = listing.ItemName, DW = listing.Unit }, false);
            else
                this.AddItem(copy ?? this.NewRation(data), true);
        }

        /// <summary>
        /// A ration of the library's: its code, name and unit, its composition (labour, materials, machines) its lines.
        /// </summary>
        private XmItem NewRation(RationData data)
        {
            XmItem ration = new XmItem { BH = data.RationBh, MC = data.RationMc, DW = data.RationUnit };
            foreach (IMaterialData part in data.Materials)
                ration.HLItems.Add(new HLItem { BH = part.BH, MC = part.MC, GG = part.GG, DW = part.DW, LB = part.LB, SL = part.SL, DJ = part.DJ });
            return ration;
        }

        /// <summary>
        /// Puts the item into the shown catalog as one step of the history and focuses it. A bill goes to the end of the
        /// catalog's items (a catalog holding none takes the page's kind: 分部分项 or 技术措施; one holding items of the
        /// other page's kind takes none); a ration goes under the focused top-level item (a bill), beside a focused item
        /// under another (a ration), or at the end of the catalog when no row is focused.
        /// </summary>
        private void AddItem(XmItem item, bool asRation)
        {
            if (this._catalog == null)
                return;
            XmList list = this._catalog.XmItems;
            XmItem focused = this.ActiveXmItem;
            // A top-level row is a bill (the ration goes under it); a row under another is a ration (it goes beside it).
            XmItem owner = !asRation || focused == null ? null : this.tlItems.GetTagByNode<XmItem>(this.tlItems.FocusedNode.ParentNode) ?? focused;
            if (owner != null)
                list = owner.XmItems;
            else if ((list.XmType == XmElementType.ConstructXm || list.XmType == XmElementType.ConstructHj) != (this.Param.FbFxKind == FbFxKind.措施))
            {
                if (list.Any(p => p != null && !p.Deleted))
                    return;
                list.XmType = this.Param.FbFxKind == FbFxKind.措施 ? XmElementType.ConstructXm : XmElementType.None;
            }
            list.Add(item);
            this.PerformElementAdd(item);
            this.RefreshData();
            this.tlItems.FocusedNode = this.tlItems.FindNodeByTag(item);
        }

        /// <summary>
        /// 删除: the selected rows' items (the focused one when none is selected) are deleted as one step of the history.
        /// </summary>
        private void tsmiDelete_Click(object sender, EventArgs e)
        {
            var items = this.GetSelectedItems();
            if (items.Count == 0 && this.ActiveXmItem != null)
                items.Add(this.ActiveXmItem);
            if (this.PerformElementDelete(items.Cast<Element>()))
                this.RefreshData();
        }

        /// <summary>
        /// A value typed into 编号, 名称, 单位 or 工程量 goes into the row's item as one step of the history.
        /// </summary>
        private void tlItems_SetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            XmItem item = e.Node.Tag as XmItem;
            System.Reflection.PropertyInfo property = item == null ? null : typeof(XmItem).GetProperty(e.FieldName);
            if (property == null)
                return;
            object value = Convert.ChangeType(e.Value, property.PropertyType, System.Globalization.CultureInfo.InvariantCulture);
            this.PerformElementChange(item, x => property.SetValue(x, value, null));
        }

        protected override void Dispose(bool disposing)
        {
            DocumentWorkspace documentWorkspace = this.Workspace as DocumentWorkspace;
            if (disposing && documentWorkspace != null)
            {
                documentWorkspace.ActiveCatalogChanged -= this.Workspace_ActiveCatalogChanged;
                documentWorkspace.TcExpansions.SelectedPageChanged -= this.Workspace_SelectedPageChanged;
                documentWorkspace.InvokeDataChanged -= this.Workspace_InvokeDataChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 清单表格（项目树）
        /// </summary>
        public cxTreeList QdGridView
        {
            get { return this.tlItems; }
        }

        /// <summary>
        /// 在后台建立目录（分部）节点：建在视图所示类别的项目表中，按所选的行
        /// </summary>
        public System.ComponentModel.BackgroundWorker backgroundWorker1
        {
            get
            {
                if (_backgroundWorker1 == null)
                {
                    _backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
                    _backgroundWorker1.DoWork += (sender, e) =>
                    {
                        if (this.Catalog != null)
                            this.Invoke((Action)(() => RaldaZa.QD2013.工程量.PierceGridViewHelper.CreateCatalog(this.Catalog.XmItems, this.tlItems, null)));
                    };
                    _backgroundWorker1.RunWorkerCompleted += (sender, e) => this.RefreshData();
                }
                return _backgroundWorker1;
            }
        }

        private System.ComponentModel.BackgroundWorker _backgroundWorker1;

        /// <summary>
        /// The conversion commands the workspace hands on to this page (HsBaseAction): 基本换算 opens the batch
        /// conversion dialog (DeBatchHsForm) on the selected rations; 砼换算/块换算 replace the rations' concrete or block
        /// line by a material picked (SelectMaterialFrm), 插入换算 adds one; 超高换算, 工日换算 and 肯定换算 take quantity
        /// factors from the batch dialog; 叠加换算 adds the other selected rations' lines to the first; 自动换算 opens the
        /// automatic conversion form (AutoHsForm) on the selected rations.
        /// </summary>
        public override bool PerformExpansionViewAction(string actionName, System.Collections.Generic.Dictionary<string, object> dirObjects)
        {
            if (actionName == "基本换算")
                return this.BatchConvert();
            if (actionName == "砼换算")
                return this.ReplaceLineConvert(actionName, HsType.TonHs, line => line.MC != null && (line.MC.Contains("砼") || line.MC.Contains("混凝土")));
            if (actionName == "块换算")
                return this.ReplaceLineConvert(actionName, HsType.ReplaceHl, line => line.MC != null && (line.MC.Contains("砖") || line.MC.Contains("块")));
            if (actionName == "插入换算")
                return this.InsertLineConvert();
            if (actionName == "超高换算")
                return this.FactorConvert(actionName, HsType.CgHs, opr => new[] { Tuple.Create("人", "人工数量", (double)opr.RGSLXS), Tuple.Create("机", "机械数量", (double)opr.JXRGSLXS) });
            if (actionName == "工日换算")
                return this.GroupConvert();
            if (actionName == "肯定换算")
                return this.FactorConvert(actionName, HsType.KdHs, opr => new[] { Tuple.Create("人", "人工数量", (double)opr.RGSLXS), Tuple.Create("材", "材料数量", (double)opr.QTXPCLFLXS),
                    Tuple.Create("机", "机械数量", (double)opr.JXRGSLXS), Tuple.Create("主", "主材数量", (double)opr.ZCSLXS), Tuple.Create("设", "设备数量", (double)opr.SBSLXS) });
            if (actionName == "叠加换算")
                return this.StackConvert();
            if (actionName == "自动换算")
                return this.AutoConvert();
            return base.PerformExpansionViewAction(actionName, dirObjects);
        }

        /// <summary>
        /// 基本换算: the dialog lists the selected rations and the rations of the selected bills (the focused row when
        /// no row is selected), all ticked; on OK the ticked rations' lines take the factors typed
        /// (DeBatchHsForm.GetKhsOpr), as one step of the history.
        /// </summary>
        private bool BatchConvert()
        {
            FbFxBase fbfx = this.Workspace == null ? null : this.Workspace.CurFbFxBase;
            if (fbfx == null)
                return false;
            var rationsShown = SelectedRations(fbfx);
            if (rationsShown.Count == 0)
                return false;
            var asked = this.AskFactors(rationsShown, null);
            if (asked == null)
                return false;
            return this.PerformAction(ws => this.ConvertRations(ws, asked.Item1, asked.Item2), false);
        }

        /// <summary>
        /// A line's category for the conversions: the first character of its LB (人, 机, 主, 设, ...), 材 when it has none.
        /// </summary>
        private static string LineKind(HLItem line)
        {
            return string.IsNullOrEmpty(line.LB) ? "材" : line.LB.Substring(0, 1);
        }

        /// <summary>
        /// The batch dialog (captioned when a caption is given) on the rations shown: the rations ticked and the factors
        /// typed; null when it is cancelled, nothing is ticked or a factor is refused.
        /// </summary>
        private Tuple<System.Collections.Generic.List<XmItem>, KhsOpr> AskFactors(System.Collections.Generic.List<XmItem> rationsShown, string caption)
        {
            using (var form = new RaldaZa.QD2013.HsUI.DeBatchHsForm { WorkSpace = this.Workspace })
            {
                form.Init();
                if (caption != null)
                    form.Text = caption;
                form.BindRations(rationsShown);
                if (form.ShowDialog(this) != DialogResult.OK)
                    return null;
                var rations = form.RationList.ToList();
                KhsOpr opr = form.GetKhsOpr(rations);
                return opr == null || rations.Count == 0 ? null : Tuple.Create(rations, opr);
            }
        }

        /// <summary>
        /// Each line of the rations takes its category's quantity factor (人工 RGSLXS, 材料 QTXPCLFLXS, 机械 JXRGSLXS,
        /// 主材 ZCSLXS, 设备 SBSLXS) and unit-price factor (RGDJZJS, QTXPCLDJZJS, JXDJZJS, ZCDJZJS, SBDJZJS; 0 leaves the
        /// price); each ration gets a 基本换算 log naming the factors and is calculated again. Undo puts the lines and
        /// logs back.
        /// </summary>
        private IHistoryMemento ConvertRations(IDocumentWorkspace workspace, System.Collections.Generic.List<XmItem> rations, KhsOpr opr)
        {
            string text = ConversionText(opr);
            return ConvertRationLines(workspace, rations, HsType.JbHs, ration =>
            {
                foreach (HLItem line in ration.HLItems)
                {
                    string kind = LineKind(line);
                    double sl = kind == "人" ? opr.RGSLXS : kind == "机" ? opr.JXRGSLXS : kind == "主" ? opr.ZCSLXS : kind == "设" ? opr.SBSLXS : opr.QTXPCLFLXS;
                    double dj = kind == "人" ? opr.RGDJZJS : kind == "机" ? opr.JXDJZJS : kind == "主" ? opr.ZCDJZJS : kind == "设" ? opr.SBDJZJS : opr.QTXPCLDJZJS;
                    // The dialog's factors come as single-precision numbers: 1.1 is taken as 1.1, not 1.10000002384.
                    line.SL = line.SL * RaldaZa.QD2013.HsUI.NumUti.Round(sl, 6);
                    if (dj != 0)
                        line.DJ = line.DJ * RaldaZa.QD2013.HsUI.NumUti.Round(dj, 6);
                }
                return text;
            });
        }

        /// <summary>
        /// The log's text: each factor that changes something, as 人工数量×1.1 人工单价×1.2 ...
        /// </summary>
        private static string ConversionText(KhsOpr opr)
        {
            var parts = new System.Collections.Generic.List<string>();
            Action<string, double, double> add = (name, value, none) =>
            {
                if (value != none)
                    parts.Add(name + "×" + RaldaZa.QD2013.HsUI.NumUti.Round(value, 6));
            };
            add("人工数量", opr.RGSLXS, 1);
            add("材料数量", opr.QTXPCLFLXS, 1);
            add("机械数量", opr.JXRGSLXS, 1);
            add("主材数量", opr.ZCSLXS, 1);
            add("设备数量", opr.SBSLXS, 1);
            add("人工单价", opr.RGDJZJS, 0);
            add("材料单价", opr.QTXPCLDJZJS, 0);
            add("机械单价", opr.JXDJZJS, 0);
            add("主材单价", opr.ZCDJZJS, 0);
            add("设备单价", opr.SBDJZJS, 0);
            return "基本换算 " + string.Join(" ", parts);
        }

        /// <summary>
        /// 所选行的项目（次序为树的次序）
        /// </summary>
        public System.Collections.Generic.List<XmItem> GetSelectedItems()
        {
            return this.tlItems.AllNodes().Where(node => this.tlItems.Selection.Contains(node)).Select(node => node.Tag as XmItem).Where(item => item != null).ToList();
        }

        /// <summary>
        /// The rations a conversion works on: the selected rations and the rations of the selected bills, in that order.
        /// </summary>
        private static System.Collections.Generic.List<XmItem> SelectedRations(FbFxBase fbfx)
        {
            return fbfx.FxGclList.Concat(fbfx.FxGljList.Where(bill => bill.XmItems != null).SelectMany(bill => bill.XmItems.Where(ration => ration != null))).Distinct().ToList();
        }

        private System.Collections.Generic.List<XmItem> SelectedRations()
        {
            FbFxBase fbfx = this.Workspace == null ? null : this.Workspace.CurFbFxBase;
            return fbfx == null ? new System.Collections.Generic.List<XmItem>() : SelectedRations(fbfx);
        }

        /// <summary>
        /// 砼换算/块换算: the selected rations' lines that match (concrete, block) take the material picked in the material
        /// dialog (code, name, unit, price); their quantity stays.
        /// </summary>
        private bool ReplaceLineConvert(string actionName, HsType hsType, Func<HLItem, bool> match)
        {
            var rations = this.SelectedRations().Where(ration => ration.HLItems.Any(match)).ToList();
            if (rations.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("所选定额中没有可换算的材料", actionName);
                return false;
            }
            IMaterialData material = PickMaterial(actionName);
            if (material == null)
                return false;
            return this.PerformAction(ws => this.ConvertRationLines(ws, rations, hsType, ration =>
            {
                var names = new System.Collections.Generic.List<string>();
                foreach (HLItem line in ration.HLItems.Where(match).ToList())
                {
                    names.Add(line.MC + "→" + material.MC);
                    line.BH = material.BH;
                    line.MC = material.MC;
                    line.DW = material.DW;
                    line.DJ = material.DJ;
                }
                return actionName + " " + string.Join(" ", names);
            }), false);
        }

        /// <summary>
        /// 插入换算: each selected ration gets a line of the material picked, one unit of it per unit of the ration.
        /// </summary>
        private bool InsertLineConvert()
        {
            var rations = this.SelectedRations();
            if (rations.Count == 0)
                return false;
            IMaterialData material = PickMaterial("插入换算");
            if (material == null)
                return false;
            var xxj = material as RaldaZa.QD2013.QDCommon.XXJMaterial;
            string lb = xxj == null || string.IsNullOrEmpty(xxj.LB) ? ClUtils.ClClLb : xxj.LB;
            return this.PerformAction(ws => this.ConvertRationLines(ws, rations, HsType.CrHs, ration =>
            {
                ration.HLItems.Add(new HLItem { BH = material.BH, MC = material.MC, DW = material.DW, LB = lb, SL = 1, DJ = material.DJ });
                return "插入换算 " + material.MC;
            }), false);
        }

        /// <summary>
        /// The material dialog the consumption page uses, to pick one material; null when cancelled or none picked.
        /// </summary>
        private IMaterialData PickMaterial(string actionName)
        {
            using (var form = new RaldaZa.QD2013.Consumption.Forms.SelectMaterialFrm())
            {
                form.Text = actionName;
                form.SetSelectType = RaldaZa.QD2013.Consumption.Forms.SelectMaterialFrm.SelectMaterialFrmXhlType.XHL;
                form.CanSelectMaterial = true;
                if (form.ShowDialog(this) != DialogResult.OK)
                    return null;
                return form.SelectMaterial;
            }
        }

        /// <summary>
        /// 超高换算, 工日换算, 肯定换算: the batch dialog lists the selected rations; on OK the ticked rations' lines of the
        /// categories given (first letter of LB, 材 when none) take that category's quantity factor typed.
        /// </summary>
        private bool FactorConvert(string actionName, HsType hsType, Func<KhsOpr, Tuple<string, string, double>[]> factorsOf)
        {
            var rationsShown = this.SelectedRations();
            if (rationsShown.Count == 0)
                return false;
            var asked = this.AskFactors(rationsShown, actionName);
            if (asked == null)
                return false;
            var rations = asked.Item1;
            var factors = factorsOf(asked.Item2).Where(f => RaldaZa.QD2013.HsUI.NumUti.Round(f.Item3, 6) != 1).ToList();
            if (factors.Count == 0)
                return false;
            string text = actionName + " " + string.Join(" ", factors.Select(f => f.Item2 + "×" + RaldaZa.QD2013.HsUI.NumUti.Round(f.Item3, 6)));
            return this.PerformAction(ws => this.ConvertRationLines(ws, rations, hsType, ration =>
            {
                foreach (HLItem line in ration.HLItems)
                {
                    string kind = LineKind(line);
                    var factor = factors.FirstOrDefault(f => f.Item1 == kind);
                    if (factor != null)
                        line.SL = line.SL * RaldaZa.QD2013.HsUI.NumUti.Round(factor.Item3, 6);
                }
                return text;
            }), false);
        }

        /// <summary>
        /// 工日换算: the group conversion dialog (GrHsForm) on the selected bill items (the bills of the selected
        /// rations), with the conversion groups configured (CgHs.xml beside the program), else the dialog's own
        /// 换算功能组; each run of the dialog on a bill is one step of the history (ConvertRationLines).
        /// </summary>
        private bool GroupConvert()
        {
            FbFxBase fbfx = this.Workspace == null ? null : this.Workspace.CurFbFxBase;
            if (fbfx == null)
                return false;
            var bills = fbfx.FxGljList.Concat(fbfx.FxGclList.Select(ration => ration.ParentXm).Where(bill => bill != null)).Distinct().ToList();
            if (bills.Count == 0)
                return false;
            var groups = RaldaZa.QD2013.QDBusiness.CghsUtils.HsHelper.HsGroups.Where(group => !group.CNotDisplay).ToList();
            if (groups.Count == 0)
                groups.Add(new RaldaZa.QD2013.QDBusiness.CgHsGroup { Name = "换算功能组", CGUID = "UserHLGGUID" });
            RaldaZa.QD2013.QDBusiness.CgHsGroup.RunConversion = (rations, hsType, change) => this.PerformAction(ws => this.ConvertRationLines(ws, rations, hsType, change), false);
            try
            {
                using (var form = new RaldaZa.QD2013.HsUI.GrHsForm())
                {
                    form.Init(this.Workspace, bills, groups, null);
                    form.ShowDialog(this);
                }
            }
            finally
            {
                RaldaZa.QD2013.QDBusiness.CgHsGroup.RunConversion = null;
            }
            return true;
        }

        /// <summary>
        /// 叠加换算: the first selected ration takes the lines of the other selected rations, a line of a code it holds
        /// adding to that line's quantity, another added as a copy.
        /// </summary>
        private bool StackConvert()
        {
            var rations = this.SelectedRations();
            if (rations.Count < 2)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择要叠加的两条以上定额, 第一条为被叠加的定额", "叠加换算");
                return false;
            }
            XmItem target = rations[0];
            var sources = rations.Skip(1).ToList();
            return this.PerformAction(ws => this.ConvertRationLines(ws, new System.Collections.Generic.List<XmItem> { target }, HsType.DeDj, ration =>
            {
                foreach (HLItem line in sources.SelectMany(source => source.HLItems).ToList())
                {
                    HLItem same = ration.HLItems.FirstOrDefault(own => own.BH == line.BH);
                    if (same != null)
                        same.SL += line.SL;
                    else
                        ration.HLItems.Add(new HLItem { BH = line.BH, MC = line.MC, DW = line.DW, LB = line.LB, SL = line.SL, DJ = line.DJ });
                }
                return "叠加换算 +" + string.Join(" +", sources.Select(source => source.BH));
            }), false);
        }

        /// <summary>
        /// 自动换算: the automatic conversion form (AutoHsForm) on the selected rations (the rations of the selected bills),
        /// each an element whose rows are its lines, checked by the rules beside the program (Plugins\Sett-auto\
        /// xmmatch.xml); on OK the conversions the check found are taken on the rations' lines as one step of the history.
        /// </summary>
        private bool AutoConvert()
        {
            var rations = this.SelectedRations();
            if (rations.Count == 0)
                return false;
            string folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            var elements = rations.Select(ration => new RaldaZa.QD2013.QdViewShare.AutoHsElement
            {
                Element = ration,
                Expend = ration.ParentXm,
                OfficeDocument = new RaldaZa.QD2013.QdViewShare.AutoHsOfficeDocument { Path = folder },
                CrHsItems = ration.HLItems.Select((line, index) => new RaldaZa.QD2013.QdViewShare.AutoHsCrHsItem(line, index)).ToList()
            }).ToList();
            RaldaZa.QD2013.QdViewShare.AutoHsProviderFactory.WordSpace = this.Workspace;
            RaldaZa.QD2013.QdViewShare.AutoHsProviderFactory.MainForm = this.FindForm();
            RaldaZa.QD2013.QdViewShare.AutoHsHelper.AutoHsElements = elements;
            RaldaZa.QD2013.QdViewShare.AutoHsHelper.RunConversion = (list, hsType, change) => this.PerformAction(ws => this.ConvertRationLines(ws, list, hsType, change), false);
            try
            {
                RaldaZa.QD2013.QdViewShare.AutoHsHelper.Init(this.Workspace);
                using (var form = new RaldaZa.QD2013.QdViewShare.AutoHsForm { WorkSpace = this.Workspace })
                {
                    form.AutoHsElements = elements;
                    form.Init(0);
                    form.ShowDialog(this);
                }
            }
            finally
            {
                RaldaZa.QD2013.QdViewShare.AutoHsHelper.RunConversion = null;
            }
            return true;
        }

        /// <summary>
        /// One step of the history for a conversion: change alters a ration's lines and gives its log's text; each ration
        /// gets a log of the kind and is calculated again. Undo puts the lines (the list and their values) and logs back.
        /// </summary>
        private IHistoryMemento ConvertRationLines(IDocumentWorkspace workspace, System.Collections.Generic.List<XmItem> rations, HsType hsType, Func<XmItem, string> change)
        {
            var lists = rations.Select(ration => Tuple.Create(ration, ration.HLItems.ToList())).ToList();
            var values = rations.SelectMany(ration => ration.HLItems).Select(line => new { Line = line, line.BH, line.MC, line.DW, line.SL, line.DJ }).ToList();
            var logs = new System.Collections.Generic.List<Tuple<XmItem, DePubHsLog>>();
            Action calc = () =>
            {
                DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
                if (documentWorkspace != null)
                    rations.ForEach(ration => documentWorkspace.CalcElement(ration));
                this.RefreshData();
            };
            return new Memento(workspace, () =>
            {
                foreach (var list in lists)
                {
                    list.Item1.HLItems.Clear();
                    list.Item2.ForEach(line => list.Item1.HLItems.Add(line));
                }
                foreach (var value in values)
                {
                    value.Line.BH = value.BH;
                    value.Line.MC = value.MC;
                    value.Line.DW = value.DW;
                    value.Line.SL = value.SL;
                    value.Line.DJ = value.DJ;
                }
                foreach (var log in logs)
                    log.Item1.DeHs.DePubHsLogs.Remove(log.Item2);
                calc();
            }, () =>
            {
                foreach (XmItem ration in rations)
                {
                    string text = change(ration);
                    if (ration.DeHs == null)
                        ration.DeHs = new DeHs(ration);
                    if (ration.DeHs.DePubHsLogs == null)
                        ration.DeHs.DePubHsLogs = new ElementList<DePubHsLog>();
                    logs.Add(Tuple.Create(ration, ration.DeHs.NewHsLog(hsType, text)));
                }
                calc();
            });
        }
    }
}
