using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The start and the main window as a user meets them (session 7, h14): the window without a
    /// licence, and what it does with the projects it opens.
    /// </summary>
    public class S7_StartAndWindowTests
    {
        [Fact]
        public void WithoutALicence_TheWindowOffersReadOnlyOpenHidesMemberFunctionsAndSignsNoOneIn()
        {
            // AppWorkspace.InitUI and InitUserInfo, with the stand-in lock that finds no lock and refuses.
            AppWorkspace app = CommandsTests_h1.ShownApp();
            var file = (ToolStripMenuItem)app.MainMenu.Items["miFile"];
            Assert.True(file.DropDownItems["miReadOnly"].Available);
            Assert.False(app.MainMenu.Items["mmiMemberFuns"].Available);
            Assert.Equal("未登录", app.tsrMain.Items["tsBtnUserInfo"].Text);
        }

        [Fact]
        public void OpenedProject_TheWindowMakesItsWorkspace_AndNamesItInItsCaption()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            var document = new Document { Name = "综合楼" };
            IDocumentWorkspace dw = app.NewDocumentView(document);
            try
            {
                Assert.EndsWith(" 综合楼", app.Text);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
            }
        }

        [Fact]
        public void SteppingBackInAnOpenedProject_TheToolbarOffersForward()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            var document = new Document();
            GcCatalog single = document.Add();
            GcCatalog first = single.Add();
            GcCatalog second = single.Add();
            IDocumentWorkspace dw = app.NewDocumentView(document);
            try
            {
                first.DoElementLocation();
                second.DoElementLocation();
                Assert.False(app.tsrMain.Items["btnForward"].Enabled);
                S6_WorkspaceRunnerTests.Run("工程.向后导航", dw);
                Assert.True(app.tsrMain.Items["btnForward"].Enabled);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
            }
        }
    }
}
