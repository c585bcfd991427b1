/*
 * Builds and searches a folder of indexed bill items taken from history projects. Builds add
 * records through a writer that is created on demand and closed when each build ends, and Rebuild
 * empties the folder. GetData reads the index file line by line as JSON records, filters them by
 * code prefix, name and unit, scores their features against the query text and groups them by
 * those features. The keyword analysis result is cached in static fields that every instance
 * shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.IO;
using RaldaZa.QD2013.Model;
using Newtonsoft.Json;
using RaldaZa.Framework.Extension;
namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    public class GcDataSearchHelper
    {
        private string _path;
        private FSDirectory _directory;
        /// <summary>
        /// Created on first use by GetIndexWriter and set back to null by CloseIndexWrite, so each
        /// build opens a fresh writer.
        /// </summary>
        private IndexWriter _writer;

        public GcDataSearchHelper(string path)
        {
            _path = path;
            _directory = CreateFSDirectory();
        }

        private FSDirectory CreateFSDirectory()
        {
            if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);//不存在创建目录
            DirectoryInfo directoryInfo = new DirectoryInfo(_path);
            return FSDirectory.Open(directoryInfo);
        }

        /// <summary>
        /// Empties the index folder: deletes each top-level file, logs any that cannot be deleted
        /// and goes on with the rest; subfolders are left alone.
        /// </summary>
        public void Rebuild()
        {
            if (!_directory.Directory.Exists) new DirectoryInfo(_path).Create();

            var files = _directory.Directory.GetFiles();

            foreach (var file in files)
            {
                try
                {
                    file.Delete();
                }
                catch (Exception ert)
                {
                    Logger.Instance.AddLog(ert.ToString());
                }
            }
        }

        public void BuildIndexByQdInfo(Document document, IQdZjHashSet zjHashSet)
        {
            if (zjHashSet.IsNull())
            {
                zjHashSet = new QdZjHashSet();
            }

            QdInfoHelper helper = new QdInfoHelper(zjHashSet, Logger.Instance, null);

            List<RaldaZa.QD2013.Model.XmList> xmlists = document.Items.Items;

            xmlists.ForEach((xmlist) =>
            {
                List<QdInfo> qdInfos = helper.Create(xmlist);
                qdInfos.ForEach((qd) =>
                {
                    this.GetIndexWriter().AddDocument(qd.ToDocument());
                });
            });

            CloseIndexWrite();
        }

        private IndexWriter GetIndexWriter()
        {
            if (this._writer == null) this._writer = new IndexWriter(this._directory, new PanGuAnalyzer(), MaxFieldLength.LIMITED);
            return this._writer;
        }

        public void CloseIndexWrite()
        {
            if (!this._writer.IsNull())
            {
                this._writer.Close();
                this._writer.Dispose();
                this._writer = null;
            }
        }

        /// <summary>
        /// The caller gets an add callback and may call it any number of times before the writer is
        /// closed; InsertData builds on this.
        /// </summary>
        public void BuildIndexByQdInfo(Action<Action<QdInfo>> act)
        {
            var writer = this.GetIndexWriter();
            act((qd) =>
            {
                writer.AddDocument(qd.ToDocument());
            });
            CloseIndexWrite();
        }

        private string AnalyzerKeyword(string keyword)
        {
            // When IsNull reports the keyword, an empty string is returned and the cache is left
            // as it is.
            if (keyword.IsNull()) return string.Empty;
            // Static, so the one remembered keyword and result are shared by all helpers; only an
            // exact repeat of the last keyword skips the analyzer.
            if (_lastAnalyzerKeyWord_query == keyword) return _lastAnalyzerKeyWord_result;

            string result = analyzer.Analyzer.Analyzer(keyword);
            _lastAnalyzerKeyWord_query = keyword;
            _lastAnalyzerKeyWord_result = result;
            return result;
        }

        /// <summary>
        /// 计算两个字符串的相似度
        /// </summary>
        /// <param name="str1">字符串1</param>
        /// <param name="str2">字符串2</param>
        /// <returns>返回相似度：0.00-1.00</returns>
        private double LevenshteinDistancePercent(string str1, string str2)
        {
            int maxLen, minLen, i, j;
            string shortStr, longStr;
            int[] v0, v1;
            double retValue;

            maxLen = str1.Length > str2.Length ? str1.Length : str2.Length;
            minLen = str1.Length < str2.Length ? str1.Length : str2.Length;
            shortStr = str1.Length < str2.Length ? str1 : str2;
            longStr = str1.Length < str2.Length ? str2 : str1;

            // Two empty strings count as identical; one empty string against a non-empty one falls
            // through and scores 0.
            if (maxLen == 0) return 1.0;

            // Only two rows of the edit-distance table are kept, sized on the shorter string, so
            // memory grows with minLen rather than maxLen*minLen.
            v0 = new int[minLen + 1];
            v1 = new int[minLen + 1];


            for (i = 0; i <= minLen; i++)
            {
                v0[i] = i;
            }

            for (i = 0; i < maxLen; i++)
            {
                v1[0] = i + 1;
                for (j = 0; j < minLen; j++)
                {
                    char mchar = longStr[i];
                    char nchar = shortStr[j];

                    int cost = ((mchar == nchar) ? 0 : 1);

                    int m_min = v0[j + 1] + 1;
                    int n_min = v1[j] + 1;
                    int sum_min = v0[j] + cost;

                    v1[j + 1] = m_min > n_min ? n_min : m_min;
                    v1[j + 1] = v1[j + 1] > sum_min ? sum_min : v1[j + 1];
                }

                for (j = 0; j <= minLen; j++)
                {
                    v0[j] = v1[j];
                }
            }

            // v1[minLen] is the edit distance; e.g. "abc" and "abd" differ by 1, so 1 - 1/3 ≈
            // 0.67.
            retValue = (1.0f - ((double)v1[minLen] / (double)maxLen));

            return retValue;
        }

        private static string _lastAnalyzerKeyWord_query = null;
        private static string _lastAnalyzerKeyWord_result = null;

        /// <summary>
        /// The index of all history projects (the "All" folder of the index folders).
        /// </summary>
        public GcDataSearchHelper() : this(System.IO.Path.Combine(GcDataSearchPath.Default.IndexFilesPath, "All"))
        {
        }

        /// <summary>
        /// A helper on the same index folder as another.
        /// </summary>
        public GcDataSearchHelper(GcDataSearchHelper other) : this(other._path)
        {
        }

        private readonly PanGuAnalyzer analyzer = new PanGuAnalyzer();

        /// <summary>
        /// Indexes the bill items of one history project; gives how many were added (0: none, the project is
        /// counted as not built).
        /// </summary>
        public int InsertData(object w, GcFeeModel feeModel, string xmlPath, GcFeeDocument feeDocument, string id, string info,
            double fee, List<string> categories, long fileSize, DateTime lastWriteTime, bool isOpenXml, object formats)
        {
            int count = 0;
            BuildIndexByQdInfo(add =>
            {
                // A fresh QdInfoHelper with an empty hash set is made for each call; every created
                // record gets the project id as its Id and count tallies them, so 0 means the
                // project yielded no bill items.
                var helper = new QdInfoHelper(new QdZjHashSet(), Logger.Instance, null);
                foreach (var catalog in GcDataSearchUtils.AllCatalogs(feeDocument.Document))
                {
                    foreach (var qd in helper.Create(catalog.XmItems))
                    {
                        qd.Id = id;
                        add(qd);
                        count++;
                    }
                }
            });
            return count;
        }

        /// <summary>
        /// The indexed records of the same 9-digit code (and, when given, name and unit), grouped by features;
        /// a record whose features share more words with tz scores higher.
        /// </summary>
        public IEnumerable<GcDataSearchGroup> GetData(object filter, string qdbh, string tz, string qdmc = null, string qddw = null)
        {
            string file = System.IO.Path.Combine(_path, IndexWriter.IndexFileName);
            if (!File.Exists(file))
                return new GcDataSearchGroup[0];
            // Only the first 9 characters of the code filter records, e.g. "010101001001" matches
            // every record whose BH starts with "010101001"; a shorter code is used whole and a
            // null one filters nothing.
            string code = qdbh != null && qdbh.Length >= 9 ? qdbh.Substring(0, 9) : qdbh;
            var words = new HashSet<string>(AnalyzerKeyword(tz).Split(' '));
            var found = new List<QdInfo>();
            foreach (string line in File.ReadAllLines(file))
            {
                var qd = JsonConvert.DeserializeObject<QdInfo>(line);
                if (code != null && (qd.BH == null || !qd.BH.StartsWith(code))) continue;
                // Name and unit must match exactly when given; null skips that filter.
                if (qdmc != null && qd.MC != qdmc) continue;
                if (qddw != null && qd.DW != qddw) continue;
                // Score = similarity (0 to 1) plus the number of the record's analyzed words found
                // in tz's words, counting repeats; e.g. similarity 0.5 with two shared words gives
                // 2.5, so shared words outweigh similarity.
                qd.Score = (float)LevenshteinDistancePercent(qd.TZ ?? "", tz ?? "")
                    + AnalyzerKeyword(qd.TZ).Split(' ').Count(words.Contains);
                found.Add(qd);
            }
            // Records with the same features (null taken as empty) form one group scored by its
            // best member; groups keep the order in which their features first appeared and are
            // not sorted by score.
            return found.GroupBy(x => x.TZ ?? "").Select(g => new GcDataSearchGroup { QdDes = g.Key, QdInfos = g.ToList(), Score = g.Max(x => x.Score) }).ToList();
        }
    }
}
