/*
 * Quick filter keyed on a BuiltInCategory that is fixed at construction; its private default
 * instance uses OST_None, whose value is 0.
 */
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Utils;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 根据类别快速过滤快速过滤器
    /// </summary>
    public class ElementCategoryFilter : ElementQuickFilter
    {
        private readonly BuiltInCategory _Key;
        private static ElementCategoryFilter Default = new ElementCategoryFilter(BuiltInCategory.OST_None);
    }
}
