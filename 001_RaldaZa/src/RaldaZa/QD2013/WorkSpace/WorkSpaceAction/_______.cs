using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.WorkSpaceAction
{
    /// <summary>
    /// The action is registered under the command name in the Cmd attribute.
    /// </summary>
    [Cmd("定额消耗量勘误")]
    public class 定额消耗量勘误 : DocumentWorkspaceAction
    {
    }
}
