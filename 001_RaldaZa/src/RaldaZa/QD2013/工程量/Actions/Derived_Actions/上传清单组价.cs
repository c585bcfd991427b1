using System.Collections.Generic;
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
        /// <summary>
        /// Opens the upload window over the items of the bill view's rows (the 分部分项 list); without a
        /// bill view or rows nothing opens. The upload changes nothing in the project, so no undo step.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (GetView(workspace) == null) return null;
            List<XmItem> items = AllXmList;
            if (items.Count == 0) return null;
            using (var frm = new 工程量.Forms.上传清单组价窗体(items, XmListType.Fbfx, workspace))
            {
                frm.ShowDialog();
            }
            return null;
        }
    }
}
