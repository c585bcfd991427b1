using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 信息价库维护
    /// </summary>
    [CmdAttribute("信息价库维护")]
    public class 信息价库维护 : AppWorkspaceAction
    {
        /// <summary>
        /// Takes the information-price library the user picks (a library file) as the one the
        /// catalogs' price lookups open (Xlib.JgXxjDbFilePath): it is copied over it.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "信息价库维护";
                dialog.Filter = "信息价库(*.db)|*.db|所有文件(*.*)|*.*";
                if (dialog.ShowDialog(appWorkspace.AsForm()) != DialogResult.OK)
                    return;
                string target = RaldaZa.QD2013.Model.Xlib.JgXxjDbFilePath;
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
                System.IO.File.Copy(dialog.FileName, target, true);
            }
            appWorkspace.SetAppStatus("信息价库已更新");
        }

       
    }
}
