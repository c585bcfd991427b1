/*
 * Declares the sealed workspace action registered as the command 工程.一键检查, with one private string
 * field, checkMessage.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Dal.ModelInit.Model.GC;
using RaldaZa.QD2013.Dictionarys;
using Dapper.Rainbow.Access;
using System.Windows.Forms;
using RaldaZa.QD2013.Base;
using DataActionHost;

namespace RaldaZa.QD2013.Actions
{
    [Cmd("工程.一键检查")]
    public sealed class DocumentCheckAction : DocumentWorkspaceAction
    {
        private string checkMessage;
    }
}
