using System;
using System.IO;
using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The catalog commands and the file jobs followed across two projects open in the main window.
    /// </summary>
    public class S7_CatalogFileJobsTests
    {
        private static string NewPath(string name)
        {
            return Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
        }

        /// <summary>
        /// The runner tests' project (单项 with 单位1: 分项1, 分项2, and 单位2) with a wall in 分项1, saved at path.
        /// </summary>
        private static void SaveProject(AppWorkspace app, string path)
        {
            Document document = CommandsTests_h2.NewWorkspace(path).Document;
            document.GcInfo = new GcInfo { PrName = Path.GetFileNameWithoutExtension(path) };
            CommandsTests_h2.Find(new DocumentWorkspace { Document = document }, "分项1").XmItems.Add(new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 });
            app.DataProvider.CheckAndSaveDocument(document);
        }

        private static IDocumentWorkspace OpenedProject(AppWorkspace app, string path)
        {
            SaveProject(app, path);
            return app.NewDocumentView(DocumentUtils.Load(path));
        }

        [Fact]
        public void AddSubdirectory_AfterASave_AddsTheUnitToTheSingleProjectTheWindowShows()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = NewPath("catalog-save");
            IDocumentWorkspace dw = null;
            try
            {
                dw = OpenedProject(app, path);
                S6_WorkspaceRunnerTests.Run("目录.增加单项工程", dw);
                GcCatalog single = dw.ActiveCatalog;
                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);

                S6_WorkspaceRunnerTests.Run("目录.增加子目录", dw);

                Assert.Single(dw.Document.Catalogs[1].Catalogs);
                Assert.Same(single, dw.Document.Catalogs[1]);
                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
                Assert.Single(DocumentUtils.Load(path).Catalogs[1].Catalogs);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void CopyInOneWindow_PasteInTheOther_PutsTheSubItemWorkUnderTheActiveUnitOfThatProject()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string first = NewPath("copy-from"), second = NewPath("paste-into");
            IDocumentWorkspace from = null, into = null;
            try
            {
                from = OpenedProject(app, first);
                into = OpenedProject(app, second);
                from.ActiveCatalog = CommandsTests_h2.Find(from, "分项1");
                S6_WorkspaceRunnerTests.Run("目录.复制", from);
                GcCatalog unit = CommandsTests_h2.Find(into, "单位2");
                into.ActiveCatalog = unit;

                S6_WorkspaceRunnerTests.Run("目录.粘贴", into);

                GcCatalog pasted = into.ActiveCatalog;
                Assert.Same(pasted, unit.Catalogs.Single());
                Assert.Same(unit, pasted.Parent);
                Assert.Equal("实心砖墙", pasted.XmItems.Single().MC);
                Assert.Equal(2, CommandsTests_h2.Find(from, "单位1").Catalogs.Count);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, into);
                CommandsTests_h1.CloseView(app, from);
                File.Delete(first);
                File.Delete(second);
            }
        }
    
        [Fact]
        public void ProjectSavedAsAnotherFile_StaysAmongTheOpenProjects_WhenItsFirstFileIsOpenedAgain()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string first = NewPath("saved-as-from"), other = NewPath("saved-as-to");
            IDocumentWorkspace dw = null;
            try
            {
                SaveProject(app, first);
                Assert.True(app.OpenFileInNewWorkspace(first));
                dw = app.GetActiveDocumentWorkspace();
                using (S5_AppCommandsTests.AnswerFileDialog(other))
                    CommandsTests_h1.AppCommand("工程.另存为").PerformAction(app);

                Assert.True(app.OpenFileInNewWorkspace(first));

                var open = app.Cast<IDocumentWorkspace>().ToList();
                Assert.Contains(dw, open);
                Assert.Equal(new[] { first, other }, open.Select(w => w.Document.FileName).OrderBy(f => f != first));
            }
            finally
            {
                foreach (IDocumentWorkspace workspace in app.Cast<IDocumentWorkspace>().ToList())
                    CommandsTests_h1.CloseView(app, workspace);
                File.Delete(first);
                File.Delete(other);
            }
        }
    
        [Fact]
        public void CloseAll_AfterACatalogIsDeleted_AsksBeforeClosingTheChangedProject()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = NewPath("close-all-changed");
            IDocumentWorkspace dw = null;
            try
            {
                dw = OpenedProject(app, path);
                dw.ActiveCatalog = CommandsTests_h2.Find(dw, "单位2");
                S6_WorkspaceRunnerTests.Run("目录.删除", dw);

                int asked;
                Assert.True(S6_WorkSpaceTests.CloseAll(app, System.Windows.Forms.DialogResult.No, out asked));
                Assert.Equal(1, asked);
                Assert.Contains(dw, app.Cast<IDocumentWorkspace>());
                Assert.Null(CommandsTests_h2.Find(dw, "单位2"));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
            }
        }
    }
}
