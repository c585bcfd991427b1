/*
 * The 应用五支杆调整 operation: DoAction takes the tree item and workspace document from XmOperationArgs
 * and returns early when either of them is null.
 */
using XmModel = RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.CombineForm;


namespace RaldaZa.QD2013.QdViewShare.CombineForm.Actions
{
    public class 应用五支杆调整 : XmOperation
    {
        public override void DoAction(XmOperationArgs args)
        {
            var xmItem = args.XmItem;
            var workspace = args.WorkspaceDoc;
            if (xmItem == null || workspace == null)
            {
                return;
            }
        }
    }
}
