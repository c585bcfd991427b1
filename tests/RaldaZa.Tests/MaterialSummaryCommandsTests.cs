using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.材料汇总;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The 材料汇总 commands that open a dialog of their own, run from the page of a project made as 新建工程 makes
    /// it (the shipped template, a unit with a wall and a floor), the dialog answered as a user does.
    /// </summary>
    public class MaterialSummaryCommandsTests
    {
        /// <summary>
        /// A project from the template whose unit 土建 holds a wall (cement, sand) and a floor (cement), its 材料汇总
        /// page shown.
        /// </summary>
        private static MaterialSummaryForm Page(out DocumentWorkspace workspace, params HLItem[] moreFloorLines)
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex);
            workspace = (DocumentWorkspace)app.NewDocumentView(new creator_ZybgGcmb(template).Do());
            CatalogCommandsTests.Run("目录.增加单项工程", workspace);
            GcCatalog unit = workspace.ActiveCatalog.Add();
            unit.Name = "土建";
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", LB = "材", DJ = 450, SL = 0.31 });
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", LB = "材", DJ = 80, SL = 1.2 });
            var floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
            floor.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", LB = "材", DJ = 450, SL = 0.5 });
            foreach (HLItem line in moreFloorLines)
                floor.HLItems.Add(line);
            unit.XmItems.Add(wall);
            unit.XmItems.Add(floor);
            workspace.ActiveCatalog = unit;
            workspace.ShowArea("材料汇总");
            return Assert.IsType<MaterialSummaryForm>(workspace.ActiveExpansionView);
        }

        /// <summary> The user clicks the rows named. </summary>
        private static void Select(MaterialSummaryForm view, params string[] names)
        {
            var tree = view.OperatingTreeList;
            tree.Selection.Clear();
            foreach (TreeListNode node in tree.Nodes.Cast<TreeListNode>().Where(node => names.Contains((string)node.GetValue("MC"))))
            {
                tree.FocusedNode = node;
                tree.Selection.Add(node);
            }
        }

        private static HLItem[] Lines(DocumentWorkspace workspace, string name)
        {
            return workspace.Document.GetXmItems(true, true).SelectMany(item => item.HLItems.Cast<HLItem>()).Where(line => line.MC == name).ToArray();
        }

        /// <summary>
        /// Runs the command from the page as its button does; the command's dialog is answered by answer, each message box
        /// it shows is closed and its text kept.
        /// </summary>
        internal static List<string> RunAnswered(MaterialSummaryForm view, string command, Action<WindowBase3> answer)
        {
            var shown = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        if (form is WindowBase3)
                            answer((WindowBase3)form);
                        else if (form.GetType().Name == "MessageBoxForm")
                        {
                            var text = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                            shown.Add(text == null ? form.Text : (string)text.GetValue(form));
                            form.Close();
                        }
                    }
                };
                timer.Start();
                Assert.True(view.InvokeAction((object)command));
            }
            return shown;
        }

        private static void Choose(WindowBase3 window, string value)
        {
            var choice = (ComboBox)window.Controls.Find("cboValue", true).Single();
            choice.SelectedItem = value;
            ((Button)window.Controls.Find("btnOK", true).Single()).PerformClick();
        }

        private static void Type(WindowBase3 window, string box, string text)
        {
            window.Controls.Find(box, true).Single().Text = text;
            ((Button)window.Controls.Find("btnOK", true).Single()).PerformClick();
        }

        [Fact]
        public void SetSupplyMode_OnTheCementRow_MarksTheRowAndBothCementLines_UndoTakesItOff()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                Select(view, "水泥");
                RunAnswered(view, "材料汇总.设置供应方式", window => Choose(window, "地材"));

                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                Assert.Equal("1", cement.Gyfs);
                Assert.Equal(((int)ClHzItem.EnumXgbj.供应方式).ToString(), cement.XGBJ);
                Assert.Equal(new[] { "1", "1" }, Lines(workspace, "水泥").Select(line => line.Gyfs));
                Assert.All(Lines(workspace, "中砂"), line => Assert.True(string.IsNullOrEmpty(line.Gyfs)));
                Assert.Equal("材料汇总.设置供应方式", workspace.History.UndoStack.Last().Name);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.All(Lines(workspace, "水泥"), line => Assert.True(string.IsNullOrEmpty(line.Gyfs)));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void SetMaterialCategory_ChosenFromTheTemplate_SetsTheSelectedRowsWithoutACategory()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                Select(view, "中砂");
                RunAnswered(view, "材料汇总.设置材料类别", window => Choose(window, "材"));

                ClHzItem sand = view.ClHzList.Single(item => item.MC == "中砂");
                Assert.Equal("材", sand.CLLB);
                Assert.Equal(((int)ClHzItem.EnumXgbj.材料类别).ToString(), sand.XGBJ);
                Assert.Null(view.ClHzList.Single(item => item.MC == "水泥").CLLB);
                Assert.Equal("材料汇总.设置材料类别", workspace.History.UndoStack.Last().Name);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void AdjustMarketPrice_ByTenPercent_RaisesEveryRowsPrice_AndMarksItsSource()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                RunAnswered(view, "材料汇总.市场价调整", window => Type(window, "txtRate", "10"));

                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                Assert.Equal(495, cement.DJ);
                Assert.Equal(495, cement.市场价);
                Assert.Equal("市场价调整", cement.E_UnitPrice);
                Assert.Equal(88, view.ClHzList.Single(item => item.MC == "中砂").DJ);
                Assert.True(view.Data.adjustScj);
                Assert.Equal("材料汇总.市场价调整", workspace.History.UndoStack.Last().Name);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void RiskRange_SetOnAnAdjustedRow_ThenTheContractRange_CountsTheRowsWithARange()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                Select(view, "水泥");
                RunAnswered(view, "材料汇总.设置风险调差", window => Type(window, "txtFxfw", "5"));
                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                Assert.Equal("5", cement.BreakLimit);
                Assert.Equal("", view.ClHzList.Single(item => item.MC == "中砂").BreakLimit);

                // A row whose price was typed (no price source) takes no contract range.
                Select(view, "水泥");
                List<string> shown = RunAnswered(view, "材料汇总.设置风险承包幅度", window => Choose(window, "等于"));
                Assert.Single(shown);
                Assert.Contains("手动录入", shown[0]);

                RunAnswered(view, "材料汇总.市场价调整", window => Type(window, "txtRate", "0"));
                Select(view, "水泥");
                shown = RunAnswered(view, "材料汇总.设置风险承包幅度", window => Choose(window, "等于"));
                Assert.Equal(new[] { "共找到1条满足条件的信息" }, shown);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void TaxedPrice_AtThirteenPercent_SetsEachRowsRateAndTaxedPrice()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                int steps = workspace.History.UndoStack.Count;
                RunAnswered(view, "材料汇总.计算税后单价", window => Type(window, "txtTax", "13"));

                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                Assert.Equal(13, cement.Shuil);
                Assert.Equal(508.5, cement.Sj_Hsj);
                Assert.Equal(90.4, view.ClHzList.Single(item => item.MC == "中砂").Sj_Hsj);
                // The command records an unnamed step (its record is given no text).
                Assert.Equal(steps + 1, workspace.History.UndoStack.Count);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void CustomQuery_ByName_ShowsOnlyTheMatchingRows_AnEmptyQueryShowsAllAgain()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                RunAnswered(view, "材料汇总.自定义查询", window => Type(window, "txtFilter", "砂"));
                Assert.Equal(new[] { "中砂" }, view.OperatingTreeList.Nodes.Cast<TreeListNode>().Select(node => (string)node.GetValue("MC")));
                Assert.Equal("砂", view.Data.FilterExpression);

                RunAnswered(view, "材料汇总.自定义查询", window => Type(window, "txtFilter", ""));
                Assert.Equal(2, view.OperatingTreeList.Nodes.Count);
                Assert.Equal("", view.Data.FilterExpression);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void Find_ByPartOfAName_ShowsTheRowsFound_TextNotFoundSaysSoAndShowsNone()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                List<string> shown = RunAnswered(view, "材料汇总.查找", window => Type(window, "searchControl", "水"));
                Assert.Empty(shown);
                Assert.Equal(new[] { "水泥" }, view.OperatingTreeList.Nodes.Cast<TreeListNode>().Select(node => (string)node.GetValue("MC")));

                // A unit is found too (t, also 10t).
                RunAnswered(view, "材料汇总.查找", window => Type(window, "searchControl", "m3"));
                Assert.Equal(new[] { "中砂" }, view.OperatingTreeList.Nodes.Cast<TreeListNode>().Select(node => (string)node.GetValue("MC")));

                shown = RunAnswered(view, "材料汇总.查找", window => Type(window, "searchControl", "钢筋"));
                Assert.Equal(new[] { "没有找到满足条件的信息。" }, shown);
                Assert.Equal(0, view.OperatingTreeList.Nodes.Count);

                // The page summed anew keeps the search.
                view.Data.InitData();
                Assert.Equal(0, view.OperatingTreeList.Nodes.Count);
                RunAnswered(view, "材料汇总.查找", window => Type(window, "searchControl", ""));
                Assert.Equal(2, view.OperatingTreeList.Nodes.Count);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void BatchSelect_ByShareOfTheAmount_PicksTheRowsAtOrAboveIt()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                // Cement 0.81 t x 450 = 364.5 of 460.5 (79 %), sand 1.2 m3 x 80 = 96 (21 %).
                RunAnswered(view, "材料汇总.批量选择", window => Type(window, "txtClp", "50"));

                Assert.True(view.ClHzList.Single(item => item.MC == "水泥").选中);
                Assert.False(view.ClHzList.Single(item => item.MC == "中砂").选中);
                Assert.Equal("50", view.Data.AdjustClp);
                Assert.False(view.Data.isFilterCl);
                Assert.Equal("材料汇总.批量选择", workspace.History.UndoStack.Last().Name);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void MarketPriceEqualsInfoPrice_OnAnAdjustedRow_TakesTheAdjustedPrice_AndTheInfoPriceAsMarketPrice()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                RunAnswered(view, "材料汇总.市场价调整", window => Type(window, "txtRate", "10"));
                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                // The adjusted price and the information price, which no column of the page shows.
                cement.UnitPrice214 = 480;
                cement.Xxj = 430;
                int steps = workspace.History.UndoStack.Count;

                Select(view, "水泥");
                Assert.Empty(RunAnswered(view, "材料汇总.市场价等于信息价", window => { }));

                Assert.Equal(480, cement.UnitPrice市场价);
                Assert.Equal(480, cement.UnitPrice);
                Assert.Equal(430, cement.市场价);
                Assert.Equal(0, view.ClHzList.Single(item => item.MC == "中砂").UnitPrice);
                Assert.Equal(steps + 1, workspace.History.UndoStack.Count);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void MachineTable_ListsTheMachines_APriceChangedAndImportedReachesTheRowAndItsLine()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace, new HLItem { BH = "990101", MC = "灰浆搅拌机", DW = "台班", LB = "机", DJ = 200, SL = 0.4 });
            RaldaZa.QD2013.材料汇总.WpfWindowHost host = null;
            try
            {
                Assert.True(view.InvokeAction((object)"材料汇总.机械一体化"));
                host = Application.OpenForms.OfType<RaldaZa.QD2013.材料汇总.WpfWindowHost>().Single();
                Assert.Equal("机械与配套材料一体化表格批量修改与导入", host.Text);
                var grid = (DataGridView)host.Controls.Find("gridMachines", true).Single();
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("灰浆搅拌机", grid.Rows[0].Cells["MC"].Value);

                grid.Rows[0].Cells["DJ"].Value = "220";
                ((Button)host.Controls.Find("btnImport", true).Single()).PerformClick();

                Assert.Equal(220, view.ClHzList.Single(item => item.MC == "灰浆搅拌机").DJ);
                Assert.Equal(220, Lines(workspace, "灰浆搅拌机").Single().DJ);
                Assert.Equal(450, Lines(workspace, "水泥").First().DJ);
            }
            finally
            {
                if (host != null)
                    host.Close();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void Filter_AfterABatchSelection_ShowsThePickedRows_RunAgainShowsAll()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                RunAnswered(view, "材料汇总.批量选择", window => Type(window, "txtClp", "50"));

                Assert.True(view.InvokeAction((object)"材料汇总.过滤"));
                Assert.Equal(new[] { "水泥" }, view.OperatingTreeList.Nodes.Cast<TreeListNode>().Select(node => (string)node.GetValue("MC")));
                Assert.Equal("取消过滤", RaldaZa.QD2013.材料汇总.Actions.ClhzViewAction.GetMenuTitle("材料汇总.过滤"));

                Assert.True(view.InvokeAction((object)"材料汇总.过滤"));
                Assert.Equal(2, view.OperatingTreeList.Nodes.Count);
                Assert.Equal("过滤", RaldaZa.QD2013.材料汇总.Actions.ClhzViewAction.GetMenuTitle("材料汇总.过滤"));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void CostAnalysis_OfAnAdjustedRowWithABrand_KeepsTheBrandsPricesOnOk()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                RunAnswered(view, "材料汇总.市场价调整", window => Type(window, "txtRate", "10"));
                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                // The brand column (brand|row key), which no column of the page shows.
                cement.PPJH = "海螺|0401031";

                Select(view, "水泥");
                RunAnswered(view, "材料汇总.成本分析", window =>
                {
                    Assert.IsType<FrmCostAnalyse>(window);
                    ((Button)window.Controls.Find("btnOK", true).Single()).PerformClick();
                });

                // No row has the key "0401031" alone, so the brand's price is 0.
                Assert.Equal("0", cement.PPJH);
                Assert.Equal("海螺|0401031|0", cement.PPJT);
                Assert.Null(view.ClHzList.Single(item => item.MC == "中砂").PPJT);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
