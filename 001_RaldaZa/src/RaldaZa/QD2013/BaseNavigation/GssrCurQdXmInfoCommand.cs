/*
 * Execute stores the project that is active at that moment; CurItem is null before the first run
 * and does not follow later switches.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 取当前工程（活动的工程文档；没有时为 null）
    /// </summary>
    public class GssrCurQdXmInfoCommand
    {
        public Document CurItem { get; private set; }

        public void Execute()
        {
            this.CurItem = DekwDocument.ActiveProject;
        }
    }
}
