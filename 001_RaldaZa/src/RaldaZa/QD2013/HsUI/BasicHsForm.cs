using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// A conversion form whose table is bound by BasicHsBandHelper: the project it works on (CurFile, the active
    /// document), the undo records of its edits (mementos of an element's code, name, quantity and price, gathered in
    /// UpMemnto), the handlers the helper hands the table's events on to, and the status text.
    /// </summary>
    public class BasicHsForm : BaseHsForm
    {
        private readonly List<IMemento> _upMemnto = new List<IMemento>();

        /// <summary>
        /// The undo records of the form's edits, latest last.
        /// </summary>
        public List<IMemento> UpMemnto
        {
            get { return _upMemnto; }
        }

        /// <summary>
        /// The document the form works on: the active project's.
        /// </summary>
        public virtual Document CurFile
        {
            get { return GlobalObject.CurFile; }
        }

        /// <summary>
        /// The status texts the form was given, latest last.
        /// </summary>
        public List<string> StatusTexts { get; } = new List<string>();

        public void AppendTextToStatusBar(string msg)
        {
            StatusTexts.Add(msg);
        }

        /// <summary>
        /// An element's record for undo: its code, name, quantity and price (a line's unit too) as they are now.
        /// </summary>
        public IMemento CreateMementoFromCurFileElement(Element element)
        {
            return ElementMemento(element);
        }

        private static IMemento ElementMemento(Element element)
        {
            XmItem xm = element as XmItem;
            HLItem hl = element as HLItem;
            if (xm != null)
            {
                string bh = xm.BH, mc = xm.MC;
                double sl = xm.SL, dj = xm.DJ;
                return new Memento(null, () => { xm.BH = bh; xm.MC = mc; xm.SL = sl; xm.DJ = dj; });
            }
            if (hl != null)
            {
                string bh = hl.BH, mc = hl.MC, dw = hl.DW;
                double sl = hl.SL, dj = hl.DJ;
                return new Memento(null, () => { hl.BH = bh; hl.MC = mc; hl.DW = dw; hl.SL = sl; hl.DJ = dj; });
            }
            return new Memento(null, null);
        }

        /// <summary>
        /// The element's record is kept (UpMemnto) before it changes; index is where a new element goes in its list
        /// (its removal undoes it).
        /// </summary>
        public void SaveBackupToExec(Element element, int index = -1)
        {
            _upMemnto.Add(CreateMementoFromCurFileElement(element));
        }

        /// <summary>
        /// Records the element's state before a change into the list the factory gives (the form's UpMemnto), when
        /// one is given.
        /// </summary>
        public static void SetElementMemento(object fileOrList, Element element, Func<Element, List<IMemento>> mementos = null)
        {
            List<IMemento> list = mementos == null ? null : mementos(element);
            if (list != null)
                list.Add(ElementMemento(element));
        }

        /// <summary>
        /// A memento counter: upObj takes the record the factory makes when it has none yet.
        /// </summary>
        public void SetMementoCounterFun(ref IMemento upObj, object counter, Func<IMemento> create)
        {
            if (upObj == null)
            {
                upObj = create();
                _upMemnto.Add(upObj);
            }
        }

        /// <summary>
        /// The element is worked out again and the form's table shows it anew.
        /// </summary>
        public virtual void RefreshElement(Element element)
        {
            if (element != null && CurFile != null)
                CurFile.RecalculateCost(element);
        }

        /// <summary>
        /// Handlers of the table's events (the helper hands them on): the form's own extension of an edit (false: the
        /// value is taken), of a cell's value, of an edit the table writes back, and of a replayed edit.
        /// </summary>
        public virtual bool BasSetNodeValueExtand(NodeValueChangeExtandEventArgs e)
        {
            return false;
        }

        public virtual void BasDoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
        }

        public virtual void BaseDoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            if (e.element != null && e.column != null)
                ClientResplay(e.element, e.column.FieldName, e.oldVal, e.Val);
        }

        /// <summary>
        /// The edit is written to the element (the property of the field's name) and the element is worked out again.
        /// </summary>
        public virtual void ClientResplay(Element element, string fieldName, object oldVal, object val)
        {
            var prop = element.GetType().GetProperty(fieldName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
            if (prop == null || !prop.CanWrite)
                return;
            prop.SetValue(element, Convert.ChangeType(val, prop.PropertyType), null);
            RefreshElement(element);
        }

        /// <summary>
        /// The items of a bill-list code typed on a row (the ration library's ration of the code, as many as count):
        /// false when the library holds none.
        /// </summary>
        public virtual bool InsertItemFromQlq(Element element, string count, List<Element> elementList, bool isReplace, bool isAsync)
        {
            RationData ration = new DataProcess.RationNavigationManager().GetFirstRationData(element.BH);
            if (ration == null)
                return false;
            double sl;
            double.TryParse(count, out sl);
            elementList.Add(new XmItem { BH = ration.RationBh, MC = ration.RationMc, DW = ration.RationUnit, SL = sl });
            return true;
        }

        /// <summary>
        /// Before and after the table is exported, and after it is saved: the form's records of edits are closed.
        /// </summary>
        public virtual void DoExportBefore()
        {
        }

        public virtual void DoExportAfter()
        {
        }

        public virtual void DoSaveAfter()
        {
            _upMemnto.Clear();
        }
    }
}
