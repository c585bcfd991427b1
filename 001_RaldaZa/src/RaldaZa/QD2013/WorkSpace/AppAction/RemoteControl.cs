using RaldaZa.QD2013.Base;
using RaldaZa.QD2013.WorkSpace.Controls;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 远程控制Action
    /// </summary>
    [Cmd("远程控制")]
    internal sealed class RemoteControl : AppWorkspaceAction
    {
        /// <summary>
        /// 执行任务
        /// </summary>
        /// <param name="appWorkspace">主程序</param>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            // The remote-assistance program is an outside program that comes beside the main program.
            string path = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, RemoteProgram);
            if (!System.IO.File.Exists(path))
            {
                System.Windows.Forms.MessageBox.Show(appWorkspace.AsForm(), "未找到远程协助程序（" + RemoteProgram + "），不能进行远程协助。", "远程控制");
                return;
            }
            System.Diagnostics.Process.Start(path);
        }

        /// <summary>
        /// The remote-assistance program's file, beside the program.
        /// </summary>
        internal const string RemoteProgram = "远程协助.exe";
    }
}
