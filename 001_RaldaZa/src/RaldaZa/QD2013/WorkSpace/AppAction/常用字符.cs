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
        /// <summary>
        /// Shows the palette of the common characters (FrequentlyUsedChars, the characters of its
        /// settings file) over the main window; the character chosen goes into the text box that has
        /// the focus there.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            using (var form = new RaldaZa.QD2013.WorkSpace.Forms.FrequentlyUsedChars(appWorkspace.AsForm()))
                form.ShowDialog(appWorkspace.AsForm());
        }
    }
}
