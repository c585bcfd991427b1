using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ComponentModel.Composition;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 过滤符合类型的Element
    /// </summary>
    public class ElementGroupFilter : ElementFilter, IFilteredElementCollector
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

        // The index analysis's form (QdAnalzeHelper): the group of the option (QdAnalzeOption.Group).
        private readonly string _group;

        public ElementGroupFilter(string group)
        {
            _group = group;
        }

        /// <summary>
        /// Whether the analysis item is of the group: one of the elements it gathered is (IAnalzeElement.Group),
        /// or its rule is (GsRule.Group); any item passes a filter without a group.
        /// </summary>
        public bool IsMatched(Analyze.QdAnalzeItem item)
        {
            if (string.IsNullOrEmpty(_group))
                return true;
            if (item == null)
                return false;
            var rule = item.NodeValue as Analyze.GsRule ?? item.CoreRule;
            return (rule != null && rule.Group == _group) || item.Items.Any(e => e != null && e.Group == _group);
        }

        public void ForEachElements(Action<Element> func, bool isDeep)
        {
        }

        public FilteredElementCollector<Element> WherePasses(ElementFilter filter, bool isDeep)
        {
            return new FilteredElementCollector<Element>(null, new Element[0]);
        }

        public bool RuleOpen(Element element, Analyze.QdAnalzeItem item)
        {
            return IsMatched(item);
        }
    }
}
