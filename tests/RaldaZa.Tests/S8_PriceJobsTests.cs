using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The price jobs (信息价, base prices) followed end to end from the main window on a project opened from its file.
    /// </summary>
    public class S8_PriceJobsTests
    {
        [Fact]
        public void InfoPriceUpgrade_FromTheMenuWithAChangedProjectOpen_SavesItAndShowsItsWindowUntilClicked()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-h17-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex);
            var made = (DocumentWorkspace)app.NewDocumentView(new creator_ZybgGcmb(template).Do());
            made.Document.FileName = path;
            CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
            CommandsTests_h1.CloseView(app, made);
            var workspace = (DocumentWorkspace)app.NewDocumentView(DocumentUtils.Load(path));
            try
            {
                int catalogs = workspace.Document.Catalogs.Count;
                Assert.True(S6_WorkspaceRunnerTests.Run("目录.增加单项工程", workspace));
                Assert.True(workspace.IsModified);
                var menu = (ToolStripMenuItem)app.MainMenu.Items["miSystem"];

                menu.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "信息价升级").PerformClick();

                // The changed project is saved first; then the upgrade's picture covers the main window until it is clicked.
                Assert.Equal(catalogs + 1, DocumentUtils.Load(path).Catalogs.Count);
                Assert.False(workspace.IsModified);
                Form picture = Application.OpenForms.Cast<Form>().Last();
                Assert.Same(app, picture.Owner);
                Assert.Equal(app.ClientSize, picture.Size);
                PictureBox shown = picture.Controls.OfType<PictureBox>().Single();
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(shown, new object[] { EventArgs.Empty });
                Assert.DoesNotContain(picture, Application.OpenForms.Cast<Form>());
                Assert.Equal(catalogs + 1, workspace.Document.Catalogs.Count);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
                // Opening a project closes the blank window the upgrade keeps while at most one project is open.
                CommandsTests_h1.CloseView(app, app.NewDocumentView(DocumentUtils.Load(path)));
                File.Delete(path);
            }
        }
    }
}
