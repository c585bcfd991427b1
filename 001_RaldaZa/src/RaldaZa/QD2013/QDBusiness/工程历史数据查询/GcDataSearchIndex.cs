using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    /// <summary>
    /// The folder an index of the history search is kept in.
    /// </summary>
    public class FSDirectory
    {
        public DirectoryInfo Directory { get; private set; }

        public static FSDirectory Open(DirectoryInfo directory)
        {
            return new FSDirectory { Directory = directory };
        }
    }

    public enum MaxFieldLength
    {
        LIMITED,
        UNLIMITED
    }

    /// <summary>
    /// Adds index documents (one bill item each, as a JSON line) to the folder's index file; what is added
    /// is written when the writer closes.
    /// </summary>
    public class IndexWriter : IDisposable
    {
        public const string IndexFileName = "qdinfo.index";
        private readonly FSDirectory _directory;
        private readonly List<string> _added = new List<string>();

        public IndexWriter(FSDirectory directory, PanGuAnalyzer analyzer, MaxFieldLength maxFieldLength)
        {
            _directory = directory;
        }

        public void AddDocument(string document)
        {
            _added.Add(document);
        }

        public void Close()
        {
            if (_added.Count == 0)
                return;
            _directory.Directory.Create();
            File.AppendAllLines(Path.Combine(_directory.Directory.FullName, IndexFileName), _added, Encoding.UTF8);
            _added.Clear();
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>
    /// Splits a keyword into the words the index compares: runs of letters and digits, each Chinese character
    /// on its own, joined by spaces.
    /// </summary>
    public class PanGuAnalyzer
    {
        public PanGuSegment Analyzer { get; } = new PanGuSegment();
    }

    public class PanGuSegment
    {
        public string Analyzer(string keyword)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            foreach (char c in keyword ?? "")
            {
                if (c < 128 && char.IsLetterOrDigit(c))
                {
                    word.Append(c);
                    continue;
                }
                if (word.Length > 0)
                {
                    words.Add(word.ToString());
                    word.Clear();
                }
                if (char.IsLetterOrDigit(c))
                    words.Add(c.ToString());
            }
            if (word.Length > 0)
                words.Add(word.ToString());
            return string.Join(" ", words);
        }
    }

    /// <summary>
    /// The history search's log, kept with the program's log.
    /// </summary>
    public class Logger
    {
        public static Logger Instance { get; } = new Logger();

        public void AddLog(string message)
        {
            RaldaZa.Framework.Core.Logger.Error(message);
        }
    }

    /// <summary>
    /// The bill items already indexed (by code, name, unit and price), so each is indexed once; with a folder,
    /// the keys are kept in its BuilededFiles.txt.
    /// </summary>
    public class QdZjHashSet : IQdZjHashSet
    {
        private readonly HashSet<string> _keys = new HashSet<string>();

        public QdZjHashSet()
        {
        }

        public QdZjHashSet(string folder)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "BuilededFiles.txt"), "", Encoding.UTF8);
        }

        public bool TryAdd(XmItem xmItem)
        {
            lock (_keys)
                return _keys.Add(string.Join("|", xmItem.BH, xmItem.MC, xmItem.DW, xmItem.DJ));
        }
    }

    /// <summary>
    /// Makes the history records of a list's bill items: each with its rations.
    /// </summary>
    public class QdInfoHelper
    {
        private readonly IQdZjHashSet _zjHashSet;
        private readonly Logger _logger;

        public QdInfoHelper(IQdZjHashSet zjHashSet, Logger logger, object options)
        {
            _zjHashSet = zjHashSet;
            _logger = logger;
        }

        public List<QdInfo> Create(XmList xmlist)
        {
            var ret = new List<QdInfo>();
            foreach (XmItem qd in xmlist.Cast<XmItem>().SelectMany(GcDataSearchUtils.BillItems))
            {
                if (!_zjHashSet.TryAdd(qd))
                    continue;
                ret.Add(new QdInfo
                {
                    BH = qd.BH,
                    MC = qd.MC,
                    DW = qd.DW,
                    SL = qd.SL,
                    DJ = qd.DJ,
                    RationItems = qd.XmItems.Cast<XmItem>().Select(de => new RationInfo { ID = de.BH, BH = de.BH, MC = de.MC, DW = de.DW, SL = de.SL, DJ = de.DJ, DMQC = de.MC }).ToList()
                });
            }
            return ret;
        }
    }

    /// <summary>
    /// The names of the projects an index folder was built from.
    /// </summary>
    public class BuildHashInfo
    {
        public HashSet<string> HashSets { get; set; } = new HashSet<string>();
    }

    /// <summary>
    /// A group of history records found for one bill item: the records, their features text and the best score.
    /// </summary>
    public class GcDataSearchGroup
    {
        public IEnumerable<QdInfo> QdInfos { get; set; }

        public string QdDes { get; set; }

        public float Score { get; set; }
    }

    /// <summary>
    /// The history search's run records: the log lines and the bill items found in the current search.
    /// </summary>
    public static class TempVars
    {
        public static readonly List<string> FctLog = new List<string>();

        public static readonly List<string[]> CurrentDgStatisticsItems = new List<string[]>();

        public static void AddFctLog(string message)
        {
            lock (FctLog)
                FctLog.Add(message);
        }

        public static void AddCurrentDgStatisticsItem(string qqCode, string qdCode, string qdName, string qdDes, string procutType)
        {
            lock (CurrentDgStatisticsItems)
                CurrentDgStatisticsItems.Add(new[] { qqCode, qdCode, qdName, qdDes, procutType });
        }
    }

    public enum DyDataSource
    {
        定额数据
    }

    /// <summary>
    /// The history search's data: the server's project list (none here: the history is the local folder) and the
    /// hash of a project file.
    /// </summary>
    public static class DbUtils
    {
        /// <summary>Projects indexed before this time are indexed again.</summary>
        public static DateTime ItemLastWriteTime { get; set; } = DateTime.MinValue;

        public static T GetQdData<T>(DyDataSource source, Func<DataTable, T> read, string sqlName, object args)
        {
            return read(new DataTable());
        }

        public static List<T> DbToList<T>(DataTable dt)
        {
            return dt.Rows.Cast<DataRow>().Select(r => (T)Convert.ChangeType(r[0], typeof(T))).ToList();
        }

        public static string TryGetHashCodeOfFile(string path)
        {
            return File.Exists(path) ? GcDataSearchUtils.ComputeMD5(new FileInfo(path)) : Path.GetFileName(path);
        }
    }

    public class GcFxInfo
    {
        public string Id { get; set; }
    }

    public static class ConfigUtils
    {
        /// <summary>
        /// The 分项 folders of the history folder (each sub-folder holding projects of one 分项).
        /// </summary>
        public static List<GcFxInfo> GetFxList()
        {
            string root = GcDataSearchPath.Default.GcFilesPath;
            if (!Directory.Exists(root))
                return new List<GcFxInfo>();
            return Directory.GetDirectories(root).Select(d => new GcFxInfo { Id = Path.GetFileName(d) }).ToList();
        }
    }

    public static class GcDataSearchUtils
    {
        public static string ComputeMD5(FileInfo file)
        {
            using (var md5 = MD5.Create())
            using (var fs = file.OpenRead())
                return BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", "");
        }

        /// <summary>
        /// The index folder of a history project file: beside the other index folders, named by the file's hash.
        /// </summary>
        public static string ToIndexDirectoryPath(this string path)
        {
            return Path.Combine(GcDataSearchPath.Default.IndexFilesPath, DbUtils.TryGetHashCodeOfFile(path));
        }

        /// <summary>
        /// A catalog and all catalogs under it.
        /// </summary>
        public static IEnumerable<GcCatalog> AllCatalogs(GcCatalog catalog)
        {
            yield return catalog;
            if (catalog is System.Collections.IEnumerable children)
                foreach (var child in children.OfType<GcCatalog>())
                    foreach (var c in AllCatalogs(child))
                        yield return c;
        }

        /// <summary>
        /// The bill items at and under an item: an item whose code starts with 9 digits is a bill item (its own
        /// items are its rations); others are headings whose items are looked through.
        /// </summary>
        public static IEnumerable<XmItem> BillItems(XmItem item)
        {
            if (item.ItemKind == XmItemKind.Qingdan)
                return new[] { item };
            return item.XmItems.Cast<XmItem>().SelectMany(BillItems);
        }
    }

    /// <summary>
    /// The fee model of a history project: its bill item categories.
    /// </summary>
    public class GcFeeModel
    {
        public List<GcFeeCategory> 清单大类费 { get; set; } = new List<GcFeeCategory>();
    }

    public class GcFeeCategory
    {
        public string 清单大类费类型 { get; set; }
    }

    /// <summary>
    /// A history project opened for indexing, with its fee totals.
    /// </summary>
    public class GcFeeDocument
    {
        public Document Document { get; set; }

        public double 总价措施项费 { get; set; }

        public double 清单大类费用之和 { get; set; }
    }
}
