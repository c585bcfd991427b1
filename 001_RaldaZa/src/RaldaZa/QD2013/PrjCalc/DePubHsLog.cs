namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// What the publication log of an owner's rations (定额发布核算) records for the calculation: whether labour is
    /// worked out split (拆分人工费计算).
    /// </summary>
    public class DePubHsLog
    {
        public bool IsSplitRgfjs { get; set; }
    }

    /// <summary>
    /// The ration-publication logs by owner code. This model publishes no rations, so no owner has a log.
    /// </summary>
    public static class depubLogser
    {
        public static DePubHsLog GetDePubHsLog(string owner)
        {
            return null;
        }
    }
}
