/*
 * Two quota-correction steps that change a quota's consumption rows and return the step that
 * reverses them. The change step rewrites only the fields set on it and records the old values in
 * a new step with IsUnOpr flipped. The supplement step adds a row and returns a step that removes
 * that same row object.
 */
using System.Linq;

namespace RaldaZa.QD2013.Model.定额勘误.Oprs
{
    /// <summary>
    /// 勘误一行：定额中编号为 Clbh 的行改为新消耗量（XskNewValue）、新名称（NewMc）、新编号、新单位、新单价；执行时返回还原它的步骤。
    /// </summary>
    public class DekwCommonHlOpr : DekwOpr
    {
        public string Clbh { get; set; }

        /// <summary>
        /// 检查时行的消耗量
        /// </summary>
        public double XskOldValue { get; set; }

        public double? XskNewValue { get; set; }

        public string NewMc { get; set; }

        public string NewBh { get; set; }

        public string NewDw { get; set; }

        public double? NewDj { get; set; }

        public override DekwOpr Execute(XmItem de)
        {
            // Only the first row whose BH equals Clbh is changed. A null quota or a missing row
            // gives null, and nothing is changed.
            HLItem hl = de == null ? null : de.HLItems.Cast<HLItem>().FirstOrDefault(h => h.BH == Clbh);
            if (hl == null) return null;
            var undo = new DekwCommonHlOpr { Kind = Kind, BhFw = BhFw, Clbh = Clbh, IsUnOpr = !IsUnOpr };
            if (XskNewValue.HasValue)
            {
                // The undo step stores the value written now as its old value, and the current SL
                // as the value to restore.
                undo.XskOldValue = XskNewValue.Value;
                undo.XskNewValue = hl.SL;
                hl.SL = XskNewValue.Value;
            }
            if (NewMc != null)
            {
                undo.NewMc = hl.MC;
                hl.MC = NewMc;
            }
            if (NewDw != null)
            {
                undo.NewDw = hl.DW;
                hl.DW = NewDw;
            }
            if (NewDj.HasValue)
            {
                undo.NewDj = hl.DJ;
                hl.DJ = NewDj.Value;
            }
            if (NewBh != null)
            {
                // BH changes last, and the undo step looks rows up by the new number, so undoing
                // finds the row again after renumbering.
                undo.Clbh = NewBh;
                undo.NewBh = hl.BH;
                hl.BH = NewBh;
            }
            return undo;
        }
    }

    /// <summary>
    /// 补充一行：定额缺的行（编号 Clbh、名称 Mc、消耗量 Sl）加入定额；执行时返回去掉它的步骤。
    /// </summary>
    public class DekwSupplementHlOpr : DekwOpr
    {
        public string Clbh { get; set; }

        public string Mc { get; set; }

        public double Sl { get; set; }

        HLItem added;

        public override DekwOpr Execute(XmItem de)
        {
            if (de == null) return null;
            if (IsUnOpr)
            {
                // Removes the exact row object added earlier, not a row found by number; a step
                // without that reference removes nothing.
                if (added != null) de.HLItems.Remove(added);
                return null;
            }
            var hl = new HLItem { BH = Clbh, MC = Mc, SL = Sl };
            de.HLItems.Add(hl);
            return new DekwSupplementHlOpr { Kind = DekwOprKind.Delete, BhFw = BhFw, Clbh = Clbh, Mc = Mc, Sl = Sl, IsUnOpr = true, added = hl };
        }
    }
}
