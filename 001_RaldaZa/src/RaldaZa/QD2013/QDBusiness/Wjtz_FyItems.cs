/*
 * Wraps a private list of Wjtz_FyItem entries that callers cannot reach directly.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 文件调整费用项集合类
    /// </summary>
    public class Wjtz_FyItems
    {
        private List<Wjtz_FyItem> _items;
    }
}
