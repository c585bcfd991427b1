/*
 * Undo record for one property of an element. It captures a value when constructed, and on undo it
 * writes that value back through reflection to the same-named public property. A fee rate (FL on
 * an FyItem) is handled differently: the stored FLBL extended value is captured and restored
 * through SetField instead of FL. GenMemento builds the matching redo record from the property's
 * current value.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 一个元素的一项值（属性或子对象）的撤销记录：UndoIt 把记下的值写回元素的同名属性（元素没有该属性时不动；费用的费率写回其存下的值 FLBL）
    /// </summary>
    public class ElementFieldMemento : BaseMemento
    {
        private readonly Element _element;

        public ElementFieldMemento(Element element, string key, string propertyName, object value)
        {
            _element = element;
            Key = key;
            PropertyName = propertyName;
            Value = IsFeeRate ? element.GetExtPropValue("FLBL") : value;
        }

        /// <summary>
        /// 费用的费率（FL）记下并放回其存下的值（FLBL）：FL 的设置把 0 当作保留现有费率
        /// </summary>
        private bool IsFeeRate
        {
            get { return _element is FyItem && PropertyName == "FL"; }
        }

        /// <summary>
        /// 记录名（字段名或子对象的标识）
        /// </summary>
        public string Key { get; private set; }

        public string PropertyName { get; private set; }

        public object Value { get; private set; }

        public override IElement GetElement
        {
            get { return _element; }
        }

        public override void UndoIt()
        {
            // A missing or read-only property makes undo do nothing.
            var property = _element.GetType().GetProperty(PropertyName);
            if (IsFeeRate)
                _element.SetField("FLBL", Value);
            else if (property != null && property.CanWrite)
                property.SetValue(_element, Value, null);
        }

        public override IMemento GenMemento()
        {
            var property = _element.GetType().GetProperty(PropertyName);
            // A missing or unreadable property falls back to the recorded value. For a fee rate,
            // the constructor replaces this FL reading with FLBL, so the redo record restores FLBL
            // as well.
            var current = property != null && property.CanRead ? property.GetValue(_element, null) : Value;
            return new ElementFieldMemento(_element, Key, PropertyName, current);
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            focusAction(_element);
        }

        public override MementoKind GetKind()
        {
            return MementoKind.ChangedPropValue;
        }
    }
}
