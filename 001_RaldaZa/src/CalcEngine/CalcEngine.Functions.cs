/*
 * Fills the engine's function table with logical, math and text functions, each a lambda over its
 * list of unevaluated parameter expressions. A cast of a parameter to bool, double or string
 * evaluates it through Expression's implicit conversions, so each function decides which
 * parameters run and when. The numeric helpers fold or round evaluated doubles. The text helpers
 * clamp counts and positions, so out-of-range arguments give shorter or empty strings instead of
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace CalcEngine
{
    /// <summary>
    /// The built-in functions: logical, math and text.
    /// </summary>
    public partial class CalcEngine
    {
        /// <summary>
        /// The two numbers are the least and most parameters, with -1 meaning no upper limit, as
        /// checked in ParseAtom. IF evaluates only the branch it picks, and with two parameters a
        /// false condition gives false.
        /// </summary>
        void RegisterBuiltinFunctions()
        {
            // logical
            RegisterFunction("IF", 2, 3, p => (bool)p[0] ? p[1].Evaluate() : (p.Count > 2 ? p[2].Evaluate() : false));
            // AND and OR stop at the first parameter that decides the result, as List.TrueForAll
            // and Exists do, so later parameters are not evaluated.
            RegisterFunction("AND", 1, -1, p => p.TrueForAll(x => (bool)x));
            RegisterFunction("OR", 1, -1, p => p.Exists(x => (bool)x));
            RegisterFunction("NOT", 1, 1, p => !(bool)p[0]);

            // math
            RegisterFunction("ABS", 1, 1, p => Math.Abs((double)p[0]));
            RegisterFunction("INT", 1, 1, p => Math.Floor((double)p[0]));
            RegisterFunction("SQRT", 1, 1, p => Math.Sqrt((double)p[0]));
            RegisterFunction("POWER", 2, 2, p => Math.Pow((double)p[0], (double)p[1]));
            RegisterFunction("PI", 0, 0, p => Math.PI);
            // Without digits ROUND rounds to a whole number with midpoints away from zero:
            // ROUND(2.5) is 3 and ROUND(-2.5) is -3.
            RegisterFunction("ROUND", 1, 2, p => Round(p, MidpointRounding.AwayFromZero));
            RegisterFunction("ROUNDUP", 2, 2, p => RoundAway(p[0], p[1], Math.Ceiling));
            RegisterFunction("ROUNDDOWN", 2, 2, p => RoundAway(p[0], p[1], Math.Floor));
            RegisterFunction("SUM", 1, -1, p => Aggregate(p, 0, (a, v) => a + v));
            RegisterFunction("MAX", 1, -1, p => Aggregate(p, double.MinValue, Math.Max));
            RegisterFunction("MIN", 1, -1, p => Aggregate(p, double.MaxValue, Math.Min));
            // The sum is divided by the parameter count, so AVERAGE(2, 4, 9) is 15 / 3 = 5.
            RegisterFunction("AVERAGE", 1, -1, p => Aggregate(p, 0, (a, v) => a + v) / p.Count);

            // text
            RegisterFunction("LEN", 1, 1, p => (double)((string)p[0]).Length);
            RegisterFunction("LEFT", 1, 2, p => Left((string)p[0], p.Count > 1 ? (int)(double)p[1] : 1));
            RegisterFunction("RIGHT", 1, 2, p => Right((string)p[0], p.Count > 1 ? (int)(double)p[1] : 1));
            RegisterFunction("MID", 3, 3, p => Mid((string)p[0], (int)(double)p[1], (int)(double)p[2]));
            RegisterFunction("UPPER", 1, 1, p => ((string)p[0]).ToUpper(CultureInfo.CurrentCulture));
            RegisterFunction("LOWER", 1, 1, p => ((string)p[0]).ToLower(CultureInfo.CurrentCulture));
            RegisterFunction("TRIM", 1, 1, p => ((string)p[0]).Trim());
            RegisterFunction("CONCATENATE", 1, -1, p => string.Concat(p.ConvertAll(x => (string)x).ToArray()));
        }

        /// <summary>
        /// Folds the parameters left to right from the seed, evaluating each exactly once through
        /// the implicit double conversion.
        /// </summary>
        static double Aggregate(List<Expression> p, double seed, Func<double, double, double> fn)
        {
            var result = seed;
            foreach (var x in p)
            {
                result = fn(result, x);
            }
            return result;
        }

        /// <summary>
        /// Rounds to the given digits; negative digits round to tens, hundreds, ...
        /// </summary>
        static object Round(List<Expression> p, MidpointRounding mode)
        {
            var value = (double)p[0];
            var digits = p.Count > 1 ? (int)(double)p[1] : 0;
            if (digits >= 0)
            {
                // through decimal, so that 2.675 rounds to 2.68 as written, not as stored in binary
                if (Math.Abs(value) < 7.9e27)
                {
                    // Digits are capped at 15, the most the double overload of Math.Round accepts,
                    // so both paths use the same cap.
                    return (double)Math.Round((decimal)value, Math.Min(digits, 15), mode);
                }
                return Math.Round(value, Math.Min(digits, 15), mode);
            }
            // For negative digits the value is scaled down, rounded whole and scaled back:
            // ROUND(1250, -2) gives 12.5, which rounds away to 13, times 100 is 1300.
            var factor = Math.Pow(10, -digits);
            return Math.Round(value / factor, mode) * factor;
        }

        /// <summary>
        /// Rounds the magnitude with ceiling or floor, keeping the sign, as spreadsheets do.
        /// </summary>
        static object RoundAway(Expression valueExpr, Expression digitsExpr, Func<double, double> fn)
        {
            var value = (double)valueExpr;
            // Negative digits give a fractional factor, so ROUNDDOWN(1234, -2) floors 12.34 to 12
            // and divides by 0.01 to give 1200.
            var factor = Math.Pow(10, (int)(double)digitsExpr);
            var scaled = Math.Abs(value) * factor;
            // taken as written (through decimal, as ROUND does): 4.35 * 100 is 434.99999999999994 in binary
            if (scaled < 7.9e27)
            {
                scaled = (double)(decimal)scaled;
            }
            // ROUNDUP(-4.35, 1) scales the magnitude to 43.5, takes the ceiling 44, restores the
            // sign and divides, giving -4.4; ROUNDDOWN therefore moves toward zero.
            return Math.Sign(value) * fn(scaled) / factor;
        }

        static string Left(string s, int n)
        {
            // n is clamped to 0..length, so LEFT("abc", 5) is "abc" and a negative count gives "".
            return s.Substring(0, Math.Max(0, Math.Min(n, s.Length)));
        }
        static string Right(string s, int n)
        {
            n = Math.Max(0, Math.Min(n, s.Length));
            return s.Substring(s.Length - n);
        }
        static string Mid(string s, int start, int n)
        {
            // Start is one-based and anything below one reads from the first character;
            // MID("hello", 2, 3) has from = 1 and gives "ell".
            var from = Math.Max(0, start - 1);
            if (from >= s.Length)
            {
                return string.Empty;
            }
            // The length is cut to what remains after from, so MID("hello", 4, 10) gives "lo".
            return s.Substring(from, Math.Max(0, Math.Min(n, s.Length - from)));
        }
    }
}
