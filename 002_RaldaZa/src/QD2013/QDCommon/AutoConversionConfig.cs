/*
 * Holds a static dictionary of double conversion values keyed by string, plus a public Load flag.
 */
using RaldaZa.GDUtils;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class AutoConversionConfig
    {
        private static Dictionary<string, double> conversions;

        public static bool Load;
        internal static AutoConversionConfig instance;
    }
}
