/*
 * Abstract GcMath2 declares only an internal static instance of its own type.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public abstract class GcMath2
    {
        internal static GcMath2 instance;
    }
}
