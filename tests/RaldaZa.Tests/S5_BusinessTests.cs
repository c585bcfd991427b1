using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;
using Xunit;

namespace RaldaZa.Tests
{
    public class S5_BusinessTests
    {
        /// <summary>
        /// The ration-conversion settings are found by the ration code each item carries (Bh).
        /// </summary>
        [Fact]
        public void CrHsHelper_finds_an_item_by_its_ration_code()
        {
            var helper = new CrHsHelper();
            helper.Load(XElement.Parse("<Root><CrHsItem><Bh>A1-1</Bh><Mc>挖土方</Mc><Xs>1.2</Xs></CrHsItem><CrHsItem><Mc>无编码</Mc></CrHsItem></Root>"));

            Assert.True(helper.HasHsItem("A1-1"));
            Assert.Equal("挖土方", helper.GetHsItem("A1-1").Mc);
            Assert.Null(helper.GetHsItem("A1-2"));
            Assert.Null(helper.GetHsItem(null));
        }

        /// <summary>
        /// The ton conversions read from the settings are picked by their conversion group.
        /// </summary>
        [Fact]
        public void TonHsHelper_picks_the_loaded_items_of_one_group()
        {
            var helper = new TonHsHelper();
            helper.Load(XElement.Parse("<Root><Group><HsItem HSGROP=\"516A250\" match=\"C*\" Type=\"钢筋\" /><HsItem HSGROP=\"525A056\" Type=\"水泥\" /></Group></Root>"));

            var items = helper.GetHsItems("516A250");

            Assert.Single(items);
            Assert.Equal("钢筋", items[0].Name);
            Assert.Empty(helper.GetHsItems("000"));
        }

        /// <summary>
        /// A ton-conversion group applies to a ration inside its code range unless the exclusion
        /// range names it.
        /// </summary>
        [Fact]
        public void TonHsTzGroup_matches_rations_in_range_and_not_excluded()
        {
            var group = new TonHsTzGroup { DeBmfw = "A1-1~A1-9", ClBmfw = "C*", ExcludeFw = "A1-5" };

            Assert.True(group.IsMatch("A1-3", "C0001"));
            Assert.False(group.IsMatch("A1-5", "C0001"));
        }
        /// <summary>
        /// A project file registered for the history search is kept in the list file: read back
        /// it is the same entry, a second registration of that file name updates it, and removing
        /// it saves the list without it.
        /// </summary>
        [Fact]
        public void GcDataSearchConfig_keeps_registered_project_files_in_its_list_file()
        {
            var dir = Path.Combine(Path.GetTempPath(), "h5-gcsearch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var listFile = Path.Combine(dir, "list.json");
                var project = Path.Combine(dir, "教学楼.gc");
                File.WriteAllText(project, "x");

                var item = new GcDataSearchConfig(listFile).AppendByGcFile(project);
                var again = new GcDataSearchConfig(listFile);
                again.AppendByGcFile(project);

                var read = new GcDataSearchConfig(listFile);
                Assert.Single(read.Items);
                Assert.Equal(item.Id, read.Items[0].Id);
                Assert.Equal("教学楼", read.Items[0].Name);
                Assert.StartsWith("导入于:", read.Items[0].Remark);

                read.RemoveItem(read.Items[0]);
                Assert.Empty(new GcDataSearchConfig(listFile).Items);

                // A file that does not exist is not registered and no list file is written.
                var otherList = Path.Combine(dir, "other.json");
                Assert.Null(new GcDataSearchConfig(otherList).AppendByGcFile(otherList + ".gc"));
                Assert.False(File.Exists(otherList));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The rations of a bill item found by the history search are stored as JSON and read
        /// back whole: texts, numbers and their material lines.
        /// </summary>
        [Fact]
        public void QdInfo_rations_read_back_from_their_json()
        {
            var qd = new QdInfo { BH = "010101001001", MC = "平整场地", DW = "m2" };
            qd.RationItems = new List<RationInfo>
            {
                new RationInfo
                {
                    BH = "A1-1", MC = "人工平整场地", DJ = 12.5, SL = 0.01, DWXS = 100,
                    ClItems = new List<ClInfo> { new ClInfo { BH = "00010101", MC = "综合工日" } }
                }
            };

            var read = new QdInfo();
            read.ReadRationFromJson(qd.RationsAsJson());

            var ration = read.RationItems.Single();
            Assert.Equal("A1-1", ration.BH);
            Assert.Equal(12.5, ration.DJ);
            Assert.Equal(0.01, ration.SL);
            Assert.Equal(100, ration.DWXS);
            Assert.Equal("综合工日", ration.ClItems.Single().MC);
        }

        /// <summary>
        /// A bill item stored without rations stands for one ration "X1" carrying its own
        /// quantity, price and unit.
        /// </summary>
        [Fact]
        public void QdInfo_without_rations_stands_for_one_ration()
        {
            var qd = new QdInfo { BH = "010101001001", MC = "平整场地", DW = "m2", SL = 3, DJ = 12.5 };

            var ration = qd.GetRations().Single();

            Assert.Equal("X1", ration.ID);
            Assert.Equal("3", ration.CJL);
            Assert.Equal(12.5, ration.DJ);
            Assert.Equal("m2", ration.QDDW);
            Assert.Equal("010101001001 平整场地 m2", ration.DMQC);
        }
        /// <summary>
        /// The ration conversions of the settings file apply to the rations whose codes fall in a
        /// group's range and outside its exclusions; a ration's own conversion is found by code.
        /// </summary>
        [Fact]
        public void CgHsHelper_matches_groups_by_ration_code()
        {
            var file = Path.Combine(Path.GetTempPath(), "h5-cghs-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<Root><Group Name=\"土方\" Bmfw=\"A1-1~A1-9,A2-*\" ExcludeFw=\"A1-5\"><Item Name=\"运距\" Debh=\"A1-3\" Xs=\"1.05\" /></Group></Root>");
            try
            {
                var helper = new CgHsHelper(file);

                Assert.Single(helper.GetMatchedItems("A1-3", null));
                Assert.Single(helper.GetMatchedItems("A2-15", null));
                Assert.Empty(helper.GetMatchedItems("A1-5", null));
                Assert.Equal(1.05, helper.GetItemByRationBh("A1-3").Xs);
                Assert.Null(helper.GetItemByRationBh("A1-4"));
            }
            finally
            {
                File.Delete(file);
            }
        }
        /// <summary>
        /// A bill entry of the conversion settings applies to the rations in its range DERANGE
        /// (it threw before: the parsed range was never made), and a changed range is read anew.
        /// </summary>
        [Fact]
        public void GrQd_matches_rations_in_its_range()
        {
            var qd = new GrQd { BH = "010101001", DERANGE = "A1-1~A1-9" };

            Assert.True(qd.IsMatch("A1-2"));
            Assert.False(qd.IsMatch("B1-2"));

            qd.DERANGE = "B1-*";
            Assert.True(qd.IsMatch("B1-2"));
        }
    }
}
