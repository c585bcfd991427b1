/*
 * Static class holding three Encoding fields: a default, an input and an output encoding.
 */
using System.Text;

namespace RaldaZa.Framework.Core.Xml
{
    public static class XmlHelper
    {
        private static Encoding _mDefaultEncoding;
        private static Encoding _mInputEncoding;
        private static Encoding _mOutputEncoding;
    }
}
