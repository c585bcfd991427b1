/*
 * Removal form of the exact-type filter. When HLItem is among the listed types, an XmItem whose
 * IsHLItem is true is rejected even if XmItem itself is listed. All other elements pass only when
 * their exact runtime type is listed.
 */
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ComponentModel.Composition;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 符合自定义光标需要的过滤,用于删除等操作
    /// </summary>
    public class ElementCustomGsRemoveFilter : ElementFilter
    {
        private readonly IEnumerable<IAnalzeElement> _elements;

        /// <summary>
        /// 支持过滤的类型
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementCustomGsRemoveFilter(IEnumerable<IAnalzeElement> elements)
        {
            _elements = elements;
        }

        /// <summary>
        /// 是否满足过滤条件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool PassesFilter(Element element)
        {
            // For example, with the list {XmItem, HLItem}, an XmItem with IsHLItem true returns
            // false here, while one with IsHLItem false passes through the XmItem match below.
            if (element is XmItem && _elements.Any(d=>d.ElementType == typeof(HLItem)))
            {
                var cxmItem = element as XmItem;
                if (cxmItem.IsHLItem)
                {
                    return false;
                }
            }
            return _elements.Any(e => element.GetType() == e.ElementType);
        }
    }
}
