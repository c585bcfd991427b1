using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Base for element undo records. Store snapshots an element; UndoIt restores it and reports
    /// the opposite record.
    /// </summary>
    [Serializable]

    public abstract class ElementMemento:BaseMemento
    {
        internal Element _target;
        public ElementMemento()
        {

        }
        public ElementMemento(Element element)
        {
            _target = element;
        }
        public override IElement GetElement
        {
            get
            {
                return _target as IElement;
            }
        }
        /// <summary>
        /// Disposing the record also disposes its target element, so the element must not be in use
        /// afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_target != null)
            {
                _target.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Keeps the element the record is about; the subclasses add the state they snapshot.
        /// </summary>
        public virtual void Store(Element element)
        {
            _target = element;
        }

        /// <summary>
        /// The element the record is about (the one Store kept).
        /// </summary>
        protected Element Element
        {
            get { return _target; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public long ElementIdent { get; set; }

        private readonly System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> _props = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>>();

        /// <summary>
        /// The property values the record puts back (see Element.GenerateMemento).
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> Props
        {
            get { return _props; }
        }
    }
}
