/*
 * Loads an XML file into an element. A zero-length file returns an empty Root element without
 * being parsed, while a file holding only whitespace still goes to XElement.Load.
 */
using System.IO;
using System.Xml.Linq;

namespace RaldaZa.ImportExcelHelpersV2.Core
{
    internal static class XElementEx
    {
        /// <summary>
        /// 加载xml文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        internal static XElement Load(string fileName)
        {
            bool isEmpty;
            using (StreamReader reader = File.OpenText(fileName))
                isEmpty = reader.EndOfStream;
            if (!isEmpty)
                return XElement.Load(fileName);
            else
                return new XElement("Root");
        }
    }
}
