/*
 * Removes one named card from a ration and returns a DekwDeleteKhOpr. The returned operation
 * records the ration's identifiers, the removed name and its expressions, and the card list before
 * and after. The prior calculation values come from the log that DekwKhOprHelper.FindKhLog finds
 * through KhName and HsLogIdent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.定额勘误.Oprs;
using static RaldaZa.QD2013.Model.XmItem;

namespace RaldaZa.QD2013.QDBusiness.定额勘误.Oprs
{
    public class DekwDeleteKhOpr : DekwOpr
    {
        /// <summary>
        /// 条件式内容
        /// </summary>
        public string Exp
        {
            get => exp;
            set => exp = value;
        }

        private string exp;

        /// <summary>
        /// 勘名称
        /// </summary>
        public string KhName
        {
            get => khName;
            set => khName = value;
        }

        private string khName;

        /// <summary>
        /// 计算式日志标识，用于在逆向操作时记录之前的取值
        /// </summary>
        public long HsLogIdent
        {
            get => hsLogIdent;
            set => hsLogIdent = value;
        }

        private long hsLogIdent;

        public DekwDeleteKhOpr()
        {
            xbm = EnumDekwOpr.DeleteKH;
        }


        public override DekwOpr Execute(XmItem de)
        {
            var retOpr = new DekwDeleteKhOpr()
            {
                Debz = de.DeBz,
                BhFw = de.DeCode,
                SpecId = de.SpecId,
                OrigSpecId = de.OrigSpecId,
                ParentSpecId = de.ParentSpecId,
            };
            //计算式缓存保留原内容，还原时由 DePubHsLog 提供
            DePubHsLog log = DekwKhOprHelper.FindKhLog(de, KhName, HsLogIdent);

            //计算式和条件式内容
            retOpr.FormerExp = "[" + KhName + "]";
            retOpr.FormerKhName = KhName;
            retOpr.FormerKhSx = 1;

            // Only rations whose DeBz starts with YLQDDE record the log's SlValue2 and SlValue as
            // old and new expression; when no log is found, both stay null.
            if (de.DeBz.StartsWith("YLQDDE"))
            {
                retOpr.FormerOldExp = log?.FaItem.SlValue2;
                retOpr.FormerNewExp = log?.FaItem.SlValue;
            }

            string oldFk = de.DeFkList.Synthesize(new string[] { "卡名称", "表达式", "卡顺序" });
            string newFk = oldFk;
            // First choice: a card named KhName, bare or in brackets, whose FyBz equals the
            // ration's DeBz.
            var fkitem = de.DeFkList.FirstOrDefault(p => (p.FyFk == KhName || p.FyFk == "[" + KhName + "]") && p.FyBz == de.DeBz);
            if (fkitem != null)
            {
                de.DeFkList.Remove(fkitem);
            }
            else
            {
                // Fallback: pairs cards with the rations in DeTotleDeList that share DeBz,
                // matching FyID to DeFkID. It removes the first card named exactly KhName whose
                // paired ration has the same code, a DeBz starting with YLQD, and the same order
                // as the first card of that name. If neither search finds a card, nothing is
                // removed and the before and after snapshots are equal.
                var fkitem1 = de.DeFkList.Cast<FkItem>().Join(de.DeTotleDeList.Where(x => x.DeBz == de.DeBz).Cast<XmItem>(),
                    p => p.FyID, p => p.DeFkID, (y, z) => new { y, z }).FirstOrDefault(p => p.y.FyFk == KhName
                    && p.z.DeCode == de.DeCode && p.z.DeBz.StartsWith("YLQD")
                    && p.y.FyFkb == de.DeFkList.FirstOrDefault(q => q.FyFk == KhName)?.FyFkb);
                if (fkitem1 != null)
                {
                    de.DeFkList.Remove(fkitem1.y);
                }
            }
            newFk = de.DeFkList.Synthesize(new string[] { "卡名称", "表达式", "卡顺序" });

            retOpr.OldFk = oldFk;
            retOpr.NewFk = newFk;
            // Set to the bracketed name whether or not a card was removed.
            de.DeHasKhMess = "[" + KhName + "]";

            return retOpr;
        }

        

    }
}
