using System;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;
using RaldaZa.QD2013.WorkSpace.AppAction;
using RaldaZa.QD2013.QDBusiness;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Lock;
using RaldaZa.QD2013.QDBusiness.Utils;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    [Cmd("常用字符")]
    public class 常用字符 : AppWorkspaceAction
    {
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            // The configured text is trimmed and every semicolon is removed before it reaches
            // AnncUtil.GetStrLines.
            string body = AnncUtil.GetStrLines(MyAppConfig.GetInstance().常用字符内容.Trim().Replace(";", ""));
            new Utils.CloudDeleteForm(body).ShowDialog();
            // ShowDialog blocks, so this runs only after the dialog is closed.
            MyIdentInfo.IdentAccess();
        }
    }
}
