using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.SbHz;
using Xunit;

namespace RaldaZa.Tests
{
    public class S5_ModuleViewsH11Tests
    {
        [Fact]
        public void EquipmentSummary_CollectsAnEquipmentLineOnceAndPricesItsQuantity()
        {
            var helper = new SbHzHelper();
            var pump = new HLItem { BH = "S0001", MC = "水泵", DW = "台", SL = 3, DJ = 1200, IsXHL = true };

            SbHzItem first = helper.SbHzList.FindAndAddHlx(pump, 2);
            SbHzItem again = helper.SbHzList.FindAndAddHlx(pump, 2);

            Assert.Same(first, again);
            Assert.Same(first, Assert.Single(helper.SbHzList));
            Assert.Same(pump, Assert.Single(first.HlRecList));
            Assert.Equal(1, first.GcInputItemSl);
            Assert.Equal(6, first.DrQuantity);
            Assert.Equal(7200, first.CLJZ);

            // Clearing the project input zeroes the repeat count.
            helper.ClearGcInputItemSl();
            Assert.Equal(0, first.GcInputItemSl);
        }

        [Fact]
        public void EquipmentSummary_UserEquipmentOfTheProjectsUnits_IsListedOnceEachAfterTheSummaryEntry()
        {
            var single = new Dxgc { Name = "单项一" };
            var unit = new Dwgc { Name = "单位一" };
            single.Catalogs.Add(unit);
            unit.SbItems = new SbItemList(unit);
            unit.SbItems.Add(new SbItem { MC = "水泵" });
            unit.SbItems.Add(new SbItem { MC = "风机" });
            var helper = new SbHzHelper();

            helper.AddUserSbItem(single);

            Assert.Equal(3, helper.SbHzList.Count);
            Assert.Equal(3, helper.SbHzList.Distinct().Count());
        }
    }
}
