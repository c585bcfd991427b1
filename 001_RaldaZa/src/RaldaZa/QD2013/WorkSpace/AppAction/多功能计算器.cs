using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.Utils;
using DevExpress.Spreadsheet;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    [Cmd("多功能计算器")]
    public class 多功能计算器 : AppWorkspaceAction
    {
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            // Shown modally with the main window as owner, so the command returns only after
            // the calculator closes.
            using (var form = new Form多功能计算器(appWorkspace))
                form.ShowDialog(appWorkspace.AsForm());
        }
    }
}
