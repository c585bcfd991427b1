/*
 * Parser state over an XmlDocument. It holds the source and text strings, last and current
 * positions, a static separator array, and a nested TagNames holder.
 */
using System.Xml;

namespace RaldaZa.Framework.Helper
{
    public class SafeHtmlParser
    {
        private static readonly char[] _mSeparators;
        private XmlDocument _mXmlDoc;
        private string _mSource;
        private string _mText;
        private int _mLast;
        private int _mPosition;

        internal class TagNames
        {
            internal static object Script;
        }
    }
}
