using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDCommon;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class FyList : ElementList<FyItem>
    {
        /// <summary>
        /// Both constructors mark the owner type as 计算基数.
        /// </summary>
        public FyList() 
        {
            OwnerElementType = OwnerElementType.计算基数;
        }

        public FyList(object owner)
            : base(owner)
        {
            OwnerElementType = OwnerElementType.计算基数;
        }

        public override EnumerableType GetEnumerableType()
        {
            return EnumerableType.虚拟对象;
        }

        /// <summary>
        /// 合并
        /// </summary>
        /// <param name="other"></param>
        public void Merge(FyTable other)
        {
            this.LoopRemove(p=>!other.AlreadyBlAndBh(p));
            DataBase.Instance.IsTempShield = true;
            other.ForEachFyItems(item=>MergeFyItem(item), true);
            this.LoopRemove(p => p.BH.IsNullOrEmpty());
            DataBase.Instance.IsTempShield = false;
        }

        /// <summary>
        /// Matches on BH. A match keeps its identity and takes only Sl, Bl and Zdf. A new item is
        /// added as a copy, and only if its Bh is set.
        /// </summary>
        void MergeFyItem(FyItem newFyItem)
        {
            FyItem oldFyItem = this.FirstOrDefault(p => p.BH==newFyItem.BH);
            if (oldFyItem != null)
            {
                oldFyItem.SL = newFyItem.SL;
                oldFyItem.BL = newFyItem.BL;
                oldFyItem.Zdf = newFyItem.Zdf;
            }
            else
            {
                if (!newFyItem.BH.IsNullOrEmpty())
                    Add(newFyItem.Clone2<FyItem>());
            }
        }

        /// <summary>
        /// 遍历每一个变量
        /// </summary>
        /// <param name="fyAction"></param>
        /// <param name="isLoop"></param>
        public void ForEachFyItems(Action<FyItem> fyAction, bool isLoop = true)
        {
            ForEachMultipleSameBhOrName(fyItems=>
            {
                if (isLoop)
                {
                    foreach (FyItem fyItem in fyItems)
                        fyAction(fyItem);
                    if (fyItems.Count() > 1)
                        fyItems.FirstOrDefault(item => item.IsGs)?.FormulaXtext.TryGetValue("gsbds")?.Execute(false);
                }
                else
                    fyAction(fyItems.FirstOrDefault());
            });
        }

        /// <summary>
        /// 将字典表转换成字典
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, FyItem> ToDictionary(bool isNameOrBL)
        {
            // Items sharing a key overwrite earlier ones, and a null Name or BL throws.
            var ret = new Dictionary<string, FyItem>();
            ForEachFyItems(item =>
            {
                string key = isNameOrBL ? item.Name : item.BL;
                ret[key] = item;
            });
            return ret;
        }

        public void Merge(FyList otherFyList, bool isOnlyBl = false)
        {
            DataBase.Instance.IsTempShield = true;
            var dictionary = otherFyList.ToDictionary(false);
            // Dropping items whose BL the other list lacks first keeps the dictionary lookup below
            // from missing.
            this.LoopRemove(p => !dictionary.ContainsKey(p.BL));
            this.ForEachFyItems(item =>
           {
               var otherFy = dictionary[item.BL];
               item.Zdf = otherFy.Zdf;
               // With isOnlyBl, only Zdf is copied.
               if (!isOnlyBl)
               {
                   item.SL = otherFy.SL;
                   item.BL = otherFy.BL;
               }
           });
            ForEachFyItems(item => { item.BH = null; }, false);
            this.LoopRemove(item => item.BH.IsNullOrEmpty());
            DataBase.Instance.IsTempShield = false;
        }

        public FyItem GetHjItem()
        {
            // With no item named CstrHj, a new total item is returned without being added to the
            // list.
            var fyItem = this.FirstOrDefault(item => item.Name == FyItem.CstrHj);
            if (fyItem == null)
                fyItem = FyItem.NewHj();
            return fyItem;
        }

        public double GetHj()
        {
            return GetHjItem()?.SL ?? 0;
        }

        /// <summary>
        /// Sums Sl over every item, unlike GetHj, which reads the single total item.
        /// </summary>
        public double SumHj()
        {
            return this.Sum(fyItem => fyItem.SL);
        }

        #region 规费
        /// <summary>
        /// 重设规费费率
        /// </summary>
        /// <param name="flTable"></param>
        public void ResetFlTable(FlTable flTable, IQfParam param = null)
        {
            PerformProgram(list => list.ResetFl(flTable, param));
        }

        /// <summary>
        /// A custom rate change leaves the rates as they are.
        /// </summary>
        public void ResetFl(FlTable flTable, IQfParam param, bool isCustomFlModify = false)
        {
            if (isCustomFlModify)
                return;

            // A rate item with no FlTable entry of the same name adds null. The list is empty only
            // when no item is a rate item.
            var flItems = (from fyItem in this
                           where fyItem.IsFlItem()
                           select flTable.FlItems.Find(item => item.Mc == fyItem.Name)).ToList();
            flItems.TrimExcess();
            if (flItems.Count == 0)
                return;
            this.ResetFys(flItems, param);
        }

        /// <summary>
        /// Runs the action on this list, then on the child fee list of each item, all the way
        /// down (an item without children is skipped, no empty child list is made).
        /// </summary>
        public void PerformProgram(Action<FyList> action)
        {
            action(this);
            foreach (var fyItem in this.ToList())
            {
                if (fyItem.HasFyItems())
                    fyItem.FyItems.PerformProgram(action);
            }
        }

        /// <summary>
        /// Each rate item takes the rate (Fl) of the entry of flItems with its name; null entries
        /// and rate items without an entry are passed over. The entries were chosen for param.
        /// </summary>
        public void ResetFys(List<FlItem> flItems, IQfParam param)
        {
            foreach (var fyItem in this.Where(p => p.IsFlItem()))
            {
                var flItem = flItems.FirstOrDefault(item => item != null && item.Mc == fyItem.Name);
                if (flItem != null)
                    fyItem.FL = flItem.Fl;
            }
        }

        public void AqwmsgfNoCustom()
        {
            var flItem = FlItem.CreateCustom(AdditionalResources.AqwmsganFyItem.XldProperties[FyItem.CstrZdfl]);
            flItem.AqwmQym = true;
            flItem.Rdbwb = true;
            this.XhMhScjj().ForEach(fyItem => flItem.CreateFyItem().ApplyAt(fyItem).IF(_ => fyItem.IsGs));
        }
        #endregion

        public double SumFbqHj()
        {
            // Only IsFbq items not flagged JsJz count.
            return this.Sum(p => p.IsFbq() && !p.JsJz ? p.Zhf : 0);
        }

        public void SetFyItemProp(FyItem fyItem, string FyTableType, bool updateBl = true, string prevBh = "", string fyItemBl = "")
        {
            // Falls back to prevBh when the item has no Bh of its own.
            string bh = fyItem.BH.IsNullOrEmpty() ? prevBh : fyItem.BH;
            if (fyItem.BH == null)
            {
                // A missing BH becomes one more than the current maximum, so a maximum of 7 gives
                // "8". This happens even when updateBl is false.
                int maxBH = this.Select(item => item.BH).AutoMaxByName();
                fyItem.BH = (++maxBH).ToString();
            }
            if (!updateBl)
                return;
            if (bh == null || FyTableType == null)
                return;

            string 变量前缀 = bh;
            // The variable is renumbered when the index after the prefix is not positive, or for
            // the CstrSgFy and CstrGlFy tables.
            if (指数.TextToDouble(Util.GetFyIndexNumberString(fyItem.BH).Quchu(变量前缀)) <= 0 ||
                FyTableType == FyTable.CstrSgFy || FyTableType == FyTable.CstrGlFy)
            {
                int maxBL = 0;
                ForEachFyItems(item =>
                {
                    if (item.BL == null || item.BL?.StartsWith(变量前缀) != true)
                        return;
                    int index = 0;
                    string indexNumberString = Util.GetFyIndexNumberString(item.BL.Quchu(变量前缀));
                    if (int.TryParse(indexNumberString, out index) && index > maxBL)
                        maxBL = index;
                });
                // The new number is one past the highest found after the prefix: with 1 and 3 in
                // use, the result ends in 4. A manual numbering setting uses fyItemBl instead.
                fyItem.BL = PC.是否手动修改过费用变量标号? fyItemBl : string.Format("{0}{1}", 变量前缀, ++maxBL);
            }
        }

        public string SetFyItemBL(FyItem fyItem, string FyTableType, bool updateBl = true, string fyItemBl = "")
        {
            SetFyItemProp(fyItem, FyTableType, updateBl, fyItemBl: fyItemBl);
            // Returns Bl only when it is set and the item belongs to the requested table type, and
            // null otherwise.
            if (!fyItem.BL.IsNullOrEmpty() && fyItem.ThisFyTableType == FyTableType)
                return fyItem.BL;
            return null;
        }

        /// <summary>
        /// What kind of owner the list's items count for (计算基数 for fee lists).
        /// </summary>
        public OwnerElementType OwnerElementType { get; set; }

        // Plain values the callers read and write; each keeps the value last set.
        public double Je { get; set; }
        public string Name { get; set; }
        public string 费用分类 { get; set; }

        /// <summary>
        /// The item a calculation pass is working on; null between passes.
        /// </summary>
        [NonSerialized]
        public FyItem CurrItem;

        /// <summary>
        /// The sum of the given items' amounts; an item without an amount counts as 0.
        /// </summary>
        public double Calc(IEnumerable<FyItem> items)
        {
            return items.Sum(p => p.Value ?? 0);
        }

        /// <summary>
        /// The given item's amount, 0 when it has none.
        /// </summary>
        public double Calc(FyItem item)
        {
            return item.Value ?? 0;
        }

        /// <summary>
        /// The sum of the amounts of all items in this list.
        /// </summary>
        public double Calc()
        {
            return Calc(this);
        }

        /// <summary>
        /// Removes every item that matches.
        /// </summary>
        public void LoopRemove(Func<FyItem, bool> match)
        {
            foreach (var item in this.Where(match).ToList())
                Remove(item);
        }

        /// <summary>
        /// The first item with the given Bl; null when there is none.
        /// </summary>
        public FyItem FindByBl(string bl)
        {
            return this.FirstOrDefault(p => p.BL == bl);
        }

        /// <summary>
        /// Hands each group of items that share a BH to the action, in list order; items without
        /// a BH are grouped by name.
        /// </summary>
        public void ForEachMultipleSameBhOrName(Action<IEnumerable<FyItem>> action)
        {
            foreach (var group in this.GroupBy(p => string.IsNullOrEmpty(p.BH) ? Tuple.Create(1, p.Name) : Tuple.Create(0, p.BH)).ToList())
                action(group);
        }

        /// <summary>
        /// 取费率的费用项（IsFlItem），按表中次序
        /// </summary>
        public List<FyItem> XhMhScjj()
        {
            return this.Where(p => p.IsFlItem()).ToList();
        }

        /// <summary>
        /// 计算后的取值：每一费用项（含子项）重算金额
        /// </summary>
        public void Evaluation()
        {
            ForEachFyItems(item => item.UpdateJe());
        }

        /// <summary>
        /// The list's fee items.
        /// </summary>
        public IEnumerable<FyItem> DataItems
        {
            get { return this; }
        }
    
        /// <summary>
        /// Items of this list under the pBl group that also sit in the list itself are moved into the
        /// group and removed here; then each item reorders its own children (FyTable, FyItem).
        /// </summary>
        internal void RefreshZjcsOrder(string pBl)
        {
            var zjItem = this.FindByBl(pBl);
            if (zjItem == null)
                return;
            foreach(var zjcsitem in zjItem.FyItems)
            {

                var searchItem = this.FindByBl(zjcsitem.BL);
                if (searchItem != null)
                {
                    zjItem.FyItems.Add(searchItem);

                    // Removal is skipped when no top-level item with this Bl remains.
                    if (this.FindByBl(zjcsitem.BL) == null)
                    {
                        continue;
                    }
                    //删除原始措施
                    this.LoopRemove(item => item.BL == zjcsitem.BL);

                }
            }
            this.ForEach(item => item.RefreshZjcsOrder());
        }
    
        /// <summary>
        /// A new fee item appended to this list; its parent is the element that owns the list.
        /// </summary>
        public FyItem Insert()
        {
            var item = new FyItem();
            item.Parent = this.GetOwner() as Element;
            base.Add(item);
            return item;
        }

        /// <summary>
        /// A new fee item appended under the given item, as its last child.
        /// </summary>
        public FyItem Insert(FyItem parent)
        {
            return parent.FyItems.Insert();
        }

        /// <summary>
        /// Removes the fee item the node carries from the list that holds it (this list or the
        /// children of an item below it); a node without a fee item changes nothing.
        /// </summary>
        public void Delete(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            var item = node == null ? null : node.Tag as FyItem;
            if (item == null) return;
            var list = item.OwnerAsList() as FyList ?? this;
            list.Remove(item);
        }

        /// <summary>
        /// The first item whose name or code (BL) is the given one; null when none is.
        /// </summary>
        public FyItem Find(string name)
        {
            return this.FirstOrDefault(p => p.Name == name || p.BL == name);
        }

        #region 取费设置（费用模板）
        /// <summary>
        /// 列表的费用（作为数据行的列表）：本表自身
        /// </summary>
        public FyList DataList
        {
            get { return this; }
        }

        /// <summary>
        /// 列表中各费用的费率数组，按费用的次序
        /// </summary>
        public List<FlArray> AllArrays
        {
            get { return this.SelectMany(p => p.FlList.AllArrays).ToList(); }
        }

        [NonSerialized]
        private FlList _flList;

        /// <summary>
        /// 列表的费率行（按费用分类设比例时所取），第一次取用时为空表
        /// </summary>
        public FlList FlList
        {
            get { return _flList ?? (_flList = new FlList()); }
        }

        [NonSerialized]
        private FeeStaticInfo _staticInfo;

        /// <summary>
        /// 列表在取费设置页记下的附加信息（按类别、键）
        /// </summary>
        public FeeStaticInfo StaticInfo
        {
            get { return _staticInfo ?? (_staticInfo = new FeeStaticInfo()); }
        }

        /// <summary>
        /// 列表的费用代码：所属费用的编码，否则列表的名称
        /// </summary>
        public string 费用代码
        {
            get
            {
                var owner = GetOwner() as FyItem;
                if (owner != null)
                    return owner.费用代码;
                var table = GetOwner() as FyTable;
                return table != null ? (table.Name ?? "") : (Name ?? "");
            }
        }

        /// <summary>
        /// 列表所依的费用（其合计行）的编码；列表为空时为空串
        /// </summary>
        public string 依据code
        {
            get
            {
                var hj = this.Count == 0 ? null : GetHjItem();
                return hj == null ? "" : hj.费用代码;
            }
        }

        /// <summary>
        /// 按费用分类设不计税的比例：与该费用同分类的费率行中第一行的费率即其费率
        /// </summary>
        public void set_bfl_bl(FyItem fyItem)
        {
            FlList.set_bfl_bl(fyItem);
        }

        /// <summary>
        /// 把本列表的费用抄入取费设置：有同一费用表（或同一费用代码）的列表时替换其费用，否则加入本列表
        /// </summary>
        public void CopyTo(FeeTemplate config)
        {
            var owner = GetOwner() as FyTable;
            var same = config.FirstOrDefault(p => p != this && owner != null && config.TableOf(p) == owner)
                ?? config.FirstOrDefault(p => p != this && p.费用代码 == this.费用代码);
            if (same == null)
            {
                config.Add(this);
                return;
            }
            same.Clear();
            foreach (var item in this.ToList())
                same.Add(item);
        }
        #endregion
        /// <summary>
        /// Adds the row at the end and gives it back.
        /// </summary>
        public FyItem SyncAdd(FyItem item)
        {
            Add(item);
            return item;
        }
}
}
