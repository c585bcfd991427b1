/*
 * Registers the 工程量.Excel导入 command on the bill view; its PerformAction does nothing and returns
 * null, so running it changes nothing and records no undo step.
 */
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json;
using System.Windows.Forms;
using static RaldaZa.UIControl.cxTreeListPlus;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    [Cmd("工程量.Excel导入")]
    public class Excel导入Action : FbfxViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return null;
        }
    }
}
