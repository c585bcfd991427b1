using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 表示表示更改操作的类[memento模型的基础形式]
    /// </summary>
    /// <remarks>
    /// 作为备忘录模式的类，在语句上要实现Undo方法(隐式实现，显式用Undo2()),Gettarget方法
    /// </remarks>
    [Serializable]
    public abstract class BaseMemento : IDisposable, IMemento
    {
        protected bool disposed = false;

        public abstract void UndoIt();

        public abstract IMemento GenMemento();

        public void Dispose()
        {
            Dispose(true);
        }

        public virtual IMemento Undo()
        {
            IElement element = GetElement;
            object target = element == null ? null : element.Element;

            // When there is no element, or its Element is null, nothing is generated or undone and
            // null is returned.
            if (target == null) return null;

            // The new memento is captured before UndoIt, so it holds the pre-undo state and can
            // reverse this undo.
            IMemento newmm = this.GenMemento();
            this.UndoIt();
            FocusToElement(delegate(object target1)
            {
                // This focuses the captured target, not the delegate's own argument, through the
                // workspace of its document.
                Element focusElement = target as Element;
                if (focusElement != null && focusElement.Document != null && focusElement.Document.Workspace != null)
                    focusElement.Document.Workspace.GoTofocus(focusElement);
            });

            return newmm;
        }

        /// <summary>
        /// 提供给用户的实现方法
        /// </summary>
        /// <remarks>
        /// 可考虑用一些方法判断 memento 用 public 还是 internal。
        /// </remarks>
        public void Undo2()
        {
        }


        /// <summary>
        /// The base version returns null, so Undo does nothing unless a subclass overrides this.
        /// </summary>
        public virtual IElement GetElement
        {
            get { return null; }
        }

        /// <summary>
        /// Raised after an undo with the record that redoes it.
        /// </summary>
        public event Action<IMemento> Undoed;

        /// <summary>
        /// Passes the redo record of a finished undo on to whoever keeps the history.
        /// </summary>
        protected void OnUndoed(IMemento redo)
        {
            Action<IMemento> handler = this.Undoed;
            if (handler != null)
            {
                handler(redo);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                }
            }
            disposed = true;
        }

        public void Close()
        {
            Dispose();
        }

        public abstract void FocusToElement(Action<object> focusAction);

        protected BaseMemento()
        {
        }

        public abstract MementoKind GetKind();
    }
}
