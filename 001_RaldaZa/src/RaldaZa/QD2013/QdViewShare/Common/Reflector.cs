/*
 * Pairs the name XmReplace.Res with an Assembly field used through System.Reflection.
 */
using System.Reflection;

namespace RaldaZa.QD2013.QdViewShare.Common
{
    public class Reflector
    {
        string dll工料机 = "XmReplace.Res";
        Assembly A工料机;
    }
}
