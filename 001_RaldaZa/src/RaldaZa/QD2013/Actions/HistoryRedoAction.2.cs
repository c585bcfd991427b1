/*
 * Declares the sealed workspace action bound to the command 工程.重做.
 */
using DevExpress.Spreadsheet;
using RaldaZa.QD2013.Dal.ModelInit;
using DevExpress.Utils;

namespace RaldaZa.QD2013.Actions
{
    [Cmd("工程.重做")]
    public sealed class HistoryRedoAction : DocumentWorkspaceAction
    {
    }
}
