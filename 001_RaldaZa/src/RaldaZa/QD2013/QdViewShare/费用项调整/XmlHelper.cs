using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// Reads a check file (.kzjxml): a project file this program wrote, read as any project file
    /// is (DocumentUtils.Load), and handed into the document given (its catalogs with their items,
    /// its fee tables, its named values).
    /// </summary>
    public static class XmlHelper
    {
        public static void ReadFromDocumentXmlFile(string path, object settings, Document document)
        {
            Document loaded = DocumentUtils.Load(path);
            if (loaded == null) return;
            document.Name = loaded.Name;
            document.Catalogs = loaded.Catalogs;
            document.XmItems = loaded.XmItems;
            document.FyTables = loaded.FyTables;
            document.WorkDate = loaded.WorkDate;
            document.KeyValueProps = loaded.KeyValueProps;
        }
    }
}
