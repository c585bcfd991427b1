/*
 * Abstract MementoKindUtils holds only an internal static instance of its own type.
 */
namespace RaldaZa.QD2013.Model
{
    public abstract class MementoKindUtils
    {
        internal static MementoKindUtils instance;
    }
}
