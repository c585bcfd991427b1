using System;
using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Model.工具类.SbHz;
using RaldaZa.QD2013.取费设置;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.QD2013.材料汇总.Actions;
using RaldaZa.QD2013.费用编辑.Expansions;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The module views: the cloud template import, the control-price command and the equipment summary.
    /// </summary>
    public class ModuleViewsTests
    {
        [Fact]
        public void ImportCloudTemplate_WithoutAConfiguredCloudEndpoint_ListsNoTemplates()
        {
            // The form's cloud client reads its endpoint from the configuration entry
            // "WSUserYunSoap"; the program's configuration names none, so nothing is called.
            using (var form = new ImportCloudTemplate(null))
            {
                form.Show();
                Assert.Empty(((System.Windows.Forms.ListBox)form.Controls.Find("listBox1", true).Single()).Items);
                Assert.StartsWith("云平台没有应答", form.Controls.Find("label1", true).Single().Text);
            }
        }
    
        /// <summary>
        /// The material summary view of a project, its summary holding one item per consumption line
        /// given, each summed from its line as the summary sums them.
        /// </summary>
        private static MaterialSummaryForm Summary(out IDocumentWorkspace workspace, params HLItem[] lines)
        {
            workspace = new DocumentWorkspace { Document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } } };
            var view = new MaterialSummaryForm();
            view.Init(workspace);
            foreach (HLItem line in lines)
            {
                var item = new ClHzItem();
                item.FromDrXh((HLRec)line, "");
                item.Lx = line.Lx;
                view.ClHzList.Add(item);
            }
            return view;
        }

        private static IHistoryMemento Run(string command, MaterialSummaryForm view, IDocumentWorkspace workspace)
        {
            var action = (ClhzViewAction)new WorkspaceActionFactory().NewAction(command, 0);
            action.View = view;
            return action.PerformAction(workspace);
        }

        [Fact]
        public void MarketPriceEqualsControlPrice_SetsTheMaterialsAndItsConsumptionsTaxedPrice()
        {
            IDocumentWorkspace workspace;
            using (MaterialSummaryForm view = Summary(out workspace, new HLItem { BH = "C0001", MC = "水泥", GG = "P.O42.5", DW = "t", JJ = 100 }))
            {
                ClHzItem cement = view.ClHzList[0];
                cement.Sj_Hsj = 95;
                cement.Sign = BsSign.Auto.ToDesText();
                cement.KzJg = 113;
                HLRec record = Assert.Single(ParamsTls.Get<ClHzItems>(workspace).GetHlItems());
                record.Sj_Hsj = 95;

                IHistoryMemento memento = Run("材料汇总.市场价等于控制价", view, workspace);

                Assert.Equal(113, cement.Sj_Hsj);
                Assert.Equal(BsSign.Manual.ToDesText(), cement.Sign);
                Assert.Equal(113, record.Sj_Hsj);
                // The risk factor follows the price: 113 over the base price 100 (no tax) is 113 %.
                Assert.Equal(113, record.Fxxs);

                // Undone, it puts back the prices and the sign.
                memento.PerformUndo();
                Assert.Equal(95, cement.Sj_Hsj);
                Assert.Equal(BsSign.Auto.ToDesText(), cement.Sign);
                Assert.Equal(95, record.Sj_Hsj);
            }
        }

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
