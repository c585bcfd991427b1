namespace RaldaZa.Framework.Extension
{
    public static partial class CnMath
    {
        /// <summary>
        /// The same value without trailing zeros in its scale, e.g. 2.5000m gives 2.5m.
        /// </summary>
        private static decimal GetFormatDec(decimal d)
        {
            return d / 1.000000000000000000000000000000000m;
        }
    }
}
