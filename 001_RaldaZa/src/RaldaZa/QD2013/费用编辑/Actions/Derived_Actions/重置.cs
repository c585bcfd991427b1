/*
 * Resets the fee table of the current 分项工程 and returns null rather than a memento. The table is
 * reset and chosen other fees are set again. When KZJ fee binding is on, the 造价汇总 rows are then
 * rebound, and the view is updated last.
 */
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using 费用编辑.Actions;
using 费用编辑.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
namespace RaldaZa.QD2013.费用编辑.Actions.Derived_Actions
{
    /// <summary>
    /// 重置费用
    /// </summary>
    [Cmd("费用编辑.重置")]
    public class 重置 : FeeViewAction<IBaseFeeFormExpansion>
    {
        /// <summary>
        /// Resets the table first, so every later SetValue acts on the reset table. When
        /// isSaveOtherFee is true it then calls SetValue for the 零星材料费, 外包劳务费 and 施工企业设备使用费 codes,
        /// and it always does so for each IsBdOtherFy child of the 造价汇总 item.
        /// </summary>
        private void Reset(FyTable fyTable, bool isSaveOtherFee)
        {
            fyTable.Reset();

            if (isSaveOtherFee)
            {
                fyTable.SetValue(FyTable.Fycode_零星材料费,
                    FyTable.Fyname_零星材料费, (x) =>x.Visible);

                fyTable.SetValue(FyTable.Fycode_外包劳务费,
                    FyTable.Fyname_外包劳务费, (x) => x.Visible);

                fyTable.SetValue(FyTable.Fycode_施工企业设备使用费,
                    FyTable.Fyname_施工企业设备使用费, (x) => x.Visible);
            }

            FyItem zjhzItem = fyTable.FyItems.FirstOrDefault
              (p => p.Code == FyTable.Fycode_造价汇总);

            // With no 造价汇总 item in the table, only the reset and the three optional codes apply.
            if (zjhzItem != null)
            {
                IList<FyItem> arrs = fyTable.FyItems.Where
                    (p => p.Pcode == zjhzItem.Code).ToList();

                if(arrs.Count >0)
                foreach (var fyItem in arrs)
                {
                    if(!fyItem.IsBdOtherFy) continue;
                    fyTable.SetValue(fyItem.Code,fyItem.Objname,(q)=>q.Visible);
                }
            }
        }
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (_LastWjtz != null && _LastWjtz.FxgcFyTableDic.ContainsKey(_LastWjtz.CurFxgc.Name))
            {
                FyTable fytable = _LastWjtz.FxgcFyTableDic[_LastWjtz.CurFxgc.Name];
                // Only the exact setting value 是 keeps the three other fees.
                bool isSaveOtherFee = Global.OtherSetting["重组时保留其它费"] == "是";

                Reset(fytable, isSaveOtherFee);

                if(Global.IsKzjFeeBand)
                    ReBandZjhz(_LastWjtz.CurFxgc);

                UpdateView();
            }
            return null;
        }
     
        /// <summary>
        /// Rebinds a 分项工程's table for KZJ in three passes. It zeroes In_jz and Yj1 to Yj4 on 进项
        /// rows and on rows already at In_jz 0, then hides rows whose code is no KzjModelList ID,
        /// and finally deletes 合计 rows with In_jz 0.
        /// </summary>
        private void ReBandZjhz(Fxgc fxgc)
        {
            //尚有进项税进项税概算不做替换；
            var arr = fxgc.FyTable.List.Where(item =>item.In_jz ==0||
                item.Objname.EndsWith("进项税") ||
                item.Objname.EndsWith("进项税额") ||
                item.Objname.Contains("进项增值税额")).ToList();

            if (arr.Count>0)
                foreach (var fyItem in arr)
                {
                    fyItem.In_jz =fyItem.Yj1 = fyItem.Yj2 =  fyItem.Yj3 =  fyItem.Yj4 = 0;
                }

            var list = Global.KzjModelList.Select(c=>c.ID).ToList();

            // 进项 rows, matched by the same three name tests as above, are never hidden by this
            // pass.
            var fys = fxgc.FyTable.List.Where(c =>
                !list.Contains(c.Code) &&
                !(c.Objname.EndsWith("进项税额") ||
                  c.Objname.Contains("进项增值税额") ||
                  c.Objname.EndsWith("进项税"))).ToList();

            foreach (var fyItem in fys)
            {
                // Rows with In_jz 0 are hidden, and in a WjtzFeeForm every remaining row is
                // hidden. In that form the row's ListAll counterpart is also taken out of its
                // parent's Childs.
                if (fyItem.In_jz == 0 || this.UIFace is wjtz.Forms.WjtzFeeForm)
                {
                    if (this.UIFace is wjtz.Forms.WjtzFeeForm)
                    {
                        var cii = fxgc.FyTable.ListAll.Find(p => p.Code == fyItem.Code);
                        if (cii != null&& cii.Parent!=null)
                            cii.Parent.Childs.Remove(cii);
                    }
                    fyItem.SetPropertyValue(Element.Propertyname_IsVisble, false);
                }

            }

            // Only rows named 合计 that also have In_jz 0 are deleted.
            var s = fxgc.FyTable.List.Where(c=>c.Objname =="合计"&& c.In_jz ==0).ToList();

            if (s.Count> 0)
                foreach (var fyItem in s)
            {
                fyItem.DeleteElement();
            }
            
        }
    }
}
