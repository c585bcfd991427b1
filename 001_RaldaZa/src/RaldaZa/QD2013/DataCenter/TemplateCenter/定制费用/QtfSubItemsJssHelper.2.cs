/*
 * A static list of QtfSubItemExt and a calculated flag, shared across the process.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.DataCenter.TemplateCenter.定制费用
{
    public class QtfSubItemsJssHelper
    {
        public static List<QtfSubItemExt> _QtfSubItemExts;

        private static bool _calculated;
    }
}
