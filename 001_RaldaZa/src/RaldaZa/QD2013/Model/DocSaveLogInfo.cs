/*
 * Keeps one document's save and activity log as an in-memory XML tree. The root holds a SavedCount
 * attribute, a docinfo element with the bidding start date, and a logs element whose children are
 * log, import and export entries. Public members that touch the tree call CheckOrBuild before
 * GetRoot, so a missing tree or missing child is built on demand and callers need no setup order.
 * LoadFrom, UpdateInfo and NewDefaultDoc replace the tree, and Close drops it. The Ryj checks pass
 * each import/export entry to IsRyjsuccess, which reports property problems through the shared
 * errormsg field; SaveToFile and SaveAs serialize the tree.
 */
#pragma warning disable 0616,0618
using System.Xml.Linq;
using System;
using System.IO;
using System.Collections.Generic;
using RaldaZa.QD2013.QDCommon;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Threading;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 文件保存信息
    /// </summary>
    [Serializable]
    public sealed partial class DocSaveLogInfo : Element
    {
        public DocSaveLogInfo() : base()
        {

        }
        public DocSaveLogInfo(object owner) : base(owner)
        {

        }

        /// <summary>
        /// The current log tree. It is null before first use and after Close, and CheckOrBuild then
        /// creates a default one instead of failing.
        /// </summary>
        private XDocument _logInfoDoc;
        private int _updateCount;
        /// <summary>
        /// IsRyjsuccess 检查失败时的属性错误说明；为空表示硬件类错误
        /// </summary>
        private string errormsg;
        /// <summary>
        /// 保存次数
        /// </summary>
        public int SavedCount
        {
            get
            {
                // Reads the root's SavedCount attribute through the framework's GetInt conversion.
                CheckOrBuild();
                var root = GetRoot();
                return root.GetAttributeValue("SavedCount").GetInt();
            }
            set
            {
                CheckOrBuild();
                var root = GetRoot();
                // SetAttributeValue stores the integer in its string form, so the getter's GetInt
                // reads it back.
                root.SetAttributeValue("SavedCount", value);
            }
        }

        /// <summary>
        /// 保存次数加1
        /// </summary>
        public void IncSavedCount()
        {
            CheckOrBuild();
            var root = GetRoot();
            // Reads the current value and writes it back through the setter, which runs
            // CheckOrBuild again; a stored 3 becomes 4.
            var count = root.GetAttributeValue("SavedCount").GetInt();
            SavedCount = ++count;
        }

        /// <summary>
        /// 初始化为新的xml
        /// </summary>
        public void NewDefaultDoc()
        {
            // Template for a fresh log: SavedCount starts at 0, docinfo has a blank tb_start_date,
            // and logs is empty, so IsEmpty reports true until a date and a log entry exist.
            string innerString = @"<doclöginfo xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xmlns:xsd='http://www.w3.org/2001/XMLSchema' SavedCount='0' createdate='2017-01-01' dz_ver ='4.47'>
                  <docinfo tb_start_date='' />
                  <logs />
                </doclöginfo>
                 ";
            _logInfoDoc = XDocument.Parse(innerString);
            // Replaces the template's dz_ver with the running application's value from
            // Global.AppGlobal.DzMixVer.
            _logInfoDoc.Root.SetAttributeValue("dz_ver", Global.AppGlobal.DzMixVer);
        }

        private XElement GetRoot()
        {
            // Does not build anything itself. If _logInfoDoc is still null, reading Root throws a
            // NullReferenceException, so every caller runs CheckOrBuild first.
            return _logInfoDoc.Root;
        }

        /// <summary>
        /// 是否是空日志
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            CheckOrBuild();
            var root = GetRoot();
            var xs = root.Element("docinfo");
            // A missing docinfo, a missing tb_start_date or a blank value all count as empty. Once
            // a date is set, the log is empty only when logs has no "log" children, and import or
            // export entries do not count.
            if (xs == null || xs.Attribute("tb_start_date") == null || string.IsNullOrWhiteSpace(xs.Attribute("tb_start_date").Value))
                return true;
            CheckOrBuild();
            root = GetRoot();
            xs = root.Element("logs");
            return xs == null || !xs.Elements().Any(a => a.Name == "log");
        }


        /// <summary> 
        /// 设置所有导入标志为true
        /// </summary>
        public void SetAllIsImport()
        {
            CheckOrBuild();
            var root = GetRoot();

            // CheckOrBuild guarantees that logs exists. Only import entries with no isimport
            // attribute at all are changed, so entries written by AppendInfo, which carry isimport
            // "false", keep that value.
            var imports = root.Element("logs").Elements("import");
            foreach (var item in imports)
            {
                if (item.Attribute("isimport") == null)
                {
                    item.SetAttributeValue("isimport", true);
                    item.SetAttributeValue("IsFromQdv4Native", false);

                }
            }
        }

        /// <summary>
        /// 设置开始编标日期
        /// </summary>
        /// <param name="date"></param>
        public void SetTbStartDate(string date)
        {
            CheckOrBuild();
            var root = GetRoot();
            var xs = root.Element("docinfo");
            // docinfo is ensured by CheckOrBuild. The string is stored as given, and IsEmpty later
            // tests it only for blankness.
            xs.SetAttributeValue("tb_start_date", date);
        }

        /// <summary>
        /// 获取日志的最早最护日期
        /// </summary>
        /// <returns></returns>
        public List<string> GetLogDates()
        {
            CheckOrBuild();
            var root = GetRoot();
            var logs = root.Element("logs");
            // Returns null, not an empty list, when there are no log entries.
            if (logs == null || logs.Elements("log").Count() < 1)
            {
                return null;
            }
            // Sorting compares the date attribute as text. AppendInfo writes yyyy-MM-dd, so text
            // order matches calendar order. The result is [earliest, latest], and a single entry
            // gives the same value twice.
            var logsList = logs.Elements("log").OrderBy(a => a.Attribute("date").Value).ToList();
            List<string> ss = new List<string>();
            ss.Add(logsList.First().Attribute("date").Value);
            ss.Add(logsList.Last().Attribute("date").Value);
            return ss;
        }


        /// <summary>
        /// 检查是否有导入，导出错误
        /// </summary>
        /// <returns></returns>
        public static HdLogWarringException CheckHdWarringError(IEnumerable<XElement> items)
        {
            StringBuilder sb = new StringBuilder();
            // GetAllNames is run over import and export elements, and only those flagged as error
            // or warning are kept. CheckHdLogWarringErrorA collects their messages into the set.
            // The method returns one exception built from a collected message, or null when
            // nothing was collected.
            var error_warring_names = items.GetAllNames("import", "export").Where(p => p.X.IsError || p.X.IsWarring);
            HashSet<string> errorhs = new HashSet<string>();
            CheckHdLogWarringErrorA(errorhs, error_warring_names);

            return errorhs.Select(a => new HdLogWarringException(a)).FirstOrDefault();
        }

        /// <summary>
        /// 检查是否有导入，导出为错误
        /// </summary>
        /// <returns></returns>
        public static HdLogWarringException CheckCspWarringError(IEnumerable<XElement> items)
        {
            StringBuilder sb = new StringBuilder();
            // Same path as CheckHdWarringError, but only error-flagged entries count, so warnings
            // alone return null.
            var error_warring_names = items.GetAllNames("import", "export").Where(p => p.X.IsError);
            HashSet<string> errorhs = new HashSet<string>();
            CheckHdLogWarringErrorA(errorhs, error_warring_names);

            return errorhs.Select(a => new HdLogWarringException(a)).FirstOrDefault();
        }



        /// <summary>
        /// 检票各类软件日志是否存在异常
        /// </summary>
        /// <returns></returns>
        public string GetRyjLogError(bool isCheckEmpty)
        {
            CheckOrBuild();
            var root = GetRoot();
            // Only import and export children are checked; plain log entries are skipped. Each one
            // needs a filename attribute, whose DzInfoibVers tag is handed to IsRyjsuccess.
            var items = root.Element("logs").Elements().Where(a => a.Name == "import" || a.Name == "export").ToList();


            StringBuilder sb = new StringBuilder();
            bool isHasPropError = false;
            bool isHasHardwareError = false;
            foreach (var item in items)
            {
                var finename = item.Attribute("filename").Value;
                var dzInfoibVers = finename.GetTag("DzInfoibVers");
                // Reset before every entry so that a message from the previous entry cannot mark
                // this one as a property error.
                errormsg = "";
                bool isOk = IsRyjsuccess(item, dzInfoibVers, isCheckEmpty);
                if (isOk == false)
                {
                    // A failure with a blank errormsg is counted as hardware-class, and a failure
                    // with text is counted as a property error. Only failures with text appear in
                    // the message list.
                    if (string.IsNullOrWhiteSpace(errormsg))
                        isHasHardwareError = true;
                    else
                        isHasPropError = true;
                    if (!string.IsNullOrWhiteSpace(errormsg))
                        sb.AppendFormat("「{0}」错误：{1}\n\n", finename, errormsg);
                }
            }
            string s = sb.ToString();
            // The prefix encodes severity, and CheckRyjLogError dispatches on it. If one entry
            // fails with a blank message and another with text, the result is "manyError;"
            // followed by only the second entry's message. If everything passes, the result is
            // null.
            if (isHasHardwareError)
            {
                return "manyError;" + s;
            }
            if (isHasPropError)
            {
                return "propError;" + s;
            }
            if (string.IsNullOrWhiteSpace(s))
            {
                return null;
            }
            return "other:" + s;

        }

        /// <summary>
        /// 检查所有日志
        /// </summary>
        /// <returns></returns>
        public string GetRyjLogErrorFor22Tb(bool isCheckEmpty)
        {
            CheckOrBuild();
            var root = GetRoot();
            var items = root.Element("logs").Elements().Where(a => a.Name == "import" || a.Name == "export").ToList();


            StringBuilder sb = new StringBuilder();
            bool isHasPropError = false;
            bool isHasHardwareError = false;
            // Collects the entries that pass IsRyjsuccess; they are marked only when some other
            // entry fails with a hardware-class error.
            List<XElement> haslogs = new List<XElement>();
            foreach (var item in items)
            {
                var finename = item.Attribute("filename").Value;
                var dzInfoibVers = finename.GetTag("DzInfoibVers");
                errormsg = "";
                bool isOk = IsRyjsuccess(item, dzInfoibVers, isCheckEmpty);
                if (isOk == false)
                {
                    if (string.IsNullOrWhiteSpace(errormsg))
                        isHasHardwareError = true;
                    else
                        isHasPropError = true;
                    if (!string.IsNullOrWhiteSpace(errormsg))
                        sb.AppendFormat("「{0}」错误：{1}\n\n", finename, errormsg);
                }
                else
                {
                    haslogs.Add(item);
                }
            }
            // On a hardware-class failure this shows a warning, removes IsErrorLog from every
            // checked entry, then sets IsErrorLog "1" on each entry that passed. The property
            // messages are returned either way.
            if (isHasHardwareError)
            {
                DialogBox.Warring("存在错误");

                foreach (var item in items)
                {
                    item.RemoveIfExist("IsErrorLog");
                }
                foreach (var item in haslogs)
                {
                    item.SetTag("IsErrorLog", "1");
                }
            }
            return sb.ToString();

        }

        /// <summary>
        /// 检查二维日志是否存在异常
        /// </summary>
        /// <returns></returns>
        public void CheckForDzWarringError()
        {
            CheckOrBuild();
            var root = GetRoot();
            // GetAllNames wraps each import and export entry, and only those flagged as error or
            // warning are reported.
            var items = root.Element("logs").Elements().Where(a => a.Name == "import" || a.Name == "export").GetAllNames().Where(a => a.X.IsError || a.X.IsWarring);
            StringBuilder sb = new StringBuilder();
            foreach (var item in items)
            {
                // All error texts of one entry are joined with commas into a single line, and its
                // warring texts form a separate line.
                var error = string.Join(",", item.X.Elements("error").Select(ei => ei.Value));
                var ss = item.X.Attribute("filename").Value;
                if (!string.IsNullOrWhiteSpace(error))
                    sb.AppendFormat("「{0}」存在错误：{1}\n", ss, error);
                var warring = string.Join(",", item.X.Elements("warring").Select(ei => ei.Value));
                if (!string.IsNullOrWhiteSpace(warring))
                    sb.AppendFormat("「{0}」存在警告：{1}\n", ss, warring);
            }
            string slog = sb.ToString();
            // Nothing is shown when no entry produced text. Otherwise the report goes to the log
            // window, followed by a warning naming ItemName; no exception is thrown.
            if (string.IsNullOrWhiteSpace(slog))
                return;
            IE70Helper.WriteAndShowLogWindow(slog);
            DialogBox.Warring($"晨曦造价系统在处理《{ItemName}》时遇到错误！请查看IE70错误日志以了解详情！");
        }

        public void CheckRyjLogErrorFor22Tb(bool isCheckEmpty)
        {
            // Same per-entry check and IsErrorLog marking as GetRyjLogErrorFor22Tb, but a
            // hardware-class failure ends with an exception instead of a return value.
            CheckOrBuild();
            var root = GetRoot();
            var items = root.Element("logs").Elements().Where(a => a.Name == "import" || a.Name == "export").ToList();

            StringBuilder sb = new StringBuilder();
            bool isHasPropError = false;
            bool isHasHardwareError = false;
            List<XElement> haslogs = new List<XElement>();
            foreach (var item in items)
            {
                var finename = item.Attribute("filename").Value;
                var dzInfoibVers = finename.GetTag("DzInfoibVers");
                errormsg = "";
                bool isOk = IsRyjsuccess(item, dzInfoibVers, isCheckEmpty);
                if (isOk == false)
                {
                    if (string.IsNullOrWhiteSpace(errormsg))
                        isHasHardwareError = true;
                    else
                        isHasPropError = true;
                    if (!string.IsNullOrWhiteSpace(errormsg))
                        sb.AppendFormat("「{0}」错误：{1}\n", finename, errormsg);
                }
                else
                {
                    haslogs.Add(item);
                }
            }
            if (isHasHardwareError)
            {
                foreach (var item in items)
                {
                    item.RemoveIfExist("IsErrorLog");
                }
                foreach (var item in haslogs)
                {
                    item.SetTag("IsErrorLog", "1");
                }
                // The window shows only the property messages, because hardware-class failures add
                // no text. The HardWareErrorException then stops the caller.
                IE70Helper.WriteAndShowLogWindow(sb.ToString());
                throw new HardWareErrorException($"晨曦造价系统在处理《{ItemName}》时遇到错误！请察看IE70错误日志以了解详情！");
            }
            else if (sb.Length > 0)
            {
                // Property errors alone only produce a warning, and the method returns normally.
                DialogBox.Warring(sb.ToString());
            }
        }

        public void CheckRyjLogError(bool isCheckEmpty)
        {
            // Depends on the "manyError;" and "propError;" prefixes produced by GetRyjLogError; a
            // null result means every entry passed.
            string s = GetRyjLogError(isCheckEmpty);
            if (string.IsNullOrWhiteSpace(s))
                return;

            if (s.StartsWith("manyError", StringComparison.OrdinalIgnoreCase))
            {
                // The full string, prefix included, is shown before the exception aborts the
                // caller.
                IE70Helper.WriteAndShowLogWindow(s);
                throw new HardWareErrorException($"晨曦造价系统在处理《{ItemName}》时遇到错误！请察看IE70错误日志以了解详情！");
            }
            if (s.StartsWith("propError", StringComparison.OrdinalIgnoreCase))
            {
                // Only property errors that mention 沙井套 stop the operation. That text is replaced
                // with 电子沙盘资源 before display, and OperationCanceledException cancels the caller.
                // Other property errors return silently.
                if (s.Contains("沙井套"))
                {

                    s = s.Replace("沙井套", "电子沙盘资源");
                    DialogBox.Warring(s + "\n你可以尝试重新导入一次电子沙盘");
                    throw new OperationCanceledException("取消本次操作");
                }
            }
        }

        /// <summary>
        /// 是否存在导出报错
        /// </summary>
        /// <returns></returns>
        public bool HasExportError()
        {
            CheckOrBuild();
            var root = GetRoot();
            var items = root.Element("logs").Elements().Where(a => a.Name == "import" || a.Name == "export").GetAllNames();
            foreach (var item in items)
            {
                // Import entries are skipped. The method returns true at the first export entry
                // that has any error child.
                if (item.Name != "export")
                    continue;
                var e = item.X.Elements("error");
                if (e != null && e.Count() > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 检查或构建日志doc
        /// </summary>
        private void CheckOrBuild()
        {
            // Builds the default template when nothing is loaded. A loaded tree is then patched
            // with an empty docinfo if missing (IsEmpty treats this as empty) and an empty logs if
            // neither a direct child nor the XPath lookup finds one.
            if (_logInfoDoc == null)
            {
                NewDefaultDoc();
            }
            var root = _logInfoDoc.Root;

            if (root.Element("docinfo") == null)
                root.Add(new XElement("docinfo"));
            if (root.Element("logs") == null && _logInfoDoc.XPathSelectElement("doclöginfo/logs") == null)
            {
                root.Add(new XElement("logs"));
            }
        }

        /// <summary>
        /// 读取日志流
        /// </summary>
        /// <param name="stream"></param>
        public void LoadFrom(Stream stream)
        {
            if (stream == null)
            {
                // A null stream resets the log to the default template instead of failing.
                NewDefaultDoc();
                return;
            }
            // The stream is rewound first, so it must be seekable; a non-seekable stream throws.
            stream.Seek(0, SeekOrigin.Begin);
            // DTD processing is prohibited and no resolver is set, so a document containing a DTD
            // fails to load with an XmlException.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            XDocument xd;
            using (var xmlReader = XmlReader.Create(stream, settings))
                xd = XDocument.Load(xmlReader, LoadOptions.SetBaseUri);
            // The tree is replaced only after parsing and the root-name check succeed, so a failed
            // load leaves the previous log untouched.
            if (xd.Root.Name.LocalName != "doclöginfo")
                throw new FatalException("exo-log-no-match-fatal");

            _logInfoDoc = xd;
        }

        /// <summary>
        /// 保存到文件
        /// </summary>
        /// <param name="path"></param>
        public void SaveToFile(string path)
        {
            CheckOrBuild();
            // Writing the file also raises SavedCount in memory; a log saved 4 times is written
            // with 5. SaveAs does not change the count.
            _logInfoDoc.Root.SetAttributeValue("SavedCount", this.SavedCount + 1);
            _logInfoDoc.Save(path);
        }

        /// <summary>
        /// 转化为流
        /// </summary>
        /// <returns></returns>
        public Stream SaveAs()
        {
            CheckOrBuild();
            MemoryStream ms = new MemoryStream();

            // The stream is written without indentation and rewound to the start so the caller can
            // read it at once. The caller owns the new MemoryStream.
            _logInfoDoc.Save(ms, SaveOptions.DisableFormatting);
            ms.Seek(0, SeekOrigin.Begin);
            return ms;
        }

        /// <summary>
        /// 更新日志信息
        /// </summary>
        /// <param name="isUseTask"></param>
        /// <param name="token"></param>
        public void UpdateInfo(bool isUseTask = true, CancellationToken? token = null)
        {

            // Cancellation is checked before and after reading the log from DoExportProcessor. A
            // null result leaves the current tree in place, and otherwise the tree is replaced by
            // a new document built from it.
            Action act = () =>
            {
                token?.ThrowIfCancellationRequested();
                var reader = DoExportProcessor.ReadAboutLog();

                token?.ThrowIfCancellationRequested();
                if (reader != null)
                    _logInfoDoc = new XDocument(reader);
            };
            // With isUseTask, the read runs through CommonHelper.RunThreadAction inside
            // DialogBox.Invoke; otherwise it runs directly on the caller's thread.
            if (isUseTask)
                DialogBox.Invoke(() => CommonHelper.RunThreadAction(act));
            else
                act();
        }


        public void AppendInfo(MyGcLogInfo logInfo, bool isFromNew)
        {
            // Entries from a new import are stored as "import" elements and all others as "log"
            // elements; only "log" elements count for IsEmpty, GetLogDates and GetLogsElement.
            string appendtype = "log";
            if (isFromNew)
                appendtype = "import";
            XElement item = new XElement(appendtype,
                          new XAttribute("check", "0"),
                          new XAttribute("context", logInfo.Name),
                          new XAttribute("filename", logInfo.Filename),
                          new XAttribute("time", ($"{logInfo.StartTime:yyyy-MM-dd HH:mm:ss}")),
                          new XAttribute("date", $"{logInfo.StartTime:yyyy-MM-dd}"),
                          new XAttribute("action", logInfo.订单类型));
            if (isFromNew)
            {
                // isimport is written as "false" so that SetAllIsImport, which only fills a
                // missing attribute, leaves these entries alone.
                item.SetAttributeValue("isimport", "false");
                item.SetAttributeValue("IsFromQdv4Native", 1);
            }
            // Messages are added in three passes, one per level (info, error, warring), each
            // through AddFirstElement, so messages of one level are added together whatever their
            // order in Logs.
            foreach (var item1 in logInfo.Logs)
            {
                if (item1.Level == eFormResultLevel.Info)
                {
                    var ox = new XElement("info", item1.FormName);
                    item.AddFirstElement(ox);
                }
            }
            foreach (var item1 in logInfo.Logs)
            {
                if (item1.Level == eFormResultLevel.Error)
                {
                    var ox = new XElement("error", item1.FormName);
                    item.AddFirstElement(ox);
                }
            }
            foreach (var item1 in logInfo.Logs)
            {
                if (item1.Level == eFormResultLevel.Warring)
                {
                    var ox = new XElement("warring", item1.FormName);
                    item.AddFirstElement(ox);
                }
            }

            // The tree is ensured only here, after the entry is built, because the steps before
            // this line do not touch the tree.
            CheckOrBuild();
            var root = GetRoot();
            var xe = root.Element("logs");
            // Each append refreshes the logs element's aboutUpdateCrc from GetRyjCrc, while
            // aboutUploadDbCrc changes only for new imports.
            xe.SetAttributeValue("aboutUpdateCrc", GetRyjCrc());
            if (isFromNew)
                xe.SetAttributeValue("aboutUploadDbCrc", DoExportProcessor.LastUploadDbCrc);
            xe.AddFirstElement(item);
        }

        public IEnumerable<XElement> GetLogsElement()
        {
            CheckOrBuild();
            var root = GetRoot();
            // Returns a snapshot list of the "log" children only. The elements are live nodes of
            // the tree, so edits to them change the log.
            var logs = root.Element("logs").Elements("log").ToList();

            return logs;

        }


        /// <summary>
        /// 追加造价通日志
        /// </summary>
        /// <param name="logsElements"></param>
        public void AppendLogs(IEnumerable<XElement> logsElements)
        {
            // Does nothing when AppGlobal.IsVer2013 is set.
            if (AppGlobal.IsVer2013)
                return;
            CheckOrBuild();
            var root = GetRoot();
            var logs = root.Element("logs").Elements("log").ToList();
            foreach (var item in logsElements ?? Enumerable.Empty<XElement>())
            {
                // An incoming entry is skipped when an existing log has the same date and action.
                // The comparison uses the list taken before the loop, so two matching entries in
                // the same input are both added.
                if (logs.Any(a => a.Attribute("date").Value == item.Attribute("date").Value
                && a.Attribute("action").Value == item.Attribute("action").Value))
                    continue;
                // AddFirst puts each accepted entry at the front of logs.
                root.Element("logs").AddFirst(item);
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            // Only drops the tree. Any later call rebuilds a default empty log instead of failing.
            this._logInfoDoc = null;
        }

        /// <summary>
        /// 获取最后导出的202软件的版本
        /// </summary>
        /// <returns></returns>
        public string GetLastZbVer()
        {
            CheckOrBuild();
            var root = GetRoot();
            var logs = root.Element("logs");

            // Returns null when there are no export entries. Otherwise it returns the ZbclientVer
            // tag of the first export child's filename, which this method treats as the latest
            // export.
            var exports = logs.Elements("export").ToList();
            if (exports.Count <= 0)
                return null;
            var ver = exports.First().Attribute("filename").Value.GetTag("ZbclientVer");
            return ver;
        }

    }
}
