/*
 * Wraps one consumption line to change its code or category: DoCompisition looks the new code up
 * in the price service and, when the material is found, assigns it to the line. A static helper
 * gathers the lines of the rations of the workspace's current unit.
 */
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.DataCenter.DataCache;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 在消耗量中改一条工料机的编号或类别
    /// </summary>
    public class HLItemHelper
    {
        private readonly HLItem hl;

        private readonly string newBh;

        private readonly IJjDataCache priceService;

        /// <summary>
        /// 把 hl 换为编号 newBh 的工料机, 材料(及其价格)取自 priceService
        /// </summary>
        public HLItemHelper(HLItem hl, string newBh, IJjDataCache priceService)
        {
            this.hl = hl;
            this.newBh = newBh;
            this.priceService = priceService;
        }

        /// <summary>
        /// Without a new code, DoCompisition always returns false; this constructor serves
        /// ChangedLb.
        /// </summary>
        public HLItemHelper(HLItem hl, IJjDataCache priceService)
            : this(hl, null, priceService)
        {
        }

        /// <summary>
        /// 按新编号组成: 找到材料时分配给工料机并返回真
        /// </summary>
        public bool DoCompisition()
        {
            // A blank code or a missing service leaves the line untouched and reports false, as
            // does a code the service does not know.
            if (string.IsNullOrWhiteSpace(this.newBh) || this.priceService == null)
                return false;
            IMaterialData material = this.priceService.GetMaterialData(this.newBh);
            if (material == null)
                return false;
            this.hl.AssignMaterial(material, false);
            return true;
        }

        /// <summary>
        /// 改类别
        /// </summary>
        public void ChangedLb(string newlb)
        {
            this.hl.LB = newlb;
        }

        /// <summary>
        /// The lines of the rations of the workspace's active unit (单位工程).
        /// </summary>
        public static List<HLItem> GetHlItemsInDwActive(IDocumentWorkspace workspace)
        {
            var dwgc = new RaldaZa.QD2013.Model.工具类.JgclMatchHelper(workspace).CurDwgc;
            // No current unit gives an empty list, not null; each ration line contributes its
            // Item2.
            return dwgc == null ? new List<HLItem>() : RaldaZa.QD2013.Model.工具类.JgclMatchHelper.GetRationLines(dwgc).Select(x => x.Item2).ToList();
        }
    }
}
