using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.QdViewShare.费用项调整.Base;
using RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Controllers
{
    /// <summary>
    /// The ration page's (定额核对) work on its comparison tree.
    /// </summary>
    public abstract class AdjustDEMethods : ControllerBase
    {
        protected AdjustDEMethods(IDocumentWorkspace workspace)
            : base(workspace)
        {
        }

        public override string AdjustTypeName()
        {
            return "定额核对";
        }

        public void BtnOk(DateTime dt, bool showAll, bool recordMemento)
        {
            BtnOK(showAll, recordMemento);
        }
    }

    /// <summary>
    /// The other-fee page's (其他费) work on its comparison tree.
    /// </summary>
    public abstract class AdjustQTFMethods : ControllerBase
    {
        public readonly List<Control> views = new List<Control>();

        protected AdjustQTFMethods(IDocumentWorkspace workspace)
            : base(workspace)
        {
        }

        public override string AdjustTypeName()
        {
            return "其他费";
        }
    }

    /// <summary>
    /// The lump-sum measure page's (总价措施费) work on its comparison tree.
    /// </summary>
    public abstract class AdjustZJCSFMethods : ControllerBase
    {
        protected readonly IWin32Window owner;

        protected AdjustZJCSFMethods(IWin32Window owner, IDocumentWorkspace workspace)
            : base(workspace)
        {
            this.owner = owner;
        }

        public override string AdjustTypeName()
        {
            return "总价措施费";
        }
    }
}

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Controllers
{
    /// <summary>
    /// The document window a fee adjustment page works for, as its controllers hand it on.
    /// </summary>
    public class DocumentWorkspacePresenter
    {
        public DocumentWorkspacePresenter(IDocumentWorkspace workspace)
        {
            Workspace = workspace;
        }

        public IDocumentWorkspace Workspace { get; private set; }
    }
}
