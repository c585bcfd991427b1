using System;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.DataCenter.DataCache;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.消耗量.Actions;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.Consumption.Forms
{
    /// <summary>
    /// 消耗量视图: the consumption composition (工料机, HLItems) of the work item that is active in
    /// the document workspace, in a tree bound through XhlBandHelper. Its commands are the
    /// XhlViewAction commands.
    /// </summary>
    public class ConsumeCompositionsFrm : BaseDocumentExpansionView
    {
        /// <summary>
        /// 工料机组成树
        /// </summary>
        public cxTreeList gridViewEngineeringConsumption;

        private XmItem _xmItem;

        private readonly ContextMenuStrip cmsLines;

        public ConsumeCompositionsFrm()
        {
            this.gridViewEngineeringConsumption = new cxTreeList();
            this.gridViewEngineeringConsumption.Name = "gridViewEngineeringConsumption";
            this.gridViewEngineeringConsumption.Dock = DockStyle.Fill;
            // 批量删除 and the 清空 commands act on every selected line.
            this.gridViewEngineeringConsumption.OptionsSelection.MultiSelect = true;
            // The columns a designer half would make (no file holds one), as the bill view's; 数量, 单价 and 类别 take what the
            // user types, which the band helper puts into the line (XhlBandHelper.SetNodeValueExtand).
            this.gridViewEngineeringConsumption.AddColumn("编号", "BH", 100, false);
            this.gridViewEngineeringConsumption.AddColumn("类别", "LB", 50, false, true);
            this.gridViewEngineeringConsumption.AddColumn("名称", "MC", 200, false);
            this.gridViewEngineeringConsumption.AddColumn("规格", "GG", 100, false);
            this.gridViewEngineeringConsumption.AddColumn("单位", "DW", 60, false);
            this.gridViewEngineeringConsumption.AddColumn("数量", "SL", 80, false, true);
            this.gridViewEngineeringConsumption.AddColumn("单价", "DJ", 80, false, true);
            this.Controls.Add(this.gridViewEngineeringConsumption);
            // The right-click menu: the consumption commands, on the selected (focused) lines.
            this.cmsLines = new ContextMenuStrip { Name = "cmsLines" };
            this.cmsLines.Items.AddRange(CommandItems("消耗量.", "增加", "插入", "添加项目工料机", "替换", "替换项目工料机", "调用补充库", "品牌价", "复制", "粘贴",
                "删除", "批量删除", "批量替换", "查找材料", "删除商品砼组成", "更新商砼价格", "清空主材数量", "清空主材单价", "清单控制价反算数量", "Excel导入",
                "保存到补充材料库"));
            this.gridViewEngineeringConsumption.ContextMenuStrip = this.cmsLines;
            this.Text = "消耗量";
            this.BandHelper = new XhlBandHelper(this.gridViewEngineeringConsumption, this);
        }

        /// <summary>
        /// 消耗量界面的表格: the same tree as gridViewEngineeringConsumption
        /// </summary>
        public cxTreeList gridEngineeringConsumption
        {
            get { return this.gridViewEngineeringConsumption; }
        }

        /// <summary>
        /// 工料机树的绑定
        /// </summary>
        public XhlBandHelper BandHelper { get; private set; }

        /// <summary>
        /// 显示的工料机组成: the active item's HLItems, null while no item is active
        /// </summary>
        public HLList HLList
        {
            get { return this._xmItem == null ? null : this._xmItem.HLItems; }
        }

        /// <summary>
        /// 显示其消耗量的项目
        /// </summary>
        public XmItem XmItem
        {
            get { return this._xmItem; }
            set
            {
                this._xmItem = value;
                this.RefreshData();
            }
        }

        /// <summary>
        /// Follows the workspace's active work item from now on.
        /// </summary>
        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
            this.BandControls(this.cmsLines.Items);
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            if (documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged += this.Workspace_ActiveXmItemChanged;
        }

        private void Workspace_ActiveXmItemChanged(object sender, EventArgs<XmItem> e)
        {
            this.XmItem = e.Arg;
        }

        /// <summary>
        /// 重新显示当前项目的工料机组成; with no active item the tree is emptied; the focused line stays
        /// focused while it is shown (Band's lastIdent)
        /// </summary>
        public override void RefreshData()
        {
            Element focused = this.gridViewEngineeringConsumption.GetFocusedRow() as Element;
            if (this.HLList == null)
                this.gridViewEngineeringConsumption.Nodes.Clear();
            else
                this.BandHelper.Band(this.gridViewEngineeringConsumption, this.HLList, focused == null ? 0L : focused.Ident);
        }

        /// <summary>
        /// 刷新工料机界面树
        /// </summary>
        public void CheckTreeList()
        {
            this.RefreshData();
        }

        /// <summary>
        /// 按编号取材料及其价格的服务(信息价库)
        /// </summary>
        public IJjDataCache HardPriceService
        {
            get { return new XxjDataCache(); }
        }

        /// <summary>
        /// 视图的类别数据: 活动类别与工料机的筛选
        /// </summary>
        public ConsumeCatalogData Data_Catalog
        {
            get { return new ConsumeCatalogData(this); }
        }

        /// <summary>
        /// 单价推到列表中其后编号相同的工料机
        /// </summary>
        public void SyncDjToNext(HLItem hl)
        {
            if (this.HLList == null)
                return;
            int index = this.HLList.IndexOf(hl);
            if (index < 0)
                return;
            foreach (HLItem next in this.HLList.Skip(index + 1).Where(p => p.BH == hl.BH).ToList())
                next.DJ = hl.DJ;
        }

        /// <summary>
        /// 文档标为已修改
        /// </summary>
        public void SetFlag()
        {
            if (this.Workspace != null && this.Workspace.Document != null)
                this.Workspace.Document.IsModified = true;
        }

        /// <summary>
        /// 记下工作区有待保存的改动; 没有工作区时返回真(不重算)
        /// </summary>
        public bool SetMemento()
        {
            DocumentWorkspace documentWorkspace = this.Workspace as DocumentWorkspace;
            if (documentWorkspace == null)
                return true;
            documentWorkspace.History.IsDirty = true;
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            DocumentWorkspace documentWorkspace = this.Workspace as DocumentWorkspace;
            if (disposing && documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged -= this.Workspace_ActiveXmItemChanged;
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// 消耗量视图的类别数据
    /// </summary>
    public class ConsumeCatalogData
    {
        private readonly ConsumeCompositionsFrm view;

        public ConsumeCatalogData(ConsumeCompositionsFrm view)
        {
            this.view = view;
        }

        /// <summary>
        /// 所显示项目的类别, 没有项目时为空
        /// </summary>
        public GcCatalog ActiveCatalog
        {
            get { return this.view.XmItem == null ? null : this.view.XmItem.Catalog; }
        }

        /// <summary>
        /// 只显示符合 filter 的工料机; filter 为空时显示全部
        /// </summary>
        public void DoFilterAction(Func<HLItem, bool> filter)
        {
            if (filter == null || this.view.HLList == null)
                this.view.RefreshData();
            else
                this.view.BandHelper.Band(this.view.gridViewEngineeringConsumption, this.view.HLList.Where(filter).ToList());
        }
    }

    /// <summary>
    /// 消耗量 work-item view: each generated control is a new ConsumeCompositionsFrm.
    /// </summary>
    public class ConsumeCompositionsExpansion : XmViewExpansion
    {
        public override Control GenerateControl()
        {
            return new ConsumeCompositionsFrm();
        }

        public override string GetName()
        {
            return "消耗量";
        }
    }

    public class ConsumeCompositionsExpansions : IExpansionFactory<IXmViewExpansion>
    {
        /// <summary>
        /// One shared instance, returned to every caller.
        /// </summary>
        private static readonly IXmViewExpansion[] expansions = new IXmViewExpansion[]
        {
            new ConsumeCompositionsExpansion()
        };

        public IXmViewExpansion[] GetExpansionInstances()
        {
            return expansions;
        }
    }
}
