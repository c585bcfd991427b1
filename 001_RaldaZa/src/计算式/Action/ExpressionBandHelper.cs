using RaldaZa.QD2013.Model.项目;
using RaldaZa.UIControl;
using System;
using System.Linq;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Repository;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using System.Collections.Generic;
using System.Globalization;

namespace 计算式.Action
{
    /// <summary>
    /// Binds formula tree lists to the formula lines (ExpInfo) of the panel's work item: one row per
    /// line, its cells the line's properties named by the columns (Desc, Exp, Result, IsAdd).
    /// </summary>
    public class ExpressionBandHelper
    {
        private readonly IDocumentWorkspace _ws;
        private readonly ExpressionForm _view;
        private object _prevfoucedtag;
        private cxTreeList _treeList;
        public ExpressionBandHelper(IDocumentWorkspace ws, ExpressionForm view)
        {
            _ws = ws;
            _view = view;
        }

        /// <summary>
        /// The formula lines of the panel's work item; null while no item is shown.
        /// </summary>
        public ElementList<ExpLine> Lines
        {
            get
            {
                XmItem item = _view._xmitem;
                if (item == null) return null;
                if (item.ExpInfo == null) item.ExpInfo = new ElementList<ExpLine>(item);
                return item.ExpInfo;
            }
        }

        protected void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // A row's Result shows empty until the line has been worked out (Result starts NaN).
            ExpLine process = e.Node.Tag as ExpLine;
            if (process != null && e.FieldName == "Result" && double.IsNaN(process.Result))
            {
                e.NodeValue = null;
            }
        }

        /// <summary>
        /// What the user types into 说明, 计算式 or 累加 goes into the line, with the item's quantity it gives, as one
        /// step of the workspace's history.
        /// </summary>
        protected void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            ExpLine line = e.Node.Tag as ExpLine;
            if (line == null || (e.FieldName != "Desc" && e.FieldName != "Exp" && e.FieldName != "IsAdd")) return;
            var mementos = new List<IMemento> { new ElementFieldMemento(line, e.FieldName, e.FieldName, line.GetType().GetProperty(e.FieldName).GetValue(line, null)), QuantityMemento() };
            _view.PerformChange("计算式", mementos, () =>
            {
                switch (e.FieldName)
                {
                    case "Desc": line.Desc = Convert.ToString(e.Value); break;
                    case "Exp": line.Exp = Convert.ToString(e.Value); break;
                    default: line.IsAdd = Convert.ToBoolean(e.Value); break;
                }
                DoAfterSet(true);
            });
        }

        /// <summary>
        /// Puts the item's quantity back as it is now (null while no item is shown).
        /// </summary>
        public IMemento QuantityMemento()
        {
            XmItem item = _view._xmitem;
            return item == null ? null : new ElementFieldMemento(item, "SL", "SL", item.SL);
        }

        public void SetEditState(bool readOnly)
        { }

        /// <summary>
        /// Works each line out (its Result) and, with IsneedCal, makes the item's quantity the sum of the counted
        /// (累加) lines' results; marks the document changed, rebinds the formula data and repaints the page showing
        /// the item.
        /// </summary>
        public void DoAfterSet(bool IsneedCal)
        {
            XmItem item = _view._xmitem;
            ElementList<ExpLine> lines = Lines;
            double sum = 0;
            bool counted = false;
            foreach (ExpLine line in lines ?? new ElementList<ExpLine>())
            {
                line.Result = Evaluate(line.Exp);
                if (line.IsAdd && !double.IsNaN(line.Result))
                {
                    sum += line.Result;
                    counted = true;
                }
            }
            if (IsneedCal && counted)
                item.SL = sum;
            if (_ws != null && _ws.Document != null)
                _ws.Document.IsModified = true;
            _view.RefushExpResult();
            if (_ws != null)
                _ws.RefreshView(true);
        }

        /// <summary>
        /// The value of a formula (the program's formula engine); NaN for an empty one or one that gives no number.
        /// </summary>
        private static double Evaluate(string exp)
        {
            if (string.IsNullOrWhiteSpace(exp))
                return double.NaN;
            try
            {
                return Convert.ToDouble(ParserManager.DefaultParser.Parse(exp, name => double.NaN), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return double.NaN;
            }
        }

        public void BandJss(cxTreeList treeList, bool isOri = false)
        {
            if (treeList == null) return;
            // The handlers are attached once, when the list is first bound.
            if (treeList != _treeList && treeList.Tag == null)
            {
                treeList.Tag = this;
                treeList.GetNodeValue += DoGetNodeValue;
                treeList.SetNodeValue += DoSetNodeValue;
            }
            _treeList = treeList;
            _prevfoucedtag = treeList.GetFocusedRow();
            treeList.Items = Lines;
            // The focused line stays focused when it is still shown.
            if (_prevfoucedtag != null)
            {
                var node = treeList.AllNodes().FirstOrDefault(n => n.Tag == _prevfoucedtag);
                if (node != null) treeList.FocusedNode = node;
            }
        }

    }
}
