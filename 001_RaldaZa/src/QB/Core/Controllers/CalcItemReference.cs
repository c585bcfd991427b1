/*
 * Wraps one calculation item as a value the formula engine reads lazily through GetValue. The
 * result depends on the item: its code for type 计价, the raw expression or formula result when no
 * rate is set, the rate text when it has no @, otherwise the rate evaluated by the controller's
 * engine.
 */
using System;
using QB.Fx.CalcEngine;
using QB.Main.Modules.Domain;

namespace QB.Core.Controllers
{
    class CalcItemReference : IValueObject
    {
        private readonly CalcController _ctrl;
        private readonly CalcItem _item;
        private bool _evaluating = false;

        public CalcItemReference(CalcController ctrl, CalcItem item)
        {
            this._ctrl = ctrl;
            this._item = item;
        }
        public object GetValue()
        {
            // A nested call during evaluation, such as a rate that leads back to this same item,
            // yields 0 instead of recursing without end.
            if (_evaluating) return 0;
            _evaluating = true;
            try
            {
                return GetValue(this._item);
            }
            finally
            {
                _evaluating = false;
            }
        }
        private object GetValue(CalcItem item)
        {
            if (item.ItemType == CalcItemType.计价)
                return item.Code;

            if (string.IsNullOrEmpty(item.Rate))
            {
                if (item.ItemType == CalcItemType.表格 || item.Expression.IndexOf("<?") >= 0)
                    return item.Expression;
                else
                    return item.TryGetFormulaResult(); //因为Formula可能引用Rate值
          }

            if (item.Rate.IndexOf("@") < 0)
                return item.Rate;
            return _ctrl.GetEngine().Evaluate(item.Rate);
        }
    }
}
