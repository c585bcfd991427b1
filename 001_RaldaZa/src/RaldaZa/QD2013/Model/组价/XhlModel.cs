/*
 * Extends XmItemModel with the same pricing fields as Xhl, so BH, MC, DW and SL come from the base
 * class. There SL is a string, while Xhl keeps it as a double. BcpItems nests further XhlModel
 * rows, and the auto-properties at the end add values not tied to the other fields.
 */
using System.Collections.Generic;
namespace RaldaZa.QD2013.Model.组价
{
    public class XhlModel: XmItemModel
    {
        public long Ident { get => ident; set => ident = value; }
        public string GG { get => gg; set => gg = value; }
        public double DJ { get => dj; set => dj = value; }
        public double HJ { get => hj; set => hj = value; }
        public string LB { get => lb; set => lb = value; }
        public string GYFS { get => gyfs; set => gyfs = value; }
        /// <summary>
        /// The list holds XhlModel rather than Xhl, so an Xhl's BcpItems list cannot be assigned
        /// here directly.
        /// </summary>
        public List<XhlModel> BcpItems { get => bcpItems; set => bcpItems = value; }
        public string HsLogExp { get => hsLogExp; set => hsLogExp = value; }
        public bool IsStagnated { get => isStagnated; set => isStagnated = value; }
        public string Yzgj { get => yzgj; set => yzgj = value; }
        public string GjDeBh { get => gjDeBh; set => gjDeBh = value; }
        long ident;
        string gg;
        double dj;
        double hj;
        string lb;
        string gyfs;
        List<XhlModel> bcpItems;
        string hsLogExp;
        bool isStagnated;
        string yzgj;
        string gjDeBh;
        /// <summary>
        /// The base constructor runs first, leaving _id, BH, MC, DW, SL, GZNR and Tag null along
        /// with this class's own defaults.
        /// </summary>
        public XhlModel()
        {

        }

        // Plain values the callers read and write; each keeps the value last set.
        public double DiscountReduced { get; set; }
        public double cqffjf { get; set; }
        public double hqgdj { get; set; }
        public bool isZhuCaiLiao { get; set; }
        public int sfclj { get; set; }
        public double sfdf { get; set; }
        public int sfxzgg { get; set; }
        public int type { get; set; }
    }
}
