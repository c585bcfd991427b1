/*
 * An undo record that snapshots an element's data into a memory stream with
 * XsElementFunc.ReadElement and writes it back with FillElement. Store fills the stream only on
 * its first call with a non-null element, so later calls keep that first snapshot. UndoIt first
 * builds a fresh record of the current data through GenMemento, then restores the stored stream
 * and reports the fresh record through OnUndoed so the change can be redone.
 */
using RaldaZa.QD2013.Model.XsItemExp;
using System;
using System.IO;
#pragma warning disable CS0108 // 成员隐藏继承的成员；缺少关键字 new
namespace RaldaZa.QD2013.Model
{
    [Serializable]

    public class ElementDataMemento : ElementMemento
    {
        /// <summary>
        /// Stays null until Store is called with a non-null element; Dispose drops it again.
        /// </summary>
        MemoryStream _dataStream;
        public ElementDataMemento(Element element): base(element)
        {

        }
        public override void Store(Element element)
        {
            if (element==null)
            {
                return;
            }
            if (_dataStream==null)
            {
                XsElementFunc.ReadElement(element, out _dataStream);
            }
        }
        public override void UndoIt()
        {
            // The redo record holds the current data before it is replaced.
            IMemento mem = GenMemento();
            XsElementFunc.FillElement(_target, _dataStream);
            OnUndoed(mem);
        }
        public override IMemento GenMemento()
        {
            // The record that redoes an undo (BaseMemento.Undo takes it before UndoIt) holds the
            // current data.
            ElementDataMemento mem = new ElementDataMemento(_target);
            mem.Store(_target);
            return mem;
        }
        public override void FocusToElement(Action<object> focusAction)
        {
            XmItem xm = XsElementFunc.FindOwner<XmItem>(_target);
            if (xm != null)
            {
                xm.FocusToElement(focusAction);
            }
        }

        protected override void Dispose(bool disposing)
        {
            _dataStream = null;
            base.Dispose(disposing);
        }

        public override MementoKind GetKind()
        {
            return MementoKind.DataChange;
        }
    }
}
