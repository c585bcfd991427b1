/*
 * Keeps one shared list of the erratum items applied during this run.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.WorkSpace.Units;

namespace RaldaZa.QD2013.QDBusiness
{
    public static class QDUtils
    {
        /// <summary>
        /// 本次运行中已执行的勘误项
        /// </summary>
        public static List<DekwItem> KwwjItems = new List<DekwItem>();
    }
}
