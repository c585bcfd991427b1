/*
 * Builds projects the way 新建工程 does, from the default template the build ships, and checks catalog
 * commands and fee tables on them. NewProject initialises the application and creates a document
 * from the template. SaveAndOpen writes a document through the workspace data provider and loads
 * it again, so each test can check that its results survive a save. Temporary files get unique
 * names and are deleted in finally blocks.
 */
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
    /// The catalog commands and the fee tables on a project made as 新建工程 makes it, from the default template the build ships.
    /// </summary>
    public class TemplateProjectTests
    {
        internal static Document NewProject()
        {
            // Initialisation comes first because the template creator and the data provider rely
            // on the global application state it sets up.
            AppStart.Init(null);
            return new creator_ZybgGcmb(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex)).Do();
        }

        internal static string NewPath(string name)
        {
            // A GUID in the name lets tests run side by side without sharing a file.
            return Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
        }

        private static Document SaveAndOpen(Document document, string path)
        {
            // The file name is set first, since the save writes the document to its FileName and
            // the load reads that same path back.
            document.FileName = path;
            ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(document);
            return DocumentUtils.Load(path);
        }

        [Fact]
        public void MergeProject_AddsTheChosenProjectsSingleProjectsAfterItsOwnAndShowsThem_AndTheyOpenAgainAfterSave()
        {
            string source = NewPath("merge-source"), merged = NewPath("merged");
            try
            {
                // The source project is saved to disk first, because the merge command reads it
                // from the file chosen in the dialog.
                DocumentWorkspace other = CatalogCommandsTests.NewWorkspace(source);
                other.Document.GcInfo = new GcInfo { PrName = "源工程" };
                ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(other.Document);
                DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
                workspace.Document = NewProject();
                CatalogCommandsTests.Run("目录.增加单项工程", workspace);

                // The file dialog is answered with the source path, so the merge runs without user
                // input.
                using (MainWindowTests.AnswerFileDialog(source))
                    CatalogCommandsTests.Run("目录.导入(合并)工程", workspace);

                // The second single project is the merged one; it is renamed 单项 and now belongs to
                // the workspace's document, not the source.
                GcCatalog single = workspace.Document.Catalogs[1];
                Assert.Equal("单项", single.Name);
                Assert.Same(workspace.Document, single.Document);
                var view = workspace.Controls.OfType<GcCatalogView>().Single();
                // The catalog view has refreshed: the root node shows both single projects.
                Assert.Equal(2, view.tlCatalogs.Nodes[0].Nodes.Count);
                Document opened = SaveAndOpen(workspace.Document, merged);
                // After the save, the merged single project keeps its units and their sub-items in
                // their original order.
                Assert.Equal(new[] { "单位1", "单位2" }, opened.Catalogs[1].Catalogs.Select(c => c.Name));
                Assert.Equal(new[] { "分项1", "分项2" }, opened.Catalogs[1].Catalogs[0].Catalogs.Select(c => c.Name));
            }
            finally
            {
                File.Delete(source);
                File.Delete(merged);
            }
        }

        [Fact]
        public void FeeTable_DoCalcEx_TakesEachRowsBaseFromTheRowsItNamesTimesItsRate_AndTheAmountsOpenAgain()
        {
            string path = NewPath("fee");
            Document document = NewProject();
            // Add gives the project a single-project catalog; it becomes Catalogs[0] after the
            // reopen below.
            GcCatalog single = document.Add();
            single.FyTables = new FyTableList();
            FyTable table = single.FyTables.FindOrCreateTable(FyTableType.FyZjhz);
            // The list is built with its owning table, so its rows can find one another when
            // formulas such as $1 are worked out.
            table.FyItems = new FyList(table);
            FyItem direct = table.FyItems.Insert();
            direct.Xh = "1";
            direct.Jsjg = "1000";
            FyItem rated = table.FyItems.Insert();
            rated.Xh = "2";
            // "$1" refers to the row whose Xh is 1, so this row's base JS is 1000.
            rated.Jsjg = "$1";
            rated.FLBL = "3.5";
            FyItem total = table.FyItems.Insert();
            total.Xh = "3";
            total.Jsjg = "$1+$2";
            try
            {
                // Rows with a rate take base times FLBL percent: 1000 × 3.5 / 100 = 35. Rows
                // without one take the base itself, so row 3 is 1000 + 35 = 1035.
                table.DoCalcEx();

                Assert.Equal(1000, rated.JS);
                Assert.Equal(35, rated.HJ);
                Assert.Equal(1035, total.HJ);
                FyTable opened = SaveAndOpen(document, path).Catalogs[0].FyTables.Single();
                Assert.Equal(new double[] { 1000, 35, 1035 }, opened.FyItems.Select(f => f.HJ));
                // The rate is stored as the text it was entered as.
                Assert.Equal("3.5", opened.FyItems[1].FLBL);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void FyHz_SumsTheUnitsCostSummaryTablesMadeByFindOrCreateTable_IntoTheSingleProjects()
        {
            GcCatalog single = NewProject().Add();
            foreach (double amount in new[] { 10.0, 5.0 })
            {
                GcCatalog unit = single.Add();
                unit.FyTables = new FyTableList();
                // Each unit also gets an empty FyZhdj table, so the summing finds that table
                // present with no rows.
                unit.FyTables.FindOrCreateTable(FyTableType.FyZhdj).FyItems = new FyList();
                FyTable unitTable = unit.FyTables.FindOrCreateTable(FyTableType.FyZjhz);
                unitTable.FyItems = new FyList(unitTable);
                FyItem item = unitTable.FyItems.Insert();
                // The units use "ZJF" and the single project "zjf", so the summing matches the
                // code without regard to case: 10 + 5 = 15.
                item.BL = "ZJF";
                item.ZDHJ = amount;
            }
            single.FyTables = new FyTableList();
            FyTable table = single.FyTables.FindOrCreateTable(FyTableType.FyZjhz);
            table.FyItems = new FyList(table);
            table.FyItems.Insert().BL = "zjf";

            single.FyHz(FyTableType.FyZjhz);

            Assert.Equal(15, table.FyItems[0].ZDHJ);
            // The sum is written into the existing table, which stays the one FindTable returns,
            // rather than a replacement.
            Assert.Same(table, single.FyTables.FindTable(FyTableType.FyZjhz));
        }
    }
}
