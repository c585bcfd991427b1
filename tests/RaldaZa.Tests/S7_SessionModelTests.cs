using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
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
    }
}
