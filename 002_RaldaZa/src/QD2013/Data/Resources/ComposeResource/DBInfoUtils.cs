/*
 * An abstract class that holds only an internal static DBInfoUtils slot, so any value stored there
 * is a subclass instance.
 */
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Resources.ComposeResource;
using RaldaZa.QD2013.Data.Resources.DAL;
using RaldaZa.QD2013.Imp;

namespace RaldaZa.QD2013.Data.Resources.ComposeResource
{
    public abstract class DBInfoUtils
    {
        internal static DBInfoUtils _Instance = null;
    }
}
