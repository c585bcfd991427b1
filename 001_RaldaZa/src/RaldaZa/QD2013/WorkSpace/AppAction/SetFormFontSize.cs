using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    [Cmd("设置字体")]
    sealed class SetFormFontSize : AppWorkspaceAction
    {
        /// <summary>
        /// Shows the font sizes (SetFontForm); the size chosen goes to the program's grids and to the
        /// open project's pages and is kept for the next start (AppWorkspace.SetFontSize).
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            // The size now: 1 small, 2 medium, 3 large.
            string current = new[] { "小", "中", "大" }[RaldaZa.QD2013.Main.Session.GridUseFontManager.FontSize - 1];
            using (var form = new RaldaZa.QD2013.WorkSpace.Forms.SetFontForm(current))
            {
                if (form.ShowDialog(appWorkspace.AsForm()) == DialogResult.OK && form.SelectedSize != null)
                {
                    appWorkspace.SetFontSize(form.SelectedSize);
                }
            }
        }
    }
}
