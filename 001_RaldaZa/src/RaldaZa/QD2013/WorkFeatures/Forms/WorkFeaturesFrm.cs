using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工作特征;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.WorkFeatures.Forms
{
    /// <summary>
    /// 工作特征视图: the work features (XmTzItems) of the work item that is active in the document
    /// workspace. Its commands are the WorkFeaturesViewAction commands.
    /// </summary>
    public class WorkFeaturesFrm : BaseDocumentExpansionView
    {
        private readonly WorkfeaturesTreelst _treeList;
        private XmItem _xmItem;
        private readonly ContextMenuStrip cmsFeatures;

        public WorkFeaturesFrm()
        {
            this._treeList = new WorkfeaturesTreelst();
            this._treeList.Name = "tlWorkFeatures";
            this._treeList.Dock = DockStyle.Fill;
            // 批量替换 (and 清单特征.显示规则) act on every selected feature.
            this._treeList.OptionsSelection.MultiSelect = true;
            // Only a feature's row takes what is typed (the branch, item and the page's 待分配工作特征 rows hold no feature).
            this._treeList.GetIsReadOnly = (sender, e) => e.Value = e.Node.Tag is XmTzItem && e.Node.Tag != this._treeList.ToBeAllocated;
            this._treeList.DoSetNodeValue = this.TreeList_SetNodeValue;
            this.Controls.Add(this._treeList);
            // The right-click menu: the work-feature commands, on the selected (focused) features.
            this.cmsFeatures = new ContextMenuStrip { Name = "cmsFeatures" };
            this.cmsFeatures.Items.AddRange(CommandItems("工作特征.", "增加", "插入", "删除", "上移", "下移", "复制", "复制全部", "粘贴", "覆盖粘贴", "批量替换",
                "批量追加", "右移", "全部右移", "显示设置"));
            this.cmsFeatures.Items.AddRange(CommandItems("清单特征.", "显示规则"));
            this._treeList.ContextMenuStrip = this.cmsFeatures;
            this.Text = "工作特征";
        }

        /// <summary>
        /// 工作特征树
        /// </summary>
        public cxTreeList TreeList
        {
            get { return this._treeList; }
        }

        /// <summary>
        /// 显示其工作特征的项目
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
        /// 分支的节点, null when the branch is not shown
        /// </summary>
        public TreeListNode GetTreeListBranchNode(WorkfeaturesTreelst.TreeBranch branch)
        {
            return this._treeList.GetBranchNode(branch);
        }

        /// <summary>
        /// 节点所在的特征分支节点（Tag 为 TzKey 的节点：节点自己或它最近的上级），没有时为空
        /// </summary>
        public TreeListNode GetCurXmTzNode(TreeListNode node)
        {
            while (node != null && !(node.Tag is TzKey))
                node = node.ParentNode;
            return node;
        }

        /// <summary>
        /// 节点所属项目（XMBH 单元格）的特征列表，没有时为空
        /// </summary>
        public GcKeyValueList<XmTzItem> GetTzxx(TreeListNode node)
        {
            return node == null ? null : XmKeyValueOperation.GetTzxx(node.GetValue(WorkfeaturesTreelst.CoulmsValue.XMBH.ToString()) as XmItem);
        }

        /// <summary>
        /// Follows the workspace's active work item from now on.
        /// </summary>
        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
            this.BandControls(this.cmsFeatures.Items);
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            if (documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged += this.Workspace_ActiveXmItemChanged;
        }

        private void Workspace_ActiveXmItemChanged(object sender, EventArgs<XmItem> e)
        {
            this.XmItem = e.Arg;
        }

        /// <summary>
        /// A name or value typed into a feature's row goes into the feature (the item's XmTzs) as one step of the history.
        /// </summary>
        private void TreeList_SetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            XmTzItem feature = e.Node.Tag as XmTzItem;
            if (feature == null || (e.FieldName != "MC" && e.FieldName != "Value"))
                return;
            string text = Convert.ToString(e.Value);
            this.PerformElementChange(feature, f =>
            {
                if (e.FieldName == "MC")
                    f.MC = text;
                else
                    f.Value = text;
            });
        }

        public override void RefreshData()
        {
            this._treeList.ShowXmItem(this._xmItem);
        }

        protected override void Dispose(bool disposing)
        {
            DocumentWorkspace documentWorkspace = this.Workspace as DocumentWorkspace;
            if (disposing && documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged -= this.Workspace_ActiveXmItemChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// 复制的特征行（工作特征.复制/复制全部 记下，覆盖粘贴 读取）；没有复制时为空
        /// </summary>
        public TreeListNode CopyNode { get; set; }

        /// <summary>
        /// 当前（焦点）节点
        /// </summary>
        public TreeListNode CurrentNode
        {
            get { return this._treeList.FocusedNode; }
        }

        /// <summary>
        /// 视图所在的工程工作区
        /// </summary>
        public IDocumentWorkspace GetCurrentTempWorkSpace()
        {
            return this.Workspace;
        }

        /// <summary>
        /// 视图所在的程序工作区
        /// </summary>
        public MainWorkSpace GetCurrentWorkSpace()
        {
            return new MainWorkSpace(this.Workspace);
        }

        /// <summary>
        /// 视图所在的程序工作区（同 GetCurrentWorkSpace()）
        /// </summary>
        public MainWorkSpace MainWorkSpace
        {
            get { return this.GetCurrentWorkSpace(); }
        }
    }

    /// <summary>
    /// 工作特征 work-item view: each generated control is a new WorkFeaturesFrm.
    /// </summary>
    public class WorkFeaturesExpansion : XmViewExpansion
    {
        public override Control GenerateControl()
        {
            return new WorkFeaturesFrm();
        }

        public override string GetName()
        {
            return "工作特征";
        }
    }

    /// <summary>
    /// Offers the 工作特征 item view to the bill view (the program's 工作特征Expansions lists five item views that exist nowhere).
    /// </summary>
    public class WorkFeaturesExpansions : IExpansionFactory<IXmViewExpansion>
    {
        private static readonly IXmViewExpansion[] expansions = new IXmViewExpansion[] { new WorkFeaturesExpansion() };

        public IXmViewExpansion[] GetExpansionInstances()
        {
            return expansions;
        }
    }
}
