/*
 * Declares a sealed application-workspace action that its Cmd attribute binds to a command, with
 * an empty body.
 */
using RaldaZa.Core.Collections;
using DevExpress.XtraBars;

namespace NewProjectActions
{
    [RaldaZa.QD2013.Cmd("新建工程")]
    internal sealed class NewProjectCommand : RaldaZa.QD2013.AppWorkspaceAction
    {
    }
}
