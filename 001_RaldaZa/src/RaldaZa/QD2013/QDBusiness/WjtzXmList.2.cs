/*
 * Holds two lists for WjtzXmList, WjtzXm items and WjtzGroup groups.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 工程调整项目列表
    /// </summary>
    public partial class WjtzXmList
    {
        /// <summary>
        /// Neither list is readonly, so either can be replaced as a whole.
        /// </summary>
        private List<WjtzXm> _items;
        private List<WjtzGroup> _groups;
    }
}
