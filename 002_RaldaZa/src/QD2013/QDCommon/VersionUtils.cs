/*
 * Abstract VersionUtils declares only an internal static instance of its own type.
 */
using RaldaZa.GDUtils;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class VersionUtils
    {
        internal static VersionUtils instance;
    }
}
