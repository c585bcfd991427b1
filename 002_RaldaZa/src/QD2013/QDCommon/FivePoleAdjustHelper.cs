/*
 * FivePoleAdjustHelper keeps a static config file name, a loaded flag and a private instance.
 */
using RaldaZa.GDUtils;
using System.Windows.Forms;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QDCommon
{
    public class FivePoleAdjustHelper
    {
        private static bool loaded;
        private static string configFile;
        private static FivePoleAdjustHelper instance;
    }
}
