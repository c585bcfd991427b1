using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.QD2013.材料汇总.Actions;
using Xunit;

namespace RaldaZa.Tests
{
    public class CommandsTests_h5
    {
        /// <summary>
        /// The material summary view in the workspace of a project, its summary holding one material
        /// summed (by the summary item's own FromDrXh) from one consumption line of cement.
        /// </summary>
        private static MaterialSummaryForm SummaryOfCement(out IDocumentWorkspace workspace, out ClHzItem item, out HLItem hlItem)
        {
            workspace = new DocumentWorkspace { Document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } } };
            var view = new MaterialSummaryForm();
            view.Init(workspace);
            hlItem = new HLItem { BH = "C0001", MC = "水泥", DW = "t" };
            item = new ClHzItem();
            item.FromDrXh((HLRec)hlItem, "");
            view.ClHzList.Add(item);
            return view;
        }

        private static IHistoryMemento Run(string command, MaterialSummaryForm view, IDocumentWorkspace workspace)
        {
            var action = (ClhzViewAction)new WorkspaceActionFactory().NewAction(command, 0);
            action.View = view;
            return action.PerformAction(workspace);
        }

        [Fact]
        public void MaterialSummaryView_IsTheWorkspacesCurrentDataAndItsDocumentsCurrentForm()
        {
            IDocumentWorkspace workspace;
            ClHzItem item;
            HLItem hlItem;
            using (MaterialSummaryForm view = SummaryOfCement(out workspace, out item, out hlItem))
            {
                var model = (ClhzDataModel)workspace.CurrentData;
                Assert.Same(view, workspace.Document.CurrentFuatileBaseForm);
                Assert.Same(item, Assert.Single(model.ListItem));
                Assert.Same(hlItem, Assert.Single(model.HLItems));
                Assert.Equal("水泥", item.MC);
            }
        }

        [Fact]
        public void ClearChangeMarks_EmptiesTheMarkOfTheSummaryItemsAndTheirConsumption()
        {
            IDocumentWorkspace workspace;
            ClHzItem item;
            HLItem hlItem;
            using (MaterialSummaryForm view = SummaryOfCement(out workspace, out item, out hlItem))
            {
                item.XGBJ = "2";
                hlItem.XGBJ = "1";

                Assert.Null(Run("材料汇总.清空修改标记", view, workspace));

                Assert.Equal("", item.XGBJ);
                Assert.Equal("", hlItem.XGBJ);
            }
        }

        [Fact]
        public void ClearBrandNames_EmptiesTheThreeBrandFieldsAndGivesAnUndoStepNamedByTheCommand()
        {
            IDocumentWorkspace workspace;
            ClHzItem item;
            HLItem hlItem;
            using (MaterialSummaryForm view = SummaryOfCement(out workspace, out item, out hlItem))
            {
                item.PPJ = "海螺";
                item.PPJT = "P.O";
                item.PPJH = "42.5";
                hlItem.PPJ = "海螺";

                var memento = Assert.IsType<SingleCmdMemento>(Run("材料汇总.清空品牌名称", view, workspace));

                Assert.Equal("材料汇总.清空品牌名称", memento.Name);
                Assert.Equal(new[] { "", "", "", "" }, new[] { item.PPJ, item.PPJT, item.PPJH, hlItem.PPJ });
            }
        }

        [Fact]
        public void ClearSpecialMarks_EmptiesTheSpecialMarkOfTheSummaryItemsAndTheirConsumption()
        {
            IDocumentWorkspace workspace;
            ClHzItem item;
            HLItem hlItem;
            using (MaterialSummaryForm view = SummaryOfCement(out workspace, out item, out hlItem))
            {
                item.ClTsbz = "甲供";
                hlItem.ClTsbz = "甲供";

                Assert.NotNull(Run("材料汇总.清空特殊标识", view, workspace));

                Assert.Equal("", item.ClTsbz);
                Assert.Equal("", hlItem.ClTsbz);
            }
        }

        [Fact]
        public void SummaryFilterText_OfDigitsIsACategoryAndOtherwiseRenamesTheNameField()
        {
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
            var table = new ZyClSbTable { new ZyClSbItem { Categoryoneid = one, Categorytwoid = two } };

            Assert.Equal(new[] { "水泥" }, list.GetZyClSbList(table).Select(p => p.MC).ToArray());
        }

        [Fact]
        public void MainMaterialList_WithoutAnyFirstCategory_IsTheWholeList()
        {
            var list = new List<ClHzItem> { Material("水泥", Guid.Empty, Guid.Empty, true), Material("砂", Guid.Empty, Guid.Empty, true) };

            Assert.Same(list, list.GetZyClSbList(new ZyClSbTable()));
        }

        [Fact]
        public void QueryPriceHistory_ChangesNothingAndLeavesNoUndoStep()
        {
            IDocumentWorkspace workspace;
            ClHzItem item;
            HLItem hlItem;
            using (MaterialSummaryForm view = SummaryOfCement(out workspace, out item, out hlItem))
            {
                item.XGBJ = "2";

                Assert.Null(Run("材料汇总.查询历史单价", view, workspace));

                Assert.Equal("2", item.XGBJ);
            }
        }
    }
}
