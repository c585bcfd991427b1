using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.Analyze;
using RaldaZa.QD2013.Model.ReadWrite;
using RaldaZa.QD2013.Model.ReadWrite.PkgProc;
using Xunit;

namespace RaldaZa.Tests
{
    public class ModelTests
    {
        [Fact]
        public void PkgCoderManage_EmptyDataComesBackAsGiven_UnknownDataGivesEmpty()
        {
            Assert.Null(PkgCoderManage.Pk("2001加密", null));
            Assert.Equal("", PkgCoderManage.UnPk("2001加密", ""));
            // Nothing was cached under this key name, so a miss yields an empty string, never the data.
            Assert.Equal(string.Empty, PkgCoderManage.Pk("2001加密", "abc"));
            Assert.Equal(string.Empty, PkgCoderManage.UnPk("20150608AES", "abc"));
        }

        [Fact]
        public void JzzjOption_Load_ReadsStoredValues_AndFallsBackOnUnreadableOnes()
        {
            var xml = new XElement("Jzzj",
                new XElement("ShowBh", "True"),
                new XElement("ShowKZJDJ", "False"),
                new XElement("IsAllQdNw", "not a flag"),
                new XElement("KZJPCL", ""));
            JzzjOption option = JzzjOption.Load(xml);
            // Only the control-price unit price and the zero-price filter are on by default.
            Assert.True(JzzjOption.Load(new XElement("Jzzj")).CheckKzjDj);
            Assert.True(option.FilterKZJDJZero);
            Assert.True(option.CheckBH);
            Assert.False(option.CheckKzjDj);
            Assert.False(option.IsAllQd);
            // An empty formula is stored but read back as the default one.
            Assert.Equal("{L_DD}", option.KzjDjPcl);
        }

        private class FieldFinder : AnalzeFinder
        {
            public readonly Dictionary<string, object> Fields = new Dictionary<string, object>();

            public override bool GetValue(string name, ref object value, bool iszb = false)
            {
                return Fields.TryGetValue(name, out value);
            }
        }

        [Fact]
        public void AnalzeFinder_AMissingFieldLeavesTheValue_ANullOrUnreadableOneGivesZero()
        {
            var finder = new FieldFinder();
            finder.Fields["sl"] = "12";
            finder.Fields["empty"] = null;
            finder.Fields["text"] = "abc";
            double value = 5;
            Assert.False(finder.GetValueAsFloat("missing", ref value));
            Assert.Equal(5, value);
            Assert.True(finder.GetValueAsFloat("sl", ref value));
            Assert.Equal(12, value);
            Assert.True(finder.GetValueAsFloat("empty", ref value));
            Assert.Equal(0, value);
            Assert.Equal(0, finder.GetValueAsFloat("text"));
            Assert.Equal("", finder.GetValueAsString("missing"));
            string text = "x";
            Assert.True(finder.GetValueAsString("empty", ref text));
            Assert.Null(text);
        }

        [Fact]
        public void Catalog_DeepClone_CopiesTheWholeCatalogThroughItsTemporaryFile()
        {
            // The copy is written to a temporary file and read back; its XML is several read buffers long.
            var single = new Dxgc { Name = "单项一" };
            single.Catalogs.Add(new Dwgc { Name = "单位一" });

            var copy = (Dxgc)single.DeepClone();

            Assert.Equal("单项一", copy.Name);
            Assert.Equal("单位一", Assert.Single(copy.Catalogs).Name);

            // A resource line's MaterialType (a number) hides the material's (a text) of the same name.
            var line = (HLItem)new HLItem { MaterialType = 3, BH = "0101" }.DeepClone();
            Assert.Equal(3, line.MaterialType);
            Assert.Equal("0101", line.BH);
        }

        [Fact]
        public void NewProject_WalksItsBillItems_ChildItemsBeforeTheirItem()
        {
            // A catalog the program makes has its bill-item list on first read; the walk reaches an
            // item's child items through its Childs (its XmItems), before the item itself.
            var document = new Document(Path.Combine(Path.GetTempPath(), "raldaza-walk" + FileExtension.Document_Ex));
            var single = new Dxgc { Name = "单项一" };
            var unit = new Dwgc { Name = "单位一" };
            document.Catalogs.Add(single);
            single.Catalogs.Add(unit);
            Assert.Empty(document.GetXmItems(true, true));

            var item = new XmItem { MC = "清单" };
            var child = new XmItem { MC = "子目" };
            item.XmItems.Add(child);
            unit.XmItems.Add(item);

            Assert.Equal(new[] { child, item }, document.AllSortedXmData);
            List<XmItem> walked = document.GetXmItems(true, true);
            Assert.Contains(item, walked);
            Assert.Contains(child, walked);
        }

        private static XmTzItem Feature(string key, string parentKey, string name, string description)
        {
            return new XmTzItem { GC = new KeyValue { Key = key }, ParentGC = new KeyValue { Key = parentKey }, MC = name, Ms = description };
        }

        [Fact]
        public void XmTz_FeatureText_JoinsFeaturesAsNameAndDescriptionLinesAndNumbersTheGroups()
        {
            var tz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            tz.XmTzItems.Add(Feature("1", "Root", "材质", "C30，P6"));
            tz.XmTzItems.Add(Feature("2", "Root", "部位", "基础"));

            Assert.Equal("材质:C30，P6\r\n部位:基础", tz.GetGcTzStr());
            Assert.Equal("材质:C30，1P6\r\n部位:基础", tz.GetGCTZText(xhRule: "分行"));
            Assert.Equal("材质:C30，1P62部位:基础", tz.GetGCTZText(xhRule: "不分行"));
        }

        [Fact]
        public void FeeItem_DeepClone_KeepsTheExtensionValuesItsPublicMembersCarry()
        {
            // The save path writes a fee item's public members; BH and FLBL are kept in the element's
            // extension values and come back through their setters. BL, DJ and SL are [XmlIgnore].
            var item = new FyItem { BH = "F01", FLBL = "3.5", JSS = "RGF+CLF" };
            item.DJ = 12;
            var copy = (FyItem)item.DeepClone();
            Assert.Equal("F01", copy.BH);
            Assert.Equal("3.5", copy.FLBL);
            Assert.Equal("RGF+CLF", copy.JSS);
            Assert.Equal(0, copy.DJ);

            // An item whose FLBL was never set is saved too.
            Assert.Equal("F02", ((FyItem)new FyItem { BH = "F02" }.DeepClone()).BH);
        }

        [Fact]
        public void Material_ControlPriceBase_ForTheUnitPriceIsItsCurrentPrice()
        {
            // A material stores no separate control-price base; the unit price base read 0.
            Assert.Equal(450, new ClItem { SQDJ = 450 }.GetBaseKzjValue(AdjustValueType.Dj));
        }

        [Fact]
        public void EstimateFee_WithoutRctgfy_TakesTheBaseOverTenThousandAsTheConstructionFee()
        {
            // No RCTGFY makes ZBSL 1 and ZJSS the unit text; the fee was figured from that text, and the
            // base expression was filed under a name the fee never read, so it came to 0.
            var fee = new DalrenorGsFyItem { Level = 1, DW = "万元", JCJSS = "50000" };
            DalrenorGsFyItem.SetFyItemProp(fee, null, false);
            Assert.Equal("万元", fee.ZJSS);
            Assert.Equal("50000", fee.JZGCFJSS);
            Assert.Equal(5, fee.JZGCF);
        }

        [Fact]
        public void BillItem_IsBjf_FindsALaterProvisionalLine()
        {
            // A 'D' line after a first ordinary one made the search find that same line again and again.
            var item = new XmItem { BH = "010401003001" };
            item.HLItems.Add(new HLItem { BH = "0401031", DEBH = "A1-1" });
            item.HLItems.Add(new HLItem { BH = "D001", DEBH = "D1" });
            var plain = new XmItem { BH = "010401003002" };
            plain.HLItems.Add(new HLItem { BH = "0401031", DEBH = "A1-1" });
            var answer = System.Threading.Tasks.Task.Run(() => item.IsBjf());
            Assert.True(answer.Wait(10000));
            Assert.True(answer.Result);
            Assert.False(plain.IsBjf());
        }

        [Fact]
        public void ProjectFile_SavedAndOpened_KeepsItsFlagsAndAddsNoEmptyItems()
        {
            // Flags were written as "True"/"False", which the reader takes only as numbers: they came
            // back unset, and each one read on a list (bill items, lines) added an empty item to it.
            RaldaZa.QD2013.AppStart.Init(null);
            string path = Path.Combine(Path.GetTempPath(), "raldaza-flags-" + Guid.NewGuid().ToString("N") + ".gcwj");
            var document = new Document(path) { GcInfo = new GcInfo { PrName = "标志" }, IsCheck = true };
            try
            {
                Assert.True(document.SaveTo(path));
                Document opened = DocumentUtils.Load(path);
                Assert.True(opened.IsCheck);
                Assert.Empty(opened.XmItems);
                Assert.DoesNotContain(null, document.XmItems);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
