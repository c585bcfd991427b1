using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.Actions
{
    /// <summary>
    /// Action registered under the "输入设置" key. It receives the application workspace, not a
    /// document.
    /// </summary>
    [Cmd("输入设置")]
    internal sealed class InputConfigAction : AppWorkspaceAction
    {
        /// <param name="appWorkspace"></param>
        public override void PerformAction(IAppWorkspace appWorkspace)  
        {
            // The input settings are the editors' common parameters, kept in the input-set file
            // beside the program (PathHelper.GetInputSetFile); OK writes what was typed there.
            string file = RaldaZa.QD2013.WorkSpace.Forms.PathHelper.GetInputSetFile();
            using (var form = new RaldaZa.UIControl.EditorParametersConfigForm())
            {
                form.EditorParameters = System.IO.File.Exists(file) ? System.IO.File.ReadAllText(file) : string.Empty;
                if (form.ShowDialog(appWorkspace.AsForm()) == System.Windows.Forms.DialogResult.OK)
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
                    System.IO.File.WriteAllText(file, form.EditorParameters);
                }
            }
        }
    }
}
