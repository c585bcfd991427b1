/*
 * Runs the material summary's price commands, and a few nearby helpers, against one project's
 * summary lines, then checks the prices, signs and undo results they leave. Each command is made
 * by name through WorkspaceActionFactory, pointed at a MaterialSummaryForm that has been
 * initialised with the workspace, and performed. The returned memento is then checked: null when
 * nothing was recorded, a named one when the command stopped, and one that can be undone. The
 * tests built on a whole project open it through the main window, answer any message box with a
 * timer while the command runs, and close the project in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.QD2013.材料汇总.Actions;
using RaldaZa.QD2013.消耗量.Actions;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The price commands of the material summary (market, base, tax-inclusive and control prices, 信息价) run on a project's summary and its lines.
    /// </summary>
    public class MaterialPriceJobsTests
    {
        /// <summary>
        /// The material summary view in the workspace of a project, its summary holding one material
        /// summed (by the summary item's own FromDrXh) from one consumption line of cement.
        /// </summary>
        private static MaterialSummaryForm SummaryOfCement(out IDocumentWorkspace workspace, out ClHzItem item, out HLItem hlItem)
        {
            // The document has only a GcInfo. Init ties the view to the workspace, so commands
            // reach the summary both through the view's ClHzList and through ParamsTls on the
            // workspace.
            workspace = new DocumentWorkspace { Document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } } };
            var view = new MaterialSummaryForm();
            view.Init(workspace);
            hlItem = new HLItem { BH = "C0001", MC = "水泥", DW = "t" };
            item = new ClHzItem();
            // FromDrXh fills the summary item from the consumption line cast to HLRec, which links
            // the two. Commands that work on consumption records can therefore find the cement
            // line.
            item.FromDrXh((HLRec)hlItem, "");
            view.ClHzList.Add(item);
            return view;
        }

        private static IHistoryMemento Run(string command, MaterialSummaryForm view, IDocumentWorkspace workspace)
        {
            // The command name selects the action class, and 0 is passed as the factory's second
            // argument. The cast fails if the name does not make a summary action.
            var action = (ClhzViewAction)new WorkspaceActionFactory().NewAction(command, 0);
            action.View = view;
            // The memento is null when the command leaves nothing to undo. QueryPriceHistory and
            // SetEvaluationMaterial assert exactly that.
            return action.PerformAction(workspace);
        }

        [Fact]
        public void MarketPriceEqualsTaxInclusive_SetsTheMarketPriceByHandAndItsBasePriceFromIt_AndUndoes()
        {
            IDocumentWorkspace workspace;
            ClHzItem item;
            HLItem hlItem;
            using (MaterialSummaryForm view = SummaryOfCement(out workspace, out item, out hlItem))
            {
                // The tax-inclusive price 113 and rate 13 correspond to a base price of 100 (100 ×
                // 1.13 = 113).
                item.Sj_Hsj = 113;
                item.Shuil = 13;
                item.Jj = 100;

                IHistoryMemento memento = Run("材料汇总.市场价等于含税价", view, workspace);

                // 市场价等于含税价 gives every ordinary material the value 0, marked as given by hand.
                Assert.Equal(0, item.Sj_Hsj);
                Assert.Equal(((int)BsSign.Manual).ToString(), item.Sign);
                // The base price drops to 0 along with the market price.
                Assert.Equal(0, item.Jj);
                // Undo brings the price back to 113 and not 0, so the memento recorded the value
                // from before the command.
                memento.PerformUndo();
                Assert.Equal(113, item.Sj_Hsj);
            }
        }

        [Fact]
        public void UpdateTaxInclusivePrice_RecomputesTheConsumptionRecordsPricedByHand()
        {
            IDocumentWorkspace workspace;
            ClHzItem item;
            HLItem hlItem;
            using (MaterialSummaryForm view = SummaryOfCement(out workspace, out item, out hlItem))
            {
                // The summary has exactly one consumption record, the cement line. It is priced by
                // hand here so that the command recomputes it.
                HLRec rec = Assert.Single(ParamsTls.Get<ClHzItems>(workspace).GetHlItems());
                rec.Sign = BsSign.Manual.ToDesText();
                rec.Jj = 100;
                rec.Fxxs = 110;
                rec.Shuil = 13;

                Assert.NotNull(Run("材料汇总.更新含税价", view, workspace));

                // Worked: base 100 × ratio 110 % = 110, then × (1 + 13 %) = 124.3, compared to six
                // decimal places.
                Assert.Equal(124.3, rec.Sj_Hsj, 6);
            }

            // Without consumption it stops with a message.
            using (MaterialSummaryForm view = SummaryOfCement(out workspace, out item, out hlItem))
            {
                // With the list cleared the command has no lines. It returns a memento whose Name
                // is its stop message, not null.
                view.ClHzList.Clear();

                Assert.Equal("没有汇总工程量.操作停止.", Run("材料汇总.更新含税价", view, workspace).Name);
            }
        }

        [Fact]
        public void BasePriceEqualsControlPrice_TakesTheControlPriceAndTheRatioOfTheMarketPrice()
        {
            IDocumentWorkspace workspace;
            ClHzItem item;
            HLItem hlItem;
            using (MaterialSummaryForm view = SummaryOfCement(out workspace, out item, out hlItem))
            {
                // Worked: control price 120 and market price 132 give a ratio of 132 / 120 = 110
                // %.
                item.KzJg = 120;
                item.Jg = 132;
                // The sand has a control price of 0 and its own base 80 and ratio 110, so its
                // values show which lines the command skips.
                var sand = new ClHzItem { MC = "砂", Jj = 80, KzJg = 0, Jg = 88, Fxxs = 110 };
                view.ClHzList.Add(sand);

                Assert.NotNull(Run("材料汇总.基准价等于控制价", view, workspace));

                Assert.Equal(120, item.Jj);
                Assert.Equal(110, item.Fxxs);
                // The line whose base price came from the control price is signed Auto, not
                // Manual.
                Assert.Equal(((int)BsSign.Auto).ToString(), item.Sign);
                // A control price of 0 is none: the sand keeps its base price and ratio.
                Assert.Equal(80, sand.Jj);
                Assert.Equal(110, sand.Fxxs);
            }
        }

        [Fact]
        public void BasePriceEqualsInformationPrice_TakesTheInformationPriceWhereThereIsOne()
        {
            IDocumentWorkspace workspace;
            ClHzItem item;
            HLItem hlItem;
            using (MaterialSummaryForm view = SummaryOfCement(out workspace, out item, out hlItem))
            {
                var sand = new ClHzItem { MC = "砂", Jj = 80 };
                view.ClHzList.Add(sand);
                // Worked: information price 105 and market price 126 give a ratio of 126 / 105 =
                // 120 %. The sand has no information price, so it keeps 80.
                item.Xxj = 105;
                item.Jg = 126;

                Assert.NotNull(Run("材料汇总.基准价等于信息价", view, workspace));

                Assert.Equal(105, item.Jj);
                Assert.Equal(120, item.Fxxs);
                Assert.Equal(80, sand.Jj);
            }
        }

        [Fact]
        public void BasePriceEqualsMarketPrice_TakesTheSourcePriceOrElseTheMarketPriceByHand()
        {
            IDocumentWorkspace workspace;
            ClHzItem item;
            HLItem hlItem;
            using (MaterialSummaryForm view = SummaryOfCement(out workspace, out item, out hlItem))
            {
                // The sand has a Source of 130 besides a market price of 90. The cement has only a
                // market price of 126.
                var sand = new ClHzItem { MC = "砂", Source = 130, Jg = 90 };
                view.ClHzList.Add(sand);
                item.Jg = 126;

                Assert.NotNull(Run("材料汇总.基准价等于市场价", view, workspace));

                Assert.Equal(126, item.Jj);
                // Source wins over the market price when there is one, and the line is then signed
                // Manual. Without a Source the market price is taken, so the cement gets 126.
                Assert.Equal(130, sand.Jj);
                Assert.Equal(((int)BsSign.Manual).ToString(), sand.Sign);
            }
        }

        [Fact]
        public void ByVatRate_MarketPricedMaterialsGetTheirBasePriceAndOthersTheirTaxInclusivePrice()
        {
            IDocumentWorkspace workspace;
            ClHzItem item;
            HLItem hlItem;
            using (MaterialSummaryForm view = SummaryOfCement(out workspace, out item, out hlItem))
            {
                // Market-priced sand, taxed at 13 %, with a tax-inclusive price of 113.
                var sand = new ClHzItem { MC = "砂", Sourcetype = (int)ClSourceTypeEnum.普通材料市场价, Sj_Hsj = 113, Shuil = 13 };
                view.ClHzList.Add(sand);
                item.Jj = 100;
                item.Shuil = 9;

                IHistoryMemento memento = Run("材料汇总.按增值税率计算", view, workspace);

                // Worked: the sand's base is 113 / 1.13 = 100. The cement, which is not
                // market-priced, goes the other way: base 100 × 1.09 = 109.
                Assert.Equal(100, sand.JJ, 6);
                Assert.Equal(109, item.Sj_Hsj, 6);
                // The memento's name counts the lines changed, both of them here.
                Assert.Equal("按增值税率计算(2条)", memento.Name);
            }
        }

        [Fact]
        public void DeleteConsumption_OfAReadyMixedLine_IsRefusedAndTheLineStays()
        {
            // The line's LB is "商", which marks it as ready-mixed, and the delete refuses such
            // lines.
            var line = new HLItem { BH = "8021905", MC = "商品砼 C30", LB = "商" };
            var list = new HLList();
            list.Add(line);
            var action = (XhlViewAction)new WorkspaceActionFactory().NewAction("消耗量.删除", 0);
            using (var form = new ConsumeCompositionsFrm())
            {
                var tree = form.gridViewEngineeringConsumption;
                // The consumption view's tree: the list, a group under it, the line under the group.
                var listNode = tree.AppendNode(null, (DevExpress.XtraTreeList.Nodes.TreeListNode)null);
                listNode.Tag = list;
                var groupNode = tree.AppendNode(null, listNode);
                groupNode.Tag = new HLItem { MC = "材料" };
                var lineNode = tree.AppendNode(null, groupNode);
                lineNode.Tag = line;
                tree.FocusedNode = lineNode;
                action.View = form;
                Assert.Same(line, action.SelectItem);

                // The action is run with no workspace. It returns null and the list still holds
                // the same line.
                Assert.Null(action.PerformAction(null));

                Assert.Same(line, Assert.Single(list));
            }
        }

        private static void Select(MaterialSummaryForm view, ClHzItem item)
        {
            // The material gets a root node of its own, tagged with it and added to the tree's
            // selection, which is where the summary commands look for selected lines.
            var node = view.OperatingTreeList.AppendNode(null, (DevExpress.XtraTreeList.Nodes.TreeListNode)null);
            node.Tag = item;
            view.OperatingTreeList.Selection.Add(node);
        }

        [Fact]
        public void SetEvaluationMaterial_WithoutASelectedEvaluationMaterial_ChangesNothing()
        {
            IDocumentWorkspace workspace;
            ClHzItem item;
            HLItem hlItem;
            using (MaterialSummaryForm view = SummaryOfCement(out workspace, out item, out hlItem))
            {
                item.IsEvaluationMaterial = "否";
                Select(view, item);

                // Nothing is recorded, so the command returns null and the selected material keeps
                // "否".
                Assert.Null(Run("材料汇总.设置评标用主要材料", view, workspace));

                Assert.Equal("否", item.IsEvaluationMaterial);
            }
        }

        [Fact]
        public void SummaryFilterText_OfDigitsIsACategoryAndOtherwiseRenamesTheNameField()
        {
            // A text made only of digits becomes a category filter, LB=12. Any other text passes
            // through with the name field CLMC renamed CLMC_DEL.
            Assert.Equal("LB=12", ClHzHelper.StrToFilter("12").Condition);
            Assert.Equal("CLMC_DEL like '水泥'", ClHzHelper.StrToFilter("CLMC like '水泥'").Condition);
        }

        private static ClHzItem Material(string name, Guid one, Guid two, bool main)
        {
            return new ClHzItem { MC = name, Categoryoneid = one, Categorytwoid = two, IsZycl = main };
        }

        [Fact]
        public void MainMaterialList_WithOneSecondCategory_KeepsOnlyTheMaterialsOfIt()
        {
            Guid one = Guid.NewGuid(), two = Guid.NewGuid();
            var list = new List<ClHzItem> { Material("水泥", one, two, true), Material("砂", one, Guid.NewGuid(), false) };
            // The table has one row, which names both the first and the second category of the
            // cement.
            var table = new ZyClSbTable { new ZyClSbItem { Categoryoneid = one, Categorytwoid = two } };

            // The sand shares the first category but has another second category, so only the
            // cement is kept.
            Assert.Equal(new[] { "水泥" }, list.GetZyClSbList(table).Select(p => p.MC).ToArray());

            // Without any first category the list is the whole list.
            var whole = new List<ClHzItem> { Material("水泥", Guid.Empty, Guid.Empty, true), Material("砂", Guid.Empty, Guid.Empty, true) };
            // When the table has no first category, the very same list instance comes back, not a
            // copy.
            Assert.Same(whole, whole.GetZyClSbList(new ZyClSbTable()));
        }

        [Fact]
        public void QueryPriceHistory_ChangesNothingAndLeavesNoUndoStep()
        {
            IDocumentWorkspace workspace;
            ClHzItem item;
            HLItem hlItem;
            using (MaterialSummaryForm view = SummaryOfCement(out workspace, out item, out hlItem))
            {
                // XGBJ is set to a marker value. It must be unchanged afterwards, so the query has
                // no side effect on the line.
                item.XGBJ = "2";

                Assert.Null(Run("材料汇总.查询历史单价", view, workspace));

                Assert.Equal("2", item.XGBJ);
            }
        }

        /// <summary>
        /// Runs the summary command from the page as its button does, closing (and recording) each message box it shows.
        /// </summary>
        internal static List<string> RunAnswered(string command, MaterialSummaryForm view, DocumentWorkspace workspace)
        {
            var shown = new List<string>();
            var action = (ClhzViewAction)new WorkspaceActionFactory().NewAction(command, 0);
            action.View = view;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Every visible message box is recorded by its caption and closed. The timer
                    // ticks during PerformAction because a modal box runs its own message loop.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        shown.Add(dialog.Text);
                        dialog.Close();
                    }
                };
                timer.Start();
                action.PerformAction(workspace);
            }
            return shown;
        }

        [Fact]
        public void MarketPriceEqualsControlPrice_OnAProjectsSummary_ReachesTheLinesOfEachCategory_AndLeavesMainMaterials()
        {
            DocumentWorkspace workspace;
            // SummaryOfWallAndFloor builds a project whose summary is made from the given lines:
            // ordinary steel with a unit price of 4000, and a floor tile whose Lx marks it as a
            // main material.
            MaterialSummaryForm view = MaterialSummaryJobsTests.SummaryOfWallAndFloor(out workspace,
                new HLItem { BH = "0101001", MC = "钢筋", GG = "HRB400", DW = "t", LB = "材", DJ = 4000, SL = 1.5 },
                new HLItem { BH = "0501001", MC = "地砖", GG = "600*600", DW = "m2", LB = "主", Lx = (int)ClLxEnum.主要材料, DJ = 60, SL = 82 });
            try
            {
                // Worked: each line's control price is its unit price plus 10, so steel gets 4010.
                // The tile is then set to a market price of 65 and a control price of 70.
                view.ClHzList.ForEach(item => item.KzJg = item.DJ + 10);
                ClHzItem tile = view.ClHzList.Single(item => item.MC == "地砖");
                tile.Sj_Hsj = 65;
                tile.KzJg = 70;

                List<string> shown = RunAnswered("材料汇总.市场价等于控制价", view, workspace);

                Assert.Empty(shown);
                // The steel's new price is read back from the project's consumption record, which
                // shows the command reached the lines behind the summary.
                HLRec[] records = ParamsTls.Get<ClHzItems>(workspace).GetHlItems().ToArray();
                Assert.Equal(4010, records.Single(rec => rec.CLMC == "钢筋").Sj_Hsj);
                // The main-material tile keeps 65 and does not take its control price of 70.
                Assert.Equal(65, tile.Sj_Hsj);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ByVatRate_OnAProjectsSummary_TaxesTheBasePriceOfTheLines()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = MaterialSummaryJobsTests.SummaryOfWallAndFloor(out workspace,
                new HLItem { BH = "0101001", MC = "钢筋", GG = "HRB400", DW = "t", LB = "材", JJ = 4000, DJ = 4100, SL = 1.5 });
            try
            {
                ClHzItem steel = view.ClHzList.Single(item => item.MC == "钢筋");
                steel.Shuil = 13;

                RunAnswered("材料汇总.按增值税率计算", view, workspace);

                // Worked: base price 4000 × (1 + 13 %) = 4520. The line's JJ of 4000 is used, not
                // its DJ of 4100.
                Assert.Equal(4520, steel.Sj_Hsj, 6);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void UpdateTaxInclusivePrice_OnASummaryWithoutLines_StopsWithoutAnUndoStepOrAChangedProject()
        {
            using (DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace())
            using (var view = new MaterialSummaryForm())
            {
                view.Init(workspace);
                // The command stops with its IniMemento ("没有汇总工程量.操作停止."), run as the view's menu runs it.
                Assert.True(view.InvokeAction((object)"材料汇总.更新含税价"));
                Assert.Empty(workspace.History.UndoStack);
                Assert.False(workspace.Document.DirtyFlags.Dirty);
            }
        }

        [Fact]
        public void InfoPriceUpgrade_FromTheMenuWithAChangedProjectOpen_SavesItFirst_AndTellsItHasNoPriceFiles()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            // The new project is saved to path and closed, then opened again, so it has a file
            // that the upgrade can save to.
            DocumentWorkspace made = MainMenu.NewProject(app);
            using (MainWindowTests.AnswerFileDialog(path))
                MainMenu.Click(app, "miSave", form => { });
            MainMenu.Click(app, "miClose");
            DocumentWorkspace workspace = MainMenu.OpenProject(app, path);
            try
            {
                int catalogs = workspace.Document.Catalogs.Count;
                // Adding a single project to the catalog changes the project, so IsModified is
                // true before the upgrade.
                Assert.True(WorkspaceRunnerTests.Run("目录.增加单项工程", workspace));
                Assert.True(workspace.IsModified);
                // The number of open forms is kept, so the test can check that the upgrade leaves
                // no extra window behind.
                int forms = Application.OpenForms.Count;

                List<string> shown = MainMenu.Click(app, "信息价升级ToolStripMenuItem");

                // The changed project is saved first; the upgrade tells what it lacks and leaves no window over the main one.
                Assert.Equal(catalogs + 1, DocumentUtils.Load(path).Catalogs.Count);
                Assert.False(workspace.IsModified);
                Assert.Equal(new[] { "信息价升级: " + workspace.Document.DefaultName + "：工程没有选择信息价与机械台班文件" }, shown);
                Assert.Equal(forms, Application.OpenForms.Count);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        [Fact]
        public void InfoPriceUpgrade_FromTheMenu_TheProjectsLinesTakeThePricesOfItsInformationPriceFile_AndAGoneMachineFileIsTold()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = MainMenu.NewProject(app);
            string prices = Path.Combine(Path.GetTempPath(), "raldaza-xxj-" + Guid.NewGuid().ToString("N") + ".xml");
            // The information-price file prices only the cement, by code 0401031, at 520.
            File.WriteAllText(prices, "<Xxj><InfoPrice Bh=\"0401031\" Mc=\"水泥\" Dw=\"t\" Price=\"520\"/></Xxj>");
            try
            {
                var cement = new HLItem { BH = "0401031", MC = "水泥", DW = "t", SL = 0.31, DJ = 450 };
                var sand = new HLItem { BH = "0401099", MC = "砂", DW = "t", SL = 1, DJ = 80 };
                var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
                wall.HLItems.Add(cement);
                wall.HLItems.Add(sand);
                // The wall, with its two consumption lines, goes into a child of a new catalog
                // under the document.
                workspace.Document.Add().Add().XmItems.Add(wall);
                // The project has chosen its information-price file (and a machine-shift file since gone).
                workspace.Document.Info = new TempleteInfo { InformationFile = prices, MachineSetFile = prices + ".gone" };

                List<string> shown = MainMenu.Click(app, "信息价升级ToolStripMenuItem");

                // Worked: cement goes from 450 to the file's 520, and sand, absent from the file,
                // keeps 80.
                Assert.Equal(new[] { 520.0, 80.0 }, new[] { cement.DJ, sand.DJ });
                // One box reports the count of upgraded projects, followed after a line break by
                // the project's DefaultName and the missing machine-shift path.
                Assert.Equal(new[] { "信息价升级: 已升级1个工程的信息价。" + Environment.NewLine + workspace.Document.DefaultName + "：机械台班文件不存在：" + prices + ".gone" }, shown);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(prices);
            }
        }

        [Fact]
        public void InfoPriceUpgrade_WhoseSaveFails_LeavesTheSaveRecordOpenToLaterSaves()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string blocker = Path.Combine(Path.GetTempPath(), "raldaza-blocker-" + Guid.NewGuid().ToString("N"));
            IDocumentWorkspace dw = null;
            try
            {
                // The changed project's folder can't be made, so the upgrade's save of it fails and the upgrade stops.
                dw = ProjectFileJobsTests.ShownChangedProjectInABlockedFolder(app, blocker);
                var menu = (ToolStripMenuItem)app.MainMenu.Items["miSystem"];
                // The upgrade item is found by its text under the System menu and clicked
                // directly.
                menu.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "信息价升级").PerformClick();

                // The save record takes later saves and listings (the ledger's) at once.
                DateTime start = DateTime.Now;
                app.DataProvider.GetSavedDocuments();
                // If the failed save had left the save record held, this listing would wait. It is
                // required to finish within 5 seconds.
                Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(5));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(blocker);
            }
        }
    }
}
