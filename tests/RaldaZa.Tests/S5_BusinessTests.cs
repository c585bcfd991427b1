using System.Xml.Linq;
using RaldaZa.QD2013.QDBusiness;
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
    }
}
