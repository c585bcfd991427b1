/*
 * Handles a console message of the form "order@arg@path" by opening the project at the given path
 * through ManageUtils.PerformAction.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RaldaZa.QD2013.Base;

using RaldaZa.QD2013.Model;

using RaldaZa.QD2013.WorkSpace.Controls;


using Document = RaldaZa.QD2013.Model.Document;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 被安评软件调用
    /// </summary>
    internal sealed class OpenOrCheckProjectFromConsoleMessageAction : AppWorkspaceAction
    {
        private readonly string projPath;
        private readonly string order;
        private readonly string arg;

        public OpenOrCheckProjectFromConsoleMessageAction(string args)
        {
            //order 为命令名称
            //arg  为命令参数
            string[] msg = args.Split(@"@".ToCharArray());
            this.projPath = msg[2];
            this.order = msg[0];
            this.arg = msg[1];
        }

        /// <param name="appWorkspace">The AppWorkspace.</param>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            Logger.Info(@"[命令打开项目]" + projPath);
            // Only projPath is used when the action runs.
            QDBusiness.Utils.ManageUtils.PerformAction(appWorkspace, this.projPath, true);
        }

        /// <summary>
        /// Checks the cur running project.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="projPath">The proj path.</param>
        /// <returns><c>true</c> if [is cur running] [the specified document]; otherwise, <c>false</c>.</returns>
        private bool ChechCurRunningProject(Document doc, string projPath)
        {
            if (doc == null)
            {
                return false;
            }
            var activeform = Application.OpenForms;
            foreach (Form form in activeform)
            {
                if (form == null)
                {
                    continue;
                }
                if (!form.Visible)
                {
                    continue;
                }
                if (form is SearchForm || form is QDProjectFrame)
                {
                    continue;
                }
                if (form.WindowState == FormWindowState.Minimized)
                {
                    return true;
                }
                return false;
            }

            var activeWorkspace = this.AppWorkspace;
            if (activeWorkspace == null)
            {
                return false;
            }
            if (Directory.GetParent(doc.FilePath).FullName == projPath)
            {
                QDBusiness.Utils.ManageUtils.BringToFront(activeWorkspace);
                return true;
            }
            return false;
        }

    }
}
