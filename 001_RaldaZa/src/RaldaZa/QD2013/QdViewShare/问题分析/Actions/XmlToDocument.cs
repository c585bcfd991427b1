using System.IO;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// Reads a project given as text (a template file's content) into a product holding its unit projects.
    /// </summary>
    public static class XmlToDocument
    {
        public static Product ReadFromText(string text)
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, text);
                Document document = DocumentUtils.Load(path);
                Product product = new Product();
                if (document != null)
                    product.Dwgcs.AddRange(document.Dwgcs);
                return product;
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
