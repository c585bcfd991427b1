/*
 * Holds FaItem configuration with string-keyed identification and option items; the static
 * GclImportConfig auto-property keeps its own storage, apart from the gclImportConfig field.
 */
namespace RaldaZa.QD2013.Excel
{
    using RaldaZa.Framework.Core.NORDAVEL;
    using RaldaZa.QD2013.QDCommon;
    using System.Collections.Generic;

    public partial class ExcelFaConfigHelper : XmlConfigHelper<FaItem>
    {
        private Dictionary<string, IdentItem> identItems;
        private Dictionary<string, OptionItem> optionItems;
        private static ExcelFaConfigHelper gclImportConfig;

        public static ExcelFaConfigHelper GclImportConfig { get; }
    }
}
