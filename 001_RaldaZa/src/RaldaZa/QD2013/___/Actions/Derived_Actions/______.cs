using DevExpress.XtraEditors;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Controls;
using System.Windows.Forms;
using RaldaZa.UIControl;
using RaldaZa.QD2013.DataProcess;
using Control = System.Windows.Forms.Control;
using RaldaZa.QD2013.BillQuantity;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    /// <summary>
    /// Registered as 工程量.上传清单组价 and marked MemberAction; the helpers come from FbfxViewAction.
    /// </summary>
    [Cmd("工程量.上传清单组价")]
    [MemberAction]
    public class 上传清单组价 : FbfxViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return null;
        }
    }
}
