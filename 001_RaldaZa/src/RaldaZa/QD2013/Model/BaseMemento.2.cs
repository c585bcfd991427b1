/*
 * Defines the abstract undo record. BaseMemento declares undoing, producing a new memento and
 * focusing the affected element. ElementMemento ties a record to one Element and returns that
 * Element through GetElement.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 操作的备忘录
    /// </summary>
    [Serializable]
    public abstract partial class BaseMemento : IDisposable, IMemento
    {
        /// <summary>
        /// Returns null unless a subclass overrides it, as ElementMemento does.
        /// </summary>
        public virtual IElement GetElement { get { return null; } }

        protected bool disposed = false;

        public abstract void UndoIt();

        public abstract IMemento GenMemento();

        public abstract void FocusToElement(Action<object> focusAction);
    }

    [Serializable]
    public abstract class ElementMemento : BaseMemento
    {
        /// <summary>
        /// Internal, so code in the assembly can assign it directly; GetElement returns it.
        /// </summary>
        internal Element TargetElement;

        public override IElement GetElement
        {
            get
            {
                return this.TargetElement;
            }
        }

        public abstract void Store(Element element);

        // Plain values the callers read and write; each keeps the value last set.
        public long ElementIdent { get; set; }
    }
}
