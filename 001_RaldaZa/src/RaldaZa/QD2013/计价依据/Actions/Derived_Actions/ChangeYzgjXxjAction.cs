/*
 * PerformAction opens the xhczxxjYzgj query dialog and on OK applies only the first returned row
 * through UpdateJjzclWith信息价, then returns the refresh memento. Cancel returns DefaultMemento.
 */
using System.Data;
using System.Windows.Forms;

using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

using MyDataSet = System.Data.DataSet;
namespace RaldaZa.QD2013.计价依据.Actions.Derived_Actions
{
    [Cmd("计价依据.更换预制构件信息价")]
    public class ChangeYzgjXxjAction : ValuationBasisViewAction
    {
        //**************套预制构件信息价库中的“其它价”  
        
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ShowToolDlg sdr = new ShowToolDlg(xhczxxjYzgj);
            if (sdr.ShowDialog(ParentWorkspace.ParentTabPage) == DialogResult.OK)
            {
                foreach (DataRow dr in sdr.GetQueryResult().Rows)
                {
                    UpdateJjzclWith信息价(dr, false, null);
                    break;
                }

                return 计价依据得到刷新memento();
            }
            return Common.Global.DefaultMemento;
        }
    }
}
