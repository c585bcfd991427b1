#region


#endregion

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// Reads XML files as documents (GetDocFromFile); serialising lives in XmlSerialize.
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// The XML document of a file.
        /// </summary>
        public static System.Xml.Linq.XDocument GetDocFromFile(string fileName)
        {
            return System.Xml.Linq.XDocument.Load(fileName);
        }
    }
}
