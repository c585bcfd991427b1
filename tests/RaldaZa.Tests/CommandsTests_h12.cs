using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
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
    }
}
