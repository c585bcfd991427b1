using System.Windows.Forms;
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

        public ConsumeCompositionsFrm()
        {
            this.gridViewEngineeringConsumption = new cxTreeList();
            this.gridViewEngineeringConsumption.Name = "gridViewEngineeringConsumption";
            this.gridViewEngineeringConsumption.Dock = DockStyle.Fill;
            this.Controls.Add(this.gridViewEngineeringConsumption);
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
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            if (documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged += this.Workspace_ActiveXmItemChanged;
        }

        private void Workspace_ActiveXmItemChanged(object sender, EventArgs<XmItem> e)
        {
            this.XmItem = e.Arg;
        }

        /// <summary>
        /// 重新显示当前项目的工料机组成; with no active item the tree is emptied
        /// </summary>
        public override void RefreshData()
        {
            if (this.HLList == null)
                this.gridViewEngineeringConsumption.Nodes.Clear();
            else
                this.BandHelper.Band(this.gridViewEngineeringConsumption, this.HLList);
        }

        /// <summary>
        /// 刷新工料机界面树
        /// </summary>
        public void CheckTreeList()
        {
            this.gridViewEngineeringConsumption.RefreshDataSource();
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
