/*
 * Abstract class with two static long counters, one for created and one for disposed counts.
 */
namespace RaldaZa.Framework.Extension
{
    public abstract class ObjectState
    {
        private static long _mCreatedCount;
        private static long _mDisposedCount;
    }
}
