using System.Collections.Generic;
using System.Linq;
using DevExpress.Spreadsheet;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.计价依据
{
    /// <summary>
    /// The information-price workbook the 选择询价文件 window looks in: its defined names 询价稿_地区_区县专业
    /// are the inquiry files it lists. The program opens no such workbook, so it holds none of them.
    /// </summary>
    public static class WorkspaceAgent
    {
        private static readonly Workbook _viewDoc = new Workbook();

        /// <summary>
        /// 信息价工作簿
        /// </summary>
        public static Workbook ViewDoc
        {
            get { return _viewDoc; }
        }

        /// <summary>
        /// The file of the project the workbook shows (the active project's); null when none is open.
        /// </summary>
        public static string ViewDocPath
        {
            get
            {
                Model.Document document = ActiveDocument;
                return document == null || string.IsNullOrEmpty(document.FileName) ? null : document.FileName;
            }
        }

        private static Model.Document ActiveDocument
        {
            get
            {
                IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
                return workspace == null ? null : workspace.Document;
            }
        }

        /// <summary>
        /// Makes the project's price file of that ident (its material table's XxjFileItems) its information-price file:
        /// its prices become the project's (ListInfoPrice, Info.InformationFile) and each line matching a price by the
        /// attributes given (code when none) takes that price; with keepUserEdit a line whose price was changed from its
        /// base (DJ ≠ Da) keeps it. False when the project has no such file or it is not on disk.
        /// </summary>
        public static bool LoadXxjIntoDoc(long xxjIdent, long jxtbIdent, bool keepUserEdit, Model.XxjMatchedAtt matchedAtts)
        {
            Model.Document document = ActiveDocument;
            if (document == null || document.GcClTable == null || document.GcClTable.XxjFileItems == null)
                return false;
            Model.XxjFileItem item = document.GcClTable.XxjFileItems.GetByIdent(xxjIdent);
            string file = item == null ? null : item.LocalPath ?? System.IO.Path.Combine(DataPath.RootTemp, item.FileName ?? string.Empty);
            if (file == null || !System.IO.File.Exists(file))
                return false;
            var db = new CxXxjDbLibrary.CxXxjDbManager(file);
            var prices = db.GetInfoPriceList();
            db.Close();
            foreach (Model.XxjFileItem other in document.GcClTable.XxjFileItems)
                other.IsDefault = other == item;
            document.ListInfoPrice = prices;
            if (document.Info != null)
                document.Info.InformationFile = file;
            if (matchedAtts == Model.XxjMatchedAtt.None)
                matchedAtts = Model.XxjMatchedAtt.Bh;
            foreach (Model.HLItem line in document.GetHlItems(true, true))
            {
                CxXxjDbLibrary.XxjPriceItem price = prices.FirstOrDefault(p =>
                    (!matchedAtts.HasFlag(Model.XxjMatchedAtt.Bh) || p.Bh == line.BH) && (!matchedAtts.HasFlag(Model.XxjMatchedAtt.Mc) || p.Mc == line.MC)
                    && (!matchedAtts.HasFlag(Model.XxjMatchedAtt.Gg) || p.Ggxh == line.GG) && (!matchedAtts.HasFlag(Model.XxjMatchedAtt.Dw) || p.Dw == line.DW));
                if (price == null || (keepUserEdit && line.DJ != line.Da))
                    continue;
                line.DJ = price.Price;
                line.Da = price.Price;
            }
            document.DirtyFlags.Dirty = true;
            return true;
        }

        /// <summary>
        /// The prices kept by the user carried into the project: the active project worked out again.
        /// </summary>
        public static void ActiveCsToGc()
        {
            Model.Document document = ActiveDocument;
            if (document != null)
                document._CalcAll();
        }

        /// <summary>
        /// The inquiry file downloaded for the county of the area; none is downloaded (null).
        /// </summary>
        public static InfoPrice GetDownLoadXxj(string area, string county)
        {
            return null;
        }
    }

    /// <summary>
    /// The program's place (its city).
    /// </summary>
    public static class CommonValues
    {
        /// <summary>
        /// 当前城市 (none set: empty)
        /// </summary>
        public static string City { get; set; } = "";
    }

    /// <summary>
    /// Whether a city (CityName) is one the inquiry files are kept for, and its province and city names.
    /// </summary>
    public static class CityCause
    {
        public static string CityName { get; set; }

        public static bool isFindCityValue { get; private set; }

        public static string ProvinceName { get; private set; }

        public static string City { get; private set; }

        /// <summary>
        /// Works out the province and city of CityName, written 省/市 (or 省市 with the 省 in it);
        /// isFindCityValue tells whether one was found.
        /// </summary>
        public static void FindCityValues()
        {
            ProvinceName = "";
            City = "";
            isFindCityValue = false;
            string name = (CityName ?? "").Trim();
            if (name.Length == 0)
                return;
            string[] parts = name.Split('/');
            if (parts.Length == 2)
            {
                ProvinceName = parts[0];
                City = parts[1];
            }
            else
            {
                int at = name.IndexOf('省');
                if (at < 0 || at == name.Length - 1)
                    return;
                ProvinceName = name.Substring(0, at + 1);
                City = name.Substring(at + 1);
            }
            isFindCityValue = ProvinceName.Length > 0 && City.Length > 0;
        }
    }

    /// <summary>
    /// The program's folders the price-file windows use.
    /// </summary>
    public class SysPathHelper
    {
        public static readonly SysPathHelper Instance = new SysPathHelper();

        /// <summary>SystemData beside the program.</summary>
        public string GetSysPath()
        {
            return VBStructFunc.GetSysPath();
        }

        /// <summary>Where the price-file changes are recorded: SystemData/Archives.</summary>
        public string GetArchivesDir()
        {
            return System.IO.Path.Combine(GetSysPath(), "Archives");
        }
    }

    /// <summary>
    /// The price files of the open project as the workbook's information-price page shows them.
    /// </summary>
    public static class ExcelFrmHandle
    {
        /// <summary>The page of the active project; null when no project (or no material table) is open.</summary>
        public static XxjViewModel GetXxjViewModelFromDoc()
        {
            IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
            Model.Document document = workspace == null ? null : workspace.Document;
            return document == null || document.GcClTable == null ? null : new XxjViewModel(document.GcClTable);
        }
    }

    /// <summary>
    /// The information-price page of a project: its price files (信息价) and machine-shift files (机械台班), and the row
    /// selected (the default price file).
    /// </summary>
    public class XxjViewModel
    {
        private readonly Model.GcClTable _table;

        public XxjViewModel(Model.GcClTable table)
        {
            _table = table;
        }

        public List<类.JgwjItem> XxjFiles { get; private set; }
        public List<类.JgwjItem> JxtbFiles { get; private set; }

        /// <summary>The selected row: the default price file (else the first).</summary>
        public JgwjEntity SelectedRowJgwjEntity
        {
            get
            {
                var items = _table.XxjFileItems == null ? new List<Model.XxjFileItem>() : _table.XxjFileItems.Cast<Model.XxjFileItem>().ToList();
                Model.XxjFileItem item = items.FirstOrDefault(p => p.IsDefault) ?? items.FirstOrDefault();
                return new JgwjEntity { FILENAME = item == null ? null : item.FileName };
            }
        }

        /// <summary>Reads the page's file columns: the project's price and machine-shift files.</summary>
        public void GetExtraCols()
        {
            XxjFiles = (_table.XxjFileItems == null ? Enumerable.Empty<Model.XxjFileItem>() : _table.XxjFileItems.Cast<Model.XxjFileItem>())
                .Select(p => new 类.JgwjItem { Ident = p.Ident, Name = p.Name, FileName = p.FileName, Dq = p.Area }).ToList();
            JxtbFiles = (_table.JxtbFileItems == null ? Enumerable.Empty<Model.JxtbFileItem>() : _table.JxtbFileItems.Cast<Model.JxtbFileItem>())
                .Select(p => new 类.JgwjItem { Ident = p.Ident, Name = p.Name, FileName = p.FileName }).ToList();
        }
    }

    /// <summary>A row of the price-file page.</summary>
    public class JgwjEntity
    {
        public string FILENAME { get; set; }
    }
}
