using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The parts of the project calculator (QD2013/PrjCalc) that are built: the rule table's choice of the machine
    /// rules by tax mode, and the calculation info that keeps each calculated object's values under its ident.
    /// </summary>
    public class ProjectCalculationTests
    {
        [Fact]
        public void RuleTable_TakesTheMachineRulesOfTheProjectsTaxModeAndAdjustment()
        {
            var table = new HlTotalRuleTable();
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
            Assert.Null(table.GetJxzxRules(true, GcPayTaxMode.jy));
        }

        [Fact]
        public void ShippedRuleFile_GivesTheLineRulesForLabourMaterialAndMachine_AndTheRationRules_OnceEachAfterAReload()
        {
            var table = new HlTotalRuleTable();
            table.ReLoadDatasetValues(true);
            table.ReLoadDatasetValues(true);

            Assert.Equal("3", table.Ver);
            Assert.Equal(new[] { "RGF:人工:类别:hzje", "CLF:材料:类别:hzje", "JXF:机械:类别:hzje" },
                table.GetValidRules().Select(r => r.Bl + ":" + r.Nr + ":" + r.HMatch + ":" + r.Hlx).ToArray());
            Assert.Equal(new[] { "ZJF:zjf:RGF+CLF+JXF", "HJ:hzje:ZJF" },
                table.Dejslbb.Select(r => r.Bl + ":" + r.Hlx + ":" + r.Nr2).ToArray());
        }

        [Fact]
        public void FeeTable_IsWorkedOutFromTheGatheredValues_WithRatesAndTheRowsAbove()
        {
            var stack = new CalcInfoStack(null);
            stack.AddValue("RGF", 100);
            stack.AddValue("CLF", 250.5);
            var table = new FyTable();
            table.FyItems = new FyList(table);
            table.FyItems.Add(new FyItem { Xh = "1", BL = "ZJF", Jsjg = "RGF+CLF" });
            table.FyItems.Add(new FyItem { Xh = "2", BL = "GLF", Jsjg = "RGF", FLBL = "12" });
            table.FyItems.Add(new FyItem { Xh = "3", BL = "HJ", Jsjg = "ZJF+GLF" });
            table.FyItems.Add(new FyItem { Xh = "4", BL = "BAD", Jsjg = "RGF+", HJ = 7 });

            new Document().Calc(stack, table);

            Assert.Equal(new[] { 350.5, 12, 362.5, 7 }, table.FyItems.Select(r => r.HJ).ToArray());
            Assert.Equal(100, table.FyItems[1].JS);
        }

        [Fact]
        public void CalcedInfo_KeepsAnObjectsValuesUnderItsIdentAndBringsThemBackForAllKinds()
        {
            var info = new CalcedInfo();
            info.AddValue("RGF", 120);
            info.PushCurIDentInfo("清单1", InfosGroupType.Fbfxxm);
            info.Clear();
            Assert.Empty(info.InfoItems);

            info.ClearIdents();

            Assert.Equal(120, info.FindCalcedValue("RGF"));
        }
    }
}
