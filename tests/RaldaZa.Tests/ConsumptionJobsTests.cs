using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.消耗量.Actions;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 消耗量 (consumption view) commands, found by name as the program finds them and run on the view.
    /// </summary>
    public class CommandsTests_h6
    {
        private static HLItem ReadyMixedConcrete(params HLItem[] composition)
        {
            var sp = new HLItem { BH = "8021905", MC = "商品砼 C30", Bzclfl = EnumMatType.SP, BcpItems = new HLList() };
            foreach (HLItem item in composition)
                sp.BcpItems.Add(item);
            return sp;
        }

        [Fact]
        public void DeleteReadyMixedConcreteComposition_OnTheFocusedLine_LeavesItWithoutComposition()
        {
            var action = (XhlViewAction)new WorkspaceActionFactory().NewAction("消耗量.删除商品砼组成", 0);
            HLItem sp = ReadyMixedConcrete(new HLItem { BH = "0401031", SL = 0.31, DJ = 300 }, new HLItem { BH = "3115001", SL = 0.18, DJ = 5 });
            using (var form = new ConsumeCompositionsFrm())
            {
                form.gridViewEngineeringConsumption.FocusedNode = form.gridViewEngineeringConsumption.AppendNode(sp, null);
                action.View = form;

                action.PerformAction(null);

                Assert.Empty(sp.BcpItems);
            }

            // On a plain material it changes nothing.
            var material = new HLItem { BH = "0401031", BcpItems = new HLList() };
            material.BcpItems.Add(new HLItem { BH = "3115001" });
            using (var form = new ConsumeCompositionsFrm())
            {
                form.gridViewEngineeringConsumption.FocusedNode = form.gridViewEngineeringConsumption.AppendNode(material, null);
                action.View = form;

                action.PerformAction(null);

                Assert.Single(material.BcpItems);
            }
        }

        [Fact]
        public void UpdateReadyMixedConcretePrice_SetsEachCompositeLineToItsCompositionCost()
        {
            var action = (XhlViewAction)new WorkspaceActionFactory().NewAction("消耗量.更新商砼价格", 0);
            HLItem sp = ReadyMixedConcrete(new HLItem { BH = "0401031", SL = 0.31, DJ = 300 }, new HLItem { BH = "3115001", SL = 0.18, DJ = 5 });
            var plain = new HLItem { BH = "0101001", SL = 1, DJ = 120 };
            var item = new XmItem();
            item.HLItems.Add(sp);
            item.HLItems.Add(plain);
            using (var workspace = new DocumentWorkspace { Document = new Document() })
            using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
            {
                form.XmItem = item;
                action.View = form;

                action.PerformAction(null);

                Assert.Equal(0.31 * 300 + 0.18 * 5, sp.DJ, 6);
                Assert.Equal(120, plain.DJ);
            }
        }

        [Fact]
        public void ConsumptionCell_OfAnAdjustmentLine_SplitsCategoryAndTypeWithTypeDefaulting()
        {
            using (var form = new ConsumeCompositionsFrm())
            {
                XhlBandHelper helper = form.BandHelper;
                var both = new DgYItem { DGLB = "材,调" };
                var categoryOnly = new DgYItem { DGLB = "材" };
                var none = new DgYItem();

                Assert.Equal("材", helper.GetNodeValueExtand(both, "DGLB", null, default(TreeCellState)));
                Assert.Equal("调", helper.GetNodeValueExtand(both, "DgType", null, default(TreeCellState)));
                Assert.Equal("定", helper.GetNodeValueExtand(categoryOnly, "dgtype", null, default(TreeCellState)));
                Assert.Equal("定", helper.GetNodeValueExtand(none, "dglb", null, default(TreeCellState)));
            }
        }

        [Fact]
        public void TypingAZeroPrice_OnAMachineLine_KeepsATinyPriceAndMarksItTyped()
        {
            var machine = new HLItem { BH = "990101", YBH = "990101", LB = "机", DJ = 800 };
            var item = new XmItem();
            item.HLItems.Add(machine);
            using (var workspace = new DocumentWorkspace { Document = new Document() })
            using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
            {
                form.XmItem = item;

                form.BandHelper.SetNodeValueExtand(new NodeValueChangeExtandEventArgs { Element = machine, FieldName = "DJ", Value = "0" });

                Assert.Equal(0.0001, machine.DJ);
                Assert.Equal("sdj", machine.DjType);
            }
        }

        [Fact]
        public void EditingTheCategoryCell_ChangesTheLinesCategoryAndMarksTheDocumentModified()
        {
            var line = new HLItem { BH = "0401031", YBH = "0401031", LB = "材", DJ = 300 };
            var item = new XmItem();
            item.HLItems.Add(line);
            var document = new Document();
            using (var workspace = new DocumentWorkspace { Document = document })
            using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
            {
                form.XmItem = item;

                bool handled = form.BandHelper.SetNodeValueExtand(new NodeValueChangeExtandEventArgs { Element = line, FieldName = "LB", Value = "主" });

                Assert.False(handled);
                Assert.Equal("主", line.LB);
                Assert.True(document.IsModified);
            }
        }
    }
}
