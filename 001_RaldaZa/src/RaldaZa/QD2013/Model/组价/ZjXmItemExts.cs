namespace RaldaZa.QD2013.Model.组价
{
    /// <summary>
    /// Makes the records of a pricing item.
    /// </summary>
    public static class ZjXmItemExts
    {
        /// <summary>
        /// A consumption line (Xhl) of a ration of a pricing item whose quantity is pe and pricing mode mf: its
        /// identity, quantity and price (total their product), whether it stagnates, its specialty (LB) and the
        /// ration's code (GjDeBh).
        /// </summary>
        public static Xhl CreateXhl(double pe, string mf, double sl, bool isCz, bool isStagnated, string specName, double dj, long ident, string _debh = null)
        {
            return new Xhl
            {
                Ident = ident,
                SL = sl,
                DJ = dj,
                HJ = sl * dj,
                IsStagnated = isStagnated,
                LB = specName,
                GjDeBh = _debh,
            };
        }
    }
}
