using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Main
{
    public static class ZipDocumentFactory
    {
        /// <summary>
        /// The document of a project file (.cxm) handed over by another program, loaded for opening in
        /// the main window.
        /// </summary>
        public static Document CreateAppDocument(string fileName)
        {
            fileName = fileName.Trim();
            Document document = DocumentUtils.Load(fileName);
            document.FileName = fileName;
            return document;
        }
    }
}
