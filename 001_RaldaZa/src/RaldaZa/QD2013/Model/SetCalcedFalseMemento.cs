/*
 * Undo record of kind SetCalced for IsCalced changes that restores nothing: UndoIt, Dispose and
 * FocusToElement do nothing.
 */
using System;


namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 修改IsCalced属性的功能的备职员
    /// </summary>
    public class SetCalcedFalseMemento : BaseMemento
    {
        private ISetCalcedFalse _intf;

        public SetCalcedFalseMemento(ISetCalcedFalse intf)
        {
            _intf = intf;
        }

        protected override void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// 因为是处理的修改回复比较难，所以不修改bmdb也行
        /// </summary>
        public override void UndoIt()
        {
        }

        public override IMemento GenMemento()
        {
            // Returns null, so no follow-up memento is produced from this one.
            return null;
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }

        public override MementoKind GetKind()
        {
            return MementoKind.SetCalced;
        }
    }
}
