/*
 * An AdjustmentBase subclass holding a list of config items, a string, and a list of
 * reverse-filter items. Both lists start empty rather than null.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 钢筋综合单价人工费系数调整项目
    /// </summary>
    public class GjzRgfXsAdjustment : AdjustmentBase
    {
        /// <summary>
        /// 定额类配置条目列
        /// </summary>
        private List<GjzRgfXsAdjustmentConfigItem> _dulSt = new List<GjzRgfXsAdjustmentConfigItem>();
        private string _xmqybh;
        /// <summary>
        /// 调整范围定额反向筛选项目列
        /// </summary>
        private List<GjzRgfXsInvertDeItem> _tzfwdefxsxmSt = new List<GjzRgfXsInvertDeItem>();

    }
}
