/*
 * Maps action names to groups of XmOperation instances and runs them in order. ExecuteAction
 * either runs every operation in the named group or only those whose runtime type name matches a
 * child name. Each operation receives freshly built args.
 */
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare;
using RaldaZa.QD2013.QdViewShare.CombineForm;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.QdViewShare.CombineForm
{
    public class CombineOperationHelper
    {
        private Dictionary<string, OperationGroup> _operationGroups;

        public IEnumerable<XmOperation> GetOperations(string actionName)
        {
            // Returns null rather than an empty sequence when no group is registered under
            // actionName, so callers must check before enumerating.
            if (!_operationGroups.ContainsKey(actionName))
                return null;

            return _operationGroups[actionName].Operations;
        }

        public void ExecuteAction(string actionName, XmItem xmItem, IDocumentWorkspace workspace,
            bool isOpenForm = true, bool isOnlyApplyLastestClxxj = false)
        {
            if (!_operationGroups.ContainsKey(actionName))
                return;

            var ops = _operationGroups[actionName].Operations;
            foreach (var op in ops)
            {
                // Because new args are built for each operation, a flag that one operation sets on
                // its args, such as IsOnlyApplyLastestClxxj, does not carry over to the next one.
                op.DoAction(new XmOperationArgs(xmItem, workspace, isOpenForm, isOnlyApplyLastestClxxj));
            }
        }
        //wdxm是文档工程时对饮用户定义清单/定额查找
        public void ExecuteAction(string actionName,string actionChildName, XmItem xmItem, IDocumentWorkspace workspace, bool isOpenForm = true,bool isWdqdzy=false)
        {
            if (!_operationGroups.ContainsKey(actionName))
                return;

            var ops = _operationGroups[actionName].Operations;
            // Operations are filtered by exact runtime type name. For example, actionChildName
            // "材料选择" runs only the 材料选择 instances in the group. The latest-price flag is false
            // here.
            foreach (var op in ops.Where(o=>o.GetType().Name==actionChildName))
            {
                op.DoAction(new XmOperationArgs(xmItem, workspace, isOpenForm, false));
            }
        }

        public static CombineOperationHelper GetXmOperationHelper()
        {
            return null;
        }
        private static CombineOperationHelper _xmOperationHelper = null;

        public void Refresh(IDocumentWorkspace ws)
        {

        }


        public class OperationGroup
        {
            public List<XmOperation> Operations;
        }
    }
}
