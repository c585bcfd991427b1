/*
 * Restores a fee table from the saved FyItems. ReCall puts all of them back, while
 * ReCallByCustomFyItem puts back only those named 强制费用项 and also empties reFyItems. Both then call
 * RecalForda and run 清空对应用户费费率 on each referring GcItem and XmItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QDCommon.Project;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model.ReCall
{
    public class FyTableClearRecall:ElementRecall<FyTable>
    {
        /// <summary>
        /// 费用项集合
        /// </summary>
        private List<FyItem> FyItems { get; set; }

        protected override void ReCall()
        {
            Model.清空并替代(FyItems);

            this.Model.RecalForda();
            List<GcItem> gcs = this.Model.GetRefers<GcItem>();
            // The foreach casts each GcItem to XmItem, which throws InvalidCastException for any
            // element that is not one.
            foreach (XmItem xm in gcs)
            {
                xm.清空对应用户费费率();
            }
            List<XmItem> xms = this.Model.GetRefers<XmItem>();
            foreach (XmItem xm in xms)
            {
                xm.清空对应用户费费率();
            }
        }
        protected override void Store()
        {
        }
        public void ReCallByCustomFyItem()
        {
            Model.清空并替代(FyItems.Where(x => x.FyName == "强制费用项").ToList());
            Model.reFyItems.Clear();
            this.Model.RecalForda();
            List<GcItem> gcs = this.Model.GetRefers<GcItem>();
            foreach (XmItem xm in gcs)
            {
                xm.清空对应用户费费率();
            }
            List<XmItem> xms = this.Model.GetRefers<XmItem>();
            foreach (XmItem xm in xms)
            {
                xm.清空对应用户费费率();
            }
        }

        public FyItemFinder GetFinder()
        {
            // Uses 普通费用项 when at least one saved item has that name, and falls back to 强制费用项
            // otherwise.
            return new FyItemFinder()
            {
                FyName = FyItems.Where(x => x.FyName == "普通费用项").ToList().Count <= 0 ? "强制费用项" : "普通费用项"
            };
        }
    }
}
