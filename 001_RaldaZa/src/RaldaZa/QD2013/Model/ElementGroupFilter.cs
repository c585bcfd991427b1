using System;
using System.Runtime.CompilerServices;
using System.ComponentModel.Composition;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 过滤符合类型的Element
    /// </summary>
    public class ElementGroupFilter : ElementFilter
    {
        private readonly AnalzeElementType _analzeElementType;
        /// <summary>
        /// 支持过滤的类型
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementGroupFilter(AnalzeElementType analzeElementType)
        {
            _analzeElementType = analzeElementType;
        }

        /// <summary>
        /// 是否满足过滤条件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool PassesFilter(Element element)
        {
            var gs = element.GetService2<Gslibrary>();
            // An element without a Gslibrary service never passes.
            if (gs == null)
            {
                return false;
            }
            // Missing type data counts as Default, so a filter built for Default also matches
            // those elements.
            var aType = gs.GetData<AnalzeElementType>(p => p.Type, () => AnalzeElementType.Default);
            return aType == _analzeElementType;
        }
    }
}
