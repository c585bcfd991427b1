/*
 * Decimal percentage helpers for a long: PercentageOf and PercentOf here both divide the receiver
 * by the argument and multiply by 100.
 */
namespace RaldaZa.Framework.Extension
{
    public static class LongExtensions
    {
        public static decimal PercentageOf(this long number, int percent)
        {
            // 50L.PercentageOf(200) gives 25; a zero percent throws DivideByZeroException.
            return ((decimal)number / percent) * 100;
        }

        public static decimal PercentageOf(this long number, float percent)
        {
            // NaN, infinity or a float beyond decimal's range throws OverflowException in this
            // cast.
            return ((decimal)number / (decimal)percent) * 100;
        }

        public static decimal PercentageOf(this long number, double percent)
        {
            return ((decimal)number / (decimal)percent) * 100;
        }

        public static decimal PercentageOf(this long number, decimal percent)
        {
            // A decimal percent is used as is, with no conversion.
            return ((decimal)number / percent) * 100;
        }

        public static decimal PercentageOf(this long number, long percent)
        {
            // Both longs convert to decimal exactly, so large counts keep all their digits.
            return ((decimal)number / (decimal)percent) * 100;
        }

        /// <summary>
        /// Returns position / total * 100, so position 1 with total 4 gives 25. A zero total
        /// throws DivideByZeroException.
        /// </summary>
        public static decimal PercentOf(this long position, int total)
        {
            return ((decimal)position / (decimal)total) * 100;
        }

        public static decimal PercentOf(this long position, float total)
        {
            return ((decimal)position / (decimal)total) * 100;
        }

        public static decimal PercentOf(this long position, double total)
        {
            // The double cast to decimal throws OverflowException for NaN or infinity, before any
            // division.
            return ((decimal)position / (decimal)total) * 100;
        }

        public static decimal PercentOf(this long position, decimal total)
        {
            return ((decimal)position / (decimal)total) * 100;
        }

        public static decimal PercentOf(this long position, long total)
        {
            return ((decimal)position / (decimal)total) * 100;
        }
    }
}
