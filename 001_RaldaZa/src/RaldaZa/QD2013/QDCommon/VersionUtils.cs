/*
 * Abstract class with no members, so it cannot be instantiated.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon.Configs;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class VersionUtils
    {
    }
}
