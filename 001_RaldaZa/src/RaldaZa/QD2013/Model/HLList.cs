/*
 * Holds the HLItem lines of one owner and runs the conversion operations on them. Lines are looked
 * up by BH, by YBH or by page and index, totalled by HsLb, and filtered or removed by predicate.
 * The BaseHs overloads apply conversions tagged with an hsId, either to lines found in this list
 * or, for HlHsLb.Gc items, through the item itself. CalcelHs takes a conversion out again by
 * removing the lines that carry its log. When asked, it also replays later conversions inside an
 * HLListMemento, so a failed step rolls everything back. The owner set through the constructor or
 * SetParent decides what the owner-based properties report.
 */
using RaldaZa.Framework.Core;
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class HLList : ElementList<HLItem>
    {
        public HLList()
        {
        }
        /// <summary>
        /// The owner set here is what ParentIsJgcl, ParentGcltType, ParentIsGclList and Parent
        /// read.
        /// </summary>
        public HLList(QObject owner)
        {
            this.SetOwner(owner);
        }

        public override EnumerableType GetEnumerableType()
        {
            return EnumerableType.List;
        }

        /// <summary>
        /// Removes every line that matches, one by one through Remove, and returns how many went.
        /// </summary>
        public int RemoveAll(Predicate<HLItem> match)
        {
            // Matches are copied to a list first, because removing while enumerating the list
            // itself would change the sequence being read.
            var removed = this.Where(x => match(x)).ToList();
            removed.ForEach(x => this.Remove(x));
            return removed.Count;
        }

        public HLItem GetByBh(string bh)
        {
            // When several lines share a BH, the first in list order wins.
            return this.FirstOrDefault(x => x.BH == bh);
        }

        public List<HLItem> GetHlItems(params HlHsLb[] hsLbs)
        {
            // With no kinds given, the result is an empty list.
            return this.Where(x => hsLbs.Contains(x.HsLb)).ToList();
        }
        public double TotalJe(HlHsLb hsLb)
        {
            // Zero when no line has that kind. TotalSl sums SL the same way.
            return this.Where(x => x.HsLb == hsLb).Sum(p => p.CalulateValue.JE);
        }
        public double TotalSl(HlHsLb hsLb)
        {
            return this.Where(x => x.HsLb == hsLb).Sum(p => p.CalulateValue.SL);
        }
        /// <summary>
        /// With recurve false, the lines carrying hsId are removed and the first of them with a
        /// DrCr or ZrCr log has that log rebuilt; this path returns true in every case. With
        /// recurve true, conversions recorded after hsId on the affected lines are queued and
        /// replayed once the lines are removed, and the memento's result is returned.
        /// </summary>
        public bool CalcelHs(long hsId, bool recurve = false)
        {
            if (recurve)
            {
                var query = this.Where(p => p._DeHsLogs.Any(x => x.HsId == hsId));
                Stack<HLItem> stack = new Stack<HLItem>();
                foreach (var p in query)
                {
                    int i = 0;
                    foreach (var x in p._DeHsLogs)
                    {
                        if (x.HsId == hsId)
                        {
                            int index = p._DeHsLogs.IndexOf(x);
                            // Replay starts at the log after the one for hsId; logs before it are
                            // left alone.
                            i = index + 1;
                            break;
                        }
                    }
                    // For each later log the line itself is pushed. When that log is of kind Gc,
                    // the line named by the log's Bh is pushed just before it, so one line can be
                    // pushed several times. The stack hands them back in reverse order of pushing.
                    while (i < p._DeHsLogs.Count)
                    {
                        var hsItem = p._DeHsLogs[i];
                        if (hsItem.HsLb == HlHsLb.Gc)
                            stack.Push(this.GetByBh(hsItem.Bh));
                        stack.Push(p);
                        i++;
                    }
                }
                // Removal and replay run as a trial: Rollback undoes every change when one replay
                // step fails, and CommitTry keeps them.
                using (var memento = this.CreateMemento())
                {
                    this.RemoveAll(x => x._DeHsLogs.Any(p => p.HsId == hsId));

                    // With nothing later to replay, only the removal is committed.
                    if (stack.Count == 0)
                    {
                        return memento.CommitTry();
                    }
                    while (stack.Count > 0)
                    {
                        var hlItem = stack.Pop();
                        bool success = false;
                        BaseDeHsLog log = null;
                        // Each case finds the line again by BH, takes the log it holds for hsId
                        // and re-applies it. JrSr goes through BeCrHs, Dj through BeDjHs with the
                        // DeHsLogDj fields, and Gc through BeJ1X1Hs. DrCr and ZrCr rebuild the
                        // DeHsLogZrCr stored under their kind. Any kind not listed counts as a
                        // failure.
                        switch (hlItem.HsLb)
                        {
                            case HlHsLb.JrSr:
                                var jrsr = this.GetByBh(hlItem.BH);
                                if (jrsr != null)
                                {
                                    log = jrsr._DeHsLogs.GetByHsId(hsId);
                                    if (log != null)
                                    {
                                        success = hlItem.BeCrHs(this, hsId, log.Value, log.Value1);
                                    }
                                }
                                break;
                            case HlHsLb.Dj:
                                var dj = this.GetByBh(hlItem.BH);
                                if (dj != null)
                                {
                                    var dlg = dj._DeHsLogs.GetByHsId(hsId) as DeHsLogDj;
                                    if (dlg != null)
                                    {
                                        success = hlItem.BeDjHs(this, hsId, dlg.Value1, dlg.Value2, dlg.Opr1, dlg.Opr2, dlg.Opr, dlg.Priority);
                                    }
                                }
                                break;
                            case HlHsLb.Gc:
                                var gc = this.GetByBh(hlItem.BH);
                                if (gc != null)
                                {
                                    var glog = gc._DeHsLogs.GetByHsId(hsId);
                                    if (glog != null)
                                    {
                                        success = hlItem.BeJ1X1Hs(this, glog.HsId, glog.Value, glog.Value1);
                                    }
                                }
                                break;
                            case HlHsLb.DrCr:
                            case HlHsLb.ZrCr:
                                var crlog = hlItem[hlItem.HsLb] as DeHsLogZrCr;
                                if (crlog != null)
                                {
                                    success = crlog.Rebuild(this, hsId);
                                }
                                break;
                            case HlHsLb.Sc:
                                log = hlItem[hlItem.HsLb];
                                if (log != null)
                                {
                                    // For Sc the non-recursive path runs, which removes the lines
                                    // of hsId again and rebuilds one DrCr or ZrCr log.
                                    this.CalcelHs(hsId);
                                    success = true;
                                }
                                break;
                            default:
                                success = false;
                                break;
                        }
                        if (!success)
                            return memento.Rollback();
                    }

                    return memento.CommitTry();
                }
            }
            else
            {
                // The affected lines are copied before removal, since after RemoveAll they are no
                // longer in the list to query.
                var query = this.Where(p => p._DeHsLogs.Any(x => x.HsId == hsId)).ToList();
                this.RemoveAll(x => x._DeHsLogs.Any(p => p.HsId == hsId));
                foreach (var p in query)
                {
                    // DrCr is checked before ZrCr, and the method returns after the first rebuild,
                    // so at most one line is rebuilt.
                    var log = p[HlHsLb.DrCr];
                    if (log != null)
                    {
                        var crlog = log as DeHsLogZrCr;
                        crlog.Rebuild(this, hsId);
                        return true;
                    }
                    log = p[HlHsLb.ZrCr];
                    if (log != null)
                    {
                        var crlog = log as DeHsLogZrCr;
                        crlog.Rebuild(this, hsId);
                        return true;
                    }
                }
                return true;
            }
        }
        public bool BaseHs(HlHsOpr hsOpr, long hsId)
        {
            // Wraps the single operation so that both overloads share one path.
            return this.BaseHs(new HlHsOpr[] { hsOpr }, hsId);
        }
        public bool BaseHs(IEnumerable<HlHsOpr> hsGroups, long hsId)
        {
            // Returns true whatever each step does. The expression overloads below report instead
            // whether any line matched.
            foreach (var g in hsGroups)
            {
                foreach (var hs in g.HsItems)
                {
                    // Gc items apply themselves against this list. Other items are applied to the
                    // line of this list that has their HLItem's BH, and are skipped when no such
                    // line exists.
                    if (hs.HsLb == HlHsLb.Gc)
                    {
                        hs.BaseHs(this, hsId);
                    }
                    else
                    {
                        var hL = this.GetByBh(hs.HLItem.BH);
                        if (hL != null)
                        {
                            hs.AddHs(hL, hsId);
                        }
                    }
                }
            }
            return true;
        }
        public bool BaseHs(HlHsLb hsLb, string exp, long hsId)
        {
            // Every line of kind hsLb that RealMatch accepts for exp becomes one HlHsOpr under the
            // same hsId. The result says whether there was at least one.
            var ret = this.Where(x => x.HsLb == hsLb && x.GcKeyValues.RealMatch(exp, true)).ToList();
            this.BaseHs(ret.Select(x => new HlHsOpr(x, hsLb)), hsId);
            return ret.Count() > 0;
        }
        public bool BaseHs(HlHsLb hsLb, string exClInfo, string exp, long hsId)
        {
            // Same as the overload above, limited to lines whose ExClInfo equals exClInfo.
            var ret = this.Where(x => x.HsLb == hsLb && x.ExClInfo == exClInfo && x.GcKeyValues.RealMatch(exp, true)).ToList();
            this.BaseHs(ret.Select(x => new HlHsOpr(x, hsLb)), hsId);
            return ret.Count() > 0;
        }
        public bool BaseHs(HlHsLb hsLb, string exp, BaseDeHsLog commonHsLog)
        {
            var ret = this.Where(x => x.HsLb == hsLb && x.GcKeyValues.RealMatch(exp, true)).ToList();
            ret.ForEach(p =>
            {
                // Each line is given commonHsLog.Clone() rather than the shared log object itself.
                p.AddHs(commonHsLog.Clone());
            });
            return ret.Count() > 0;
        }
        public bool CrHs(IEnumerable<HLItem> items, long hsId, double bj, double xs)
        {
            // Builds one HlHsOpr of kind Sr over items, with bj and xs.
            return this.BaseHs(new HlHsOpr[] { new HlHsOpr(items, HlHsLb.Sr, bj, xs) }, hsId);
        }
        public bool DjHs(IEnumerable<HLItem> items, long hsId, string xs1, string xs2, string xsOpr1 = "*", string xsOpr2 = "*", char opr = '+', int priority = 0)
        {
            // By default both factors are applied with "*", joined by '+', at priority 0.
            return this.BaseHs(new HlHsOpr(items, HlHsLb.Dj, xs1, xs2, xsOpr1, xsOpr2, opr, priority), hsId);
        }

        /// <summary>
        /// Starts a trial change of the lines; see HLListMemento.
        /// </summary>
        public HLListMemento CreateMemento()
        {
            return new HLListMemento(this);
        }

        // Plain values the callers read and write; each keeps the value last set.
        public bool ParentIsQd { get; set; }

        XmValueStoreInfo _total;

        /// <summary>
        /// The saved totals of these lines (kept with the item's conversion records).
        /// </summary>
        public XmValueStoreInfo Total
        {
            // A read never returns null: when no value is held, even after it was set to null, a
            // new one is created over this list.
            get { return _total ?? (_total = new XmValueStoreInfo(this)); }
            set { _total = value; }
        }

        /// <summary>
        /// The quota lines (DEBH set) that carry a conversion (HsLogExp), in list order.
        /// </summary>
        public List<HLItem> GetDesWithHs()
        {
            return this.Where(x => !string.IsNullOrEmpty(x.DEBH) && !string.IsNullOrEmpty(x.HsLogExp)).ToList();
        }

        /// <summary>
        /// Removes the first line of the special kind hljslb (SpecialHljslb) and returns it; null
        /// when there is none.
        /// </summary>
        public HLItem RemoveType(string hljslb)
        {
            // Only the first matching line is removed; others of the same kind stay.
            var item = this.FirstOrDefault(x => x.SpecialHljslb == hljslb);
            if (item != null)
            {
                this.Remove(item);
            }
            return item;
        }

        /// <summary>
        /// The line these lines belong to (the 商品 or top line), as set by SetParentItem or
        /// given directly.
        /// </summary>
        public Element PageElement { get; set; }

        /// <summary>
        /// The element above the line these lines belong to.
        /// </summary>
        public Element ParentItem { get; private set; }

        public void SetParentItem(Element parentItem)
        {
            ParentItem = parentItem;
        }

        /// <summary>
        /// Makes parent the owner of these lines.
        /// </summary>
        public void SetParent(Element parent)
        {
            SetOwner(parent);
        }

        /// <summary>
        /// The lines newly put in (IsNewImport), in list order.
        /// </summary>
        public List<HLItem> GetAdd()
        {
            return this.Where(x => x.IsNewImport).ToList();
        }

        /// <summary>
        /// Runs action on every line that matches.
        /// </summary>
        public void DoWhere(Func<HLItem, bool> match, Action<HLItem> action)
        {
            // The matches are copied first, so action may add or remove lines without breaking the
            // loop.
            foreach (var item in this.Where(match).ToList())
            {
                action(item);
            }
        }

        /// <summary>
        /// The line with code ybh; null when there is none.
        /// </summary>
        public HLItem TryGet(string ybh)
        {
            return this.FirstOrDefault(x => x.YBH == ybh);
        }

        /// <summary>
        /// The line with code ybh at page and index; null when there is none.
        /// </summary>
        public HLItem GetByParentKey(string ybh, int pageNumber, int indexNumber)
        {
            // YBH, page and index must all be equal.
            return this.FirstOrDefault(x => x.YBH == ybh && x.PageNumber == pageNumber && x.IndexNumber == indexNumber);
        }

        /// <summary>
        /// The first line that matches where; fallback when none does.
        /// </summary>
        public HLItem GetMatchingChild(HLItem fallback, Func<HLItem, bool> where)
        {
            return this.FirstOrDefault(where) ?? fallback;
        }
            /// <summary>
        /// 清空含量；keepSpecial 为真时留下特殊材料（SpecialHljslb 非空）的含量
        /// </summary>
        public void Clear(bool keepSpecial)
        {
            // With keepSpecial false the predicate is true for every line and the list is emptied.
            // With true, only lines whose SpecialHljslb is null or empty go. Example: lines with
            // SpecialHljslb "", "X" and null, with keepSpecial true, leave only the "X" line.
            RemoveAll(x => !keepSpecial || string.IsNullOrEmpty(x.SpecialHljslb));
        }

        /// <summary>
        /// Checks that the item is one of this list's items; throws InvalidOperationException (its
        /// message for the user) when it is not.
        /// </summary>
        public void ValidateIfInBaseList(HLItem item)
        {
            // A null item is treated like one that is not in the list.
            if (item == null || !this.Contains(item))
                throw new InvalidOperationException("所选的消耗量不在当前的消耗量列表中。");
        }

        /// <summary>
        /// 这些消耗量属于甲供材料（所在的行取自甲供材料）
        /// </summary>
        public bool ParentIsJgcl
        {
            get
            {
                var owner = this.GetOwner() as HLItem;
                // False when the list has no owner or the owner is not an HLItem.
                return owner != null && owner.IsFromJgcl;
            }
        }

        /// <summary>
        /// 这些消耗量所属行的种类：定额的为定额，清单项目的为工程量清单项目，一条消耗量下的为消耗量子目；没有所属时为 None
        /// </summary>
        public GclType ParentGcltType
        {
            get
            {
                var owner = this.GetOwner();
                // An XmItem owner is checked first; an HLItem owner counts only otherwise.
                var xm = owner as XmItem;
                if (xm != null)
                    return xm.IsDe() ? GclType.定额 : GclType.工程量清单项目;
                return owner is HLItem ? GclType.消耗量子目 : GclType.None;
            }
        }

        /// <summary>
        /// 把 item 放在 before 之前（before 不在表中时放在最后），返回 item
        /// </summary>
        public HLItem AddBefore(HLItem before, HLItem item)
        {
            // Example: with before at index 2, item goes to index 2 and before moves to 3. A null
            // before, or one not in the list, puts item at the end.
            int index = before == null ? -1 : this.IndexOf(before);
            this.Insert(index < 0 ? this.Count : index, item);
            return item;
        }

        /// <summary>
        /// 同 <see cref="AddBefore"/>
        /// </summary>
        public HLItem InsertBefore(HLItem before, HLItem item)
        {
            return AddBefore(before, item);
        }

        /// <summary>
        /// 这些消耗量属于审定的清单：这一版的消耗量不分审定，没有这样的
        /// </summary>
        public bool ParentIsSged
        {
            get { return false; }
        }

        /// <summary>
        /// 这些消耗量属于工程量表（一条消耗量下的组成）
        /// </summary>
        public bool ParentIsGclList
        {
            get { return this.GetOwner() is HLItem; }
        }

        /// <summary>
        /// 这些消耗量所属的项目；没有时为空
        /// </summary>
        public XmItem Parent
        {
            get { return this.GetOwner() as XmItem; }
        }

        /// <summary>
        /// The lines, in order.
        /// </summary>
        public List<HLItem> Hls
        {
            // ToList builds a new List on every read, so adding or removing through it leaves this
            // list unchanged, while the HLItem objects in it are the same.
            get { return this.ToList(); }
        }
    }
}
