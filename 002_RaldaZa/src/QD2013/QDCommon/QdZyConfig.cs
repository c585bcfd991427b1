/*
 * Holds a static config file name, a loaded flag and a QdZyItem list. Each nested QdZyItem has a
 * code, a name and a specialty, while its static state is shared by all items.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class QdZyConfig
    {
        private static string configFile;
        private static List<QdZyItem> items;
        private static bool loaded;
        internal static QdZyConfig instance;

        internal class QdZyItem
        {
            private string code;
            private string name;
            private string specialty;
            internal static object state;
        }
    }
}
