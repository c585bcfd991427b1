/*
 * Base operation with a kind and an undo flag; here Excute returns the operation itself, HsCopy
 * does nothing and CopyXmWithoutHsAfterLog hands back the given item unchanged.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public class HsOpr
    {
        HsOprKind kind;

        public HsOprKind Kind
        {
            get { return kind; }
            set { kind = value; }
        }

        bool isUnOpr;

        public bool IsUnOpr
        {
            get { return isUnOpr; }
            set { isUnOpr = value; }
        }

        public virtual HsOpr Excute(XmItem xmItem, long hsId)
        {
            return this;
        }

        public virtual void HsCopy(XmItem xmItem, DePubHsLog dePubHsLog, XmItem curXmItem, List<HLItem> bhChangedHlList, Action<XmItem, string> action)
        {
        }

        public virtual XmItem CopyXmWithoutHsAfterLog(XmItem xmItem, DePubHsLog dePubHsLog)
        {
            return xmItem;
        }

        public override string ToString()
        {
            // The text is the kind, with a leading minus when IsUnOpr is true.
            return string.Format("{0}{1}", IsUnOpr ? "-" : "", Kind);
        }

        public virtual bool IsSameOpr(HsOpr opr)
        {
            // A null operation never matches; HsName and Prefix are not compared.
            return opr != null && opr.Kind == Kind && opr.IsUnOpr == IsUnOpr;
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string HsName { get; set; }
        public string Prefix { get; set; }
    }
}
