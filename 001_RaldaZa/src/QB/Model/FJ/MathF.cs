namespace QB.Model.FJ
{
    using System;

    /// <summary>Money rounding for the exchange-file records (amount = unit price × quantity).</summary>
    public static class MathF
    {
        public static decimal Round(decimal value, int decimals)
        {
            return Math.Round(value, decimals);
        }
    }
}
