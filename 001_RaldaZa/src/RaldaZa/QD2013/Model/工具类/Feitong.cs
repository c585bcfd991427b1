/*
 * Splits each main material's quantity among the summary rows it was matched to, in proportion to
 * each row's SL_HZ, for every unit project in the option's document.
 */
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.QDCommon.ActionBox;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 主、辅材分摊：每个单位工程的主要材料匹配项，把材料的数量按所匹配的耗量行各自的汇总数量（SL_HZ）
    /// 分摊给这些行（记在行的 tempTag：分摊用量 fenTanYl，分摊合计 fenTanHj = 分摊用量×单价）
    /// </summary>
    public class Feitong
    {
        private readonly ActionOption _option;

        public Feitong(ActionOption option)
        {
            _option = option;
        }

        /// <summary>
        /// 分摊；文档中没有单位工程时返回 false
        /// </summary>
        public bool FenTan()
        {
            var dwgcs = new List<Dwgc>();
            // Unit projects are collected first, so an empty document is detected before any split
            // is made.
            _option.Document.ForEachElements<Dwgc>(dwgcs.Add, false, true);
            if (dwgcs.Count == 0)
                return false;
            foreach (var dwgc in dwgcs)
            {
                var matchItems = dwgc.ZyclsbMatchHelper?.ZyClMatchItems;
                if (matchItems == null)
                    continue;
                foreach (var matchItem in matchItems.Where(x => x.DwZyClSbItem != null && x.ClHzItems != null))
                {
                    var total = matchItem.ClHzItems.Sum(x => x.SL_HZ);
                    foreach (var clHzItem in matchItem.ClHzItems)
                    {
                        // For example, a material with SL 10 and rows with SL_HZ 2 and 3 (total 5)
                        // gives shares of 4 and 6. When the rows total 0, every share is 0 instead
                        // of dividing by zero.
                        var yl = total == 0 ? 0 : matchItem.DwZyClSbItem.SL * clHzItem.SL_HZ / total;
                        clHzItem.tempTag.fenTanYl = yl;
                        clHzItem.tempTag.fenTanHj = yl * clHzItem.DJ;
                    }
                }
            }
            return true;
        }
    }
}
