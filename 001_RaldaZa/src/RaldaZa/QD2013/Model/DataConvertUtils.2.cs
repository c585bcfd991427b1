
/*
 * Abstract conversion utility type that exposes an internal static Shared instance.
 */
namespace RaldaZa.QD2013.Model
{
    public abstract class DataConvertUtils
    {
        internal static DataConvertUtils Shared;
    }
}
