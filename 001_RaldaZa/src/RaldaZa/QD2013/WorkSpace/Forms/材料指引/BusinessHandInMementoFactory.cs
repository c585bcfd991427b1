using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.WorkSpace.Forms.材料指引
{
    /// <summary>
    /// Makes 材料指引's history steps.
    /// </summary>
    public static class BusinessHandInMementoFactory
    {
        /// <summary>
        /// Sets the material's row to the main material (its ClbMemo takes the main material's name); the step
        /// puts the former text back.
        /// </summary>
        public static IHistoryMemento GetMementoBySetZyClItemRelation(JgclMatchItem matchItem, HLItem curZc, JgclMatchItemLB lb)
        {
            string former = lb.ClbMemo;
            lb.ClbMemo = curZc.MC;
            return new WorkspaceHistoryMemento(null, () => lb.ClbMemo = former);
        }

        /// <summary>
        /// In each ration of the entry the main-material lines (LB 主) the condition passes take the code,
        /// name, unit and price of curZc; a ration without one gets a copy of curZc. The step puts the former
        /// values back and takes the copies off.
        /// </summary>
        public static IHistoryMemento SetMainMaterial(JgclMatchItem matchItem, HLItem curZc, System.Func<HLItem, bool> condition)
        {
            var former = new List<System.Tuple<HLItem, string, string, string, double>>();
            var added = new List<System.Tuple<XmItem, HLItem>>();
            foreach (XmItem ration in matchItem.Rations)
            {
                var mains = ration.HLItems.Where(l => l.MainSource && condition(l)).ToList();
                foreach (HLItem line in mains)
                {
                    former.Add(System.Tuple.Create(line, line.BH, line.MC, line.DW, line.DJ));
                    line.BH = curZc.BH;
                    line.MC = curZc.MC;
                    line.DW = curZc.DW;
                    line.DJ = curZc.DJ;
                }
                if (mains.Count == 0)
                {
                    var copy = new HLItem { BH = curZc.BH, MC = curZc.MC, DW = curZc.DW, LB = curZc.LB, DJ = curZc.DJ };
                    ration.HLItems.Add(copy);
                    added.Add(System.Tuple.Create(ration, copy));
                }
            }
            return new WorkspaceHistoryMemento(null, () =>
            {
                foreach (var f in former)
                {
                    f.Item1.BH = f.Item2;
                    f.Item1.MC = f.Item3;
                    f.Item1.DW = f.Item4;
                    f.Item1.DJ = f.Item5;
                }
                foreach (var a in added)
                {
                    a.Item1.HLItems.Remove(a.Item2);
                }
            });
        }
    }
}
