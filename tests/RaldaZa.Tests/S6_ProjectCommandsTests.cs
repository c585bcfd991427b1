using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The project-level commands on a project with catalogs and a bill item, opened in the main
    /// window as the program opens a project.
    /// </summary>
    public class S6_ProjectCommandsTests
    {
        private static string NewPath(string name)
        {
            return Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
        }

        /// <summary>
        /// The runner tests' project, with a wall in 分项1, saved at path and opened in the main window.
        /// </summary>
        private static IDocumentWorkspace OpenedProjectWithItem(AppWorkspace app, string path)
        {
            Document document = S6_WorkspaceRunnerTests.NewWorkspace().Document;
            document.FileName = path;
            document.GcInfo = new GcInfo { PrName = "教学楼" };
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", DW = "t", DJ = 450, SL = 0.31 });
            CommandsTests_h2.Find(new DocumentWorkspace { Document = document }, "分项1").XmItems.Add(wall);
            app.DataProvider.CheckAndSaveDocument(document);
            return app.NewDocumentView(document);
        }

        [Fact]
        public void ChangeEditState_OnTheProjectOpenInTheMainWindow_MakesItReadOnlyAndBack()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = NewPath("edit-state");
            IDocumentWorkspace dw = null;
            bool refused = false;
            // The refusal "没有打开的工程。" would wait for an answer: it is closed and noted.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Text == "改变工程编辑状态").ToList())
                {
                    refused = true;
                    form.Close();
                }
            };
            try
            {
                dw = OpenedProjectWithItem(app, path);
                timer.Start();
                CommandsTests_h1.AppCommand("工程.改变工程编辑状态").PerformAction(app);
                Assert.False(refused);
                Assert.True(dw.IsReadOnly);
                CommandsTests_h1.AppCommand("工程.改变工程编辑状态").PerformAction(app);
                Assert.False(dw.IsReadOnly);
            }
            finally
            {
                timer.Dispose();
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void SaveAs_WritesTheProjectWithItsItemsToTheChosenFile_WhichTheLedgerListsFirst()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = NewPath("save-as-first"), other = NewPath("save-as");
            IDocumentWorkspace dw = null;
            try
            {
                dw = OpenedProjectWithItem(app, path);
                byte[] first = File.ReadAllBytes(path);
                dw.Document.GcInfo.PrName = "综合楼";
                using (S5_AppCommandsTests.AnswerFileDialog(other))
                    CommandsTests_h1.AppCommand("工程.另存为").PerformAction(app);

                Assert.Equal(other, dw.Document.FileName);
                Assert.Equal(Path.GetFileNameWithoutExtension(other), ((Form)dw.WorkForm).Text);
                Assert.Equal(first, File.ReadAllBytes(path));
                Document opened = DocumentUtils.Load(other);
                Assert.Equal("综合楼", opened.GcInfo.PrName);
                XmItem wall = CommandsTests_h2.Find(new DocumentWorkspace { Document = opened }, "分项1").XmItems.Single();
                Assert.Equal("实心砖墙", wall.MC);
                Assert.Equal(0.31, wall.HLItems.Single().SL);
                Assert.Equal(other, app.DataProvider.GetSavedDocuments().First().Key);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
                File.Delete(other);
            }
        }
    }
}
