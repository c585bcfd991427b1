using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using QB.Core.EnumType;
using QB.Core.ViewModels;
using QB.Model;

namespace QB.Core.EnumType
{
    /// <summary>
    /// Kind of a catalog or row in the main-item settings (主要项目/主要材料): bill sections and rows
    /// (QDXM), measure items (CSXM), bill parts (FBFX, BFFX), main materials (ZYCL), owner-supplied
    /// materials (JGCL).
    /// </summary>
    public enum CatalogType
    {
        QDXM,
        CSXM,
        FBFX,
        BFFX,
        ZYCL,
        JGCL
    }

    /// <summary>
    /// The fee a catalog total sums (Catalog.CalcTotalValue): 合价, 人工, 主材, 机械, 设备, 企业管理费,
    /// 其他 (利润), 规费, 税金.
    /// </summary>
    public enum ZMType
    {
        ZM,
        ZMR,
        ZMZ,
        ZMJJ,
        ZMS,
        ZMQY,
        ZMQT,
        ZMZY,
        ZMZZJ
    }
}

namespace QB.Model
{
    /// <summary>
    /// The login check of the main-item exports: only a signed-in, licensed company user may export.
    /// </summary>
    public class DataManager
    {
        public static DataManager Current { get; } = new DataManager();

        /// <summary>
        /// Throws UnauthorizedAccessException unless a company user is logged in with a licence
        /// code; quiet leaves out the message box.
        /// </summary>
        public void CheckLoggedIn(object owner, bool quiet)
        {
            if (RaldaZa.QD2013.QDCommon.YJBACompanyInfo.IsLogin && !string.IsNullOrEmpty(RaldaZa.QD2013.QDCommon.YJBACompanyInfo.Authcode))
                return;
            const string message = "请先登录！";
            if (!quiet && owner != null)
                System.Windows.Forms.MessageBox.Show(message);
            throw new UnauthorizedAccessException(message);
        }
    }

    /// <summary>The main-item (主要项目) catalog of the settings tree.</summary>
    public class ZYXmItemCatalog : Catalog
    {
    }

    /// <summary>The measure-item (措施项目) catalog of the settings tree.</summary>
    public class ZYCsItemCatalog : Catalog
    {
    }

    /// <summary>A catalog that holds one main-material row (the forked copy GetClItems yields).</summary>
    public class ZYClItemCatalog : Catalog
    {
        public ZYClItemCatalog(ClItem item)
        {
            MC = item.ZYMC;
            ClItems = new List<ClItem> { item };
        }
    }

    public static class ZYItemExtensions
    {
        /// <summary>The item as T, or null when it is not one.</summary>
        public static T As<T>(this IClItem item) where T : class
        {
            return item as T;
        }

        /// <summary>Rows that take part in the evaluation (not QbInvalid).</summary>
        public static IEnumerable<ClItem> NotIgnored(this IEnumerable<ClItem> items)
        {
            return items.Where(x => x.ClType != ClType.QbInvalid);
        }
    }
}

namespace QB.Core.ViewModels
{
    /// <summary>
    /// What the settings layout shows: the catalog chosen and the catalogs it is compared with.
    /// </summary>
    public class Args
    {
        public Catalog Catalog { get; set; }
        public List<ComparisonCatalog> Comparisons { get; set; } = new List<ComparisonCatalog>();
    }

    /// <summary>A catalog another catalog is compared with.</summary>
    public class ComparisonCatalog
    {
        public ComparisonCatalog(Catalog catalog)
        {
            Catalog = catalog;
        }

        public Catalog Catalog { get; }
    }
}

namespace QB.Core.Controllers
{
    /// <summary>The XML a settings export builds.</summary>
    public static class ComposeCommand
    {
        /// <summary>A new empty XML document, made when first read.</summary>
        public static Lazy<XmlDocument> Empty
        {
            get { return new Lazy<XmlDocument>(() => new XmlDocument()); }
        }
    }

    /// <summary>Paths and cell names of the main-material exports.</summary>
    public static class Auxiliary
    {
        /// <summary>
        /// The files of an export under %TEMP%\QB: 1 the workbook (ZYCL.xls), 3 the exchange file
        /// (ZYCL.xml), any other kind ZYCL.dat; logPath is ZYCL.log beside them.
        /// </summary>
        public static void GetPath(int kind, out string fileName, out string logPath)
        {
            string folder = Path.Combine(Path.GetTempPath(), "QB");
            Directory.CreateDirectory(folder);
            fileName = Path.Combine(folder, kind == 1 ? "ZYCL.xls" : kind == 3 ? "ZYCL.xml" : "ZYCL.dat");
            logPath = Path.Combine(folder, "ZYCL.log");
        }

        /// <summary>The A1-style name of a cell: row 1, column 28 give "AB1".</summary>
        public static string GetCellColumnsName(int row, int column)
        {
            string name = "";
            for (int c = column; c > 0; c = (c - 1) / 26)
                name = (char)('A' + (c - 1) % 26) + name;
            return name + row;
        }
    }

    /// <summary>Times a block and writes its length to the debug log.</summary>
    public sealed class PerformanceMonitor : IDisposable
    {
        private readonly Stopwatch _watch = Stopwatch.StartNew();
        private readonly string _name;

        private PerformanceMonitor(string name)
        {
            _name = name;
        }

        public static PerformanceMonitor Test([System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            return new PerformanceMonitor(name);
        }

        public void Dispose()
        {
            QB.Core.Common.LogHelper.Debug(_name, _watch.ElapsedMilliseconds + "ms");
        }
    }

    /// <summary>Which catalogs a settings catalog is compared with, and where rows may be added.</summary>
    public class ComparisonHelper
    {
        public static ComparisonHelper Instance { get; } = new ComparisonHelper();

        /// <summary>The comparisons of args that concern sub or one of its sub-catalogs.</summary>
        public IEnumerable<ComparisonCatalog> GetComparisons(Catalog catalog, Catalog sub, Args args)
        {
            if (args == null || args.Comparisons == null)
                return Enumerable.Empty<ComparisonCatalog>();
            return args.Comparisons.Where(c => c.Catalog == sub || sub.AllSubCatalogs.Contains(c.Catalog)).ToList();
        }

        /// <summary>Rows of a kind can be added only to a catalog holding one row (ZYClItemCatalog).</summary>
        public bool GetCanAddRow(Catalog catalog, CatalogType kind)
        {
            return catalog is ZYClItemCatalog;
        }
    }

    public static class ControllerUtilities
    {
        /// <summary>
        /// A row is wanted when there is nothing to compare with, or its catalog is one of the
        /// compared catalogs.
        /// </summary>
        public static bool IsWantedClItem(Catalog catalog, Func<ClItem, Catalog> catalogOf, IEnumerable<ComparisonCatalog> comparisons)
        {
            if (comparisons == null || !comparisons.Any())
                return true;
            Catalog own = catalogOf(null);
            return own != null && comparisons.Any(c => c.Catalog == own);
        }
    }
}
