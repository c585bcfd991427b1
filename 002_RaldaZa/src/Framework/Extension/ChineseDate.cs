/*
 * Static class pairing a .NET ChineseLunisolarCalendar with string name tables for heavenly stems,
 * earthly branches, zodiac signs, months, days and solar terms.
 */
using System.Globalization;

namespace RaldaZa.Framework.Extension
{
    public static class ChineseDate
    {
        private static ChineseLunisolarCalendar _calendar;
        private static string[] _heavenlyStems;
        private static string[] _earthlyBranches;
        private static string[] _zodiacNames;
        private static string[] _monthNames;
        private static string[] _dayNames;
        private static string[] _solarTermNames;
    }
}
