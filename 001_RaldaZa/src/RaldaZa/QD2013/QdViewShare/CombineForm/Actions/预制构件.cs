/*
 * The 预制构件 operation reads the item and workspace from the args and returns if either is null.
 * 预制构件使用最新材料价格 calls it with IsOnlyApplyLastestClxxj already set to true.
 */
using XmModel = RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model.工具类.预制构件;
using RaldaZa.QD2013.QdViewShare.CombineForm;

namespace RaldaZa.QD2013.QdViewShare.CombineForm.Actions
{
    public class 预制构件 : XmOperation
    {
        public override void DoAction(XmOperationArgs args)
        {
            var xmItem = args.XmItem;
            var bShowed = true;
            var workspace = args.WorkspaceDoc;

            if (xmItem == null || workspace == null)
            {
                return;
            }

        }
    }
}
