using System;
using System.IO;
using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The jobs that read or write files other than the project's own: imports, exports, templates, the ledger.
    /// </summary>
    public class S8_ExportImportJobsTests
    {
        private static string NewPath(string name)
        {
            return Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
        }

        [Fact]
        public void MergedProject_IsTakenOutByUndo_NotTheStepBefore_AndPutBackByRedo_InTheTreeToo()
        {
            string source = NewPath("merge-source");
            DocumentWorkspace other = CommandsTests_h2.NewWorkspace(source);
            other.Document.GcInfo = new GcInfo { PrName = "源工程" };
            CommandsTests_h2.Find(other, "分项1").XmItems.Add(new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 });
            ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(other.Document);
            AppWorkspace app = CommandsTests_h1.ShownApp();
            IDocumentWorkspace dw = null;
            try
            {
                string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex);
                dw = app.NewDocumentView(new creator_ZybgGcmb(template).Do());
                S6_WorkspaceRunnerTests.Run("目录.增加单项工程", dw);
                GcCatalog own = dw.Document.Catalogs.Single();
                using (S5_AppCommandsTests.AnswerFileDialog(source))
                    S6_WorkspaceRunnerTests.Run("目录.导入(合并)工程", dw);
                GcCatalog merged = dw.Document.Catalogs[1];
                GcCatalogView view = ((DocumentWorkspace)dw).Controls.OfType<GcCatalogView>().Single();

                S6_WorkspaceRunnerTests.Run("工程.撤销", dw);
                Assert.Equal(new[] { own }, dw.Document.Catalogs);
                Assert.Equal(1, view.tlCatalogs.Nodes[0].Nodes.Count);

                S6_WorkspaceRunnerTests.Run("工程.重做", dw);
                Assert.Equal(new[] { own, merged }, dw.Document.Catalogs);
                Assert.Equal("实心砖墙", CommandsTests_h2.Find(dw, "分项1").XmItems.Single().MC);
                Assert.Equal(2, view.tlCatalogs.Nodes[0].Nodes.Count);
                // The redone step is the one the next undo takes back.
                S6_WorkspaceRunnerTests.Run("工程.撤销", dw);
                Assert.Equal(new[] { own }, dw.Document.Catalogs);
            }
            finally
            {
                File.Delete(source);
                CommandsTests_h1.CloseView(app, dw);
            }
        }
    }
}
