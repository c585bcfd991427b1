using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.消耗量.Actions;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 消耗量 commands' undo part: the element changes they record (MementoMonitorVistor, GenAndSetMementoMonitor).
    /// </summary>
    public class CommandsTests_h12
    {
        [Fact]
        public void ElementChange_RecordedThroughTheMonitor_IsUndoneToTheOldValues()
        {
            var item = new XmItem { BH = "010101001001", MC = "平整场地" };
            var monitor = new GenAndSetMementoMonitor();
            MementoMonitorVistor.Monitor = monitor;
            try
            {
                MementoMonitorVistor.NotifyElementChangedValue(item, x => { x.MC = "挖一般土方"; });

                Assert.Single(monitor.Mementoes);
                monitor.UnDoList();

                Assert.Equal("平整场地", item.MC);
                Assert.Equal("010101001001", item.BH);
            }
            finally
            {
                MementoMonitorVistor.Monitor = null;
            }
        }

        private static void RunOnSelectedLines(string command, HLItem selected, HLItem other, out IHistoryMemento history)
        {
            var action = (XhlViewAction)new WorkspaceActionFactory().NewAction(command, 0);
            using (var workspace = new DocumentWorkspace { Document = new Document() })
            using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
            {
                cxTreeList tree = form.gridViewEngineeringConsumption;
                tree.OptionsSelection.MultiSelect = true;
                var node = tree.AppendNode(new NodeValue(selected), (TreeListNode)null);
                tree.AppendNode(new NodeValue(other), (TreeListNode)null);
                node.Selected = true;
                action.View = form;

                history = action.PerformAction(workspace);
            }
        }

        [Fact]
        public void ClearMainMaterialPrice_ZeroesThePriceOfTheSelectedLinesOnly()
        {
            var selected = new HLItem { BH = "0401031", SL = 0.31, DJ = 300 };
            var other = new HLItem { BH = "3115001", SL = 0.18, DJ = 5 };
            IHistoryMemento history;
            RunOnSelectedLines("消耗量.清空主材单价", selected, other, out history);

            Assert.Equal(0, selected.DJ);
            Assert.Equal(0.31, selected.SL);
            Assert.Equal(5, other.DJ);
        }
    }
}
