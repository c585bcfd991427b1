/*
 * Band helper for the material summary view that hooks the tree's cell edits. The constructor
 * routes DoSetNodeValue to this helper. SetNodeValueExtand(e) refuses edits to elements under a
 * summary row, handles a typed DJ on a summary row as one history step through View.PerformChange,
 * and lets all other edits pass. The element-level overrides and GetNodeValueExtand do nothing,
 * and the price helpers prefer the market price over the unit price.
 */
using System;
using System.Collections.Generic;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.Xml数据管理类;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using System.Collections;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Actions.HistoryCommands;
using ElementListItem = RaldaZa.QD2013.Model.Element;

namespace RaldaZa.QD2013.材料汇总.Actions
{
    /// <summary>
    /// 材料汇总主窗体操作   负责对 汇总窗体相关组件的管理
    /// 负责与 Element 无关的操作
    /// 
    /// 材料汇总不允许编辑辅材含量，
    /// 包括：
    /// 不允许添加辅材，
    /// 不允许修改辅材
    /// </summary>
    public class MaterialSummaryBandHelp : ElementListBandHelper<MaterialSummaryForm>
    {
        /// <summary>
        /// 操作材料汇总视图的材料树
        /// </summary>
        public MaterialSummaryBandHelp(cxTreeList treeList, MaterialSummaryForm view)
            : base(treeList, view)
        {
            // 用户修改的单元格值（单价）经 DoSetNodeValue 写入汇总项及其汇总的消耗量
            treeList.DoSetNodeValue = this.DoSetNodeValue;
        }

        #region 私有辅助
        /// <summary>
        /// Collects every child's Clhz under the given field names and reports the change through
        /// the tree's DoValueChanged. It then calls ResumeFromRec from each child's Clhz into the
        /// item's in turn, refreshing the item each time. Every child must be an HLItem because the
        /// foreach casts explicitly.
        /// </summary>
        private void UpdateHlValue(ClHzItem item, IEnumerable<string> fieldNames)
        {
            var oldData = item.copyRedo();
            List<HLItem> childs = new List<HLItem>();
            DecDataRec tempData = new DecDataRec();
            tempData.FieldNames.AddRange(fieldNames);
            foreach (HLItem hlItem in item.ChildAssemblyItems)
            {
                childs.Add(hlItem);
                tempData.AddDataRec(hlItem.Clhz);
            }

            List<ClHzItem> hlItems = new List<ClHzItem>();
            hlItems.Add(item);
            this.OperatingTreeList.DoValueChanged(new List<ElementListItem>() { item },
                hlItems, 
                item.Code, 
                string.Format(Strings.Instance.HLClbz, item.Code));

            foreach (HLItem hlItem in childs)
            {
                item.Clhz.ResumeFromRec(hlItem.Clhz, fieldNames);
                this.OperatingTreeList.refreshNode(item);
            }
        }

        /// <summary>
        /// Always true and changes nothing.
        /// </summary>
        public override bool SetNodeValueExtand(Element element, string fieldname, object val)
        {
            return true;
        }

        public override void DoAfterSeValue(Element element, string fieldname)
        {
            return;
        }
        #endregion

        /// <summary>
        /// 材料汇总界面上 macrodoc 就是 document
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public override bool SetNodeValueExtand(NodeValueChangeExtandEventArgs e)
        {
            // Returns false for elements whose parent is a ClHzItem and for a row's typed price (handled here), true for all others.
            if (e.Element.ParentItem is ClHzItem)
                return false;
            // Only a summary row's DJ field takes the special path; other fields and elements fall
            // through to true.
            ClHzItem row = e.Element as ClHzItem;
            if (row != null && e.FieldName == "DJ")
            {
                // A typed price is one step of the workspace's history: each line summed into the row takes it (in its own
                // unit, as 市场价调整 gives it), the row's amount following; its undo puts the lines' prices back.
                double price = Convert.ToDouble(e.Value, System.Globalization.CultureInfo.InvariantCulture);
                // One ElementFieldMemento per summed line holds its DJ from before the change, so
                // undo puts each line's own price back.
                var mementos = new List<IMemento>();
                row.hlItems.ForEach(line => mementos.Add(new ElementFieldMemento(line, "DJ", "DJ", line.DJ)));
                this.View.PerformChange("单价", mementos, () =>
                {
                    // The row takes the typed price first, because each line's price below is
                    // derived from it.
                    row.DJ = price;
                    // PriceIn converts the row price into each line's unit (DW), so lines in
                    // different units get their own figure.
                    row.hlItems.ForEach(line => line.DJ = row.PriceIn(line.DW));
                    // The amount follows the new price; for example, SL 12 and DJ 3.5 give HJ 42.
                    row.HJ = row.SL * row.DJ;
                });
                // False, because the value has already been written inside PerformChange.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Always null.
        /// </summary>
        public override object GetNodeValueExtand(Element element, string fieldname, object defvalue, TreeCellState cellstate)
        {
            return null;
        }
        
        #region 汇总打印调用的函数

        /// <summary>
        /// 获取定额对应的单价
        /// </summary>
        /// <param name="clhzItem"></param>
        /// <returns></returns>
        private double GetDjByRule(ClHzItem clhzItem)
        {
            ///新的单价取值规则，市场优先， 没有市场价取单价
            double shichangdanjia = clhzItem.ShiChangDanJia;
            // A negative market price counts as none. For example, -2 becomes 0 and falls through
            // to Singova, while 8 is returned as is.
            if (shichangdanjia < 0)
            {
                shichangdanjia = 0;
            }

            if (shichangdanjia > 0)
            {
                return shichangdanjia;
            }

            // Singova is returned without clamping, so a negative unit price passes through.
            return clhzItem.Singova;
        }

        /// <summary>
        /// 市场单价 或者 工料单价 需要考虑哪个为优先
        /// </summary>
        /// <param name="clHzItem"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        private Object GetExtDjByRule(ClHzItem clHzItem, string fieldName)
        {
            // The quota field uses GetDjByRule, which may return a negative Singova; other fields
            // go through the stricter rule below.
            if (fieldName == document.QuotaFullExpressDollarAndSign)
            {
                return GetDjByRule(clHzItem);
            }

            ///新的单价取值规则，市场优先， 没有市场价取单价
            double shichangdanjia = clHzItem.ShiChangDanJia;
            if (shichangdanjia < 0)
            {
                shichangdanjia = 0;
            }
            if (shichangdanjia > 0)
            {
                return shichangdanjia;
            }

            double singova = clHzItem.Singova;
            if (singova < 0)
            {
                singova = 0;
            }
            if (singova > 0)
            {
                return singova;
            }
            // When both prices are zero or negative, an empty string is returned so the cell shows
            // blank instead of 0.
            return "";
        }

        #endregion

        #region 材料页面 界面编辑调用的函数

        /// <summary>
        /// 获取二期材料价格，及工程量计算式
        /// </summary>
        private void LoadSelectedHlShdj()
        {
            List<ClItem> childs = new List<ClItem>();
            // Reads the selection of the document's current form, not this helper's tree. Only
            // selected ClHzItems are used, and only their visible ClItem details.
            foreach (var item in document.CurrentFuatileBaseForm.OperatingTreeList.GetSelection())
            {
                ClHzItem clHzItem = item as ClHzItem;
                if (clHzItem == null) continue;
                foreach (var detail in item.ChildAssemblyItems)
                {
                    if (!detail.Visible) continue;
                    ClItem clItem = detail as ClItem;
                    if (clItem == null) continue;
                    childs.Add(clItem);
                }
            }
            if (childs.Count == 0)
            {
                // With no detail to price, the user is told and no load is attempted.
                MessageBox.Show("没有选择要获取价格的明细！");
                return;
            }

            document.CxLoadClhzHlShdj(childs);
        }
        #endregion

        /// <summary>
        /// 材料汇总界面上 macrodoc 就是 document：视图所在工作区的文档
        /// </summary>
        private Document document
        {
            // Null when the view or its workspace is missing, so callers must not assume a
            // document.
            get { return this.View == null || this.View.Workspace == null ? null : this.View.Workspace.Document; }
        }
    }
}
