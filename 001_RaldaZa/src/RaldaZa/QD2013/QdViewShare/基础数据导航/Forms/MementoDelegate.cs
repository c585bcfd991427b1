/*
 * Wraps a delegate as an IMemento whose record is produced anew on every access. Undo returns the
 * same memento and changes nothing, and the kind is always None.
 */
using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// A memento whose record is built on demand by a delegate.
    /// </summary>
    public class MementoDelegate : IMemento
    {
        private readonly Func<object> _func;

        public MementoDelegate(Func<object> func)
        {
            _func = func;
        }

        public IMemento Undo()
        {
            return this;
        }

        public void FocusToElement(Action<object> focusAction)
        {
            // The delegate runs only when a focus action is given, so a null action never
            // evaluates it.
            if (focusAction != null)
                focusAction(_func());
        }

        public IElement GetElement
        {
            // Evaluates the delegate on every read; a result that is not an IElement gives null.
            get { return _func() as IElement; }
        }

        public void UndoIt()
        {
        }

        public MementoKind GetKind()
        {
            return MementoKind.None;
        }

        public void Dispose()
        {
        }
    }
}
