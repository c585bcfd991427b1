/*
 * Holds the fee rows of a cost summary and rebuilds them from a project catalog. GenDalrenorGsFy
 * walks the passed rows and matches each one to a catalog entry by GCBH. For each match it builds
 * a fresh row from a looked-up FyItem plus the old row's own values, and CalcTjFy refills the
 * amounts of a top-level civil-works row from the global item data. It then clears this list and
 * re-adds the rows grouped per catalog entry, each group sharing one PIdx. The other members sum
 * columns, find rows by name, code or total marker, walk nested row lists, run per-row amount
 * updates with progress, and give the list a temporary cache file path.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程计价分析的费用汇总（可导出,但还是与固定附属附加费用区别开了)
    /// </summary>
    [Serializable]
    public class DalrenorGsFyList : ElementList<DalrenorGsFyItem>
    {
        public DalrenorGsFyList()
        {
        }

        public DalrenorGsFyList(object owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Rows where IsHjFyItem is true count as 0, and an empty list gives 0. Example: rows with
        /// JE 100 and 50 plus a flagged row of 150 give 150.
        /// </summary>
        public double SumHj()
        {
            return this.Sum(fyItem =>
            {
                if (fyItem.IsHjFyItem()) return 0;
                return fyItem.JE;
            });
        }

        /// <summary>
        /// Same rule as SumHj, applied to ZHJE instead of JE.
        /// </summary>
        public double SumZHj()
        {
            return this.Sum(fyItem =>
            {
                if (fyItem.IsHjFyItem()) return 0;
                return fyItem.ZHJE;
            });
        }

        /// <summary>
        /// Unlike SumHj and SumZHj, rows flagged by IsHjFyItem are counted here too.
        /// </summary>
        public double SumDWJZ()
        {
            return this.Sum(fyitem =>
            {
                return fyitem.DWJZ;
            });
        }

        /// <summary>
        /// Returns the first non-null row whose FYZT is either 合计 or 故障处理方案造价, compared
        /// case-insensitively under the current culture; returns null when there is none.
        /// </summary>
        public DalrenorGsFyItem GetHjItem()
        {
            return
                this.FirstOrDefault(p => p != null && ("合计".Equals(p.FYZT, StringComparison.CurrentCultureIgnoreCase) || "故障处理方案造价合计".Equals(p.FYZT, StringComparison.CurrentCultureIgnoreCase)));
        }

        /// <summary>
        /// 临时用
        /// </summary>
        /// <returns></returns>
        public static string GetTjKey()
        {
            return "ZY华测";
        }

        /// <summary>
        /// 临时用,获取 作业名称
        /// </summary>
        /// <param name="sMc"></param>
        /// <returns></returns>
        private static string getZy(string sMc)
        {
            // Exact, case-sensitive match on the catalog name: 01 and 02 give 土建, 03 gives 电气, and
            // 04 and 06 give 安装. Example: "06工艺管道安装工程" gives "安装".
            switch (sMc)
            {
                case "01一般建筑工程":
                case "02构筑物和其它工程":
                    return "土建";
                case "03电气工程":
                  return  "电气";

                case "04通风空调工程":
                case "06工艺管道安装工程":
                    return "安装";

            }
            // Any other name, including null, falls back to 土建.
            return "土建";
        }

        /// <summary>
        /// 如果有上次的费用，则取上次缓存的费率之外，其它的项目均取最新的(人材机及合价重新算，因为他们的取数不好判断，所以还是每次重新计算),设计的费用项目也是按名称再取一次
        /// </summary>
        /// <param name="dalrenorGsFyItems"></param>
        /// <param name="gcCatalogList"></param>
        public void GenDalrenorGsFy(IGcCatalogList gcCatalogList, string gjzHz, DalrenorGsFyList dalrenorGsFyItems, string sZy = "")
        {
            // Rebuilt rows are gathered here and only put into this list after the loop, so the
            // loop over dalrenorGsFyItems finishes before base.Clear runs.
            var newFyItems = new List<DalrenorGsFyItem>();
            foreach (DalrenorGsFyItem oldFyItem in dalrenorGsFyItems)
            {
                var wt = new DalrenorGsFyItem();
                //先取FyItem的信息，再将old的取进来
                var gc = gcCatalogList.OfType<GcCatalog>().FirstOrDefault(p => p.Bh == oldFyItem.GCBH);

                // An old row whose GCBH matches no catalog entry's Bh adds nothing, so it
                // disappears from the rebuilt list.
                if (gc != null)
                {

                    FyItem fyItem = null;
                    //按工程复制的，因为每个工程都不一样，直接加入的不会重新算费用，会有错误
                    if (oldFyItem.GCBH != "003")
                    {
                        // The lookup name is the catalog number and name joined by a space.
                        // Example: Bh "001" and Name "01一般建筑工程" give "001 01一般建筑工程"; Trim only
                        // strips the ends.
                        string mc = string.Format("{0} {1}", gc.Bh, gc.Name).Trim();
                        // The discipline comes from the catalog name; a non-empty sZy passed by
                        // the caller replaces it in both branches below.
                        string zy = getZy(gc.Name);
                        if (gc.GCType == CalcItemType.Custom.ToInt())
                        {

                            // Custom catalogs first look for a row named mc among the custom
                            // table's fee rows.
                            fyItem = CustomCatalogTab.BGTbl.FyItems.FirstOrDefault(p => p.MC == mc);
                            if (!string.IsNullOrWhiteSpace(sZy))
                            {
                                zy = sZy;
                            }
                            if (fyItem != null)
                            {
                                // Only when the custom table has the row is discipline data set,
                                // taken from AllBgDataDic under the GetTjKey key and then the
                                // discipline.
                                wt.SET_SZY(zy,
                                          gcCatalogList.AllBgDataDic[GetTjKey()][zy]);

                            }
                            if (fyItem == null)
                            {
                                // Fallback: the current data dictionary's row for mc in that
                                // discipline.
                                fyItem = CalcDataDicFactory.CurCalcDataDicItem.GetFyItem(mc, zy);
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(sZy))
                            {
                                zy = sZy;
                            }
                            // The passed list holds oldFyItem itself, so this returns the first
                            // row with the same GCBH, which may be an earlier row than oldFyItem.
                            fyItem = dalrenorGsFyItems.FirstOrDefault(p => p.GCBH == oldFyItem.GCBH);
                            var szyDataDic = CalcDataDicFactory.CurCalcDataDicItem.GetSZYDataDic(zy);
                            // This is true whenever the passed list has a row with this GCBH, and
                            // oldFyItem is one. When true, SET_SZY below is skipped and GCZY is
                            // set directly instead.
                            var hasDataDic = dalrenorGsFyItems.Any(p => p.GCBH == oldFyItem.GCBH);
                            if (szyDataDic != null && !hasDataDic)
                            {
                                wt.SET_SZY(zy,
                                          szyDataDic);

                            }
                            if (fyItem == null)
                            {
                                fyItem = CalcDataDicFactory.CurCalcDataDicItem.GetFyItem(mc, zy);

                            }
                            //存在老的状态，一样用于重算
                            if (hasDataDic)
                            {
                                wt.GCZY = zy;
                            }
                        }
                    }
                    else
                    {
                        // Catalog 003 takes its row from AllBgDataDic under gjzHz and the custom
                        // type number as text. It also records the catalog's position in the list
                        // and its type on the new row.
                        fyItem =
                            gcCatalogList.AllBgDataDic[gjzHz][CalcItemType.Custom.ToInt().ToString()].GetFyItem("故障处理方案造价");
                        wt.Gcxh = gcCatalogList.IndexOf(gc);
                        wt.GcType = gc.GCType;
                    }

                    // Layout fields come from the looked-up row when there is one; otherwise the
                    // new row keeps its defaults.
                    if (fyItem != null)
                    {
                        wt.SeqNum = fyItem.SeqNum;
                        wt.Code = fyItem.Code;
                        wt.Descr = fyItem.Descr;
                        wt.Name = fyItem.Name;
                        wt.Unit = fyItem.Unit;
                        wt.Index = fyItem.Index;
                        wt.Level = fyItem.Level;
                    }

                    // The old row's own fields, from FYJS through ZHFy, carry over unchanged, so
                    // entries made on the old row survive the rebuild.
                    wt.FYJS = oldFyItem.FYJS;
                    wt.FYZT = oldFyItem.FYZT;
                    wt.GCBH = oldFyItem.GCBH;
                    wt.FYXMMC = oldFyItem.FYXMMC;
                    wt.FYXMZF = oldFyItem.FYXMZF;
                    wt.JZ = oldFyItem.JZ;
                    wt.FYBL = oldFyItem.FYBL;
                    wt.RGFFYBL = oldFyItem.RGFFYBL;
                    wt.CLFFYBL = oldFyItem.CLFFYBL;
                    wt.JXFFYBL = oldFyItem.JXFFYBL;
                    wt.ZHjz = oldFyItem.ZHjz;
                    wt.ZHFy = oldFyItem.ZHFy;

                    //因为一般费用中包含了工日数含量文件因此重算，如果未读取含量文件则源码一致
                    //咨询服务费中因为存在没有处于应系数区间，因此被误删，应保留源码的metadate
                    wt.METADATA = oldFyItem.METADATA ?? (fyItem != null ? fyItem.METADATA : null);

                    // Amounts are refilled before the row is stored; CalcTjFy changes only the
                    // rows it selects and leaves the rest as built.
                    CalcTjFy(wt);
                    newFyItems.Add(wt);

                }
            }



            // Second pass: the rows rebuilt above are added back in catalog order after this
            // Clear.
            base.Clear();

            BaseRemove = true;
            // Gives the PIdx for the next group: one more than the largest PIdx in the list, or 0
            // when the list is empty. Example: rows with PIdx 0, 0 and 1 give 2.
            Func<List<DalrenorGsFyItem>, int> funGcFyItem = fyItems =>
            {
                if (fyItems.Any() == false)
                {
                    return 0;
                }
                int maxIdx = fyItems.Max(p => p.PIdx);
                return (maxIdx + 1);
            };
            // Only catalog 003 gets a name filter; every other Bh gives an empty name, which means
            // no filter.
            Func<string, string> funGzName = gcbh =>
            {
                if (gcbh.Equals("003"))
                {
                    return "故障处理方案造价";
                }
                return "";
            };

            foreach (GcCatalog gc in gcCatalogList)
            {
                string gzCalcName = funGzName(gc.Bh);
                Func<DalrenorGsFyItem, bool> filter;
                if (string.IsNullOrWhiteSpace(gzCalcName))
                {
                    filter = p => p.GCBH == gc.Bh;
                }
                else
                {
                    // For 003, only rows whose FYXMMC is 故障处理方案造价 are re-added; other rows of that
                    // catalog are dropped.
                    filter = p => p.GCBH == gc.Bh && p.FYXMMC == gzCalcName;
                }
                List<DalrenorGsFyItem> fyItems = newFyItems.Where(filter).ToList();

                // Catalog entries without rows take no PIdx, so the numbers stay consecutive.
                if (fyItems.Any() == false) continue;

                // The index is computed from the list before this group is added, so all rows of
                // one catalog share one PIdx and each following catalog gets the next number.
                // Example: catalogs A with 2 rows and B with 1 row get PIdx 0 and 1.
                int pIdx = funGcFyItem(this.ToList());
                fyItems.ForEach(fyItem =>
                {
                    fyItem.PIdx = pIdx;
                    this.Add(fyItem);
                });


            }
            BaseRemove = false;
        }

        private void CalcTjFy(DalrenorGsFyItem p)
        {
            // Refills amounts only for a top-level row (no ParentFyItem) whose FYXMMC is 土建费用 and
            // whose GCZY is 土建, both compared case-insensitively. Any other row is left unchanged.
            if ((p.ParentFyItem == null) && (("土建费用".Equals(p.FYXMMC, StringComparison.CurrentCultureIgnoreCase)) && "土建".Equals(p.GCZY, StringComparison.CurrentCultureIgnoreCase)))
            {
                double TJY = 0, totalje = 0, RGF = 0, totalzhje = 0, totaldwjz = 0, CLF = 0, JXF = 0;
                // Sums over the global item data, using only items whose HBDJBZ is "0".
                foreach (XmItem xm in CalcDataDicFactory.CurCalcDataDicItem.GCModel.SGetXmGlobal())
                {
                    if (string.Compare(xm.HBDJBZ, "0", StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        // TJY collects JE of the listed kinds. Kinds R, B, J, JX and CL count
                        // toward the totals and their cost groups but not toward TJY.
                        if (xm.JJZCLXBZ.Equals("G", StringComparison.CurrentCultureIgnoreCase)
                            || xm.JJZCLXBZ.Equals("RG", StringComparison.CurrentCultureIgnoreCase)
                            || xm.JJZCLXBZ.Equals("BG", StringComparison.CurrentCultureIgnoreCase)
                            || xm.JJZCLXBZ.Equals("RB", StringComparison.CurrentCultureIgnoreCase) ||
                            xm.JJZCLXBZ.Equals("CG", StringComparison.CurrentCultureIgnoreCase)
                            || xm.JJZCLXBZ.Equals("C", StringComparison.CurrentCultureIgnoreCase)
                            || xm.JJZCLXBZ.Equals("L", StringComparison.CurrentCultureIgnoreCase)
                            || xm.JJZCLXBZ.Equals("Z", StringComparison.CurrentCultureIgnoreCase)
                            || xm.JJZCLXBZ.Equals("S", StringComparison.CurrentCultureIgnoreCase)
                            || xm.JJZCLXBZ.Equals("BJ", StringComparison.CurrentCultureIgnoreCase)
                            || xm.JJZCLXBZ.Equals("ZG", StringComparison.CurrentCultureIgnoreCase))
                        {
                            TJY += xm.JE;
                        }

                        // The totals take every selected item, whatever its kind.
                        totalje += xm.JE;
                        totalzhje += xm.ZHJE;
                        totaldwjz += xm.DWJZ;
                        // The three groups add ZHJE, not JE, and each item goes to at most one
                        // group, checked in this order; G counts toward both JXF and TJY. Example:
                        // an item of kind RG with JE 10 and ZHJE 12 adds 10 to TJY and totalje, 12
                        // to totalzhje and 12 to RGF.
                        if (xm.JJZCLXBZ.Equals("BG", StringComparison.CurrentCultureIgnoreCase) ||
                           xm.JJZCLXBZ.Equals("R", StringComparison.CurrentCultureIgnoreCase) ||
                           xm.JJZCLXBZ.Equals("RG", StringComparison.CurrentCultureIgnoreCase) ||
                           xm.JJZCLXBZ.Equals("RB", StringComparison.CurrentCultureIgnoreCase))
                        {
                            RGF += xm.ZHJE;
                        }
                        else if (xm.JJZCLXBZ.Equals("CG", StringComparison.CurrentCultureIgnoreCase) ||
                                 xm.JJZCLXBZ.Equals("B", StringComparison.CurrentCultureIgnoreCase) ||
                                 xm.JJZCLXBZ.Equals("C", StringComparison.CurrentCultureIgnoreCase) ||
                                 xm.JJZCLXBZ.Equals("CL", StringComparison.CurrentCultureIgnoreCase))
                        {
                            CLF += xm.ZHJE;

                        }
                        else if (xm.JJZCLXBZ.Equals("G", StringComparison.CurrentCultureIgnoreCase) ||
                         xm.JJZCLXBZ.Equals("JX", StringComparison.CurrentCultureIgnoreCase) ||
                         xm.JJZCLXBZ.Equals("J", StringComparison.CurrentCultureIgnoreCase))
                        {
                            JXF += xm.ZHJE;

                        }
                    }
                }
                // All seven fields are overwritten, so with no selected items they all become 0.
                p.RGF = RGF;
                p.JXF = JXF;
                p.CLF = CLF;
                p.DWJZ = totaldwjz;
                p.JE = totalje;
                p.ZHJE = totalzhje;
                p.TJY = TJY;
            }
        }

        /// <summary>
        /// True while the list is being rebuilt (set before the Clear, cleared after the last Add).
        /// </summary>
        public bool BaseRemove { get; set; }

        /// <summary>
        /// 所属的估算汇总（表的所有者）；子项的表为 null
        /// </summary>
        public DalrenorGsHzInfo Owner
        {
            // Null when the list's owner is not a DalrenorGsHzInfo.
            get { return this.GetOwner() as DalrenorGsHzInfo; }
        }

        /// <summary>
        /// 本表的缓存文件（CreateNewCacheFilePath 所建）
        /// </summary>
        [NonSerialized]
        private string _cacheFile;

        public string CacheFile
        {
            get { return _cacheFile; }
        }

        /// <summary>
        /// 是否自计算免费（为 true 时保存前清掉各表的可用编号类别）
        /// </summary>
        public bool ZiJSMF { get; set; }

        /// <summary>
        /// 给本表一个新的缓存文件路径（临时目录下，每次不同），所有者为 owner
        /// </summary>
        public void CreateNewCacheFilePath(CacheFileSyBaseItem owner)
        {
            // The owner is set before the path is built. The file name is the owner's type name,
            // an underscore and a 32-digit hex Guid, ending in .cache, so each call gives a new
            // path; nothing is written to disk here.
            this.SetOwner(owner);
            _cacheFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(),
                string.Format("{0}_{1}.cache", owner.GetType().Name, Guid.NewGuid().ToString("N")));
        }

        /// <summary>
        /// 把本表及其下各层费用项的子表依次交给 action（父表在前）
        /// </summary>
        public void ForEach(Action<DalrenorGsFyList> action)
        {
            // Visits in pre-order: this list first, then each row's child list and its own
            // children, depth first. The rows are copied with ToList first, so action may add or
            // remove rows of this list without breaking the loop.
            action(this);
            foreach (var item in this.ToList())
            {
                if (item.DalrenorGsFyItems.Count > 0)
                {
                    item.DalrenorGsFyItems.ForEach(action);
                }
            }
        }

        /// <summary>
        /// 清掉各项的可用编号类别
        /// </summary>
        public void ClearCanUseIDType()
        {
            foreach (var item in this)
            {
                item.CanUseIDType = null;
            }
        }

        /// <summary>
        /// 清掉各项的工程量可用编号类别
        /// </summary>
        public void ClearCanUseIDType_GQL()
        {
            foreach (var item in this)
            {
                item.CanUseIDType_GQL = null;
            }
        }

        /// <summary>
        /// 工程费用：工程费项（IsGcFy）的金额之和
        /// </summary>
        public double GetGcfyVal()
        {
            // Rows whose IsGcFy is false are ignored; when no row qualifies the result is 0.
            return this.Where(p => p.IsGcFy).Sum(p => p.JE);
        }

        /// <summary>
        /// 依次计算各项的金额，每算完一项以百分数报告进度
        /// </summary>
        public void CalcOrders(Action<int> progress)
        {
            // Works on a copy of the rows, and progress is the integer percentage of rows done.
            // Example: 3 rows report 33, 66 and 100; an empty list reports nothing and never
            // divides by zero.
            var items = this.ToList();
            for (int i = 0; i < items.Count; i++)
            {
                items[i].UpdateJe();
                progress((i + 1) * 100 / items.Count);
            }
        }

        /// <summary>
        /// The row a calculation pass is working on; null between passes.
        /// </summary>
        [NonSerialized]
        public FyItem CurrItem;

        /// <summary>
        /// The sum of the given rows' amounts; a row without an amount counts as 0.
        /// </summary>
        public double Calc(IEnumerable<FyItem> items)
        {
            // An empty sequence gives 0.
            return items.Sum(p => p.Value ?? 0);
        }

        /// <summary>
        /// The first row whose name or code (BL) is the given one; null when none is.
        /// </summary>
        public FyItem Find(string name)
        {
            return this.FirstOrDefault(p => p.Name == name || p.BL == name);
        }

        /// <summary>
        /// The summary (估算) row of the given name or code: a row marked IsGs, among this list's rows and, with
        /// allowDown, the rows under them; null when none is.
        /// </summary>
        public FyItem GetGsItem(string name, bool allowDown)
        {
            // Rows are checked in list order and the first match wins. With allowDown the
            // candidates are what GetChildItemsFromThis returns for each row; otherwise each row
            // alone is checked.
            foreach (var item in this)
            {
                var rows = allowDown ? item.GetChildItemsFromThis() : new FyItem[] { item };
                var found = rows.FirstOrDefault(p => p.IsGs && (p.Name == name || p.BL == name));
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
