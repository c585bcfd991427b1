/*
 * An abstract class holding one static CgHsHelper that is shared by all code in the process.
 */
using RaldaZa.Framework.Core;
using RaldaZa.Framework.DBOperation.DBEntry;

namespace RaldaZa.QD2013.QDBusiness
{
    public abstract class CshsUtils
    {
        private static CgHsHelper _cgHsHelper;

    }
}
