/*
 * Abstract config holder with a static double rate and a private instance.
 */
using RaldaZa.GDUtils;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class LockAqwmsgfByDwConfig
    {
        private static double rate;
        private static LockAqwmsgfByDwConfig instance;
    }
}
