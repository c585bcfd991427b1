using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The data provider, business and common code under the built jobs (session 9, h8).
    /// </summary>
    public class S9_BusinessDataTests
    {
        [Fact]
        public void InfoPriceUpgrade_WhoseSaveFails_LeavesTheSaveRecordOpenToLaterSaves()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string blocker = Path.Combine(Path.GetTempPath(), "raldaza-blocker-" + Guid.NewGuid().ToString("N"));
            IDocumentWorkspace dw = null;
            try
            {
                // The changed project's folder can't be made, so the upgrade's save of it fails and the upgrade stops.
                dw = S7_DataCommonTests.ShownChangedProjectInABlockedFolder(app, blocker);
                var menu = (ToolStripMenuItem)app.MainMenu.Items["miSystem"];
                menu.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "信息价升级").PerformClick();

                // The save record takes later saves and listings (the ledger's) at once.
                DateTime start = DateTime.Now;
                app.DataProvider.GetSavedDocuments();
                Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(5));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(blocker);
            }
        }
    }
}
