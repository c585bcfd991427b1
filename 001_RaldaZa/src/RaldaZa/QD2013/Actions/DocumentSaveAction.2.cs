/*
 * Declares the sealed workspace action registered as the command 工程.保存, deriving from
 * DocumentWorkspaceAction with no members of its own.
 */
using DevExpress.Spreadsheet;
using System.Windows.Forms;
using RaldaZa.QD2013.Dal.ModelInit;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.Data;
using RaldaZa.QD2013.Model;
using DataActionHost;
using RaldaZa.Framework.Common;
using RaldaZaLicense;

namespace RaldaZa.QD2013.Actions
{
    [Cmd("工程.保存")]
    public sealed class DocumentSaveAction : DocumentWorkspaceAction
    {
    }
}
