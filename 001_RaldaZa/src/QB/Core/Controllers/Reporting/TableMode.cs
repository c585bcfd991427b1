namespace QB.Core.Controllers.Reporting
{
    /// <summary>
    /// How a report's table is laid out: 汇总 (one line per bidder) or 明细 (a line per result).
    /// </summary>
    public enum TableMode
    {
        Summary,
        Minutia,
        Normal,
    }
}
