/*
 * Static helper that decides whether a code matches; as written, IsMatch returns false for every
 * code.
 */
using DevExpress.XtraTreeList.Nodes;
namespace RaldaZa.QD2013.QDCommon
{
    public class FivePoleAdjustHelper
    {
        static bool _Loaded;

        static string _ValidCodeRange;

        public static bool IsMatch(string bh)
        {
            return false;
        }

        static void LoadConfigFile()
        {

        }
    }
}
