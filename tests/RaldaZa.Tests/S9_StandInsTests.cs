using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The stand-ins for outside code (session 9) against the libraries' documented behaviour, where a built
    /// job shows the difference.
    /// </summary>
    public class S9_StandInsTests
    {
        [Fact]
        public void SaveCommand_ItsAlertWindowClosesByItself_AsTheLibrarysAlertDoes()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = S6_CatalogFeeTests.NewPath("alert");
            var document = new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } };
            IDocumentWorkspace dw = null;
            try
            {
                app.DataProvider.CheckAndSaveDocument(document);
                dw = app.NewDocumentView(document);
                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
                Form alert = app.OwnedForms.Last(f => f.Controls.OfType<Label>().Any(l => l.Text == "保存工程成功"));
                // The library's AutoFormDelay is 7 s while the pointer is not on the window.
                var watch = Stopwatch.StartNew();
                while (!alert.IsDisposed && watch.ElapsedMilliseconds < 10000)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.True(alert.IsDisposed);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
            }
        }
    }
}
