/*
 * Abstract DocumentWorkspaceAction that the Cmd-tagged conversion actions in this namespace derive
 * from.
 */
using System.Windows.Forms;
using RaldaZa.Framework.Core.Helper;
using RaldaZa.QD2013.Forms.Document;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.Business;
using DataProcess;
using RaldaZa.QD2013.WeiFenXiController;
using RaldaZa.QD2013.Interface;

namespace RaldaZa.QD2013.HsUI.Actions
{
    public abstract class HsBaseAction : DocumentWorkspaceAction
    {
    }
}
