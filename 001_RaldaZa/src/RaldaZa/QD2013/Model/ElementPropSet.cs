/*
 * Undo record that snapshots an element's property values and restores them. Store keeps the
 * element, its Ident and the pairs from GetPropSetMemento. UndoIt builds a redo record from the
 * current state, writes the saved pairs back through SetProperties, and then passes the redo
 * record to OnUndoed. When no element is cached, the element is found again in the document by its
 * Ident.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The values of an element's properties, by property name, as an undo record keeps them.
    /// </summary>
    [Serializable]
    public class ElementPropSet : List<KeyValuePair<string, object>>
    {
        public ElementPropSet()
        {
        }

        public ElementPropSet(IEnumerable<KeyValuePair<string, object>> values)
            : base(values)
        {
        }
    }

    /// <summary>
    /// The undo record Document.CreateMemento makes for an element: it puts back the property
    /// values of Props into the document's element of ElementIdent.
    /// </summary>
    [Serializable]
    public class ElementPropSetMemento : ElementMemento
    {
        private readonly Document document;
        private readonly MementoKind kind;

        public ElementPropSetMemento(Document document, MementoKind kind)
        {
            this.document = document;
            this.kind = kind;
        }

        private Element FindTarget()
        {
            // A failed search leaves _target null, so each later call searches again. Without a
            // document, nothing is ever found.
            if (this._target == null && this.document != null)
            {
                long ident = this.ElementIdent;
                this._target = this.document.FindElement<Element>(e => e.Ident == ident, true, true);
            }
            return this._target;
        }

        public override IElement GetElement
        {
            get { return this.FindTarget(); }
        }

        public override void Store(Element element)
        {
            // A null element leaves the earlier snapshot unchanged.
            if (element == null)
            {
                return;
            }
            this._target = element;
            this.ElementIdent = element.Ident;
            // Clearing first makes a repeated Store replace the pairs instead of appending to
            // them.
            this.Props.Clear();
            this.Props.AddRange(element.GetPropSetMemento());
        }

        public override void UndoIt()
        {
            Element target = this.FindTarget();
            if (target == null)
            {
                return;
            }
            // The redo record must be taken before SetProperties runs, or it would capture the
            // restored values instead of the ones being undone.
            IMemento redo = this.GenMemento();
            Dictionary<string, object> values = new Dictionary<string, object>();
            // If Props names a property twice, the later pair wins.
            foreach (KeyValuePair<string, object> pair in this.Props)
            {
                values[pair.Key] = pair.Value;
            }
            RaldaZa.QD2013.Model.XsItemExp.XsElementFunc.SetProperties(target, values);
            OnUndoed(redo);
        }

        public override IMemento GenMemento()
        {
            // When no target is found, the redo record is returned empty.
            ElementPropSetMemento redo = new ElementPropSetMemento(this.document, this.kind);
            Element target = this.FindTarget();
            if (target != null)
            {
                redo.Store(target);
            }
            return redo;
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            Element target = this.FindTarget();
            if (target != null && focusAction != null)
            {
                focusAction(target);
            }
        }

        public override MementoKind GetKind()
        {
            return this.kind;
        }
    }
}
