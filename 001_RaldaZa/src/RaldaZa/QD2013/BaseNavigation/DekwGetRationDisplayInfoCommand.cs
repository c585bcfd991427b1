/*
 * Execute sets DisplayInfo to null whatever SingleListRationRecord holds, so callers always read
 * null after running it.
 */
using RaldaZa.QD2013.QDBusiness.定额勘误;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 定额的勘误展示信息：此版本没有逐条定额的勘误展示（DekwUtils 不在其中），所以没有定额被标为勘误过（null）
    /// </summary>
    public class DekwGetRationDisplayInfoCommand : IDekwGetRationDisplayInfoCommand
    {
        public SingleListRationRecordData SingleListRationRecord { get; set; }

        public DekwRationDisplayInfo DisplayInfo { get; private set; }

        public void Execute()
        {
            this.DisplayInfo = null;
        }
    }
}
