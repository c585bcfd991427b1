using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;



namespace 费用编辑.Actions.Derived_Actions
{
    /// <summary>
    /// Inserts a new fee through the current item's Insert and gives it SubmitScope "1".
    /// </summary>
    [Cmd("费用编辑.插入")]
    public class 插入 : FeeViewAction<IBaseFeeFormExpansion>
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return TreeListOperationAction.ExecInsert(this, work =>
            {
                var doc = GetFirstDocumentAsT(workspace);
                if (doc == null) return  null;
                // Requires a focused column with a field name and a focused node. Otherwise
                // nothing is inserted.
                if (string.IsNullOrEmpty(Doc.cxTreeListRoot.TreeList.FocusedColumn.FieldName)) return  null;
                var tl = DocumentWorkspaceHelper.GetDataCenterOrFeeDataSet(doc).FyCollection;
                var tlr = Doc.cxTreeListRoot;
                if (tlr.TreeList.FocusedNode == null) return null;
                var curFyItem = Doc.GetCurFyItem();
                var list = new List<IMemento>();

                var fyItem = curFyItem.Insert();
                fyItem.SubmitScope = "1";
                AddActionExtand(fyItem, list);
                return new RaldaZa.QD2013.HistoryMementos.ElementHistoryMementoGroup(ExecuteCmd,list);
            });
        }
        /// <summary>
        /// Needs both a current FyList and, in it, a fee of type (FYLX) 经审减金额; without either
        /// nothing changes. That fee gets Csbl "1" and Jsjg "0", and its Id is written to the new
        /// fee's JSSSBFB.
        /// </summary>
        void AddActionExtand(FyItem curFyItem, List<IMemento> mtlist)
        {
         
            var fyList= curFyItem.GetCurFyList();
            if (fyList == null) return;
            var jsy = fyList.FirstOrDefault(fyItem => fyItem.FYLX == "经审减金额");
            if (jsy == null) return;
            jsy.Csbl = "1";
            jsy.Jsjg = "0";
            curFyItem.SetPropValue("JSSSBFB", jsy.Id);
        }

    }
}
