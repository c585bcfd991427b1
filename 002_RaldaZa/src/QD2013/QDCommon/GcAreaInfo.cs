/*
 * GcAreaInfo wraps a readonly XElement root and has an internal static instance.
 */
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public class GcAreaInfo
    {
        private readonly XElement root;
        internal static GcAreaInfo instance;
    }
}
