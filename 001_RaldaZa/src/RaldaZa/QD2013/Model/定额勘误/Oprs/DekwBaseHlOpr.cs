/*
 * Defines edit operations on HLItem rows inside an XmItem tree: adding, deleting, modifying one
 * property of, and replacing a row, plus list and factory helpers that build operations by
 * expanding text through RazorHelper. On success, the add, delete, modify and replace operations
 * apply their change and return a new operation built from the affected row. Add returns a delete
 * for the new Ident. Delete returns an add carrying the removed row's Data, Clbh, ParentIdent and
 * Idx. Modify and replace return operations carrying mementos taken before the change. Rows are
 * found by Ident, with delete and modify falling back to a case-insensitive Clbh match through
 * DekwHlScopeHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.定额勘误.Oprs
{
    /// <summary>
    /// Base for the row operations; its own Execute makes no change and returns the same instance.
    /// Hlid holds a row Ident for lookup, and a value of zero or below makes FindByIdent skip the
    /// search and return null.
    /// </summary>
    public class DekwBaseHlOpr:DekwOpr
    {
        public long Hlid { get; set; }

        public override DekwOpr Execute(XmItem de)
        {
            return this;
        }
    }

    /// <summary>
    /// Adds the row content and position used by add, delete and replace; add copies ParentIdent
    /// and Idx onto the row it creates.
    /// </summary>
    public class DekwHlItemOpr : DekwBaseHlOpr
    {
        public string HlData { get; set; }

        public long ParentIdent { get; set; }

        public int Idx { get; set; }
    }

    /// <summary>
    ///增加换算
    /// </summary>
    public class DekwAddHlOpr : DekwHlItemOpr
    {
        public string Clbh { get; set; }
        public double Tzl { get; set; }
        public string Lb { get; set; }
        public bool ApplyMc { get; set; }

        public string Mc
        {
            get;
            set;
        }

        public bool ApplyGg
        {

            get;
            set;
        }
        public string Gg
        {
            get;
            set;
        }

        public bool ApplyJj
        {

            get;
            set;
        }

        public double Jj
        {
            get;
            set;
        }

        public bool ApplyDw
        {
            get;
            set;
        }
        public string Dw
        {
            get;
            set;
        }

        public bool ApplyLb { get; set; }

        public bool ApplyHl { get; set; }

        public DekwAddHlOpr()
        {
        }

        public override DekwOpr Execute(XmItem de)
        {
            if (de == null)
                return null;

            // The new row is added to the XmItem found from de, and its Ident is counted from that
            // XmItem; if none is found, nothing is added and null is returned.
            XmItem xm = de.FindByType<XmItem>();

            if (xm == null) return null;

            HLItem newHl = HLFactory.CreateHl();
            // When HlData is present it defines the row, and apart from Clbh the separate field
            // properties are ignored.
            if (!string.IsNullOrEmpty(this.HlData))
            {
                newHl.Data = this.HlData;
                if (!string.IsNullOrEmpty(this.Clbh))
                    newHl.Clbh = this.Clbh;
            }
            else
            {
                newHl.Clbh = this.Clbh;
                newHl.调整量=this.Tzl;
                if (!string.IsNullOrEmpty(this.Lb))
                    newHl.LB = this.Lb;

                if (ApplyMc )
                    newHl.MC = this.Mc;
                if (ApplyGg )
                    newHl.GG = this.Gg;
                if (ApplyJj )
                    newHl.单价= this.Jj;
                if (ApplyDw )
                    newHl.DW =this.Dw;
                if (ApplyLb )
                    newHl.LB = this.Lb;

                // The Data text uses Mc, Dw, Gg, Jj and Lb whatever the Apply flags say; Jj is
                // written with two decimals, e.g. 12.5 gives "12.50", and pl is always "1".
                newHl.Data = XmlHelper.CreateItem("item",
                              new string[] { "mc", "dw", "gg", "jj", "pl", "lb" },
                              new string[] { Mc, Dw, Gg, Jj.ToString("f2"), "1", Lb });
            }

            newHl.ParentIdent=this.ParentIdent;
            newHl.Idx =this.Idx;

            // The new Ident is one above the largest HLItem Ident that GetMaxId reports, e.g. a
            // maximum of 7 gives 8.
            long maxId = xm.GetMaxId<HLItem>();
            newHl.Ident = (maxId + 1);
            // This runs in both branches, so a non-empty Mc also sets the name on a row built from
            // HlData.
            if (!string.IsNullOrEmpty(Mc))
                newHl.MC = Mc;

            xm.Add(newHl);

            // The undo step finds its row by Hlid, falling back to the first case-insensitive
            // Clbh match in the tree.
            return new DekwDeleteHlOpr() { Clbh = this.Clbh,  Hlid = newHl.Ident };
        }

        public override string ToString()
        {
            return string.Format("增加换算行{0}", this.Clbh);
        }
    }

    /// <summary>
    /// 删除换算行
    /// </summary>
    public class DekwDeleteHlOpr : DekwHlItemOpr
    {
        public DekwDeleteHlOpr()
        {
        }

        public string Clbh { get; set; }

        /// <summary>
        /// Removes the matched row and returns an add that rebuilds it from HlData at the same
        /// ParentIdent and Idx. When that add runs, the rebuilt row gets a fresh Ident from
        /// GetMaxId rather than the removed Ident.
        /// </summary>
        public override DekwOpr Execute(XmItem de)
        {
            if (de == null)
                return null;

            XmItem xm = de.FindByType<XmItem>();
            if (xm == null) return null;

            HLItem hl = FindHl(de);

            if (hl == null) return null;

            xm.Remove(hl);
            return new DekwAddHlOpr() { Hlid = hl.Ident, HlData = hl.Data,  Clbh= hl.Clbh,ParentIdent = hl.ParentIdent,Idx =hl.Idx };
        }


        private HLItem FindHl(XmItem de)
        {
            HLItem hl = null;

            // Searches from the XmItem found from de. Clbh is tried only when no row has Ident
            // equal to Hlid, including when Hlid is zero or below.
            hl = DekwHlScopeHelper.FindByIdent(de.FindByType<XmItem>(), this.Hlid) ?? DekwHlScopeHelper.FindByClbh(de.FindByType<XmItem>(), Clbh);
            return hl;
        }

        public override string ToString()
        {
            return string.Format("删除换算行{0}", this.Clbh);
        }
    }

    /// <summary>
    /// Lookups over every XmItem that ForEachItem visits from the given root and over the HLItems
    /// each of them holds.
    /// </summary>
    public static class DekwHlScopeHelper
    {
        public static HLItem FindByIdent(XmItem de, long hlid)
        {
            HLItem found = null;
            // The found checks do not stop ForEachItem; they only skip further comparisons, so the
            // first match in visit order is kept.
            if (hlid > 0 && de != null)
            {
                de.ForEachItem<XmItem>(delegate (XmItem xm)
                {
                    if (found != null)
                        return;
                    xm.ForEachByType<HLItem>(delegate (HLItem x)
                    {
                        if (found != null)
                            return;
                        if (x.Ident == hlid)
                            found = x;
                    });
                });
            }
            return found;
        }

        public static HLItem FindByClbh(XmItem de, string clbh)
        {
            HLItem found = null;
            // A null, empty or whitespace clbh gives null; otherwise the first row whose Clbh
            // equals it ignoring case is returned, e.g. "a01" matches "A01".
            if (!string.IsNullOrWhiteSpace(clbh) && de != null)
            {
                de.ForEachItem<XmItem>(delegate (XmItem xm)
                {
                    if (found != null)
                        return;
                    xm.ForEachByType<HLItem>(delegate (HLItem x)
                    {
                        if (found != null)
                            return;
                        if (string.Compare(clbh, x.Clbh, StringComparison.OrdinalIgnoreCase) == 0)
                            found = x;
                    });
                });
            }
            return found;
        }

        /// <summary>
        /// Calls action for every HLItem in every visited XmItem, with no filtering; a null root or
        /// action does nothing.
        /// </summary>
        public static void ForEachTopHl(XmItem de, Action<HLItem> action)
        {
            if (de == null || action == null)
                return;
            de.ForEachItem<XmItem>(delegate (XmItem xm)
            {
                xm.ForEachByType<HLItem>(delegate (HLItem h)
                {
                    action(h);
                });
            });
        }

        /// <summary>
        /// Returns true for any row; the argument is not read.
        /// </summary>
        public static bool IsInScope(HLItem hl)
        {
            return true;
        }
    }

    /// <summary>
    /// 修改换算行
    /// </summary>
    public class DekwModifyHlOpr : DekwBaseHlOpr
    {
        public DekwModifyHlOpr()
        {
        }

        public string PropName { get; set; }
        public string NewValue { get; set; }
        public string OldValue { get; set; }
        public string Clbh { get; set; }

        public bool HasDedjConfig { get; set; }

        public override DekwOpr Execute(XmItem de)
        {

            // PropName is matched case-insensitively against a fixed list; any other name gives
            // null without touching the tree.
            if (string.Compare(this.PropName, "dm", true) != 0
                && string.Compare(this.PropName, "jj", true) != 0
                && string.Compare(this.PropName, "gg", true) != 0
                && string.Compare(this.PropName, "mc", true) != 0
                && string.Compare(this.PropName, "de", true) != 0
                && string.Compare(this.PropName, "deq", true) != 0
                && string.Compare(this.PropName, "dedj", true) != 0
                 && string.Compare(this.PropName, "jxf", true) != 0
                 && string.Compare(this.PropName, "dmmc", true) != 0
                )
            {
                return null;
            }

            // de, dedj, deq and jxf go to ExecuteDeProp and dmmc to ExecuteDeMcProp; the other
            // listed names, dm, jj, gg and mc, are reported through Err.Handle and give null.
            if (string.Compare(this.PropName, "de", true) == 0 ||
                string.Compare(this.PropName, "dedj", true) == 0 ||
                 string.Compare(this.PropName, "deq", true) == 0 ||
                    string.Compare(this.PropName, "jxf", true) == 0
                )
                return ExecuteDeProp(de);
            else if (string.Compare(this.PropName, "dmmc", true) == 0)
                return ExecuteDeMcProp(de);
            else
            {
                Err.Handle(this.PropName + "工料机修改未处理!");
                return null;
            }
        }

        private DekwOpr ExecuteDeProp(XmItem de)
        {
            HLItem hl = FindHl(de);

            if (hl == null) return null;

            // The memento is taken before any change, so the returned operation carries the row's
            // prior state.
            IMemento m = hl.CreateMemento();

            if (string.Compare("de", this.PropName, true) == 0)
            {
                hl.Clear();
                hl.Data = this.NewValue;
            }
            else if (string.Compare("dedj", this.PropName, true) == 0)
            {
                hl.Clear();
                // NewValue must parse as a number under the current culture or double.Parse
                // throws; the same value goes to the row price and to 定额单价 on Dejz.
                hl.单价 = double.Parse(this.NewValue);

                var qe=hl.Dejz;
                qe.Clear();
                qe.定额单价=double.Parse(this.NewValue);
            }
            else if (string.Compare("deq", this.PropName, true) == 0)
            {
                hl.Clear();
                // deq moves the row under the parent whose Ident is NewValue, which long.Parse
                // must accept.
                hl.ParentIdent = long.Parse(this.NewValue);
            }
            else if (string.Compare("jxf", this.PropName, true) == 0)
            {
                var qe=hl.Dejz;
                qe.Clear();
                // The jxfdj and jxfsl items are checked on Dejz before JXFDJ is set; unlike the
                // other cases, the row itself is not cleared.
                qe.CheckQdItem("jxfdj");
                qe.CheckQdItem("jxfsl");
                qe.JXFDJ =double.Parse(this.NewValue);
            }

            // The returned operation keeps the same PropName, OldValue, NewValue and IsIgnore,
            // plus the memento taken above.
            return new DekwModifyHlOpr() { Hlid = hl.Ident,PropName = this.PropName, OldValue = this.OldValue,NewValue = this.NewValue,IsIgnore=this.IsIgnore,
            m=m};
        }

        private DekwOpr ExecuteDeMcProp(XmItem de)
        {
            HLItem hl = FindHl(de);

            if (hl == null) return null;

            IMemento m = hl.CreateMemento();

            // The name and Data are emptied and the row's dm item is set to NewValue; the returned
            // replace operation carries the resulting Data and the memento taken before the
            // change.
            hl.MC = "";
            hl.Data = null;
            hl.CheckQdItem("dm", this.NewValue);

            return new DekwReplaceHlOpr() { Hlid = hl.Ident, NewHlData = hl.Data,m= m};
        }

        /// <summary>
        /// Searches from de itself, not from an XmItem found from it as delete does.
        /// </summary>
        private HLItem FindHl(XmItem de)
        {
            return DekwHlScopeHelper.FindByIdent(de, this.Hlid) ?? DekwHlScopeHelper.FindByClbh(de, this.Clbh);
        }

        /// <summary>
        /// Maps an external field name to a PropName that Execute accepts. An unknown name is
        /// reported through Err.Handle and gives null.
        /// </summary>
        public static string MapModifyFieldToPropName(string modifyField)
        {
            // Every match below ignores case, e.g. "unit_price" gives "jj" and "CODE" gives "dm".
            // Note that "dedj" maps to "dedj", not "de".
            if (modifyField == null) return null;
            if (string.Compare(modifyField, "dedj", true) == 0)
                return "dedj";//定额单价
            else if (string.Compare(modifyField, "CUST_QDQDX", true) == 0||
                string.Compare(modifyField, "de", true) == 0 ||
            string.Compare(modifyField, "JIANGDING_DESCRIPTOR", true) == 0)
                return "de";//定额
            else if (string.Compare(modifyField, "CUST_DMMCQDX", true) == 0||
                string.Compare(modifyField, "dmmc", true) == 0
                )
                return "dmmc";//代码名称
            else if (string.Compare(modifyField, "CUST_JXFQDX", true) == 0
             || string.Compare(modifyField, "jxf", true) == 0
                )
                return "jxf";//机械费
            else if (string.Compare(modifyField, "CUST_DEQDX", true) == 0
            )
                return "deq";//定额
            else if (
                string.Compare(modifyField, "MC", true) == 0 || string.Compare(modifyField, "NAME", true) == 0)
                return "mc";

            else if (
               string.Compare(modifyField, "UNIT_PRICE", true) == 0
                || string.Compare(modifyField, "JJ", true) == 0
                || string.Compare(modifyField, "DJ", true) == 0
                || string.Compare(modifyField, "单价", true) == 0
                 || string.Compare(modifyField, "jj", true) == 0
                 || string.Compare(modifyField, "dj", true) == 0)
                return "jj";
            else if (
               string.Compare(modifyField, "GG", true) == 0
                || string.Compare(modifyField, "规格", true) == 0
                || string.Compare(modifyField, "gg", true) == 0
                )
                return "gg";

            else if (

                string.Compare(modifyField, "CLBH", true) == 0 ||
                string.Compare(modifyField, "clbh", true) == 0
                || string.Compare(modifyField, "编号", true) == 0
                || string.Compare(modifyField, "编码", true) == 0
                || string.Compare(modifyField, "CODE", true) == 0
                )
                return "dm";

            else
            {
                Err.Handle(modifyField + "未处理！");
                return null;
            }

        }


        public override string ToString()
        {
            return string.Format("修改换行属性{0}/{1}/{2}", this.Clbh, this.PropName, this.NewValue);
        }
    }

    /// <summary>
    /// 替换换算行
    /// </summary>
    public class DekwReplaceHlOpr : DekwHlItemOpr
    {
        public DekwReplaceHlOpr()
        {
        }
        public string NewHlData { get; set; }

        public override DekwOpr Execute(XmItem de)
        {
            // Lookup uses only Ident, with no Clbh fallback, and a Hlid of zero or below gives
            // null at once.
            if (de == null || this.Hlid <= 0)
                return null;

            HLItem hl = null;
            de.ForEachItem(delegate (XmItem xm)
            {
                if (hl == null)
                    xm.ForEachByType<HLItem>(delegate (HLItem h)
                {
                    if (hl == null && h.Ident == this.Hlid)
                        hl = h;

                });
            });

            if (hl == null) return null;

            // Mementos of the row and of each QdItem are taken before Clear: the row first, then
            // the items in QdItems order. They are joined into one MementoGroup on the returned
            // operation.
            var mmmm= hl.CreateMemento();
            IEnumerable<IMemento> rr= hl.QdItems.Select(v =>
            {
                return v.CreateMemento()  ;
            }).ToArray();

            hl.Clear();
            hl.Data = this.NewHlData;

            // The returned operation keeps the Ident and IsIgnore, and its NewHlData is taken from
            // HlData.
            return new DekwReplaceHlOpr() { Hlid = hl.Ident, NewHlData = this.HlData ,IsIgnore=IsIgnore,
            m=new MementoGroup((new[]{mmmm} as IEnumerable<IMemento>).Concat(rr.ToArray().AsEnumerable()).ToArray())};
        }

        public override string ToString()
        {
            return string.Format("替换换算行{0}", this.Hlid );
        }
    }

    /// <summary>
    /// ToString puts one operation description per line, in list order.
    /// </summary>
    public class DekwOprList : List<DekwOpr>
    {
        public override string ToString()
        {
            return string.Join(Environment.NewLine, this.Select(p => p.ToString()).ToArray());
        }


        public void Expand(String exps)
        {
            if (exps == null)
                return;

            // The text is expanded with this list as model. A null or empty result leaves the list
            // untouched; otherwise the result replaces the contents and null entries are then
            // dropped.
            var oprs = RaldaZa.Common.Utils.RazorHelper.Expand<DekwOprList>(this, exps);
            if (oprs == null || oprs.Count == 0)
                return;

            this.RemoveAll(p => true);
            this.AddRange(oprs);
            this.RemoveAll(p => p == null);
        }
    }

    public static class DekwOprFactory
    {
        public static DekwOpr GetDekwOpr(String exp)
        {
            // The text is expanded with a fresh object as model, and the result is returned only
            // when it is a DekwOpr; a null or other result gives null.
            var d = RaldaZa.Common.Utils.RazorHelper.Expand<Object>(new Object(), exp);
            if (d == null)
                return null;

            if (d is DekwOpr)
                return (d as DekwOpr);

            return null;
        }
    }
}
