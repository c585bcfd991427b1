/*
 * Declares the static state of HlDjRangUnit: one list of ClitemConfig entries shared by every
 * caller in the process.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.CheckElementBusiness;
using RaldaZa.QD2013.Model.CheckElements;

namespace RaldaZa.QD2013.QDBusiness.CheckElementBusiness
{
    /// <summary>
    /// 合理化单价浮动超出合理范围的校验类
    /// </summary>
    public static partial class HlDjRangUnit
    {
        /// <summary>
        /// Not readonly, so any member of the class may replace the whole list, not only its
        /// contents.
        /// </summary>
        private static List<ClitemConfig> _clitemConfigs;
    }
}
