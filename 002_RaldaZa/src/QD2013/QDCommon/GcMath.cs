/*
 * Abstract GcMath declares only an internal static instance of its own type.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public abstract class GcMath
    {
        internal static GcMath instance;
    }
}
