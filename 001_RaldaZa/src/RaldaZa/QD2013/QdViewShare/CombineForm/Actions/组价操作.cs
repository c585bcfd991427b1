/*
 * A set of XmOperation subclasses, each overriding DoAction(XmOperationArgs). Most of them start
 * by reading XmItem and WorkspaceDoc from the args and return when either is null. 材料选择 needs only
 * the workspace and asks it for a combine action. 预制构件使用最新材料价格 sets the latest-price flag and then
 * passes the same args on to 预制构件.
 */
using RaldaZa.QD2013.QdViewShare.CombineForm;


namespace RaldaZa.QD2013.QdViewShare.CombineForm.Actions
{
    public class 材料选择 : XmOperation
    {
        public override void DoAction(XmOperationArgs args)
        {
            var workspace = args.WorkspaceDoc;

            if (workspace == null)
                return;

            // CreateCombineAction is called with this same type as its type argument. A null
            // result ends the method.
            var action = workspace.CreateCombineAction<材料选择>();

            if (action == null)
                return;
        }
    }

    public class 使用最新材料价格 : XmOperation
    {
        public override void DoAction(XmOperationArgs args)
        {
            // The flag is read before the null check, so it is taken from args even on the
            // early-return path.
            var argsIsOnlyApplyLastestClxxj = args.IsOnlyApplyLastestClxxj;

            var xmItem = args.XmItem;
            var workspace = args.WorkspaceDoc;

            if (xmItem == null || workspace == null)
                return;
        }
    }
    public class 预制构件使用最新材料价格 : XmOperation
    {
        public override void DoAction(XmOperationArgs args)
        {
            // The flag is set on the args object that is then passed to 预制构件, so the delegated
            // operation sees IsOnlyApplyLastestClxxj as true.
            args.IsOnlyApplyLastestClxxj = true;

            // A new 预制构件 instance is made on each call, and the work is handed to it with the
            // modified args.
            var act = new 预制构件();
            act.DoAction(args);

        }
    }

    public class 文件调整 : XmOperation
    {
        public override void DoAction(XmOperationArgs args)
        {

        }
    }

    public class 增加的子项工程量同清单工程量 : XmOperation
    {
        public override void DoAction(XmOperationArgs args)
        {
            var xmItem = args.XmItem;

            var workspace = args.WorkspaceDoc;
            if (xmItem == null || workspace == null)
                return;

        }
    }

    public class 定额叠加 : XmOperation
    {
        public override void DoAction(XmOperationArgs args)
        {
            var xmItem = args.XmItem;

            var workspace = args.WorkspaceDoc;
            if (xmItem == null || workspace == null)
                return;

        }

    }

    public class 重新定额叠加 : XmOperation
    {
        public override void DoAction(XmOperationArgs args)
        {
            var xmItem = args.XmItem;

            var workspace = args.WorkspaceDoc;
            if (xmItem == null || workspace == null)
                return;

        }
    }

    public class 砼换算 : XmOperation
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

    public class 同编码不同换算定额 : XmOperation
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

    public class 材料设置 : XmOperation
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

    public class 增加大型设备机械检查 : XmOperation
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
