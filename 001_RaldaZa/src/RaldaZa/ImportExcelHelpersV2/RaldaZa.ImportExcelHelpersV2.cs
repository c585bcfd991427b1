/*
 * Keeps Excel import configuration through an XML config helper over FaItem entries, exposing
 * lookup tables keyed by string, and models one FaItem whose string fields default to empty.
 */
using System.Collections.Generic;
using DevExpress.Spreadsheet;

namespace RaldaZa.ImportExcelHelpersV2
{
    public class ExcelFaConfigHelper : Common.XmlConfigHelper<FaItem>
    {
        Dictionary<string, IdentItem> _Idents = new Dictionary<string, IdentItem>();
        Dictionary<string, SpecialOperate> _SpecialOperates = new Dictionary<string, SpecialOperate>();
        Dictionary<string, OptionItem> _Options = new Dictionary<string, OptionItem>();
        Dictionary<string, CmbItem> _CmbItems = new Dictionary<string, CmbItem>();
        Dictionary<string, Other> _Others = new Dictionary<string, Other>();

        static ExcelFaConfigHelper _Helper = null;
        static string ExcelFaPath;

        /// <summary>
        /// These getters hand out the helper's own dictionaries rather than copies, so callers that
        /// add or remove entries change the helper's state directly.
        /// </summary>
        public Dictionary<string, IdentItem> Idents { get { return _Idents; } }
        public Dictionary<string, SpecialOperate> SpecialOperates { get { return _SpecialOperates; } }
        public Dictionary<string, OptionItem> Options { get { return _Options; } }
    }

    public class FaItem : XeItem
    {
        List<FieldItem> _FieldItems = new List<FieldItem>();
        /// <summary>
        /// Starting at an empty string keeps Desc non-null until a caller assigns null.
        /// </summary>
        string _Name = "";
        string _ModelID = "";
        string _Code = "";
        string _Desc = "";
        #region 属性

        public string Desc
        {
            get { return _Desc; }
            set { _Desc = value; }
        }
        #endregion
    }
}
