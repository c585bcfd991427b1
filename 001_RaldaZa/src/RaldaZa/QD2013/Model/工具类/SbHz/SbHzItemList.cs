/*
 * Keeps summary entries in order, together with a hash table keyed by each entry's HashCode text.
 * An entry enters the list only once, and later sightings with model 1 only raise its
 * GcInputItemSl. FindAndAddHlx and FindAndAddSbItem first ask the owning SbHzHelper for an entry
 * that already covers the record, build one when none exists, then pass it through NewItem. The
 * helper must come from the second constructor, because the lookup and clearing methods
 * dereference it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.工具类.SbHz
{
    /// <summary>
    /// 造价指标列表
    /// </summary>
    public class SbHzItemList : List<SbHzItem>
    {
        /// <summary>
        /// 已经存在的造价指标哈希列表，用于重复判断
        /// </summary>
        private Hashtable _existedSbHzItems;
        private SbHzHelper _helper;
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SbHzItemList()
            : base()
        {
            _existedSbHzItems = new Hashtable();
        }
        /// <summary>
        /// 构造函数：列表属于该汇总助手，查找已有汇总项时用它。
        /// </summary>
        /// <param name="helper"></param>
        public SbHzItemList(SbHzHelper helper)
            : this()
        {
            _helper = helper;
        }

        /// <summary>
        /// 将造价哈希表中的所有的工程量输入结果清零。
        /// 清空后的结果，如果再次进行指标汇总，则工程量输入结果将为0
        /// </summary>
        public void ClearGcInputItemSl()
        {
            //清除列表项的工程量输入
            if (this._helper.SbHzList != null)
            {
                // Walks the helper's SbHzList and then the hash table, whose values can include
                // entries that SetLoad removed from the list, so every tracked counter ends at
                // zero.
                foreach (SbHzItem item in this._helper.SbHzList)
                {
                    item.GcInputItemSl = 0;
                }
            }

            //清除哈希表中的工程量输入。
            if (this._existedSbHzItems != null)
            {
                foreach (DictionaryEntry hashItem in this._existedSbHzItems)
                {
                    ((SbHzItem)hashItem.Value).GcInputItemSl = 0;
                }
            }
        }
        /// <summary>
        /// 是否已经装载
        /// </summary>
        private bool Load { get; set; }
        /// <summary>
        /// 用一个精指标添加到指标列表中
        /// </summary>
        /// <param name="vItem"></param>
        /// <param name="model"></param>
        public void NewItem(SbHzItem vItem, int model = 1)
        {
            string hashCode = vItem.HashCode;
            //如果哈希表中没有该指标，则直接加入指标哈希列表
            //并将该指标添加到列表
            if (!_existedSbHzItems.ContainsKey(hashCode))
            {
                _existedSbHzItems.Add(hashCode, vItem);
                this.Add(vItem);
            }
            //如果哈希表中已经该指标了，直接累加其造价指标指标
            //不用再次添加
            else
            {
                // The stored entry is counted, not vItem. Adding entry a twice with model 1 leaves
                // one copy in the list with GcInputItemSl 1. Model 2, which SbHzHelper passes for
                // child items, leaves the count unchanged.
                if (model == 1)
                {
                    SbHzItem item = (SbHzItem)_existedSbHzItems[hashCode];
                    item.GcInputItemSl += 1;
                }
            }
        }
        /// <summary>
        /// 定额
        /// </summary>
        /// <param name="AXHL"></param>
        /// <param name="ASL"></param>
        /// <param name="ASqSl"></param>
        /// <param name="AKzjSl"></param>
        /// <returns></returns>
        public SbHzItem FindAndAddHlx(HLItem AXHL, double ASL = 1, double ASqSl = 1, double AKzjSl = 1)
        {
            SbHzItem sbHzHLItem = _helper.FindSbItemInXHLList(AXHL);
            if (sbHzHLItem == null)
            {
                sbHzHLItem = new SbHzItem();
                ///初始化加载定额
                sbHzHLItem.AddXHL(AXHL);
            }
            //调用类的方法，该方法会待汇总后的参数自动替换配置后的参数
            this.NewItem(sbHzHLItem);
            // Runs for both found and new entries and overwrites the totals, so the ratios of the
            // latest call decide DrQuantity and CLJZ.
            sbHzHLItem.WorkItems_C(ASL, ASqSl, AKzjSl);
            return sbHzHLItem;
        }
        public SbHzItem FindAndAddSbItem(SbItem sbItem, int model = 1)
        {
            //构建指标类，方便指标汇总
            SbHzItem item = this._helper.FindSbItemInXHLList(sbItem);
            if (item == null)
            {
                //构建指标模型
                item = this._helper.GenerateSbHzItem(sbItem);
                item.AddUserSbhz(sbItem);
            }
            this.NewItem(item, model);
            //访问每一段定额
            if (sbItem.List.Count > 0)
            {
                // Each element of sbItem.List goes to the entry's AddUserSbhz, whether the entry
                // was found or newly built.
                foreach (SbItem item1 in sbItem.List)
                {
                    //汇总
                    item.AddUserSbhz(item1);
                }
            }
            return item;
        }
        /// <summary>
        /// 清空无效指标哈希的数据
        /// </summary>
        public void ClearInvalidData()
        {
        }
        /// <summary>
        /// 清楚指标哈希表
        /// </summary>
        public void ClearHashTable()
        {
            // Only the table is emptied and the list keeps its entries, so SbHzHelper.HzDir also
            // calls Clear before summarising again.
            this._existedSbHzItems.Clear();
        }
        /// <summary>
        /// 设置是否已经加载
        /// </summary>
        /// <param name="b"></param>
        public void SetLoad(bool b)
        {
            this.Load = b;
            this.ClearInvalidData();
            // Iterates over a copy because removing from a List<T> inside its own foreach throws
            // InvalidOperationException. Entries without HLItem records leave the list but stay in
            // the hash table, so NewItem will not list them again.
            foreach (SbHzItem item in this.ToArray())
            {
                if (item.HlRecList.Count == 0)
                {
                    this.Remove(item);
                    continue;
                }
            }
        }
    }
}
