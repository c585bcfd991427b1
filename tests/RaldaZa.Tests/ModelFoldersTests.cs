/*
 * Tests for model helpers: a code-range check, copying of summary options, blank removal from
 * material names, and the import step that matches main-material tables. The last test swaps out
 * the shared static ImportContext.ClSbList and writes a temporary resource file, then restores the
 * list and deletes the file in its finally block.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model.工具类.ClHz;
using Xunit;

namespace RaldaZa.Tests
{
    public class ModelFoldersTests
    {
        [Fact]
        public void BhInRange_EndWithoutPrefixTakesTheBeginPrefix()
        {
            // "X3-5" as Range splits it: the end "5" means X5.
            Assert.True(FuncUtils.BhInRange("X3", "5", "X4"));
            // The prefix is compared without regard to case, so "x5" is the range's upper end.
            Assert.True(FuncUtils.BhInRange("X3", "5", "x5"));
            Assert.False(FuncUtils.BhInRange("X3", "5", "X6"));
            // A different prefix is outside the range even though 4 lies between 3 and 5.
            Assert.False(FuncUtils.BhInRange("X3", "5", "Y4"));
            // The numbers are compared as numbers.
            Assert.True(FuncUtils.BhInRange("X3", "X12", "X10"));
            Assert.False(FuncUtils.BhInRange("X3", "X12", "X2"));
            Assert.True(FuncUtils.BhInRange("X3", "X3", "X3"));
            Assert.False(FuncUtils.BhInRange(null, "X3", "X3"));
        }

        [Fact]
        public void ClHzOptionCopy_TakesEverySettingAndKeepsItsOwnConditionTable()
        {
            var defaults = new ClHzOption { IsOnlyJjcl = true, Filter = "LB=1", SLDQ = "华东地区", YZGJ = true, CITYJSJ = "2024" };
            defaults.HzConditions[0] = new HzCondition { ApplyFor = ClSource.Feature };
            var option = new ClHzOption();

            option.Copy(defaults);
            // Written after the copy, so it must land only in option's table; defaults' table
            // keeps its single entry.
            option.HzConditions[1] = new HzCondition();

            Assert.True(option.IsOnlyJjcl);
            Assert.Equal("LB=1", option.Filter);
            Assert.Equal("华东地区", option.SLDQ);
            Assert.True(option.YZGJ);
            Assert.Equal("2024", option.CITYJSJ);
            // The entries are shared by reference; only the table holding them is separate.
            Assert.Same(defaults.HzConditions[0], option.HzConditions[0]);
            Assert.Single(defaults.HzConditions);
            // A null source leaves every setting as it was.
            option.Copy(null);
            Assert.Equal("LB=1", option.Filter);
        }

        [Fact]
        public void XmZyClSbItemTrimMC_DropsEveryBlankOfTheName()
        {
            // The ideographic space U+3000 and the tab count as blanks too.
            var item = new XmZyClSbItem { MC = " 钢 筋\u3000Φ10\t" };
            Assert.Equal("钢筋Φ10", item.TrimMC);
            // An unset name gives an empty string, not null.
            Assert.Equal("", new XmZyClSbItem().TrimMC);
        }

        [Fact]
        public void ZyclsbMatchHelperDocumentCheckAndInit_MatchesTheTablesNotYetMatched()
        {
            var resource = Path.GetTempFileName();
            File.WriteAllText(resource, "<Root Ptype=\"建筑-土建\"><Cl BH=\"C2\" MC=\"水泥\"/></Root>");
            var xDocument = XElement.Parse("<Doc><定额主材设备表 LB=\"a\"><主材设备表><ClItem RID=\"1\" MID=\"7\" BH=\"C1\" MC=\"钢筋\" SL=\"1\"/></主材设备表></定额主材设备表>"
                + "<定额主材设备表 LB=\"b\"><Cl RID=\"2\" MID=\"7\" BH=\"C2\" MC=\"水泥\" GG=\"\" DW=\"t\" SL=\"2\" DJ=\"300\" HJ=\"600\" BBB=\"0\" AAA=\"0\"/></定额主材设备表></Doc>");
            // LastNode is table "b", whose Cl is still bare; RESOURCE_PATH points it at the
            // temporary file holding C2.
            var table = (XElement)xDocument.LastNode;
            table.SetAttributeValue("RESOURCE_PATH", resource);
            var clSbList = ImportContext.ClSbList;
            // The single entry's ID 7 matches the MID on both tables' items.
            ImportContext.ClSbList = new List<XElement> { XElement.Parse("<Cl ID=\"7\"/>") };
            try
            {
                Assert.True(ZyclsbMatchHelper.DocumentCheckAndInit(new Document(), xDocument));
                // The bare Cl has been rebuilt into a 主材设备表 holding a ClItem with the resource's
                // code.
                Assert.Equal("C2", table.Element("主材设备表").Element("ClItem").Attribute("BH").Value);
            }
            finally
            {
                ImportContext.ClSbList = clSbList;
                File.Delete(resource);
            }
        }
    }
}
