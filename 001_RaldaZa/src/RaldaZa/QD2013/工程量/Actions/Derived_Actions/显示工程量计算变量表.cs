/*
 * Shows FrmZaLiangDialog modally for the focused XmItem. Without a view or a focused item it does
 * nothing. It always returns null, so no undo step is recorded.
 */
using System.ComponentModel.Composition;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.QDCommon;
using System.Runtime.Remoting;
using System.Xml.Serialization;
using RaldaZa.QD2013.工程量.Forms;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    [Cmd("工程量.计算变量表")]
    public class 显示工程量计算变量表 : FbfxViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // GetView runs first; SelectItem is read only when it returns a view.
            var curXm = (GetView(workspace) == null ? null : SelectItem) as XmItem;            
            if (curXm == null) return null;

            FrmZaLiangDialog frm = new FrmZaLiangDialog();            
            frm.Workspace = workspace;
            frm.Data = curXm;
            frm.ShowDialog();
            return null;
        }
    }
}
