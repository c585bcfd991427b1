using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    /// <summary>
    /// A catalog of the project with the deduction detail files (扣除文件明细表) the project's folder keeps for it:
    /// &lt;project folder&gt;\&lt;table&gt;\&lt;catalog name&gt;.xml.
    /// </summary>
    public class FgcCatalog
    {
        public const string Phf = "配合费扣除文件明细表";
        public const string Qtf = "其它费扣除文件明细表";
        public const string Clf = "材料费扣除文件明细表";

        private readonly Dictionary<string, string> _files = new Dictionary<string, string>();

        public FgcCatalog(GcCatalog catalog, string projectDir)
        {
            Catalog = catalog;
            foreach (string table in new[] { Phf, Qtf, Clf })
            {
                string file = string.IsNullOrEmpty(projectDir) ? null : Path.Combine(projectDir, table, catalog.Name + ".xml");
                if (file != null && File.Exists(file))
                    _files[table] = File.ReadAllText(file);
            }
        }

        public GcCatalog Catalog { get; private set; }

        /// <summary>The deduction tables the catalog has a file in, joined by ",".</summary>
        public string Bhfknflr
        {
            get { return string.Join(",", _files.Keys); }
        }

        /// <summary>The text of the catalog's deduction files.</summary>
        public string Xmlf
        {
            get { return string.Concat(_files.Values); }
        }

        /// <summary>Whether the catalog's 配合费 file passes 500 characters.</summary>
        public bool HaveXmlfByGj()
        {
            return Text(Phf).Length > 500;
        }

        /// <summary>Whether its 其它费 file passes 400 characters.</summary>
        public bool HaveXmlfByQt()
        {
            return Text(Qtf).Length > 400;
        }

        /// <summary>Whether its 材料费 file passes 5000 single-byte characters.</summary>
        public bool HaveXmlfByCl()
        {
            return Encoding.Default.GetByteCount(Text(Clf)) > 5000;
        }

        private string Text(string table)
        {
            string text;
            return _files.TryGetValue(table, out text) ? text : string.Empty;
        }

        /// <summary>The project's catalogs, with the files of the folder the project is saved in.</summary>
        public static List<FgcCatalog> Of(Document document)
        {
            var list = new List<FgcCatalog>();
            if (document == null)
                return list;
            string dir = string.IsNullOrEmpty(document.FileName) ? null : Path.GetDirectoryName(document.FileName);
            document.ForEachCatalogs<GcCatalog>(p => list.Add(new FgcCatalog(p, dir)), true, false);
            return list;
        }
    }

    /// <summary>The steps a check window's toolbar runs on the project.</summary>
    public enum TokenType
    {
        /// <summary>编译: the whole project worked out.</summary>
        Compile
    }

    public static class CommonToolBarExtensions
    {
        /// <summary>Runs the toolbar step on the document the form checks.</summary>
        public static void CommonToolBar<T>(this Form form, T document, TokenType token)
        {
            if (token == TokenType.Compile && document is Document)
                (document as Document)._CalcAll();
        }
    }
}
