using RaldaZa.QD2013.Model.项目;
using RaldaZa.UIControl;
using System;
using System.Linq;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Repository;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;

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
        /// What the user types into 说明, 计算式 or 累加 goes into the line.
        /// </summary>
        protected void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            ExpLine line = e.Node.Tag as ExpLine;
            if (line == null) return;
            switch (e.FieldName)
            {
                case "Desc": line.Desc = Convert.ToString(e.Value); break;
                case "Exp": line.Exp = Convert.ToString(e.Value); break;
                case "IsAdd": line.IsAdd = Convert.ToBoolean(e.Value); break;
                default: return;
            }
            DoAfterSet(true);
        }

        public void SetEditState(bool readOnly)
        { }

        /// <summary>
        /// Marks the document changed and rebinds the formula data. IsneedCal is not read.
        /// </summary>
        public void DoAfterSet(bool IsneedCal)
        {
            if (_ws != null && _ws.Document != null)
                _ws.Document.IsModified = true;
            _view.RefushExpResult();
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
