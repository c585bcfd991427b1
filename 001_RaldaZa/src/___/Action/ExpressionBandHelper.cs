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
    /// Binds formula tree lists to the shared ExpHelper data source and supplies each cell's value
    /// from ExpHelper results.
    /// </summary>
    public class ExpressionBandHelper
    {
        private readonly IDocumentWorkspace _ws;
        private readonly ExpHelper _exphelper;
        private object _prevfoucedtag;
        private cxTreeList _treeList;
        public ExpressionBandHelper(IDocumentWorkspace ws,ExpHelper exphelper)
        {
            _ws = ws;
            _exphelper = exphelper;
        }

        protected void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // The node Tag is the lookup key for its Jss_Item, so a node without a Tag throws
            // here.
            Jss_Item process = _exphelper.GetResult(e.Node.Tag.ToString());
            //锁定定额(部分)的数量
            if (e.Node.Level == 1 && (e.Node.ParentNode.GetDisplayText(0) == "建筑" || e.Node.ParentNode.GetDisplayText(0) == "装饰" || e.Node.ParentNode.GetDisplayText(0) == "板块"))
            {
                // The lock depends on the parent row's column 0 text, so renaming the 建筑, 装饰 or 板块
                // group captions removes it.
                e.ReadOnly = true;
            }

            e.NodeValue = process;
        }

        protected void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
        }

        public void SetEditState(bool readOnly)
        { }

        /// <summary>
        /// Order matters here: recalculate only the focused formula, rebind the formula data, then
        /// refresh the navigation bar and current view so they show the new figures. IsneedCal is
        /// not read.
        /// </summary>
        public void DoAfterSet(bool IsneedCal)
        {
             //单独计算该计算项的数据   IsneedCal

            _ws.ExpHelper.SingleCalcExpAnalyData(_ws.ExpHelper._XmItem.FocusedJss);
            _ws.ExpHelper.BindExpressViewData();

            if (_ws.NavigationBar != null)
                _ws.NavigationBar.RefreshData();

            if (_ws.ActiveExpansionView != null)
            {           
                _ws.ActiveExpansionView.RefreshData();
            }
        }

        public void BandJss(cxTreeList treeList, bool isOri = false)
        {           
            // Only a list without a DataSource is bound, so each list gets its handlers once.
            // _treeList ends up holding the last list bound.
            if (treeList != null && treeList.DataSource == null)
            {
                treeList.DataSource = ExpHelper.TreeListDataSource;
                treeList.ParentFieldName = "PID";
                treeList.KeyFieldName = "UID";

                _treeList = treeList;
                treeList.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
                treeList.GetNodeValue += DoGetNodeValue;
                treeList.SetNodeValue += DoSetNodeValue;
                treeList.Columns["COL_Input"].OptionsColumn.AllowMove = false;
                // Groups rows by unit text to build one summary row per unit.
                treeList.GroupBy<BasicCell>(delegate(BasicCell de) { return de.DanwText; });//分类统计计算式汇总行

                 
                treeList.RefreshDataSource();
            }                               
        }

    }
}
