namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 装材汇总的装材行的帮助
    /// </summary>
    public static class ZcHelper
    {
        /// <summary>
        /// A new line with the line's code, name, spec, unit, category, kind, price, quantity and supply.
        /// </summary>
        public static HLItem CopyLine(HLItem line)
        {
            return new HLItem
            {
                BH = line.BH, MC = line.MC, GG = line.GG, DW = line.DW, LB = line.LB, Lx = line.Lx,
                DJ = line.DJ, SL = line.SL, ClTsbz = line.ClTsbz
            };
        }
    }
}
