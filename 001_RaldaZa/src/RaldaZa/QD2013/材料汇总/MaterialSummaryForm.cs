using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.材料汇总.Actions;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 材料汇总视图: the materials of the whole document, summarized (ClHzUtils.GetClhzList), in a
    /// tree bound through MaterialSummaryBandHelp. Its commands are the ClhzViewAction commands.
    /// </summary>
    public class MaterialSummaryForm : BaseDocumentExpansionView, IFuatileBaseForm
    {
        private readonly cxTreeList tlItems;
        private List<ClHzItem> _clHzList = new List<ClHzItem>();
        private readonly ContextMenuStrip cmsItems;

        public MaterialSummaryForm()
        {
            this.tlItems = new cxTreeList();
            this.tlItems.Name = "tlItems";
            this.tlItems.Dock = DockStyle.Fill;
            // The summary commands act on every selected row (CurrentNodes, SelectItems).
            this.tlItems.OptionsSelection.MultiSelect = true;
            // The summary item's columns as the material filter form (FormFilterMaterial) lists them;
            // its price is the summed lines' price (DJ, typed into its cell it is theirs), its amount quantity × price (HJ).
            this.tlItems.AddColumn("编码", "BH", 90, false);
            this.tlItems.AddColumn("名称", "MC", 140, false);
            this.tlItems.AddColumn("规格", "GG", 90, false);
            this.tlItems.AddColumn("单位", "DW", 45, false);
            this.tlItems.AddColumn("数量", "SL", 70, false);
            this.tlItems.AddColumn("单价", "DJ", 70, false, true);
            this.tlItems.AddColumn("合价", "HJ", 80, false);
            this.Controls.Add(this.tlItems);
            // The right-click menu: the summary commands, on the selected rows.
            this.cmsItems = new ContextMenuStrip { Name = "cmsItems" };
            this.cmsItems.Items.AddRange(new ToolStripItem[]
            {
                new ToolStripMenuItem("价格", null, CommandItems("材料汇总.", "市场价等于含税价", "更新含税价", "按增值税率计算", "基准价等于信息价", "基准价等于市场价",
                    "基准价等于控制价", "市场价等于控制价", "市场价等于信息价", "市场价调整", "计算税后单价", "市场价设置", "替换品牌价", "查询历史单价", "批量应用历史价格")),
                new ToolStripMenuItem("设置", null, CommandItems("材料汇总.", "设置主要材料", "设置评标用主要材料", "设置供应方式", "设置材料类别", "设置风险调差",
                    "设置风险承包幅度", "清空修改标记", "清空品牌名称", "清空特殊标识", "补充编码")),
                new ToolStripMenuItem("查找", null, CommandItems("材料汇总.", "材料过滤", "自定义查询", "查找", "批量选择", "过滤", "查询相关子目")),
            });
            this.cmsItems.Items.AddRange(CommandItems("材料汇总.", "合并材料", "删除", "批量替换材料", "批量替换编码", "成本分析", "机械一体化", "导出excel",
                "承包人提供的主要材料和设备清单"));
            this.tlItems.ContextMenuStrip = this.cmsItems;
            this.Text = "材料汇总";
            this.BandHelper = new MaterialSummaryBandHelp(this.tlItems, this);
            this.Data = new ClhzDataModel(this);
        }

        /// <summary>
        /// 视图的数据（工作区的 CurrentData）
        /// </summary>
        public ClhzDataModel Data { get; private set; }

        /// <summary>
        /// 材料树的绑定
        /// </summary>
        public MaterialSummaryBandHelp BandHelper { get; private set; }

        /// <summary>
        /// 材料树
        /// </summary>
        public cxTreeList OperatingTreeList
        {
            get { return this.tlItems; }
        }

        /// <summary>
        /// 显示的汇总材料, rebuilt by RefreshData
        /// </summary>
        public List<ClHzItem> ClHzList
        {
            get { return this._clHzList; }
            set { this._clHzList = value ?? new List<ClHzItem>(); }
        }

        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
            this.BandControls(this.cmsItems.Items);
            // The tree knows its workspace and band hook; the document knows this form as its
            // current element list form (the material summary commands reach it through them).
            this.tlItems.ActionDocument = workspace as DocumentWorkspace;
            this.tlItems.AfterSetValue = (element, fieldName) => this.BandHelper.DoAfterSeValue(element as Element, fieldName);
            if (workspace != null && workspace.Document != null)
                workspace.Document.CurrentFuatileBaseForm = this;
            if (workspace != null)
                workspace.CurrentData = this.Data;
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            if (documentWorkspace != null)
                documentWorkspace.TcExpansions.SelectedPageChanged += this.Workspace_SelectedPageChanged;
            this.RefreshData();
        }

        /// <summary>
        /// The page of this view was brought to the front: the project's materials are summed again,
        /// as the lines are now (the view is made once, when the project opens).
        /// </summary>
        private void Workspace_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (this.Workspace != null && this.Workspace.ActiveExpansionView == this)
                this.RefreshData();
        }

        /// <summary>
        /// 按函数过滤材料树：函数为假的汇总项隐藏（Visible 为假），显示其余的
        /// </summary>
        public void BandFilterData(cxTreeList treeList, DelegateElementListFilterFunc filter)
        {
            foreach (var item in this._clHzList)
                item.Visible = filter.IsVisible(item);
            this.BandHelper.Band(treeList, this._clHzList.Where(p => p.Visible).ToList());
        }

        /// <summary>
        /// 按当前的显示重新绑定材料树
        /// </summary>
        public void RefreshBands()
        {
            this.BandHelper.Band(this.tlItems, this._clHzList.Where(p => p.Visible).ToList());
        }

        /// <summary>
        /// 重新汇总工程的材料并显示; without a document the tree is emptied
        /// </summary>
        public override void RefreshData()
        {
            if (this.Workspace == null || this.Workspace.Document == null)
                this._clHzList = new List<ClHzItem>();
            else
                this._clHzList = ClHzUtils.GetClhzList(this.Workspace.Document);
            this.BandHelper.Band(this.tlItems, this._clHzList);
        }

        public override void RefreshView(bool isOnlyRepaint = false)
        {
            if (isOnlyRepaint)
                this.BandHelper.RepaintView();
            else
                this.RefreshData();
        }

        /// <summary> 材料树显示的汇总项 </summary>
        public IFuatileShowList ShowList
        {
            get { return new ClhzShowList(this); }
        }

        private class ClhzShowList : IFuatileShowList
        {
            private readonly MaterialSummaryForm _form;

            public ClhzShowList(MaterialSummaryForm form)
            {
                _form = form;
            }

            public void AllFixOwnerIds()
            {
                _form.RefreshBands();
            }
        }
    }

    /// <summary>
    /// 材料汇总 document view: each generated control is a new MaterialSummaryForm.
    /// </summary>
    public class MaterialSummaryExpansion : DocumentViewExpansion
    {
        public override Control GenerateControl()
        {
            return new MaterialSummaryForm();
        }

        public override string GetName()
        {
            return "材料汇总";
        }
    }

    public class MaterialSummaryExpansions : IExpansionFactory<IDocumentViewExpansion>
    {
        /// <summary>
        /// One shared instance, returned to every caller.
        /// </summary>
        private static readonly IDocumentViewExpansion[] expansions = new IDocumentViewExpansion[]
        {
            new MaterialSummaryExpansion()
        };

        public IDocumentViewExpansion[] GetExpansionInstances()
        {
            return expansions;
        }
    }
}
