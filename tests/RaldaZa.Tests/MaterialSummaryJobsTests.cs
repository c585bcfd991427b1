using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.QD2013.材料汇总.Actions;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The material summary page (材料汇总): the project's lines summed, and its commands run from the page.
    /// </summary>
    public class MaterialSummaryJobsTests
    {
        /// <summary>
        /// A project whose unit holds a wall (cement 0.31 t, sand 1.2 m3) and a floor (cement 0.5 t), shown in
        /// a document window of the program on its 材料汇总 page; the floor also holds moreFloorLines.
        /// </summary>
        internal static MaterialSummaryForm SummaryOfWallAndFloor(out DocumentWorkspace workspace, params HLItem[] moreFloorLines)
        {
            AppStart.Init(null);
            workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
            GcCatalog unit = document.Add();
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.31 });
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 1.2 });
            var floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
            floor.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.5 });
            foreach (HLItem line in moreFloorLines)
                floor.HLItems.Add(line);
            unit.XmItems.Add(wall);
            unit.XmItems.Add(floor);
            workspace.Document = document;
            workspace.ActiveCatalog = unit;
            workspace.ShowArea("材料汇总");
            return Assert.IsType<MaterialSummaryForm>(workspace.ActiveExpansionView);
        }

        private static string[] Row(MaterialSummaryForm view, TreeListNode node)
        {
            return view.OperatingTreeList.Columns.Cast<TreeListColumn>().Select(column => node.GetDisplayText(column)).ToArray();
        }

        internal static string[][] Rows(MaterialSummaryForm view)
        {
            return view.OperatingTreeList.Nodes.Cast<TreeListNode>().Select(node => Row(view, node)).ToArray();
        }

        [Fact]
        public void MaterialSummaryPage_ShowsTheProjectsMaterialsSummedOverItsItems()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = SummaryOfWallAndFloor(out workspace);
            try
            {
                Assert.Equal(new[] { "编码", "名称", "规格", "单位", "数量", "单价" },
                    view.OperatingTreeList.Columns.Cast<TreeListColumn>().Select(c => c.Caption));
                string[][] rows = Rows(view);
                Assert.Equal(2, rows.Length);
                Assert.Contains(new[] { "0401031", "水泥", "P.O42.5", "t", "0.81", "450" }, rows);
                Assert.Contains(new[] { "0403001", "中砂", "", "m3", "1.2", "80" }, rows);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void SameMaterialInAnotherUnit_IsSummedAsARowOfItsOwn()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = SummaryOfWallAndFloor(out workspace,
                new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "kg", DJ = 0.45, SL = 20 });
            try
            {
                string[][] rows = Rows(view);
                Assert.Equal(3, rows.Length);
                Assert.Contains(new[] { "0401031", "水泥", "P.O42.5", "t", "0.81", "450" }, rows);
                Assert.Contains(new[] { "0401031", "水泥", "P.O42.5", "kg", "20", "0.45" }, rows);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void RefreshedView_SumsTheProjectAnewWithoutCountingItsLinesTwice()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = SummaryOfWallAndFloor(out workspace);
            try
            {
                XmItem floor = workspace.Document.GetXmItems(true, true).Single(item => item.MC == "水泥砂浆楼地面");
                floor.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 2.3 });

                view.RefreshView();

                string[][] rows = Rows(view);
                Assert.Equal(2, rows.Length);
                Assert.Contains(new[] { "0401031", "水泥", "P.O42.5", "t", "0.81", "450" }, rows);
                Assert.Contains(new[] { "0403001", "中砂", "", "m3", "3.5", "80" }, rows);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ExportExcelCommand_WritesTheSummarysColumnsAndRowsToTheChosenFile()
        {
            DocumentWorkspace workspace;
            SummaryOfWallAndFloor(out workspace);
            string path = Path.Combine(Path.GetTempPath(), "raldaza-clhz-" + Guid.NewGuid().ToString("N") + ".xlsx");
            try
            {
                var action = (ClhzViewAction)new WorkspaceActionFactory().NewAction("材料汇总.导出excel", 0);
                using (MainWindowTests.AnswerFileDialog(path))
                    action.PerformAction(workspace);

                using (var stream = File.OpenRead(path))
                {
                    ISheet sheet = new XSSFWorkbook(stream).GetSheetAt(0);
                    Assert.Equal(new[] { "编码", "名称", "规格", "单位", "数量", "单价" }, sheet.GetRow(0).Cells.Select(c => c.StringCellValue));
                    IRow cement = Enumerable.Range(1, sheet.LastRowNum).Select(sheet.GetRow).Single(r => r.GetCell(1).StringCellValue == "水泥");
                    Assert.Equal(0.81, cement.GetCell(4).NumericCellValue, 6);
                    Assert.Equal(2, sheet.LastRowNum);
                }
            }
            finally
            {
                File.Delete(path);
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// A project from the template whose unit 土建 holds a wall (cement, marked, branded and flagged) with a child
        /// ration (sand, labour, tiles) and a floor (cement, a mixer), saved to path and opened from it in the main
        /// window, the unit chosen.
        /// </summary>
        private static DocumentWorkspace OpenedProject(AppWorkspace app, string path)
        {
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex);
            var made = (DocumentWorkspace)app.NewDocumentView(new creator_ZybgGcmb(template).Do());
            CatalogCommandsTests.Run("目录.增加单项工程", made);
            GcCatalog unit = made.ActiveCatalog.Add();
            unit.Name = "土建";
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", LB = "材", DJ = 450, SL = 0.31, XGBJ = "460", PPJ = "海螺", ClTsbz = "甲供" });
            var ration = new XmItem { BH = "A3-1", MC = "砖墙", SL = 12 };
            ration.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", LB = "材", DJ = 80, SL = 1.2 });
            ration.HLItems.Add(new HLItem { BH = "00010101", MC = "综合工日", DW = "工日", LB = "人", DJ = 120, SL = 2.5 });
            ration.HLItems.Add(new HLItem { BH = "0501001", MC = "地砖", GG = "600*600", DW = "m2", LB = "主", Lx = (int)ClLxEnum.主要材料, DJ = 60, SL = 82 });
            wall.XmItems.Add(ration);
            var floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
            floor.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", LB = "材", DJ = 450, SL = 0.5 });
            floor.HLItems.Add(new HLItem { BH = "990101", MC = "灰浆搅拌机", DW = "台班", LB = "机", DJ = 200, SL = 0.4 });
            unit.XmItems.Add(wall);
            unit.XmItems.Add(floor);
            var workspace = ConsumptionJobsTests.SavedAndOpened(app, made, path);
            var catalogs = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
            catalogs.FocusedNode = catalogs.FindNodeByTag(CatalogCommandsTests.Find(workspace, "土建"));
            return workspace;
        }

        private static HLItem[] Lines(Document document)
        {
            return document.GetXmItems(true, true).SelectMany(item => item.HLItems.Cast<HLItem>()).ToArray();
        }

        [Fact]
        public void MarkCommands_FromThePageOfAnOpenedProject_ReachItsLinesUndoAndTheFile()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            DocumentWorkspace workspace = OpenedProject(app, path);
            DocumentWorkspace opened = null;
            try
            {
                workspace.ShowArea("材料汇总");
                var view = (MaterialSummaryForm)workspace.ActiveExpansionView;
                var tree = view.OperatingTreeList;
                // The user clicks the cement row; its 是 cell (HelpCategory, which no column of the built page shows) is set.
                tree.FocusedNode = tree.Nodes.Cast<TreeListNode>().Single(node => (string)node.GetValue("MC") == "水泥");
                tree.SetSelectNodes(true);
                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                cement.HelpCategory = "是";

                Assert.True(view.InvokeAction((object)"材料汇总.设置主要材料"));
                Assert.True(view.InvokeAction((object)"材料汇总.清空修改标记"));
                Assert.True(view.InvokeAction((object)"材料汇总.清空品牌名称"));
                Assert.True(view.InvokeAction((object)"材料汇总.清空特殊标识"));

                HLItem[] lines = Lines(workspace.Document);
                Assert.Equal(new[] { "水泥", "水泥" }, lines.Where(line => line.IsMainMaterial).Select(line => line.MC));
                HLItem wallCement = lines.First(line => line.MC == "水泥");
                Assert.Equal(new[] { "", "", "" }, new[] { wallCement.XGBJ, wallCement.PPJ, wallCement.ClTsbz });
                Assert.Equal(new[] { "", "", "", "", "" }, new[] { cement.XGBJ, cement.PPJ, cement.PPJT, cement.PPJH, cement.ClTsbz });
                // 清空修改标记 records no step (its body returns none); the other three each record one.
                Assert.Equal(3, workspace.History.UndoStack.Count);
                Assert.Equal("材料汇总.清空品牌名称", workspace.History.UndoStack[1].Name);
                Assert.True(workspace.Document.DirtyFlags.Dirty);

                ProjectFileJobsTests.AppCommand("工程.保存").PerformAction(app);
                HLItem[] kept = Lines(DocumentUtils.Load(path));
                Assert.Equal(new[] { "水泥", "水泥" }, kept.Where(line => line.IsMainMaterial).Select(line => line.MC));
                HLItem keptCement = kept.First(line => line.MC == "水泥");
                Assert.Equal(new[] { "", "", "" }, new[] { keptCement.XGBJ, keptCement.PPJ, keptCement.ClTsbz });

                // Undone back to the mark: the lines' marks are taken off again.
                for (int i = 0; i < 3; i++)
                    Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.All(lines, line => Assert.False(line.IsMainMaterial));
                Assert.All(view.ClHzList, item => Assert.False(item.IsMainMaterial));

                // The saved project, opened again, shows cement as its main material on the page.
                ProjectFileJobsTests.CloseView(app, workspace);
                workspace = null;
                opened = (DocumentWorkspace)app.NewDocumentView(DocumentUtils.Load(path));
                var catalogs = opened.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                catalogs.FocusedNode = catalogs.FindNodeByTag(CatalogCommandsTests.Find(opened, "土建"));
                opened.ShowArea("材料汇总");
                Assert.Equal(new[] { "水泥" }, ((MaterialSummaryForm)opened.ActiveExpansionView).ClHzList.Where(item => item.IsMainMaterial).Select(item => item.MC));
            }
            finally
            {
                if (workspace != null)
                    ProjectFileJobsTests.CloseView(app, workspace);
                ProjectFileJobsTests.CloseView(app, opened);
                File.Delete(path);
            }
        }

        /// <summary>
        /// Runs the command on the view with the summary row of the named material selected, as the view's button does.
        /// </summary>
        private static IHistoryMemento RunOnRow(string command, MaterialSummaryForm view, DocumentWorkspace workspace, string material)
        {
            var tree = view.OperatingTreeList;
            tree.Selection.Clear();
            tree.Selection.Add(tree.Nodes.Cast<TreeListNode>().Single(node => ((ClHzItem)tree.GetDataItem(node)).MC == material));
            var action = (ClhzViewAction)new WorkspaceActionFactory().NewAction(command, 0);
            action.View = view;
            return action.PerformAction(workspace);
        }

        [Fact]
        public void SetEvaluationMaterial_OnTheSelectedRow_LeavesOnlyItsMaterialMarked()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = MaterialSummaryJobsTests.SummaryOfWallAndFloor(out workspace);
            try
            {
                view.ClHzList.ForEach(item => item.IsEvaluationMaterial = "是");

                Assert.NotNull(RunOnRow("材料汇总.设置评标用主要材料", view, workspace, "中砂"));

                Assert.Equal("否", view.ClHzList.Single(item => item.MC == "水泥").IsEvaluationMaterial);
                Assert.Equal("是", view.ClHzList.Single(item => item.MC == "中砂").IsEvaluationMaterial);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    
        /// <summary>
        /// The consumption page under the bill view of a project whose unit holds a wall with cement and sand, the wall focused.
        /// </summary>
        internal static ConsumeCompositionsFrm ConsumptionOfWall(out DocumentWorkspace workspace, out XmItem wall)
        {
            var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
            GcCatalog unit = document.Add();
            wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", SL = 0.31, DJ = 450 });
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", SL = 1.2, DJ = 80 });
            unit.XmItems.Add(wall);
            AppStart.Init(null);
            workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            workspace.Document = document;
            workspace.ActiveCatalog = unit;
            workspace.ShowArea("分部分项");
            var bill = (CalculateDetailView)workspace.ActiveExpansionView;
            bill.tlItems.FocusedNode = bill.tlItems.Nodes[0];
            return Descendants(bill).OfType<ConsumeCompositionsFrm>().Single();
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }

        [Theory]
        [InlineData("10t")]
        [InlineData("１０t")] // full-width digits: the summing keys it as t too
        public void LineInAUnitWithAQuantityPrefix_IsSummedInTheRowsUnit(string unit)
        {
            DocumentWorkspace workspace;
            // 0.1 of 10t is 1 t: with the wall's 0.31 t and the floor's 0.5 t the cement row holds 1.81 t.
            MaterialSummaryForm view = MaterialSummaryJobsTests.SummaryOfWallAndFloor(out workspace,
                new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = unit, DJ = 4500, SL = 0.1 });
            try
            {
                Assert.Contains(new[] { "0401031", "水泥", "P.O42.5", "t", "1.81", "450" }, MaterialSummaryJobsTests.Rows(view));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
