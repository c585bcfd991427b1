using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The start and the main window as a user meets them (session 7, h14): what the window does with
    /// the projects it opens.
    /// </summary>
    public class S7_StartAndWindowTests
    {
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
    }
}
