/*
 * Holds the rows of the price exclusion check and reorders them by each row's Tbj value, following
 * the sort option picked from OrderList. DoPrFilter stores the current list in BjpcsCopy, then
 * sets Bjpcs to a newly sorted list. IsCompareSuccess depends only on Bjpcs being non-null, so
 * after BatchRemove clears the lists it reports false.
 */
using QB.Core.DataModels;
using QB.Core.Services;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// 报价排除检查视图模型
    /// </summary>
    [Export]
    public class CompareBjpcViewModel:ViewModel<ICompareBjpcView>
    {
        public List<Bjpc> Bjpcs { get; set; }
        #region 数据源对象
        /// <summary>
        /// 根
        /// </summary>
        public DocumentRoot Root { get; set; }
        #endregion
        #region 过滤信息
        public Bjpc SelectItem { get; set; }

        /// <summary>
        /// 保存排序前的数据
        /// </summary>
        public List<Bjpc> BjpcsCopy { get; set; }
        /// <summary>
        /// 排序模板
        /// </summary>
        public String OrderSelectItem { get; set; }
        /// <summary>
        /// 排序方法 默认为综合单价由高到低进行排序
        /// </summary>
        public void DoPrFilter()
        {
            // ToList in the sorters builds a new list, so BjpcsCopy keeps the order from before
            // this call. When OrderSelectItem matches a case, Bjpcs must not be null, because the
            // query throws on a null source.
            BjpcsCopy = Bjpcs;
            // If OrderSelectItem is null or not one of the three strings, no case matches: Bjpcs
            // stays as it was, but BjpcsCopy is still overwritten.
            switch (OrderSelectItem)
            {
                // The default sorts the same way as 综合单价倒序, from the highest Tbj down.
                case "默认":
                    Bjpcs = OrderFilterDes(BjpcsCopy);
                    break;
                case "综合单价正序":
                    Bjpcs = OrderFilterAsc(BjpcsCopy);
                    break;
                case "综合单价倒序":
                    Bjpcs = OrderFilterDes(BjpcsCopy);
                    break;

            }

        }
        /// <summary>
        /// Orders rows by Tbj from low to high; for example, Tbj 9, 5, 7 becomes 5, 7, 9. Rows with
        /// equal Tbj keep their input order because LINQ ordering is stable.
        /// </summary>
        List<Bjpc> OrderFilterAsc(List<Bjpc> n)
        {
            var k = (from t in n
                     orderby t.Tbj ascending
                     select t).ToList();

            return k;
        }

        /// <summary>
        /// Same as OrderFilterAsc but from high to low: 9, 5, 7 becomes 9, 7, 5.
        /// </summary>
        List<Bjpc> OrderFilterDes(List<Bjpc> n)
        {
                var k = (from t in n
                         orderby t.Tbj descending
                         select t).ToList();

                return k;
        }
        /// <summary>
        /// Each read returns a new list, whose strings are the exact case labels DoPrFilter
        /// matches.
        /// </summary>
        public List<String> OrderList { get { return new List<String>() { "默认", "综合单价正序", "综合单价倒序" }; } }
        #endregion



        /// <summary>
        /// The view's message box.
        /// </summary>
        public MessageBoxService MessageBoxService { get; } = new MessageBoxService();

        /// <summary>
        /// 基准偏差价: the chosen comparison standard's price.
        /// </summary>
        public decimal DatumPiciPrice { get; set; }

        /// <summary>
        /// The comparison gave its rows.
        /// </summary>
        public bool IsCompareSuccess
        {
            get { return Bjpcs != null; }
        }

        /// <summary>
        /// Takes out the rows (the view is closing).
        /// </summary>
        public void BatchRemove()
        {
            // Nulling Bjpcs also turns IsCompareSuccess false.
            Bjpcs = null;
            BjpcsCopy = null;
            SelectItem = null;
        }
    }
}
