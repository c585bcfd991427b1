// Stand-in for the maker's utility library (namespace HlProject.EpUtils): only XxjUtils, the variable-name
// test and the rounding the calculation's info items use (PrjCalc/CalcInfoStack.cs).
using System;

namespace HlProject.EpUtils
{
    public static class XxjUtils
    {
        /// <summary>
        /// Whether name can stand as a variable of a formula: not empty, not starting with a digit, and only
        /// letters (Chinese ones too), digits and underscores.
        /// </summary>
        public static bool IsVarName(string name)
        {
            if (string.IsNullOrEmpty(name) || char.IsDigit(name[0]))
                return false;
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The place of value's last decimal as a power of ten (0.01 for 12.34; 1 for a whole number), looked
        /// at to ten places.
        /// </summary>
        public static double GetValueScale(double value)
        {
            double scale = 1;
            for (int i = 0; i < 10; i++)
            {
                if (Math.Abs(value - Math.Round(value, i, MidpointRounding.AwayFromZero)) < 1E-10)
                    return scale;
                scale /= 10;
            }
            return scale;
        }

        /// <summary>
        /// value rounded half away from zero to ws places.
        /// </summary>
        public static double FormatWs(double value, int ws)
        {
            return Math.Round(value, Math.Max(0, Math.Min(15, ws)), MidpointRounding.AwayFromZero);
        }
    }
}
