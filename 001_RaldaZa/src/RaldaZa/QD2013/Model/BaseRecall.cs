/*
 * Runs a subclass's restore step when a recall object is disposed: ElementRecall hooks Store to
 * the element's On event when built, and Dispose unhooks it before calling ReCall, which runs only
 * if IsReCallOnClose is set.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    public abstract class BaseRecall : IDisposable
    {
        public bool IsReCallOnClose { get; set; }

        public virtual void Dispose()
        {
            if (IsReCallOnClose)
            {
                ReCall();
            }
        }

        protected abstract void ReCall();

        protected abstract void Store();

    }

    public abstract class ElementRecall<T> : BaseRecall where T:Element
    {
        public T Element;

        protected T Model { get { return Element; } }

        internal ElementRecall(T element)
        {
            Element = element;
            element.On += Store;
        }

        public override void Dispose()
        {
            Element.On -= Store;
            base.Dispose();
        }
    }
}
