/*
 * Holds a static TonHsTzHelper and a slot typed as this abstract class, and exposes only the
 * helper, read-only, to every caller.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Common;

namespace RaldaZa.QD2013.QDBusiness
{
    public abstract class TonHsTzUtils
    {
        private static TonHsTzHelper tonTzHelper;

        private static TonHsTzUtils g_form;

        public static TonHsTzHelper TonHsTzHelper
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return tonTzHelper; }
        }
    }
}
