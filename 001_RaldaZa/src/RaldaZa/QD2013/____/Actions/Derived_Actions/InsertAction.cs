using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.工作特征.Actions.Derived_Actions;
using RaldaZa.QD2013.工作特征.Actions;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
    [Cmd("工作特征.插入")]
    public class InsertAction : WorkFeaturesViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return null;
        }
    }
}
