/*
 * Gd stores a name, a start index and a length, plus code and description strings.
 */
using RaldaZa.GDUtils;

namespace RaldaZa.QD2013.QDCommon
{
    public class Gd
    {
        private string name;
        private int startIndex;

        private int length;

        private string code;
        private string description;
        internal static Gd instance;
    }
}
