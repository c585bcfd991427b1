/*
 * Sealed workspace action registered as the command 工程.另存为, with no members of its own.
 */
using DevExpress.Spreadsheet;
using System.Windows.Forms;
using RaldaZa.QD2013.Dal.ModelInit;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Actions
{
    [Cmd("工程.另存为")]
    public sealed class DocumentSaveAsAction : DocumentWorkspaceAction
    {
    }
}
