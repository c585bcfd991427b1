using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.BinarySerializer;
using RaldaZa.BinarySerializer.Infrastructure;
using System.Runtime.CompilerServices;
using RaldaZa.QD2013.Util;
using RaldaZa.Framework.Core.Reflection;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// ElementPropsMemento
    /// </summary>
    [Serializable]
    public class ElementPropsMemento2 : ElementMemento
    {
        /// <summary>
        /// 保存属性值
        /// </summary>
        private Dictionary<string, object> _propValues;

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementPropsMemento2(Element element, Dictionary<string, object> propValues)
            : base(element)
        {
            // The dictionary is kept by reference, so later changes to it by the caller change
            // what Undo restores.
            _propValues = propValues;
        }

        #region Overrides of Memento

        /// <summary>
        /// 把指定的元素进行保存
        /// </summary>
        /// <param name="element"></param>
        public override void Store(Element element)
        {
        }

        /// <summary>
        /// 撤消 将返回到Undo之前元素属性值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UndoIt()
        {
            // Each stored value is set back onto the element, in dictionary enumeration order.
            _propValues.ForEach(p =>
            {
                Element.SetPropertyValue(p.Key, p.Value);
            });
        }

        /// <summary>
        /// MEMENTO
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IMemento GenMemento()
        {
            // The new memento keeps the element's present values of the same properties, so that
            // undoing it puts back what this undo changes.
            return new ElementPropsMemento2(Element, _propValues.Keys.ToDictionary(k => k, k => Element.GetPropertyValue(k)));
        }
        #endregion

        /// <summary>
        /// 将焦点转到元素
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FocusToElement(Action<object> focusAction)
        {
        }

        /// <summary>
        /// 析构
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {

            // Values are cleared only on explicit disposal, not from the finalizer path.
            if (!disposing)
            {
                return;
            }

            _propValues.Clear();
        }

        /// <summary>
        /// 获取Memento类型
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override MementoKind GetKind()
        {
            return MementoKind.Element2;
        }
    }
}
