/*
 * The call order is: set SingleListRationRecord, call Execute, then read DisplayInfo.
 */
using RaldaZa.QD2013.QDBusiness.定额勘误;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 取一条定额在当前工程的勘误展示信息
    /// </summary>
    public interface IDekwGetRationDisplayInfoCommand
    {
        SingleListRationRecordData SingleListRationRecord { get; set; }

        DekwRationDisplayInfo DisplayInfo { get; }

        void Execute();
    }
}
