/*
 * Changes one field of a consumption row and keeps what it held before. ActionMemento hands the
 * row and its current value of that field to its base memento first, and only then calls
 * UpdatePropValueStrategy.Apply. The stored value is therefore always the value before the change.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.消耗量.Actions
{
    /// <summary>
    /// 消耗量的字段名
    /// </summary>
    public static class PropId
    {
        /// <summary>
        /// These strings are passed as propId. They are read both as a property name by reflection
        /// and as an index into the item.
        /// </summary>
        public const string 工料机_数量 = "SL";
        public const string 工料机_单价 = "DJ";
    }

    /// <summary>
    /// 把一条消耗量的一个字段改为给定的值；值为空时不改
    /// </summary>
    public class UpdatePropValueStrategy
    {
        public UpdatePropValueStrategy(HLItem item, string propId, object value)
        {
            Item = item;
            PropId = propId;
            Value = value;
        }

        public HLItem Item { get; private set; }
        public string PropId { get; private set; }
        public object Value { get; private set; }

        /// <summary>
        /// Does nothing when the item is null or the value is null or an empty string. If the
        /// property is of type double, the value's text is parsed with double.TryParse in the
        /// current culture. For example, "12.5" sets 12.5, while "abc" leaves the field unchanged.
        /// Any other type, or a name with no such property, goes to SetFieldValue with the raw
        /// value.
        /// </summary>
        public void Apply()
        {
            if (Item == null || Value == null || Value as string == "")
                return;
            var property = Item.GetType().GetProperty(PropId);
            double number;
            if (property != null && property.PropertyType == typeof(double))
            {
                if (double.TryParse(Value.ToString(), out number))
                    property.SetValue(Item, number, null);
            }
            else
                Item.SetFieldValue(PropId, Value);
        }
    }

    /// <summary>
    /// 一次字段修改的撤销记录：记下字段原来的值，再按 strategy 改；撤销时改回
    /// </summary>
    public class ActionMemento : ElementPropsMemento2
    {
        /// <summary>
        /// The base-call arguments are evaluated before the body, so strategy.Item[propId] captures
        /// the old value before Apply runs. strategy and its Item must not be null, because the
        /// base call indexes strategy.Item.
        /// </summary>
        public ActionMemento(OperationLocker locker, UpdatePropValueStrategy strategy, cxTreeList treeList, string propId, string title)
            : base(strategy.Item, new Dictionary<string, object> { { propId, strategy.Item[propId] } })
        {
            Title = title;
            strategy.Apply();
        }

        /// <summary>
        /// 修改的名称
        /// </summary>
        public string Title { get; private set; }
    }
}
