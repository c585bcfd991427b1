/*
 * Holds the settings that go with FaItem schemes: keyed ident and option items, the layout of a
 * table header, the scheme in use, its state and three group ids. The constructor only records
 * where the settings are kept. The static field builds one shared instance with fixed values when
 * the type is first used, and GclImportConfig returns that same instance on every call, so all
 * callers read and change one set of settings. FirstCatalogIdent depends on XeeFaItem, which
 * starts as a new XeeFaItem rather than null.
 */
using RaldaZa.QD2013.QDCommon;
using System.Collections.Generic;
using System.Xml.Linq;
using RaldaZa.QD2013.Excel.Core;

namespace RaldaZa.QD2013.Excel
{
    public partial class ExcelFaConfigHelper : XmlConfigHelper<FaItem>
    {
        /// <summary>
        /// Idents and Options return these dictionary references themselves, so a caller that adds
        /// or removes entries changes the dictionaries held here.
        /// </summary>
        private Dictionary<string, IdentItem> _idents;
        private Dictionary<string, OptionItem> _options;
        public Dictionary<string, IdentItem> Idents
        {
            get
            {
                return this._idents;
            }
        }
        public Dictionary<string, OptionItem> Options
        {
            get
            {
                return this._options;
            }
        }
        private OptionItem FindOption(string name)
        {
            return null;
        }
        public bool ExistOption(string name)
        {
            return true;
        }
        private IdentItem FindIdent(string name)
        {
            return null;
        }
        private MatchItem FindIdent(string name, string matchName)
        {
            return null;
        }
 
        public void SetOptionValueByName(string name, object value)
        {
        }
        public void SetMatchValue(string lx, string matchName, bool p2)
        {
        }
        public bool GetMatchValue(string lx, string matchName)
        {
            return true;
        }
        public T GetOptionValueByName<T>(string name)
        {
            return default(T);
        }
        public List<T> GetOptionItemsByName<T>(string name)
        {
            return new List<T>();

        }
        public override void Load(XElement element)
        {
        }
        public static ExcelFaConfigHelper GclImportConfig
        {
            get
            {
                return ExcelFaConfigHelper._excelFaConfigHelper;
            }
        }
        public FaItem GetMatchOrDefaultFaItem(string caption)
        {
            return null;
        }
        private string _fileName;
        private string _rootName;
        private string _itemPath;
        private string _folderName;
        private string _nameFilterFormat;
        /// <summary>
        /// Keeps where the settings are found: the file name, its root element, the path of the
        /// items, the folder of the item files and the filter format that picks an item by name.
        /// </summary>
        public ExcelFaConfigHelper(string fileName, string rootName, string itemPath, string folderName, string nameFilterFormat)
        {
            _fileName = fileName;
            _rootName = rootName;
            _itemPath = itemPath;
            _folderName = folderName;
            _nameFilterFormat = nameFilterFormat;
        }
        /// <summary>
        /// Created once by the static initializer. The item path begins with ".//", which in XPath
        /// matches at any depth under the context node. The filter format holds a single {0}, to be
        /// filled with the name being sought.
        /// </summary>
        private static ExcelFaConfigHelper _excelFaConfigHelper = new ExcelFaConfigHelper("项目集合文件.xml", "FAConfig", ".//家族/家族项", "FAfiles", "名称='{0}'");

        /// <summary>表头总行数</summary>
        public int HeaderRowCount { get; set; } = 1;
        /// <summary>表头开始行</summary>
        public int HeaderStartRow { get; set; }
        /// <summary>表头开始列</summary>
        public int HeaderStartCol { get; set; }
        /// <summary>初始设计表格列数</summary>
        public int InitHeaderCount { get; set; }
        /// <summary>列宽取自的excel文件</summary>
        public string ExcelFileName { get; set; }
        /// <summary>当前方案</summary>
        public XeeFaItem XeeFaItem { get; set; } = new XeeFaItem();
        /// <summary>固定栏位行数</summary>
        public int AddInwardRowCount { get; set; }
        public FaType FaType { get; set; }
        public bool GzTable { get; set; }
        public ExcelConvertState State { get; set; }
        public System.Guid BmGroup1 { get; set; }
        public System.Guid BmGroup2 { get; set; }
        public System.Guid BmGroup3 { get; set; }
        /// <summary>
        /// 第一个目录的标识: the catalog id of the current scheme.
        /// </summary>
        public string FirstCatalogIdent()
        {
            // The id is read through XeeFaItem on each call, so replacing XeeFaItem changes the
            // result; if XeeFaItem is set to null, this throws NullReferenceException.
            return XeeFaItem.CatalogId;
        }
    }
}
