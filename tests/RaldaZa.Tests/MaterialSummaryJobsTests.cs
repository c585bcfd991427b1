using System;
using System.IO;
using System.Linq;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.QD2013.材料汇总.Actions;
using Xunit;

namespace RaldaZa.Tests
{
    public class S6_MaterialSummaryTests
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
                CommandsTests_h1.CloseView(Global.AppWorkspace, workspace);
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
                CommandsTests_h1.CloseView(Global.AppWorkspace, workspace);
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
                CommandsTests_h1.CloseView(Global.AppWorkspace, workspace);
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
                using (S5_AppCommandsTests.AnswerFileDialog(path))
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
                CommandsTests_h1.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
