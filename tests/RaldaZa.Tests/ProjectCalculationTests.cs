/*
 * Checks the project calculator at two levels. First, its parts run alone on hand-built tables:
 * the rule table that picks machine rules by tax mode, CalcedInfo's values, the fee-row
 * calculators FyCxCalctor and GsFyCxCalctor, and AqwmsgfAdjustHelper's safety-fee adjustment.
 * Second, whole projects are calculated by their workspace from items whose rations hold priced
 * lines. NewProjectWithItems makes a project through 新建工程 with an active unit work, Item adds a
 * bill item with one ration built from category, quantity and price triples, and Values prints a
 * CalcedInfo's RGF to HJ values on one line. Expected amounts are quantity × price per line,
 * summed per ration, times the ration's quantity and divided by the item's. Tests that make a
 * workspace close its view in finally, and tests that overwrite a shipped file restore it.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.材料汇总;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The project calculator (QD2013/PrjCalc): the rule table's choice of the machine rules by tax mode, the
    /// calculation info that keeps each calculated object's values under its ident, the fee-table calculators and the
    /// safety-fee adjustment, and a project calculated as the program calculates it (its workspace's engine) from its
    /// items' rations and their lines.
    /// </summary>
    public class ProjectCalculationTests
    {
        [Fact]
        public void RuleTable_TakesTheMachineRulesOfTheProjectsTaxModeAndAdjustment()
        {
            var table = new HlTotalRuleTable();
            // Three groups are keyed by taxmode and stagnated, and each holds a single rule named
            // by its Bl.
            table.jxzxjsbList.Init(new XElement("Groups",
                new XElement("Group", new XAttribute("taxmode", "一般计税"), new XAttribute("stagnated", "false"),
                    new XElement("Rule", new XAttribute("Bl", "JX_YB"), new XElement("Gzgs", "1"))),
                new XElement("Group", new XAttribute("taxmode", "一般计税"), new XAttribute("stagnated", "true"),
                    new XElement("Rule", new XAttribute("Bl", "JX_YB_TZ"), new XElement("Gzgs", "1"))),
                new XElement("Group", new XAttribute("taxmode", "简易计税"), new XAttribute("stagnated", "false"),
                    new XElement("Rule", new XAttribute("Bl", "JX_JY"), new XElement("Gzgs", "1")))));

            Assert.Equal("JX_YB", table.GetJxzxRules(false, GcPayTaxMode.yb).Single().Bl);
            Assert.Equal("JX_YB_TZ", table.GetJxzxRules(true, GcPayTaxMode.yb).Single().Bl);
            Assert.Equal("JX_JY", table.GetJxzxRules(false, GcPayTaxMode.jy).Single().Bl);
            // No group matches 简易计税 with stagnated true, and the table answers null rather than an
            // empty list.
            Assert.Null(table.GetJxzxRules(true, GcPayTaxMode.jy));
        }

        [Fact]
        public void ShippedRuleFile_GivesTheLineRulesForLabourMaterialAndMachine_AndTheRationRules_OnceEachAfterAReload()
        {
            var table = new HlTotalRuleTable();
            table.ReLoadDatasetValues(true);
            // Loading twice shows that a reload replaces the rules rather than appending them,
            // since each rule appears only once.
            table.ReLoadDatasetValues(true);

            Assert.Equal("3", table.Ver);
            // The shipped file is version 3 and gives eleven line rules. Each one maps a category
            // name (Nr) onto labour RGF, material CLF or machine JXF.
            Assert.Equal(new[] { "RGF:人工", "RGF:人", "CLF:材料", "CLF:材", "CLF:主材", "CLF:主", "CLF:设备", "CLF:设", "CLF:半", "JXF:机械", "JXF:机" },
                table.GetValidRules().Select(r => r.Bl + ":" + r.Nr).ToArray());
            // Every line rule matches on the 类别 field, adds the line's hzje and needs calculating.
            Assert.All(table.GetValidRules(), r => Assert.Equal("类别:hzje:True", r.HMatch + ":" + r.Hlx + ":" + r.NeedCalc));
            // The ration rules: the direct cost ZJF is RGF+CLF+JXF, and the total HJ is ZJF.
            Assert.Equal(new[] { "ZJF:zjf:RGF+CLF+JXF", "HJ:hzje:ZJF" },
                table.Dejslbb.Select(r => r.Bl + ":" + r.Hlx + ":" + r.Nr2).ToArray());
        }

        [Fact]
        public void FeeTable_IsWorkedOutFromTheGatheredValues_WithRatesAndTheRowsAbove()
        {
            var stack = new CalcInfoStack(null);
            // These are the values as if gathered from lines: RGF 100 and CLF 250.5.
            stack.AddValue("RGF", 100);
            stack.AddValue("CLF", 250.5);
            var table = new FyTable();
            table.FyItems = new FyList(table);
            // Rows read the gathered values and the codes of the rows above them. ZJF is 100 +
            // 250.5 = 350.5, GLF is 12% of RGF 100 = 12, and HJ is 350.5 + 12 = 362.5.
            table.FyItems.Add(new FyItem { Xh = "1", BL = "ZJF", Jsjg = "RGF+CLF" });
            table.FyItems.Add(new FyItem { Xh = "2", BL = "GLF", Jsjg = "RGF", FLBL = "12" });
            table.FyItems.Add(new FyItem { Xh = "3", BL = "HJ", Jsjg = "ZJF+GLF" });
            // The formula "RGF+" is incomplete, and the row keeps the 7 it already held.
            table.FyItems.Add(new FyItem { Xh = "4", BL = "BAD", Jsjg = "RGF+", HJ = 7 });

            new Document().Calc(stack, table);

            Assert.Equal(new[] { 350.5, 12, 362.5, 7 }, table.FyItems.Select(r => r.HJ).ToArray());
            // JS keeps the base that the rate was applied to, RGF's 100.
            Assert.Equal(100, table.FyItems[1].JS);
        }

        [Fact]
        public void CalcedInfo_KeepsAnObjectsValuesUnderItsIdentAndBringsThemBackForAllKinds()
        {
            var info = new CalcedInfo();
            info.AddValue("RGF", 120);
            // The value is added before the ident is pushed.
            info.PushCurIDentInfo("清单1", InfosGroupType.Fbfxxm);
            // Clear empties InfoItems, yet FindCalcedValue still finds RGF's 120 after the idents
            // are cleared as well.
            info.Clear();
            Assert.Empty(info.InfoItems);

            info.ClearIdents();

            Assert.Equal(120, info.FindCalcedValue("RGF"));
        }

        // ---- The fee-table calculators (FyCxCalctor, GsFyCxCalctor) and the safety-fee adjustment (AqwmsgfAdjustHelper) ----

        private static FyItem FeeRow(FyList list, string bl, int sortIndex, double? value = null)
        {
            // Rows are added in sort order. Value stays null for the rows the calculator is to
            // work out.
            var row = new FyItem { BL = bl, SortIndex = sortIndex, Value = value };
            list.Add(row);
            return row;
        }

        [Fact]
        public void FeeRowCalculator_TakesAFormulaOfTheRowsAboveAtItsRate_AndSumsTheRowsUpToAnIndex()
        {
            var table = new FyTable();
            table.FyItems = new FyList(table);
            var rgf = FeeRow(table.FyItems, "RGF", 1, 100);
            FeeRow(table.FyItems, "CLF", 2, 300);
            var aqf = FeeRow(table.FyItems, "AQWMSGF", 3);
            // SelfFlag 6 marks a row the calculator works out. With Gslx 0, the row's Gssz is read
            // as a formula over other rows' codes, at the rate FlszValue.
            aqf.SelfFlag = 6;
            aqf.Gslx = 0;
            aqf.Gssz = "RGF+CLF";
            aqf.FlszValue = "2.5";
            var total = FeeRow(table.FyItems, "HJ", 4);
            total.SelfFlag = 6;
            // With Gslx 1, Gssz is a sort index, and the row sums the rows up to that index.
            total.Gslx = 1;
            total.Gssz = "3";

            new FyCxCalctor(new PrjectRule()).CalcFyCx(table, new VariableProc());

            // The base is 100 + 300 = 400, which at 2.5% gives 10. The total through index 3 is
            // 100 + 300 + 10 = 410, and a row that isn't self-calculated keeps its value.
            Assert.Equal(400, aqf.Jsjs);
            Assert.Equal(2.5, aqf.Fx);
            Assert.Equal(10, aqf.Value);
            Assert.Equal(410, total.Value);
            Assert.Equal(100, rgf.Value);
        }

        [Fact]
        public void FeeRowCalculator_MatchedRate_IsTheShareOfItsRowsLeftAfterTheLastCalculatedOne_UnlessTheTableAllowsDown()
        {
            foreach (bool allowDown in new[] { false, true })
            {
                var table = new FyTable { AllowDown = allowDown };
                table.FyItems = new FyList(table);
                var parent = FeeRow(table.FyItems, "CSF", 1);
                parent.SelfFlag = 6;
                // Gslx 8 works the rate out from the row's child rows; Gssz "0", Flsz 1 and Fx 5
                // are its starting values.
                parent.Gslx = 8;
                parent.Gssz = "0";
                parent.Flsz = 1;
                parent.Fx = 5;
                // There are two children: one with 700 entered, and one self-calculated row
                // (SelfFlag 6) holding 300.
                FeeRow(parent.FyItems, "CSF1", 1, 700);
                FeeRow(parent.FyItems, "CSF2", 2, 300).SelfFlag = 6;

                new FyCxCalctor(new PrjectRule()).CalcFyCx(table, new VariableProc());

                // The base is both children, 1000. Without AllowDown, the rate becomes the share
                // of the 700 left after the last calculated child, 700 / 1000 = 70%, and the value
                // becomes 700. With AllowDown, the rate stays 5 and no value is set.
                Assert.Equal(1000, parent.Jsjs);
                Assert.Equal(allowDown ? 5 : 70, parent.Fx);
                Assert.Equal(allowDown ? (double?)null : 700, parent.Value);
            }
        }

        [Fact]
        public void SummaryFeeRowCalculator_TakesItsRateOfTheRowsBeforeItsIndex_NotTheRowsOfItsOwnIndex()
        {
            var table = new DalrenorGsHzInfo { FyItems = new DalrenorGsFyList() };
            // C and D share index 3, so each takes its rate of the rows before index 3 only, A and
            // B. C gets 3% of 1500 = 45 and D gets 10% of 1500 = 150; C's 45 is not part of D's
            // base.
            foreach (var row in new[] { new DalrenorGsFyItem { BL = "A", SortIndex = 1, Value = 1000 },
                new DalrenorGsFyItem { BL = "B", SortIndex = 2, Value = 500 },
                new DalrenorGsFyItem { BL = "C", SortIndex = 3, SelfFlag = 6, Fx = 3, Flsz = 2 },
                new DalrenorGsFyItem { BL = "D", SortIndex = 3, SelfFlag = 6, Fx = 10 } })
                table.FyItems.Add(row);

            new GsFyCxCalctor(new PrjectRule()).CalcFyCx(table, new VariableProc(), new VariableProc(), false);

            Assert.Equal(new double?[] { 1000, 500, 45, 150 }, table.FyItems.Select(r => r.Value).ToArray());
            // Flsz is left as it was set.
            Assert.Equal(2, table.FyItems[2].Flsz);
        }

        private static FyItem SafetyFeeRow(GcCatalog work, string rate, double systemRate, double amount)
        {
            // The work's fee tables are replaced by a fresh list. Its 措施 table holds this single
            // row, with base 10000, the entered rate, the system rate and the amount.
            work.FyTables = new FyTableList();
            FyTable table = work.FyTables.FindOrCreateTable(FyTableType.FyCs);
            table.FyItems = new FyList(table);
            FyItem row = table.FyItems.Insert();
            row.MC = "安全文明施工费";
            row.FLBL = rate;
            row.XTFL = systemRate;
            row.Jsjs = 10000;
            row.JS = 10000;
            row.HJ = amount;
            return row;
        }

        [Fact]
        public void SafetyFeeAdjustment_AfterAProjectIsCalculated_RaisesASubPartWorksRateToTheProjectsLeast_AndKeepsItsAmount()
        {
            Document doc = TemplateProjectTests.NewProject();
            GcCatalog unit = doc.Add().Add();
            GcCatalog low = unit.Add(), high = unit.Add();
            FyItem lowRow = SafetyFeeRow(low, "1.5", 2, 150);
            FyItem highRow = SafetyFeeRow(high, "3", 2, 300);
            // The two works' rates are 1.5 and 3, and the project's least rate of 2 applies by
            // sub-part works.
            doc.Options.Aqwmsgf.Fbfx = true;
            doc.Options.Aqwmsgf.Fl = 2;

            new AqwmsgfAdjustHelper(new AqwmsgfAdjustParam { PrjectRule = new PrjectRule(), ProjectCalctor = new ProjectCalctor() })
                .对比方案明细(doc);

            // Only the row below the least rate is raised, to 2, and the 3 is left alone; both
            // amounts stay as entered.
            Assert.Equal(2, lowRow.FL);
            Assert.Equal(150, lowRow.HJ);
            Assert.Equal(3, highRow.FL);
            Assert.Equal(300, highRow.HJ);
        }

        [Fact]
        public void SafetyFeeAdjustment_TurnsTheBaseLeftOutsideTheBuildingWorksIntoTheirSafetyFeeAtItsSystemRate()
        {
            Document doc = TemplateProjectTests.NewProject();
            GcCatalog unit = doc.Add().Add();
            GcCatalog building = unit.Add(), other = unit.Add();
            // The building work's items come to 1000, and the other work's 4000 is the base left
            // outside it.
            building.XmItems.Add(new XmItem { MC = "砖墙", HJ = 1000 });
            other.XmItems.Add(new XmItem { MC = "道路", HJ = 4000 });
            FyItem row = SafetyFeeRow(building, "3", 2, 30);
            doc.Options.Aqwmsgf.Jzazgc = true;

            new AqwmsgfAdjustHelper(new AqwmsgfAdjustParam { PrjectRule = new PrjectRule(), ProjectCalctor = new ProjectCalctor() })
                .对比方案明细(doc);

            // The row's amount becomes 2% (its system rate) of 4000 = 80, replacing the 30
            // entered.
            Assert.Equal(4000 * 2 / 100.0, row.HJ, 6);
        }

        [Fact]
        public void SafetyFeeAdjustment_ByBillItem_PutsTheSafetyRatesBackToTheSystemsRate()
        {
            Document doc = TemplateProjectTests.NewProject();
            GcCatalog work = doc.Add().Add().Add();
            FyItem row = SafetyFeeRow(work, "1.5", 2.5, 150);
            // Jsjs is zeroed, and JS still holds 10000.
            row.Jsjs = 0;
            doc.Options.Aqwmsgf.Fbfx = true;

            new AqwmsgfAdjustHelper(new AqwmsgfAdjustParam { PrjectRule = PrjectRule.BYQDDRULE, ProjectCalctor = new ProjectCalctor() })
                .对比方案明细(doc);

            // Under BYQDDRULE, the entered 1.5 gives way to the system rate 2.5, and BASE comes
            // out at 10000 even though Jsjs was zero.
            Assert.Equal(2.5, row.FL);
            Assert.Equal(10000, row.BASE);
        }
    

        /// <summary>
        /// A project made by 新建工程 (its template's unit-price table: 人工费 RGF, 材料费 CLF, 机械费 JXF, 综合单价 their
        /// sum) in a document window, whose unit work under a single work holds the items; each item holds one ration
        /// of the lines given (each line: category, quantity per unit of the ration, price).
        /// </summary>
        internal static DocumentWorkspace NewProjectWithItems(out GcCatalog unit)
        {
            DocumentWorkspace workspace = MainMenu.NewProject(ProjectFileJobsTests.ShownApp());
            // The unit is added under the catalog that is active after this command.
            CatalogCommandsTests.Run("目录.增加单项工程", workspace);
            unit = workspace.ActiveCatalog.Add();
            unit.Name = "土建";
            // The unit is made active so that calculations of the active catalog reach the items
            // put in it.
            workspace.ActiveCatalog = unit;
            return workspace;
        }

        internal static XmItem Item(GcCatalog unit, string bh, double sl, double deSl, params object[] lines)
        {
            var item = new XmItem { BH = bh, MC = "清单" + bh, SL = sl };
            // The ration is an XmItem with unit m2, and its quantity comes from the deSl argument.
            var de = new XmItem { BH = bh + "-定额", MC = "定额" + bh, DW = "m2", SL = deSl };
            // Lines come in triples, and each line's code and name carry the index i of its
            // triple's first entry (0, 3, 6, …). For item 010101001001, the material line is
            // therefore 010101001001-3, named 材料3.
            for (int i = 0; i < lines.Length; i += 3)
                de.HLItems.Add(new HLItem { BH = bh + "-" + i, MC = (string)lines[i] + i, LB = (string)lines[i], SL = (double)lines[i + 1], DJ = (double)lines[i + 2] });
            item.XmItems.Add(de);
            unit.XmItems.Add(item);
            return item;
        }

        private static string Values(CalcedInfo info)
        {
            // For example, "RGF=50 CLF=100 JXF=80 ZJF=230 HJ=230", read in the order of this list.
            return string.Join(" ", new[] { "RGF", "CLF", "JXF", "ZJF", "HJ" }.Select(n => n + "=" + info.FindCalcedValue(n)));
        }

        [Fact]
        public void NewProject_ItsItemsAreCalculatedFromTheirRationsLines_BySaveAndAfterAPriceChange_AndTheAmountsOpenAgain()
        {
            string path = TemplateProjectTests.NewPath("calc");
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                // The first item has quantity 10 and ration quantity 2. Per unit of the ration:
                // 0.5 × 100 = 50, 0.25 × 400 = 100 and 0.1 × 800 = 80, so 230.
                XmItem first = Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0, "机械", 0.1, 800.0);
                // The second item costs 1 × 120 + 2 × 35 + 0.5 × 100 = 240 per unit, and × 4 =
                // 960.
                XmItem second = Item(unit, "010101002001", 4, 4, "人工", 1.0, 120.0, "材料", 2.0, 35.0, "机械", 0.5, 100.0);
                XmItem firstDe = first.XmItems[0], secondDe = second.XmItems[0];

                using (MainWindowTests.AnswerFileDialog(path))
                    Assert.True(workspace.DoSave(true));

                // Saving has calculated the project before writing it.
                Assert.Equal(new double[] { 50, 100, 80 }, firstDe.HLItems.Select(l => l.HJ));
                Assert.Equal("RGF=50 CLF=100 JXF=80 ZJF=230 HJ=230", Values(firstDe.DeCalcInfo));
                Assert.Equal(new double[] { 230, 230, 460 }, new[] { firstDe.DJ, firstDe.ZHDJ, firstDe.HJ });
                // The item's values are the ration's scaled by 2 / 10: 50 → 10, 100 → 20 and 80 →
                // 16, giving a unit price of 460 / 10 = 46.
                Assert.Equal("RGF=10 CLF=20 JXF=16 ZJF=46 HJ=46", Values(first.DeCalcInfo));
                Assert.Equal(new double[] { 46, 46, 460 }, new[] { first.DJ, first.ZHDJ, first.HJ });
                Assert.Equal(new double[] { 10, 20, 16, 46 }, first.ZhdjFy.FyItems.Select(f => f.HJ));
                Assert.Equal(new double[] { 240, 240, 960 }, new[] { second.DJ, second.ZHDJ, second.HJ });
                Assert.Equal(960, secondDe.HJ);

                // The cement of the first ration dearer: the program's calculation after a command (DoCalcDocumentEx).
                firstDe.HLItems[1].DJ = 500;
                Global.AppWorkspace.DataProvider.DoCalcDocumentEx(workspace.Document);

                // The cement is now 0.25 × 500 = 125, so the ration is 255 and 510 and the item
                // 51. The second item stays at 960, and unit and document both total 510 + 960 =
                // 1470.
                Assert.Equal(125, firstDe.HLItems[1].HJ);
                Assert.Equal(new double[] { 255, 510 }, new[] { firstDe.DJ, firstDe.HJ });
                Assert.Equal(new double[] { 51, 51, 510 }, new[] { first.DJ, first.ZHDJ, first.HJ });
                Assert.Equal(960, second.HJ);
                Assert.Equal(1470, unit.HJ);
                Assert.Equal(1470, workspace.Document.HJ);
                // The material summary row shows quantity 0.5 (0.25 × the ration's 2), price 500
                // and amount 250.
                ProjectPagesTests.ClickTab<object>(workspace, "材料汇总");
                Assert.Contains(new[] { "010101001001-3", "材料3", "", "", "0.5", "500", "250" },
                    MaterialSummaryJobsTests.Rows((MaterialSummaryForm)workspace.ActiveExpansionView));

                Assert.True(workspace.DoSave(true));
                // This reads back from the saved file, taking the items that hold rations, first
                // and then second.
                XmItem[] opened = DocumentUtils.Load(path).GetXmItems(true, true).Where(x => x.XmItems.Count > 0).ToArray();
                Assert.Equal(new double[] { 51, 510, 240, 960 }, opened.SelectMany(x => new[] { x.DJ, x.HJ }));
                Assert.Equal(new double[] { 255, 510 }, new[] { opened[0].XmItems[0].DJ, opened[0].XmItems[0].HJ });
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
                File.Delete(path);
            }
        }

        [Fact]
        public void AnItemOfASubItemWork_IsCalculatedWithTheProject()
        {
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                GcCatalog work = unit.Add();
                XmItem item = Item(work, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0);

                // The item sits in a work under the unit and is still calculated: (50 + 100) × 2 =
                // 300, which divided by 10 is 30.
                workspace.Calcer.CalcProject(true);

                Assert.Equal(new double[] { 30, 300 }, new[] { item.DJ, item.HJ });
                Assert.Equal(300, workspace.Document.HJ);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ALineOfACategoryNoRuleNames_IsPricedButAddsToNoFee_AndTheRationsDirectCostLeavesItOut()
        {
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                // No rule names 其他, so that line is priced at 1 × 5000 = 5000 yet left out of
                // every fee. The ration's ZJF is 100 + 10 + 20 = 130, × 2 = 260, and the item,
                // with quantity 2, gets 130.
                XmItem item = Item(unit, "010101003001", 2, 2, "人工", 1.0, 100.0, "其他", 1.0, 5000.0, "材料", 1.0, 10.0, "机械", 1.0, 20.0);
                XmItem de = item.XmItems[0];

                workspace.CalcProject(true);

                Assert.Equal(5000, de.HLItems[1].HJ);
                Assert.Equal("RGF=100 CLF=10 JXF=20 ZJF=130 HJ=130", Values(de.DeCalcInfo));
                Assert.Equal(new double[] { 130, 260 }, new[] { de.DJ, de.HJ });
                Assert.Equal(new double[] { 130, 260 }, new[] { item.DJ, item.HJ });
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void TheUnitPriceTablesRows_ReadTheRowsAboveByNumberWithTheirRates_ForTheRationAndItsItem()
        {
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                FyList rows = workspace.Document.FyTables.Single(t => t.IsZhdjTable()).FyItems;
                // "$1" reads row 1, RGF, so rows[1] becomes 20% of 100 = 20, and rows[3] becomes
                // 100 + 20 + 30 + 10 = 160.
                rows[1].Jsjg = "$1";
                rows[1].FLBL = "20";
                rows[3].Jsjg = "$1+$2+CLF+JXF";
                XmItem item = Item(unit, "010101004001", 5, 10, "人工", 1.0, 100.0, "材料", 1.0, 30.0, "机械", 1.0, 10.0);
                XmItem de = item.XmItems[0];

                workspace.CalcActiveCatalog(true);

                // The ration's quantity of 10 makes 1600. The item's quantity of 5 gives a unit
                // price of 320, with every row doubled.
                Assert.Equal(new double[] { 100, 20, 10, 160 }, de.ZhdjFy.FyItems.Select(f => f.HJ));
                Assert.Equal(new double[] { 160, 1600 }, new[] { de.DJ, de.HJ });
                Assert.Equal(new double[] { 200, 40, 20, 320 }, item.ZhdjFy.FyItems.Select(f => f.HJ));
                Assert.Equal(new double[] { 320, 1600 }, new[] { item.DJ, item.HJ });
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void CalculatingOneRation_CalculatesTheItemItStandsUnder_AndLeavesADeletedRationOut()
        {
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem item = Item(unit, "010101005001", 10, 10, "人工", 1.0, 50.0, "材料", 1.0, 20.0, "机械", 1.0, 10.0);
                // The deleted ration's labour would add 10 × 1000 if it were counted.
                var deleted = new XmItem { BH = "010101005001-删", SL = 10, Deleted = true };
                deleted.HLItems.Add(new HLItem { LB = "人工", SL = 1, DJ = 1000 });
                item.XmItems.Add(deleted);
                XmItem de = item.XmItems[0];
                de.HLItems[0].DJ = 60;

                // The labour is now 60, so 60 + 20 + 10 = 90 per unit and 900 for the ration's
                // quantity of 10. Calculating the ration alone also updates the item, which with
                // quantity 10 comes to 90.
                workspace.CalcElement(de);

                Assert.Equal(new double[] { 90, 900 }, new[] { de.DJ, de.HJ });
                Assert.Equal(new double[] { 90, 900 }, new[] { item.DJ, item.HJ });
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void NewProject_UnitsAndProjectsCostSummaryRows_AreTheItemsTotal_AfterASave()
        {
            string path = TemplateProjectTests.NewPath("calc-zjhz");
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem item = Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0, "机械", 0.1, 800.0);

                using (MainWindowTests.AnswerFileDialog(path))
                    Assert.True(workspace.DoSave(true));

                Assert.Equal(460, item.HJ);
                // The ZjHz rows carry the item's 460 at both unit and project level.
                Assert.Equal(new double[] { 460, 460 }, unit.FyTables.ZjHz().FyItems.Select(f => f.HJ));
                Assert.Equal(new double[] { 460, 460 }, workspace.Document.FyTables.ZjHz().FyItems.Select(f => f.HJ));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
                File.Delete(path);
            }
        }

        [Fact]
        public void FeeRowCalculator_AmountItWorksOut_IsTheRowsAmountTheViewsShow()
        {
            var table = new FyTable();
            table.FyItems = new FyList(table);
            FeeRow(table.FyItems, "RGF", 1, 200);
            var glf = FeeRow(table.FyItems, "GLF", 2);
            glf.SelfFlag = 6;
            glf.Gslx = 0;
            glf.Gssz = "RGF";
            glf.FlszValue = "10";

            new FyCxCalctor(new PrjectRule()).CalcFyCx(table, new VariableProc());

            // The rate of 10% applied to 200 gives 20, held in HJ, the amount the views show.
            Assert.Equal(20, glf.HJ);
            Assert.Equal(new double[] { 200, 20 }, table.FyItems.Select(f => f.HJ));
        }

        [Fact]
        public void AnItemHoldingLinesWithoutARation_IsPricedFromItsLines()
        {
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                var item = new XmItem { BH = "010101006001", MC = "清单", DW = "m3", SL = 3 };
                item.HLItems.Add(new HLItem { BH = "R1", MC = "人工", LB = "人工", SL = 1, DJ = 100 });
                item.HLItems.Add(new HLItem { BH = "C1", MC = "材料", LB = "材料", SL = 2, DJ = 30 });
                item.HLItems.Add(new HLItem { BH = "J1", MC = "机械", LB = "机械", SL = 0.5, DJ = 40 });
                unit.XmItems.Add(item);

                // Lines placed directly on the item: 1 × 100 + 2 × 30 + 0.5 × 40 = 180 per unit,
                // and × 3 = 540.
                workspace.CalcProject(true);

                Assert.Equal(new double[] { 100, 60, 20 }, item.HLItems.Select(l => l.HJ));
                Assert.Equal("RGF=100 CLF=60 JXF=20 ZJF=180 HJ=180", Values(item.DeCalcInfo));
                Assert.Equal(new double[] { 180, 180, 540 }, new[] { item.DJ, item.ZHDJ, item.HJ });
                Assert.Equal(540, unit.HJ);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void FeeRowsCodes_AreKeptByASave_AndARowReadsAnotherByItsCode()
        {
            string path = TemplateProjectTests.NewPath("calc-bl");
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                FyList rows = workspace.Document.FyTables.ZjHz().FyItems;
                // rows[1] reads rows[0] through its new code FBHJ. The item is 2 × 100 = 200, so
                // both rows come to 200.
                rows[0].BL = "FBHJ";
                rows[1].BL = "ZJ";
                rows[1].Jsjg = "FBHJ";
                Item(unit, "010101007001", 2, 2, "人工", 1.0, 100.0);

                using (MainWindowTests.AnswerFileDialog(path))
                    Assert.True(workspace.DoSave(true));

                Assert.Equal(new double[] { 200, 200 }, rows.Select(f => f.HJ));
                // Reopened from the file, the codes and the formula survive.
                FyList opened = DocumentUtils.Load(path).FyTables.ZjHz().FyItems;
                Assert.Equal(new[] { "FBHJ", "ZJ" }, opened.Select(f => f.BL));
                Assert.Equal("FBHJ", opened[1].Jsjg);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
                File.Delete(path);
            }
        }

        [Fact]
        public void SelfCalculatingRows_OfTheCostSummaryAndOfTheEstimateSummary_AreWorkedOutByTheProjectsCalculation()
        {
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                Document doc = workspace.Document;
                FyList rows = doc.FyTables.ZjHz().FyItems;
                rows[0].BL = "FBHJ";
                FyItem safety = rows.Insert();
                safety.MC = "安全文明施工费";
                safety.SelfFlag = 6;
                safety.Gslx = 0;
                safety.Gssz = "FBHJ";
                safety.FlszValue = "3";
                doc.DalrenorGsHzInfo = new DalrenorGsHzInfo { FyItems = new DalrenorGsFyList() };
                doc.DalrenorGsHzInfo.FyItems.Add(new DalrenorGsFyItem { BL = "GCF", SortIndex = 1, Value = 2000 });
                var design = new DalrenorGsFyItem { BL = "SJF", SortIndex = 2, SelfFlag = 6, Fx = 5 };
                doc.DalrenorGsHzInfo.FyItems.Add(design);
                // The items come to 10 × (50 + 50) = 1000 in FBHJ. The safety row is 3% of that,
                // 30, and the design row is 5% of GCF's 2000, 100.
                Item(unit, "010101008001", 10, 10, "人工", 1.0, 50.0, "材料", 1.0, 50.0);

                workspace.CalcProject(true);

                Assert.Equal(1000, rows[0].HJ);
                Assert.Equal(new double[] { 1000, 3, 30 }, new[] { safety.Jsjs, safety.Fx, safety.HJ });
                Assert.Equal(100, design.Value);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void MeasureFeeAdjustment_ReadsTheShippedRuleFileForEachWork_AndFindsNoWorkToAdjust()
        {
            Document doc = TemplateProjectTests.NewProject();
            doc.Add().Add().Add();
            var calctor = new ProjectCalctor();

            var items = new ZjcsAdjustHelper(new ZjcsAdjustParam { ProjectCalctor = calctor, PrjectRule = new PrjectRule() })
                .GetZjcsfyList(doc, "土建");

            Assert.Empty(items);
            // The helper records which configuration file it read.
            Assert.Equal(new[] { "CsXmWjtzXmCfg.xml" }, calctor.WjtzXmCfgMgr.RecentServerFileProvider);
        }

        [Fact]
        public void CalculatingTheItemListOfAUnit_PricesItsItems()
        {
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem item = Item(unit, "010101009001", 4, 4, "人工", 1.0, 30.0, "材料", 2.0, 10.0);

                // The cost is 30 + 2 × 10 = 50 per unit, × 4 = 200; the item, with quantity 4,
                // gets 50.
                workspace.CalcXmList(unit.XmItems, true);

                Assert.Equal(new double[] { 50, 200 }, new[] { item.XmItems[0].DJ, item.XmItems[0].HJ });
                Assert.Equal(new double[] { 50, 200 }, new[] { item.DJ, item.HJ });
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void AnItemsUnitPriceTable_AsTheWorkspaceGivesIt_IsWorkedOut_AndTheItemKeepsItsOwnRows()
        {
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem item = Item(unit, "010101010001", 2, 2, "人工", 1.0, 30.0, "材料", 2.0, 10.0);

                FyTable table = workspace.CalcZhdjByXmItem(item);

                // The rows are RGF 30, CLF 20, JXF 0 (there is no machine line) and a total of 50.
                Assert.Equal(new double[] { 30, 20, 0, 50 }, table.FyItems.Select(f => f.HJ));
                Assert.Equal(50, item.DJ);
                // Every row's Owner is the item's own list.
                Assert.All(item.ZhdjFy.FyItems, f => Assert.Same(item.ZhdjFy.FyItems, f.Owner));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void APercentageLine_IsItsShareOfTheOtherLinesOfItsOwnRation()
        {
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                Item(unit, "010101012001", 1, 1, "人工", 1.0, 100.0);
                XmItem second = Item(unit, "010101013001", 1, 1, "人工", 1.0, 50.0, "材料", 1.0, 30.0);
                // With Flag_Jslx "1", SL 10 is taken as a percentage: 10% of the ration's other
                // lines, 50 + 30 = 80, gives 8. The first item's 100 is not included.
                var percent = new HLItem { BH = "QTCLF", MC = "其他材料费", LB = "其他", SL = 10, Flag_Jslx = "1", IsPercentHl = true };
                second.XmItems[0].HLItems.Add(percent);

                workspace.CalcProject(true);

                Assert.Equal(8, percent.HJ);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void TheActiveCatalogsLines_WorkedOutAgain_TakeANewPrice_EvenBeforeTheProjectWasCalculated()
        {
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem item = Item(unit, "010101014001", 2, 2, "人工", 1.5, 30.0, "材料", 2.0, 10.0);
                item.XmItems[0].HLItems[0].DJ = 40;

                // The labour line becomes 1.5 × 40 = 60 even though the project was never
                // calculated.
                workspace.CalcActiveCatalogOfBcphj();

                Assert.Equal(new double[] { 60, 20 }, item.XmItems[0].HLItems.Select(l => l.HJ));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ALineCalculatedByItsSettings_IsWorkedOutWithTheItemItStandsUnder()
        {
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem item = Item(unit, "010101015001", 2, 2, "人工", 1.0, 30.0, "材料", 2.0, 10.0);
                HLItem labour = item.XmItems[0].HLItems[0];
                labour.DJ = 45;

                // Settings on the line's calculator recomputes the line and its item: 45 + 20 =
                // 65, × 2 = 130, and the item, with quantity 2, gets 65.
                RaldaZa.QD2013.Model.Calc.CalcFactory.CreateHlItemCalc(labour, false).Settings();

                Assert.Equal(45, labour.HJ);
                Assert.Equal(new double[] { 65, 130 }, new[] { item.DJ, item.HJ });
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ProjectCalculatedWithoutTheSafetyFeeAdjustment_KeepsAWorksLowerRate_TheFullCalculationRaisesIt()
        {
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                FyItem row = SafetyFeeRow(unit.Add(), "1.5", 2, 150);
                workspace.Document.Options.Aqwmsgf.Fbfx = true;
                workspace.Document.Options.Aqwmsgf.Fl = 2;

                // Calculating without the adjustment leaves the entered 1.5; the full calculation
                // then raises it to the least rate, 2.
                workspace.CalcProjectWithoutAqwm(workspace.Document);
                Assert.Equal(1.5, row.FL);

                workspace.CalcProject(true);
                Assert.Equal(2, row.FL);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void EstimateSummaryWindow_ARateTypedIntoARow_WorksTheSummaryOutAgain()
        {
            GcCatalog unit;
            DocumentWorkspace workspace = NewProjectWithItems(out unit);
            try
            {
                var hzInfo = new DalrenorGsHzInfo(workspace.Document);
                hzInfo.FyItems = new DalrenorGsFyList(hzInfo);
                var works = new DalrenorGsFyItem { Name = "建安工程费", SortIndex = 0, Value = 10000 };
                // The reserve row starts at rate 3 and value 300 on a base of 10000.
                var reserve = new DalrenorGsFyItem { Name = "预备费", SortIndex = 1, SelfFlag = 6, Fx = 3, Value = 300 };
                hzInfo.FyItems.Add(works);
                hzInfo.FyItems.Add(reserve);
                workspace.Document.DalrenorGsHzInfo = hzInfo;

                using (var form = new RaldaZa.QD2013.WorkSpace.城建院概算汇总窗口 { Workspace = workspace })
                {
                    form.Show();
                    var node = form.subProjectTreeList.Nodes[1];
                    // Typing 5 into Fx works the row out again: 5% of 10000 = 500, in both the row
                    // and the grid.
                    node.SetValue(form.subProjectTreeList.Columns.ColumnByFieldName("Fx"), 5.0);

                    Assert.Equal(10000, reserve.Jsjs);
                    Assert.Equal(500, reserve.Value.Value, 6);
                    Assert.Equal(500.0, Convert.ToDouble(form.subProjectTreeList.Nodes[1].GetValue(form.subProjectTreeList.Columns.ColumnByFieldName("Value"))), 6);
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ProjectCalculation_AdjustsTheMeasureFee_OfAWorkWhoseMeasureItemsARuleOfTheRulesFileMatches()
        {
            string rules = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "SystemConfig", "CsXmWjtzXmCfg.xml");
            // The shipped contents are read first so that finally can restore them.
            string shipped = File.ReadAllText(rules);
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                // This rule file holds a single rule, for 土建 一类 措施费.
                File.WriteAllText(rules, "<CsXmWjtzXmCfg Version=\"1\"><MapItemExzRules><Node ZY=\"土建\" XMLB=\"一类\" MC=\"措施费\" FL=\"2\" BL=\"2.5\" /></MapItemExzRules><LinkProjectExzRules /></CsXmWjtzXmCfg>");
                var work = (Fxgc)unit.Add();
                work.Xmlb = "一类";
                work.XmItems.XmType = XmElementType.ConstructXm;
                Item(work, "011701001001", 10, 10, "人工", 1.0, 50.0, "材料", 1.0, 50.0);
                work.FyTables = new FyTableList();
                FyTable table = work.FyTables.FindOrCreateTable(FyTableType.FyCs);
                table.FyItems = new FyList(table);
                FyItem measureFee = table.FyItems.Insert();
                measureFee.MC = "措施费";
                measureFee.BL = "M5";
                Document doc = workspace.Document;
                doc.XMJGZAO.已计价土建费 = 200000;
                doc.XMJGZAO.PrjectCalculateContext.ValueRatio = 3;
                for (int i = 0; i < 7; i++)
                    doc.XMJgCatalog.fytree.Rows.Add("F" + i);

                workspace.CalcProject(true);

                // JSGCZJ is the item's 10 × (50 + 50) = 1000.
                Assert.Equal(1000, work.JSGCZJ);
                Assert.Equal(200000, doc.XMJGZAO.LastCsHjTzqJsfl);
                Assert.Equal(new double[] { 6000, 6000, 6000 }, new[] { 4, 5, 6 }.Select(i => doc.XMJGZAO.费用调整表[i].HJ));
                Assert.Equal(18000, doc.XMJGZAO.每平方米综合单价);
            }
            finally
            {
                File.WriteAllText(rules, shipped);
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void EstimateSummaryMenu_ShowsTheActiveProjectsSummary_WhichNewProjectsTemplateGivesIt()
        {
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                DalrenorGsHzInfo summary = workspace.Document.DalrenorGsHzInfo;
                // The template that 新建工程 uses gives the project an estimate summary.
                Assert.NotNull(summary);
                summary.FyItems = new DalrenorGsFyList(summary);
                summary.FyItems.Add(new DalrenorGsFyItem { Name = "建安工程费", SortIndex = 0, Value = 10000 });
                var tools = (System.Windows.Forms.ToolStripMenuItem)Global.AppWorkspace.MainMenu.Items["miTools"];

                // 概算 in the 工具 menu opens the summary window for the active project.
                tools.DropDownItems.Cast<System.Windows.Forms.ToolStripItem>().Single(item => item.Text == "概算").PerformClick();

                var form = System.Windows.Forms.Application.OpenForms.OfType<RaldaZa.QD2013.WorkSpace.城建院概算汇总窗口>().Single();
                try
                {
                    Assert.Same(workspace, form.Workspace);
                    Assert.Same(summary, form.EstimateInfo);
                    Assert.Equal("建安工程费", form.subProjectTreeList.Nodes.Single().GetValue(form.subProjectTreeList.Columns.ColumnByFieldName("Name")));
                }
                finally
                {
                    form.Close();
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void EstimateSummaryWindow_Print_OpensThePrintWindowOfTheProjectsEstimateReports()
        {
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                using (var form = new RaldaZa.QD2013.WorkSpace.城建院概算汇总窗口 { Workspace = workspace })
                {
                    form.Show();
                    // 打印 opens the print window with 概算汇总表 selected, and its cancel button closes
                    // that window.
                    form.Controls.OfType<System.Windows.Forms.ToolStrip>().Single().Items.Cast<System.Windows.Forms.ToolStripItem>().Single(item => item.Text == "打印").PerformClick();
                    var print = System.Windows.Forms.Application.OpenForms.OfType<RaldaZa.QD2013.WorkSpace.城建院打印窗口>().Single();
                    Assert.Same(workspace, print.Workspace);
                    Assert.Equal(new[] { "概算汇总表" }, print.SelectedReports());
                    print.Controls.Find("btnCancel", true).OfType<System.Windows.Forms.Button>().Single().PerformClick();
                    Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<RaldaZa.QD2013.WorkSpace.城建院打印窗口>());
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void EstimateSummaryWindow_FeeStandards_ListsTheFeeFilesAndTheRowsOfThePickedOne_OkTakesIt()
        {
            string file = RaldaZa.QD2013.WorkSpace.AppConfig.FyBzFile;
            // before is null when the file didn't exist, in which case finally deletes it instead
            // of restoring it.
            string before = File.Exists(file) ? File.ReadAllText(file) : null;
            DocumentWorkspace workspace = NewProjectWithItems(out GcCatalog unit);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                // Two fee files, and one coefficient whose default is 1.2.
                File.WriteAllText(file, "<FyBz><File Mc='房建'><Bz Mc='企业管理费' Value='10' Expression='RGF*0.1'/></File>"
                    + "<File Mc='市政'><Bz Mc='利润' Value='5' Expression='RGF*0.05'/><Bz Mc='规费' Value='3'/></File>"
                    + "<Xs Name='XS1' Mc='人工系数' DefVal='1.2' Exp='RGF'/></FyBz>");
                var form = new RaldaZa.QD2013.WorkSpace.城建院概算汇总窗口 { Workspace = workspace };
                form.Show();
                form.Controls.OfType<System.Windows.Forms.ToolStrip>().Single().Items.Cast<System.Windows.Forms.ToolStripItem>().Single(item => item.Text == "费用标准").PerformClick();
                var editor = WorkspaceFormsTests.Descendants(form).OfType<RaldaZa.QD2013.WorkSpace.UctrlFyBz>().Single();
                var files = (System.Windows.Forms.TreeView)editor.Controls.Find("tvfyFiles", true).Single();
                Assert.Equal(new[] { "房建", "市政" }, files.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text));
                // The first file's rows are shown at the start.
                Assert.Equal(new[] { "企业管理费" }, editor.tlFybz.Nodes.Select(n => (string)n.GetValue("Name")));
                Assert.Equal("1.2", editor.tlXsList.Nodes.Single().GetDisplayText(2));

                // Picking the second file swaps in its rows.
                files.SelectedNode = files.Nodes[1];
                Assert.Equal(new[] { "利润", "规费" }, editor.tlFybz.Nodes.Select(n => (string)n.GetValue("Name")));
                // OK records the picked file and disposes of the summary form.
                editor.Controls.Find("btnOk", true).OfType<System.Windows.Forms.Button>().Single().PerformClick();
                Assert.Equal("市政", editor.SelectedFile);
                Assert.True(form.IsDisposed);
            }
            finally
            {
                if (before == null)
                    File.Delete(file);
                else
                    File.WriteAllText(file, before);
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
