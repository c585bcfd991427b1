/*
 * A summary entry that gathers HLItem records, keeping each one only once, and derives its
 * quantity and amount from them in WorkItems_C. Records come in through AddXHL and are read back
 * by position through the indexer.
 */
using RaldaZa.QD2013.Model.工具类.SbHz;
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.工具类.SbHz
{
    /// <summary>
    /// 指标包含定额的内涵
    /// </summary>
    [Serializable]
    public class SbHzItem : SbItem
    {
        private List<HLItem> _hlRecList;
        private int _index;
        public List<HLItem> HlRecList
        {
            get { return _hlRecList; }
            set { _hlRecList = value; }
        }
        public SbHzItem()
            : base()
        {
            // The record list starts empty, so HlCount is 0 and IsUserInput is true until AddXHL
            // adds a record.
            _hlRecList = new List<HLItem>();
        }
        /// <summary>
        /// 工程中输入的指标数量；SbHzItemList 每遇到一次重复项加 1，ClearGcInputItemSl 清零
        /// </summary>
        public double GcInputItemSl { get; set; }
        public int HlCount
        {
            get { return _hlRecList.Count; }
        }
        /// <summary>
        /// 指标的输出方式
        /// 小于1000/大于等于1000(表示每项所占指标，G集合使用)
        /// </summary>
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <param name="index"></param>
        /// <returns></returns>
        public HLItem this[int index]
        {
            // Throws ArgumentOutOfRangeException outside 0..HlCount-1; SbItem.CC and HJ read entry
            // 0 through this indexer.
            get { return (HLItem)_hlRecList[index]; }
        }
        /// <param name="AXHl"></param>
        /// <param name="ASl"></param>
        public void AddXHL(HLItem AXHl, double ASl = 1)
        {
            // The record is kept once; its quantity is applied by WorkItems_C.
            if (AXHl != null && !_hlRecList.Contains(AXHl))
            {
                _hlRecList.Add(AXHl);
            }
        }
        /// <summary>
        /// 添加构建指标的内涵
        /// 用户输入的指标
        /// sbItem
        /// </summary>
        /// <param name="sbItem"></param>
        public void AddUserSbhz(SbItem sbItem)
        {
        }
        /// <summary>
        /// 清楚数据
        /// </summary>
        public void ClearList()
        {
            _hlRecList.Clear();
        }
        /// <summary>
        /// 返回是否是用户输入的指标项
        /// </summary>
        public bool IsUserInput
        {
            get
            {
                // An entry counts as user input when it has no records, or when its first record
                // is a series record (IsXHL) with an empty List.
                if (this._hlRecList.Count == 0 || (this._hlRecList.Count > 0
                    && (this._hlRecList[0]).IsXHL &&
                   (this._hlRecList[0]).List.Count == 0))
                {
                    return true;
                }
                return false;
            }
        }
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void UpdateValue(string name, object value)
        {
            // Sl reaches the base only when CC is not ￥. GcInputItemSl needs a boxed double,
            // because the cast throws InvalidCastException for other types such as int. Other
            // names are ignored.
            if (name == "Sl" && this.CC != "￥")
            {
                base.UpdateValue("Sl", value);
            }
            else if (name == "GcInputItemSl")
            {
                this.GcInputItemSl = (double)value;
            }
        }
        /// <summary>
        /// 按汇总比例计算汇总项的数量与金额：每条定额记录的数量乘以数量、施工、控制价三个比例后相加为
        /// DrQuantity，再乘以记录的单价相加为 CLJZ。结果每次重新算出，重复调用不会重复累加。
        /// </summary>
        /// <param name="ASl">数量比例</param>
        /// <param name="ASqSl">施工比例</param>
        /// <param name="AKzjSl">控制价比例</param>
        public void WorkItems_C(double ASl = 1, double ASqSl = 1, double AKzjSl = 1)
        {
            double quantity = 0;
            double amount = 0;
            foreach (HLItem hlItem in _hlRecList)
            {
                // With ASl 2, the other ratios 1, and records of GetSl 3 at DJ 10 and GetSl 4 at
                // DJ 5, sl is 6 and then 8. That gives DrQuantity 14 and CLJZ 100.
                double sl = ASl * ASqSl * AKzjSl * hlItem.GetSl();
                quantity += sl;
                amount += sl * hlItem.DJ;
            }
            // The totals are assigned, not added to, so an entry with no records ends with zero
            // quantity and zero amount.
            this.DrQuantity = quantity;
            this.CLJZ = amount;
        }
    }
}
