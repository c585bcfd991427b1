using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.BaseNavigation;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.QDCommon;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.清单定额导航.Base;
using RaldaZa.QdParametric;
using System.Linq;

namespace RaldaZa.QD2013.清单定额导航.新清单指引
{
    public class 新清单指引 : XmViewExpansion
    {
        public override string GetName()
        {
            return "新清单指引";
        }
        public override Control GenerateControl()
        {
            NavigationBar bar = new NavigationBar();
            bar.AddPageGroup(4, "新清单指引", new NewQdzyForm());
            return bar;
        }





    }
    /// <summary>
    /// New bill guidance panel. Its view is a manual quota control keyed "NewQdzyForm".
    /// </summary>
    public class NewQdzyForm : BaseGclNavigationForm
    {
        private IBaseDataNavigation _nav;
        #region 窗体设计器默认构造函数
        public NewQdzyForm()
        {
            InitializeComponent();
        }
        #endregion
        /// <summary>
        /// Follows the workspace's active bill item from now on.
        /// </summary>
        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            if (documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged += this.Workspace_ActiveXmItemChanged;
        }

        private void Workspace_ActiveXmItemChanged(object sender, RaldaZa.Framework.Core.EventArgs<XmItem> e)
        {
            ChangeQdx(e.Arg);
        }

        /// <summary>
        /// The rations applied (the used component's, or each work content's chosen ration for 应用)
        /// are called into the bill view, which puts a called ration under the active bill item.
        /// </summary>
        private void qdParamControl1_ComponentsApplied(object sender, ComponentsAppliedEventArgs e)
        {
            if (_manager == null || _manager.CurrentQdPair == null || this.Workspace == null)
                return;
            var rations = string.IsNullOrEmpty(e.Qd_Id)
                ? qdParamControl1.Items.Select(x => x.DesRation)
                : _manager.CurrentQdPair.Components.Where(x => x.Id.ToString() == e.Qd_Id).Select(x => x.Ration);
            foreach (Ration ration in rations.Where(x => x != null).ToList())
                this.Workspace.InvokeData(new InvokeDataObj { Kind = InvokeDataActionKind.Add, Data = new RationData { RationBh = ration.BH, RationMc = ration.MC, RationUnit = ration.DW } });
        }

        protected override IBaseDataNavigation GenerateNavigationView()
        {
            // The view is kept in _nav as well as returned, so this form can reach it later.
            _nav = new NavigationRationManualControl("NewQdzyForm");
            return _nav;
        }
        #region 其他视窗调用本方法，发送改变清单定额行项目指令：重写
        /// <summary>
        /// This panel handles no actions: every action name returns false.
        /// </summary>
        public override bool PerformExpansionViewAction(string actionName
                                                        , Dictionary<string, object> dirObjects)
        {
            return false;
        }
        public void ChangeQdx(XmItem qd)
        {
            // The bill item's features and the rations its guide recommends (清单参数库), shown in the
            // bill-parameter panes; the manager is made when the first bill item comes.
            if (qd == null)
                return;
            if (_manager == null)
            {
                _manager = QdParamManager.CreateBuilder().Build();
                qdParamControl1.Init(_manager);
                qdtzControl1.Manager = _manager;
            }
            _manager.SetCurrentQd("", qd.BH, qd.MC, qd.DW, qd.ContentFeatrues);
            qdtzControl1.OnQdtzChanged();
            qdParamControl1.OnQdChanged();
        }

        /// <summary>
        /// The bill-parameter manager of the pane.
        /// </summary>
        private QdParamManager _manager;

        /// <summary>
        /// The recommended rations of the current bill item (清单指引).
        /// </summary>
        public List<WorkContentItemModel> GuideItems
        {
            get { return qdParamControl1.Items.ToList(); }
        }
        #endregion
        #region 窗体关闭事件
        /// <summary>
        /// InitializeComponent makes no container, so components stays null; the panes go with the
        /// form's controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            DocumentWorkspace documentWorkspace = this.Workspace as DocumentWorkspace;
            if (disposing && documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged -= this.Workspace_ActiveXmItemChanged;
            if (disposing && (components != null))
            {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }

        #region 窗体控件设计器安排
        private System.ComponentModel.IContainer components;
        private QdtzControl qdtzControl1;
        private QdParamControl qdParamControl1;

        /// <summary>
        /// The bill item's features (qdtzControl1) over the recommended rations (qdParamControl1),
        /// at the right of the pane.
        /// </summary>
        private void InitializeComponent()
        {
            this.qdtzControl1 = new QdtzControl();
            this.qdParamControl1 = new QdParamControl();
            this.SuspendLayout();
            this.qdtzControl1.Dock = DockStyle.Top;
            this.qdtzControl1.Name = "qdtzControl1";
            this.qdParamControl1.Dock = DockStyle.Right;
            this.qdParamControl1.Name = "qdParamControl1";
            this.qdParamControl1.ComponentsApplied += new ComponentsAppliedEventHandler(this.qdParamControl1_ComponentsApplied);
            this.Controls.Add(this.qdParamControl1);
            this.Controls.Add(this.qdtzControl1);
            this.ResumeLayout(false);
        }

        #endregion
        #endregion
    }
}
