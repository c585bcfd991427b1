using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.SbHz;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.QD2013.材料汇总.Actions;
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

        [Fact]
        public void FindRelatedItems_ListsEachItemUsingTheSelectedMaterialOnce()
        {
            var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
            var single = new Dxgc { Name = "单项一" };
            var unit = new Dwgc { Name = "单位一" };
            document.Catalogs.Add(single);
            single.Catalogs.Add(unit);
            var wall = new XmItem { BH = "010401001", MC = "砖基础" };
            var floor = new XmItem { BH = "011101001", MC = "水泥砂浆楼地面" };
            unit.XmItems.Add(wall);
            unit.XmItems.Add(floor);
            var cementInWall = new HLItem { BH = "C0001", MC = "水泥", DW = "t" };
            var cementInFloor = new HLItem { BH = "C0001", MC = "水泥", DW = "t" };
            wall.HLItems = new HLList(wall);
            floor.HLItems = new HLList(floor);
            wall.HLItems.Add(cementInWall);
            floor.HLItems.Add(cementInFloor);
            IDocumentWorkspace workspace = new DocumentWorkspace { Document = document };
            using (var view = new MaterialSummaryForm())
            {
                view.Init(workspace);
                var cement = new ClHzItem();
                cement.FromDrXh((HLRec)cementInWall, "");
                cement.FromDrXh((HLRec)cementInFloor, "");
                view.ClHzList.Add(cement);
                view.RefreshBands();
                view.OperatingTreeList.SelectNode(view.OperatingTreeList.Nodes[0]);
                CodeRelevantWindow shown = null;
                var timer = new Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    shown = Application.OpenForms.OfType<CodeRelevantWindow>().FirstOrDefault();
                    if (shown == null) return;
                    timer.Stop();
                    shown.Close();
                };
                timer.Start();

                var action = (ClhzViewAction)new WorkspaceActionFactory().NewAction("材料汇总.查询相关子目", 0);
                action.View = view;
                Assert.Null(action.PerformAction(workspace));
                timer.Dispose();

                Assert.NotNull(shown);
                Assert.Equal(new[] { wall, floor }, shown.RelevantItems.Select(p => p.Value));
            }
        }
    }
}
