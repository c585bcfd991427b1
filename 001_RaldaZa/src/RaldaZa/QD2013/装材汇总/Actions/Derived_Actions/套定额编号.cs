/*
 * PerformAction changes nothing and returns null, the same result other actions return when they
 * stop early.
 */
using System.Web.Script.Serialization;
using System.Windows.Forms;

using RaldaZa.QD2013.QDCommon;
using DevExpress.XtraTreeList;

using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.装材汇总.Actions.Derived_Actions
{
    public class 套定额编号 : ZchzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return null;
        }
    }
}
