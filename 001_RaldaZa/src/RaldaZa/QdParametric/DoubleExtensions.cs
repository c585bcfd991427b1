/*
 * Extension helpers for double and decimal arithmetic. Equality and zero tests are made after
 * rounding to 10 decimal places, so tiny binary errors are ignored. Percentage helpers return
 * decimal results, and DecimalPlace counts how many decimals a value needs.
 */
using System;

namespace RaldaZa.QdParametric
{
    public static class DoubleExtensions
    {
        /// <summary>
        /// Removes the minimal error from a double
        /// </summary>
        /// <param name="dDecimal">Number to be formated</param>
        /// <returns>Formatted double</returns>
        public static double ToFloatFormat(this double dDecimal)
        {
            // Math.Round uses banker's rounding here, so a value exactly halfway between two
            // results goes to the even digit.
            return Math.Round(dDecimal, 10);
        }

        /// <summary>
        /// Math.Round only takes 0 to 15 decimals and throws ArgumentOutOfRangeException for any
        /// other count.
        /// </summary>
        public static double ToFloatFormat(this double dDecimal, int decimals)
        {
            return Math.Round(dDecimal, decimals);
        }

        /// <summary>
        /// Compares two doubles using the <see cref="DoubleExtensions.ToFloatFormat(double)"/> method
        /// </summary>
        /// <param name="a">first number</param>
        /// <param name="b">second number</param>
        public static bool IsEq(this double a, double b)
        {
            // For example 0.1 + 0.2 gives 0.30000000000000004, which rounds to 0.3, so IsEq(0.3)
            // is true.
            return a.ToFloatFormat() == b.ToFloatFormat();
        }

        public static bool IsEqZero(this double dDecimal)
        {
            // The float literal 0.0f widens to double 0.0, so this is an ordinary comparison with
            // zero.
            return dDecimal.ToFloatFormat() == (0.0f);
        }

        public static bool IsEqZero(this decimal dDecimal)
        {
            return Math.Round(dDecimal, 10) == 0m;
        }

        public static bool IsNotEqZero(this double dDecimal)
        {
            return dDecimal.ToFloatFormat() != (0.0f);
        }

        public static bool IsNotEqZero(this decimal dDecimal)
        {
            return Math.Round(dDecimal, 10) != 0m;
        }

        public static decimal PercentageOf(this double number, int percent)
        {
            // Example: 200.0.PercentageOf(15) gives 200 * 15 * 0.01 = 30. The product is computed
            // in double, so the cast to decimal throws OverflowException for NaN, infinity or
            // values beyond decimal range.
            return (decimal)((number * percent) * 0.01);
        }

        public static decimal PercentageOf(this double number, float percent)
        {
            return (decimal)((number * percent) * 0.01);
        }

        public static decimal PercentageOf(this double number, double percent)
        {
            return (decimal)((number * percent) * 0.01);
        }

        public static decimal PercentageOf(this double number, long percent)
        {
            return (decimal)((number * percent) * 0.01);
        }

        public static decimal PercentOf(this double position, int total)
        {
            // Example: 30.0.PercentOf(200) gives 30 / 200 * 100 = 15. A zero total throws
            // DivideByZeroException, because the division is done in decimal.
            return ((decimal)position / (decimal)total) * 100;
        }

        public static decimal PercentOf(this double position, float total)
        {
            return ((decimal)position / (decimal)total) * 100;
        }

        public static decimal PercentOf(this double position, double total)
        {
            return ((decimal)position / (decimal)total) * 100;
        }

        public static decimal PercentOf(this double position, long total)
        {
            return ((decimal)position / (decimal)total) * 100;
        }

        public static double Abs(this double value)
        {
            return Math.Abs(value);
        }

        public static int DecimalPlace(this double value)
        {
            // Finds the smallest decimal count i that leaves the value unchanged by rounding. The
            // count stops at 15, the highest Math.Round accepts.
            int i = 0;
            value = value.Abs();
            // Trace for 3.25: i = 0 gives 3 and i = 1 gives 3.2 under banker's rounding, both
            // different; i = 2 gives 3.25, so the result is 2. NaN never compares equal to itself,
            // so it yields 15.
            while (i < 15 && Math.Round(value, i) != value)
            {
                i++;
            }
            return i;
        }
    }
}
