using AscClient;
using C_S_UILib;
using C_S_UILib.DataGridViewH;
using CxDC.DataBase.account;
using RaldaZa.ModelSro;
using RaldaZa.NewThought.General;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.UIControl;
using CxDC.DataBase.Account;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using CxDC.Lib.DataControl;
using RaldaZa.QD2013.Model.Model;

namespace RaldaZa.QD2013.HsUI.Actions
{
    [Cmd("肯定换算")]
    public class 肯定换算 : HsBaseAction
    {
 
        /// <summary>
        /// Delegates wholly to BaseAction and returns its memento. The class differs from its
        /// siblings only in its Cmd name, despite the longer using list.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return BaseAction(workspace);
        }
    }
}
