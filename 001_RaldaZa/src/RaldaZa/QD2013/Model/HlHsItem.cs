using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// One line of an adjustment (HlHsOpr.HsItems) with the values it applies.
    /// </summary>
    public class HlHsItem
    {
        public HLItem HLItem { get; set; }
        public HlHsLb HsLb { get; set; }
        /// <summary>
        /// 基价 (base quantity) and 系数 of an inserted or whole-list adjustment.
        /// </summary>
        public double Bj { get; set; }
        public double Xs { get; set; }
        /// <summary>
        /// Factors and operators of a unit-price adjustment.
        /// </summary>
        public double Value1 { get; set; }
        public double Value2 { get; set; }
        public string Opr1 { get; set; }
        public string Opr2 { get; set; }
        public char Opr { get; set; }
        public int Priority { get; set; }

        /// <summary>
        /// Applies this adjustment to line (a line of the same code in the list adjusted).
        /// </summary>
        public bool AddHs(HLItem line, long hsId)
        {
            var list = line.GetOwner() as HLList;
            switch (HsLb)
            {
                case HlHsLb.Sr:
                case HlHsLb.JrSr:
                case HlHsLb.DrCr:
                case HlHsLb.ZrCr:
                    return line.BeCrHs(list, hsId, Bj, Xs);
                case HlHsLb.Dj:
                    return line.BeDjHs(list, hsId, Value1, Value2, Opr1, Opr2, Opr, Priority);
                default:
                    return line.AddHs(new DeHsLogItem { HsId = hsId, HsLb = HsLb, Value = Bj, Value1 = Xs });
            }
        }

        /// <summary>
        /// A whole-list (Gc) adjustment: every line of list takes base Bj by factor Xs.
        /// </summary>
        public bool BaseHs(HLList list, long hsId)
        {
            foreach (var line in list.ToList())
            {
                line.BeJ1X1Hs(list, hsId, Bj, Xs);
            }
            return true;
        }
    }

    /// <summary>
    /// The adjustment logs of one HL line, in the order they were made.
    /// </summary>
    [Serializable]
    public class DeHsLogList : List<BaseDeHsLog>
    {
        /// <summary>
        /// The log of adjustment hsId; null when the line has none.
        /// </summary>
        public BaseDeHsLog GetByHsId(long hsId)
        {
            return this.FirstOrDefault(x => x.HsId == hsId);
        }
    }

    /// <summary>
    /// A log of an adjustment on an HL line: kind, adjustment id, and the values it applied
    /// (Value, Value1). Applied again on a work item, it goes to the line of its code there;
    /// undone, the work item's lines drop the adjustment.
    /// </summary>
    [Serializable]
    public class DeHsLogItem : BaseDeHsLog
    {
        public override void Excute(XmItem xmItem)
        {
            var line = xmItem.HLItems.GetByBh(Bh);
            if (line != null && line._DeHsLogs.GetByHsId(HsId) == null)
            {
                line.AddHs(Clone());
            }
        }

        public override void UnExcute(XmItem xmItem)
        {
            xmItem.HLItems.CalcelHs(HsId);
        }
    }

    /// <summary>
    /// Log of a unit-price adjustment: the price by Opr1 with Value1, then by Opr2 with Value2.
    /// </summary>
    [Serializable]
    public class DeHsLogDj : DeHsLogItem
    {
        public double Value2 { get; set; }
        public string Opr1 { get; set; }
        public string Opr2 { get; set; }
        public char Opr { get; set; }
        public int Priority { get; set; }
    }

    /// <summary>
    /// Log of an inserted (转入/定额乘入) line: base Value by factor Value1.
    /// </summary>
    [Serializable]
    public class DeHsLogZrCr : DeHsLogItem
    {
        /// <summary>
        /// After adjustment hsId was undone: puts this log's values on its line again.
        /// </summary>
        public bool Rebuild(HLList list, long hsId)
        {
            var line = list.GetByBh(Bh);
            return line != null && line.BeCrHs(list, HsId, Value, Value1);
        }
    }
}
