/*
 * Quick filter keyed on a Type that is fixed at construction; its shared instance filters on
 * GcCatalog.
 */
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Utils;
using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 根据类快速过滤器
    /// </summary>
    public class ElementClassFilter : ElementQuickFilter
    {
        private readonly Type _Key;
        static internal ElementClassFilter Shared = new ElementClassFilter(typeof(GcCatalog));
    }
}
