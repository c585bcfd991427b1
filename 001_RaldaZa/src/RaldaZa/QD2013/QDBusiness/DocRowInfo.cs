/*
 * Holds the item info for one history row handed to a recalculation event.
 */
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 一行被调用的历史清单数据
    /// </summary>
    public class DocRowInfo
    {
        public IXmInfo XmInfo { get; set; }
    }
}
