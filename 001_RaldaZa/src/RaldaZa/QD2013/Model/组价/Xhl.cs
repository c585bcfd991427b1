/*
 * One row of priced data held as plain properties over private fields. BcpItems holds further Xhl
 * rows, so a single Xhl can head a tree of rows of the same shape.
 */
using System.Collections.Generic;
namespace RaldaZa.QD2013.Model.组价
{
    public class Xhl
    {
        public long Ident { get => ident; set => ident = value; }
        public string BH { get => bh; set => bh = value; }
        public string MC { get => mc; set => mc = value; }
        public string DW { get => dw; set => dw = value; }
        public double SL { get => sl; set => sl = value; }
        public string GG { get => gg; set => gg = value; }
        public double DJ { get => dj; set => dj = value; }
        /// <summary>
        /// HJ is stored on its own: nothing here derives it from SL and DJ, so callers keep the
        /// three consistent.
        /// </summary>
        public double HJ { get => hj; set => hj = value; }
        public string LB { get => lb; set => lb = value; }
        public string GYFS { get => gyfs; set => gyfs = value; }
        public string HsLogExp { get => hsLogExp; set => hsLogExp = value; }
        public bool IsStagnated { get => isStagnated; set => isStagnated = value; }
        public string Yzgj { get => yzgj; set => yzgj = value; }
        public string GjDeBh { get => gjDeBh; set => gjDeBh = value; }
        long ident;
        string bh;
        string mc;
        string dw;
        double sl;
        string gg;
        double dj;
        double hj;
        string lb;
        string gyfs;
        string hsLogExp;
        bool isStagnated;
        string yzgj;
        string gjDeBh;
        /// <summary>
        /// Leaves every field at its default: Ident 0, strings null, doubles 0, IsStagnated false
        /// and BcpItems null.
        /// </summary>
        public Xhl()
        {
        }
        /// <summary>
        /// Null until assigned. Each child may carry its own BcpItems, so code walking the tree
        /// checks for null at every level.
        /// </summary>
        public List<Xhl> BcpItems { get => bcpItems; set => bcpItems = value; }
        List<Xhl> bcpItems;
    }
}
