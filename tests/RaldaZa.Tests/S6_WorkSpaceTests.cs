using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// Session 6, issue 12 (the workspace's application commands): the close command.
    /// </summary>
    public class S6_WorkSpaceTests
    {
        [Fact]
        public void CloseCommand_ClosesTheActiveProjectsWindowAndTakesItsWorkspaceOut()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
            IDocumentWorkspace dw = app.NewDocumentView(document);
            var form = (Form)dw.WorkForm;
            var provider = (DataProvider)app.DataProvider;
            Document closed = null;
            System.EventHandler<EventArgs<Document>> onClosed = (sender, e) => closed = e.Arg;
            provider.DocumentClosed += onClosed;
            try
            {
                Assert.Same(dw, app.GetActiveDocumentWorkspace());
                CommandsTests_h1.AppCommand("工程.关闭").PerformAction(app);
                Application.DoEvents();
                Assert.True(form.IsDisposed);
                Assert.Null(dw.Document);
                Assert.Same(document, closed);
                Assert.DoesNotContain(dw, app.Cast<IDocumentWorkspace>());
            }
            finally
            {
                provider.DocumentClosed -= onClosed;
                if (!form.IsDisposed)
                    CommandsTests_h1.CloseView(app, dw);
            }
        }

        [Fact]
        public void CloseCommand_OnAGivenWorkspace_ClosesThatOneAndLeavesTheActiveProjectOpen()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            IDocumentWorkspace first = app.NewDocumentView(new Document { GcInfo = new GcInfo { PrName = "教学楼" } });
            IDocumentWorkspace second = app.NewDocumentView(new Document { GcInfo = new GcInfo { PrName = "综合楼" } });
            try
            {
                Assert.Same(second, app.GetActiveDocumentWorkspace());
                var close = (IAppAction)System.Activator.CreateInstance(
                    CommandsTests_h1.AppCommand("工程.关闭").GetType(), first);
                close.PerformAction(app);
                Application.DoEvents();
                Assert.Null(first.Document);
                Assert.Equal("综合楼", second.Document.GcInfo.PrName);
                Assert.Contains(second, app.Cast<IDocumentWorkspace>());
            }
            finally
            {
                CommandsTests_h1.CloseView(app, first);
                CommandsTests_h1.CloseView(app, second);
            }
        }

        /// <summary>
        /// Runs 工程.关闭全部 while the questions it asks are answered with the given answer; returns
        /// its Cancelled and the number of questions.
        /// </summary>
        internal static bool CloseAll(AppWorkspace app, DialogResult answer, out int asked)
        {
            int questions = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (box == null) return;
                questions++;
                box.DialogResult = answer;
            };
            IAppAction closeAll = CommandsTests_h1.AppCommand("工程.关闭全部");
            timer.Start();
            closeAll.PerformAction(app);
            timer.Dispose();
            Application.DoEvents();
            asked = questions;
            return (bool)closeAll.GetType().GetProperty("Cancelled").GetValue(closeAll);
        }

        [Fact]
        public void CloseAllCommand_ClosesUnchangedProjectsAndKeepsAChangedOneTheUserDoesNotLetGo()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            IDocumentWorkspace unchanged = app.NewDocumentView(new Document { GcInfo = new GcInfo { PrName = "教学楼" } });
            IDocumentWorkspace changed = app.NewDocumentView(new Document { GcInfo = new GcInfo { PrName = "综合楼" } });
            changed.Document.DirtyFlags.Dirty = true;
            try
            {
                int asked;
                Assert.True(CloseAll(app, DialogResult.No, out asked));
                Assert.Equal(1, asked);
                Assert.Null(unchanged.Document);
                Assert.Equal("综合楼", changed.Document.GcInfo.PrName);
                Assert.Contains(changed, app.Cast<IDocumentWorkspace>());

                Assert.False(CloseAll(app, DialogResult.Yes, out asked));
                Assert.Equal(1, asked);
                Assert.Null(changed.Document);
                Assert.DoesNotContain(app.Cast<IDocumentWorkspace>(), w => w.Document != null);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, unchanged);
                CommandsTests_h1.CloseView(app, changed);
            }
        }
    }
}
