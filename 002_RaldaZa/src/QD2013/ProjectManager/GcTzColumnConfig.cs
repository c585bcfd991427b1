/*
 * Abstract holder of a static GcTzColumn list, a loaded flag and an internal static instance.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.ProjectManager
{
    public abstract class GcTzColumnConfig
    {
        private static List<GcTzColumn> columns;
        private static bool loaded;
        internal static GcTzColumnConfig instance;
    }
}
