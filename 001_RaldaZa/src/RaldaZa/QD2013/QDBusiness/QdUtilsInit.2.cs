/*
 * Abstract class with no members, so it cannot be instantiated and carries no state.
 */
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    public abstract class QdUtilsInit
    {
    }
}
