using RaldaZa.QD2013;
using DevExpress.Spreadsheet;

namespace DataAdapterActions
{
    /// <summary>
    /// The Cmd attribute string is the key that binds this class to its command; renaming it
    /// unbinds the command.
    /// </summary>
    [Cmd("工程.数据适配")]
    internal class DataAdapterCommand : DocumentWorkspaceAction
    {
    }
}
