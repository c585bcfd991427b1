/*
 * Passes an element only when its exact runtime type equals the ElementType of one of the given
 * analysis elements. An element of a subclass of a listed type does not pass, and an empty list
 * passes nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ComponentModel.Composition;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 符合自定义光标需要的过滤
    /// </summary>
    public class ElementCustomGsFilter : ElementFilter
    {
        private readonly IEnumerable<IAnalzeElement> _elements;

        /// <summary>
        /// 支持过滤的类型
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementCustomGsFilter(IEnumerable<IAnalzeElement> elements)
        {
            // The sequence itself is kept and enumerated again on every PassesFilter call, so
            // later changes to its source take effect.
            _elements = elements;
        }

        /// <summary>
        /// 是否满足过滤条件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool PassesFilter(Element element)
        {
            return _elements.Any(e => element.GetType() == e.ElementType);
        }
    }
}
