using System.Xml;

namespace RaldaZa.QD2013.DataCenter
{
    /// <summary>
    /// Opens the program's XML data files.
    /// </summary>
    public static class DocumentProvider
    {
        public static XmlDocument LoadFromFile(string filename)
        {
            var doc = new XmlDocument();
            doc.Load(filename);
            return doc;
        }
    }
}
