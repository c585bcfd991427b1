using System;
using System.IO;
using System.Linq;
using System.Reflection;

using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    public class S5_AppCommandsTests
    {
        private static string NewPath(string name)
        {
            return Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
        }

        /// <summary>
        /// Answers the next file dialog (Mono's own dialog window) with the path, as a user types it.
        /// </summary>
        internal static Timer AnswerFileDialog(string path)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                if (form == null) return;
                timer.Stop();
                object dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                var fields = typeof(FileDialog);
                ((ComboBox)fields.GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
                ((Button)fields.GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            };
            timer.Start();
            return timer;
        }

        private static IDocumentWorkspace WaitForWorkspace(AppWorkspace app, string path)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                IDocumentWorkspace dw = app.Cast<IDocumentWorkspace>().FirstOrDefault(w => w.Document != null && w.Document.FileName == path);
                if (dw != null) return dw;
                System.Threading.Thread.Sleep(20);
            }
            return null;
        }

        [Fact]
        public void OpenCommand_OpensTheProjectFileChosenInItsDialogInANewWorkspace()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = NewPath("open");
            var saved = new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } };
            IDocumentWorkspace dw = null;
            try
            {
                Assert.NotNull(app.DataProvider.CheckAndSaveDocument(saved));
                using (AnswerFileDialog(path))
                {
                    CommandsTests_h1.AppCommand("打开工程").PerformAction(app);
                }
                dw = WaitForWorkspace(app, path);
                Assert.NotNull(dw);
                Assert.NotSame(saved, dw.Document);
                Assert.Equal("教学楼", dw.Document.GcInfo.PrName);
                Assert.Same(dw, app.GetActiveDocumentWorkspace());
                Assert.Equal(开启前调用也.打开工程, QdContext.CommKeyParam.开启前调用也);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void ClosingADocumentWindow_TakesItOutOfTheMainWindowWithoutAFault()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            Exception fault = null;
            System.Threading.ThreadExceptionEventHandler handler = (sender, e) => fault = e.Exception;
            Application.ThreadException += handler;
            try
            {
                var dw = (DocumentWorkspace)app.NewDocumentView(new Document { GcInfo = new GcInfo { PrName = "教学楼" } });
                var form = (Form)dw.WorkForm;
                app.RemoveDocumentWorkspace(dw);
                dw.CloseDocument();
                Application.DoEvents();
                Assert.Null(fault);
                Assert.True(form.IsDisposed);
                Assert.DoesNotContain(form, app.MainForm.MdiChildren);
                Assert.NotSame(dw, app.GetActiveDocumentWorkspace());
            }
            finally
            {
                Application.ThreadException -= handler;
            }
        }

        private sealed class RecordingRunner : IActionRuner
        {
            public readonly System.Collections.Generic.List<object> Tags = new System.Collections.Generic.List<object>();

            public bool InvokeAction(object tag)
            {
                Tags.Add(tag);
                return true;
            }
        }

        [Fact]
        public void DynamicPanel_MenuItemHandsItsCommandNameToThePanelsRunner()
        {
            var runner = new RecordingRunner();
            var panel = new BaseDynamicPanel { ActionRuner = runner };
            var menu = new ToolStripMenuItem("工程") { Tag = "" };
            var item = new ToolStripMenuItem("保存") { Tag = "工程.保存" };
            menu.DropDownItems.Add(item);
            var strip = new MenuStrip();
            strip.Items.Add(menu);
            panel.BandControls(strip.Items);
            item.PerformClick();
            Assert.Equal(new object[] { "工程.保存" }, runner.Tags);
        }

        [Fact]
        public void LedgerCommand_ListsTheSavedProjectsAndOpensTheOneChosen()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = NewPath("ledger");
            IDocumentWorkspace dw = null;
            var listed = new System.Collections.Generic.List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "工程台账" && f.Visible);
                if (form == null) return;
                timer.Stop();
                var files = (ListView)form.Controls.Find("lvFiles", true)[0];
                foreach (ListViewItem line in files.Items) listed.Add(line.Text);
                files.Items.Cast<ListViewItem>().First(line => line.Text == path).Selected = true;
                ((Button)form.Controls.Find("btnOpen", true)[0]).PerformClick();
            };
            try
            {
                Assert.NotNull(app.DataProvider.CheckAndSaveDocument(new Document(path) { GcInfo = new GcInfo { PrName = "台账楼" } }));
                timer.Start();
                CommandsTests_h1.AppCommand("工程台账").PerformAction(app);
                timer.Dispose();
                // The latest save comes first.
                Assert.Equal(path, listed[0]);
                dw = WaitForWorkspace(app, path);
                Assert.Equal("台账楼", dw.Document.GcInfo.PrName);
                Assert.Equal(开启前调用也.工程台账, QdContext.CommKeyParam.开启前调用也);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void EstimateFeeTemplate_ChildItemsTakeTheirParentsCodeAndTotalFlag()
        {
            var template = new RaldaZa.QD2013.WorkSpace.GsFyMb(System.Xml.Linq.XElement.Parse(
                "<概算><Xm BH='1' Name='工程费用' IsHjx='1' FL='2.5'><Xm Name='建筑工程费' IsHjx='0'/><Xm BH='1.2' Name='安装工程费'/></Xm></概算>"));
            var item = template.DalrenorGsFyItems.Single();
            Assert.Equal(2.5, item.FL);
            Assert.Equal(new[] { "1", "1.2" }, item.DalrenorGsFyItems.Select(child => child.BH));
            Assert.All(item.DalrenorGsFyItems, child => Assert.True(child.IsHjx));
            Assert.Equal("", item.DalrenorGsFyItems[0].JSS);
        }

        [Fact]
        public void OpenCommand_AProjectAlreadyOpen_IsRefusedAndNotOpenedTwice()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = NewPath("twice");
            IDocumentWorkspace dw = null;
            var told = new System.Collections.Generic.List<string>();
            try
            {
                Assert.NotNull(app.DataProvider.CheckAndSaveDocument(new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } }));
                dw = app.NewDocumentView(DocumentUtils.Load(path));
                dw.Document.FileName = path;
                var timer = new Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    // The refusal's message box is read and closed.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                    if (box == null) return;
                    told.Add(string.Join("|", box.Controls.Cast<Control>().Select(c => c.Text)) + "|" + box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                    box.Close();
                };
                using (AnswerFileDialog(path))
                {
                    timer.Start();
                    CommandsTests_h1.AppCommand("打开工程").PerformAction(app);
                    timer.Dispose();
                }
                for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                Assert.Single(told);
                Assert.Contains("C_OVERRIDE_DOWARD_T", told[0]);
                Assert.Single(app.Cast<IDocumentWorkspace>().Where(w => w.Document != null && w.Document.FileName == path));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
            }
        }
    }
}
