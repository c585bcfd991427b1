/*
 * Declares the sealed workspace action registered as the command 工程.设置密码, with no members of its
 * own.
 */
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Dal.ModelInit;
using RaldaZa.QD2013.Data;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkPage;
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace RaldaZa.QD2013.Actions
{
    [Cmd("工程.设置密码")]
    public sealed class 设置工程密码动作 : DocumentWorkspaceAction
    {
    }
}
