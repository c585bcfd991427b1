using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.QD2013.材料汇总.Actions;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// Jobs that go through model code written by earlier sessions (issues 9/13).
    /// </summary>
    public class S7_SessionModelTests
    {
        [Fact]
        public void TypingAPrice_OnTheSecondLineOfAnItem_MarksThatMachineLineTyped()
        {
            var cement = new HLItem { BH = "0401031", YBH = "0401031", LB = "材", DJ = 450 };
            var machine = new HLItem { BH = "990101", YBH = "990101", LB = "机", DJ = 800 };
            var item = new XmItem();
            item.HLItems.Add(cement);
            item.HLItems.Add(machine);
            using (var workspace = new DocumentWorkspace { Document = new Document() })
            using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
            {
                form.XmItem = item;

                form.BandHelper.SetNodeValueExtand(new NodeValueChangeExtandEventArgs { Element = machine, FieldName = "DJ", Value = "650" });

                Assert.Equal(650, machine.DJ);
                Assert.Equal("sdj", machine.DjType);
                Assert.NotEqual("sdj", cement.DjType);
            }
        }

        [Fact]
        public void MaterialFilter_RunTwiceOnAProjectsSummary_IsSwitchedOnThenOff()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = S6_MaterialSummaryTests.SummaryOfWallAndFloor(out workspace);
            try
            {
                var model = (ClhzDataModel)workspace.CurrentData;
                foreach (string title in new[] { "取消过滤", "过滤" })
                {
                    var action = (ClhzViewAction)new WorkspaceActionFactory().NewAction("材料汇总.材料过滤", 0);
                    action.View = view;
                    action.PerformAction(workspace);

                    Assert.Equal(title, ClhzViewAction.GetMenuTitle("材料汇总.材料过滤"));
                    Assert.Equal(title == "取消过滤", model.isFilterCl);
                }
            }
            finally
            {
                CommandsTests_h1.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
