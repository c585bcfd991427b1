using System;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// The material actions of the conversion forms' menus.
    /// </summary>
    public static class MenueHelper
    {
        /// <summary>
        /// 批量修改材料类别: each line of the bill's rations with the material's number (the line's own among them)
        /// takes the line's coefficient code; the lines and the bill item go through the actions given, and a line
        /// that loses coefficients is recorded in the journal.
        /// </summary>
        public static void BacthModifyMaterialKind(XmItem xm, CommonJournal journal, HLItem hlItem, Action<HLItem> funcHlAction, Action<XmItem> funcXmAction)
        {
            if (xm == null)
                return;
            var lines = xm.XmItems.Where(de => de != null).SelectMany(de => de.HLItems).Concat(xm.HLItems).Where(hl => hl.BH == hlItem.BH).Distinct().ToList();
            foreach (HLItem hl in lines)
            {
                if (hl.MaterialKinds != null && hl.GCL != 0)
                    journal.Append(JournalType.OperatingResult, hl.BH + " " + hl.MC, "系数失效");
                hl.XDGCLBH = hlItem.XDGCLBH;
                funcHlAction(hl);
            }
            funcXmAction(xm);
        }

        /// <summary>
        /// 修改材料名称: the line and the lines of the same number in its bill take the name.
        /// </summary>
        public static void MarterialModifyNameAction(HLItem hl, string name)
        {
            XmItem xm = hl.GetXmItem();
            var lines = xm == null ? new[] { hl }.ToList() : xm.XmItems.Where(de => de != null).SelectMany(de => de.HLItems).Concat(xm.HLItems).Where(line => line.BH == hl.BH).Concat(new[] { hl }).Distinct().ToList();
            foreach (HLItem line in lines)
                line.MC = name;
        }
    }
}
