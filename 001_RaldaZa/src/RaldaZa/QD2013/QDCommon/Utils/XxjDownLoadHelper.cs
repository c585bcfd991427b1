/*
 * Downloads a city's price book and turns the downloaded package into a data file with a fitting
 * extension. DownLoadAndMoveToMatchedFile hands off to DownFileByUrl, which works out the target
 * name from the given name or the shared query text, builds request parameters with GetXxjUrlStr
 * and calls the server client. A delivered package then goes through MaterializeDownloadDataFile,
 * which unzips it into XxjDownPath\XXjTemp\Normal. MoveMaterializedWithContentExt then picks the
 * extension from the file's first bytes and moves the file into the city folder. When no file is
 * delivered, quotes may instead be cached by id for users who have that option enabled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using RaldaZa.CommonWinform.Common;
using System.Threading;
using RaldaZa.DataExchange;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;
namespace RaldaZa.QD2013.QDCommon.Utils
{
    public partial class XxjDownLoadHelper
    {
        /// <summary>
        /// 更换地市参数
        /// </summary>
        /// <param name="title"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetXxjUrlStr(string title, string name)
        {
            // title must be a key of GetCityDic, or the lookup further down throws
            // KeyNotFoundException.
            var cityDic = GetCityDic();
            var cityYear = "";
            var xxjMonth = "";
            var xxjQihao = "";
            if (name.Contains("年"))
            {
                // Example: the name "2023年05月材料" gives the year "2023" (the four characters before
                // 年) and the month "05" (the text between 年 and 月).
                cityYear = name.Substring(name.IndexOf("年") - 4, 4);
            }
            if (name.Contains("月"))
            {
                xxjMonth = name.Substring(name.IndexOf("年") + 1, name.IndexOf("月") - name.IndexOf("年") - 1);
            }
            // The shared query text overrides these values only when 期 is not its first character
            // and 月 comes exactly four characters after 期. In that case the period is the two
            // characters before 期, the month is the three characters between 期 and 月, and the year
            // is the four characters before 年 when 年 sits at index 4 or later.
            var qihaoIndex = (QYRaldaZaClient.Query ?? "").IndexOf("期"), yueIndex = (QYRaldaZaClient.Query ?? "").IndexOf("月"), nianIndex = (QYRaldaZaClient.Query ?? "").IndexOf("年");
            if (qihaoIndex > -1 && yueIndex > -1 && yueIndex - qihaoIndex == 4 && qihaoIndex > 0)
            {
                xxjQihao = QYRaldaZaClient.Query.Substring(qihaoIndex - 2, 2);
                xxjMonth = QYRaldaZaClient.Query.Remove(yueIndex).Substring(qihaoIndex + 1);
                if (nianIndex >= 4) cityYear = QYRaldaZaClient.Query.Remove(nianIndex).Substring(nianIndex - 4);
            }
            var strParam = "city = " + cityDic[title] + "&fileName = " + XxjDownPath + "\\" + title + "\\" + name;
            // Year, month and period are appended only when name itself contains 年, 月 or 期. A
            // period taken from the query is therefore not sent for a name without 期.
            if (name != null && name.Contains("年"))
            {
                strParam += "&cityYear=" + cityYear;
                if (name.Contains("月"))
                {
                    strParam += "&month=" + xxjMonth;
                }
            }
            if (name != null && name.Contains("期"))
            {
                strParam += "&qihao=" + xxjQihao;
            }
            return strParam;
        }
        /// <summary>
        /// 若下载目录为空，则创建目录
        /// </summary>
        /// <param name="directory"></param>
        private static void CreateDirectoryIfNotExists(string directory)
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        /// <summary>
        /// 下载信息价文件到指定目录
        /// </summary>
        /// <param name="title">地市名</param>
        /// <param name="name">文件名（含地市、年份、月份等标识）</param>
        /// <param name="token">取消标记</param>
        private static string DownFileByUrl(string title, string name, CancellationToken? token)
        {
            // Every failure is logged, shown to the user and turned into null, so callers see
            // either a path or null.
            string baseDir = null;
            try
            {
                if (name != null)
                {
                    // Example: "广州市-第05期" is cut at the first dash to "广州市". Without a dash,
                    // everything from the first 期 onward is dropped.
                    if (name.Contains("-")) name = name.Substring(0, name.IndexOf("-"));
                    else if (name.Contains("期")) name = name.Substring(0, name.IndexOf("期"));
                }
                baseDir = XxjDownPath + "\\" + title + "";
                CreateDirectoryIfNotExists(baseDir);

                // city drops 市 for use in the saved file name, while title keeps it for the
                // dictionary lookup and the folder name.
                var city = title.Replace("市", "");
                var selText = QYRaldaZaClient.Query?.Trim() ?? "";

                string url, path;
                // When the query names a year, month or period but the name has none, the request
                // name and save path are rebuilt from the query. Example: the query "2023年第5期6月"
                // with title 广州市 gives year "2023", month "6" (padded to "06" only in the request
                // name) and period "5". The path then ends in 广州-第5期-2023年6月-name.
                if (!string.IsNullOrEmpty(selText)
                    && (selText.Contains("月") || selText.Contains("期") || selText.Contains("年"))
                    && !name.Contains("年") && !name.Contains("期") && !name.Contains("月"))
                {
                    var yearStr    = Regex.Match(selText, @"(\d{4})年").Groups[1].Value;
                    var monthStr   = Regex.Match(selText.Replace(yearStr + "年", ""), @"(\d{1,2})月").Groups[1].Value;
                    var period     = Regex.Match(selText, @"(?:第)?(\d{1,2})期").Groups[1].Value;
                    // The request asks for the machine-rate book when name looks like a
                    // machine-rate path, and otherwise for the key returned by GetDesigAvarWZKey.
                    var desiredIsJxtb = XxjFormatIoHelper.IsJxtbRelatedPath(name);
                    string mc = RaldaZaClient.Model.SheBeiDicInfo.GetDesigAvarWZKey();
                    url = XxjDownLoadHelper.GetXxjUrlStr(title, String.Format("{0}年{1}月{2}", yearStr, monthStr.PadLeft(2, '0'), desiredIsJxtb ? "机械台班" : mc));
                    path = String.Format("{0}\\{1}-第{2}期-{3}年{4}月-{5}", baseDir, city, period, yearStr, monthStr, name);
                }
                else
                {
                    url = XxjDownLoadHelper.GetXxjUrlStr(title, name);
                    path = baseDir + "\\" + name;
                }

                var infoPriceMethod = new Infopr() { Token = BaseInfo.UserInfo.UserToken, NeedUseProxy = RaldaZaClient.Model.ServicesTTS.GetConfigValue() };
                var infoPriceObj = infoPriceMethod.DownLoadInfoPriceFromRaldaZaServer(url, token);
                // ReturnValue is unboxed as bool, so it must hold a bool. False means the server
                // has no book for this request.
                if (!(bool)infoPriceObj.ReturnValue)
                {
                    WinformHelper.ShowTipsMessage(title + " 信息价不存在。");
                    return null;
                }
                // If the server delivered no file, quotes may be cached by id, but only for users
                // with IsImportRaldaZaQuote set.
                if (!infoPriceObj.IsDownLoadXXj)
                {
                    var user = BaseInfo.UserInfo;
                    if (user != null && user.IsImportRaldaZaQuote
                        && infoPriceMethod.CacheQuotesById(infoPriceObj.ReturnId, user.UserId, user.UserToken))
                    {
                        return InfoPricePaths.GetIoNameByPath(infoPriceObj.Path);
                    }
                    WinformHelper.ShowTipsMessage(title + " 创建信息价文件失败。");
                    return null;
                }
                // The package at infoPriceObj.Path is unzipped and moved into the folder of path.
                // Its file name is path's name with the detected extension appended, and the
                // returned value is that final path.
                CreateDirectoryIfNotExists(Path.GetDirectoryName(path));
                path = MaterializeAndMoveWithContentExt(infoPriceObj.Path, Path.GetDirectoryName(path), Path.GetFileName(path), XxjFormatIoHelper.IsJxtbRelatedPath(name));
                Logging.CommonInfo("DownLoad", "信息价下载完成---" + city + " 保存路径：" + path);
                return path;
            }
            catch (Exception e)
            {
                Logging.CommonError("DownLoad", e.ToString());
                WinformHelper.ShowTipsMessage(title + " 下载信息价出错。" + e.Message);
                return null;
            }
        }

        public static void ExtractAndMove(string downLoadPath, string targetFile)
        {
            // A null in either argument throws, and the exception names the first argument.
            if (downLoadPath == null || targetFile == null) throw new ArgumentNullException("downLoadPath");
            downLoadPath = Path.GetFullPath(downLoadPath);
            targetFile = Path.GetFullPath(targetFile);
            string dataFile = MaterializeDownloadDataFile(downLoadPath);
            // The extracted file is moved next to targetFile under targetFile's base name. The
            // extension is decided by the file's content, not by targetFile.
            if (dataFile != null) MoveMaterializedWithContentExt(dataFile, Path.GetDirectoryName(targetFile), Path.GetFileNameWithoutExtension(targetFile), XxjFormatIoHelper.IsJxtbRelatedPath(targetFile));
        }

        /// <summary>
        /// 解压信息价文件包并返回解压后的数据文件路径
        /// </summary>
        /// <param name="downLoadPath">下载包的本地路径</param>
        /// <param name="entryNameHint">包内首个文件的条目名</param>
        /// <returns>解压后的数据文件路径</returns>
        public static string MaterializeDownloadDataFile(string downLoadPath, out string entryNameHint)
        {
            if (downLoadPath == null) throw new ArgumentNullException("downLoadPath");
            downLoadPath = Path.GetFullPath(downLoadPath);
            if (downLoadPath == null || !File.Exists(downLoadPath)) throw new FileNotFoundException("下载包不存在", downLoadPath);
            if (string.IsNullOrEmpty(XxjDownPath)) throw new InvalidOperationException("XxjDownPath 未初始化");

            // 读取下载包头信息
            var bytes = new byte[32];
            // Only the first 32 bytes are read. The ZIP data may be preceded by a short header, so
            // its start is found by scanning for the ZIP local-file signature "PK" 03 04.
            using (var rawStream = new FileStream(downLoadPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                rawStream.Read(bytes, 0, bytes.Length);
            }

            // 查找 zip 文件头位置
            int zipHeaderIndex = -1;
            // The first match wins; if no signature is found in the scanned bytes, zipHeaderIndex
            // stays -1.
            for (int i = 0; i < bytes.Length - 4; i++)
            {
                if (bytes[i] == 80 && bytes[i + 1] == 75 && bytes[i + 2] == 3 && bytes[i + 3] == 4)
                {
                    zipHeaderIndex = i;
                    break;
                }
            }

            // 取包内首个文件的条目名
            string hint = null;
            // The hint is the first file entry whose name is a bare file name (no slash, backslash
            // or colon, and not "." or ".."), prefixed with "_". Any error while listing leaves it
            // empty, because the catch swallows everything.
            try
            {
                using (var zipEntries = new FileStream(downLoadPath, FileMode.Open, FileAccess.Read))
                {
                    zipEntries.Seek(zipHeaderIndex, 0);
                    using (var zipStream = new ZipInputStream(zipEntries))
                    {
                        ZipEntry zipEntry;
                        while ((zipEntry = zipStream.GetNextEntry()) != null)
                        {
                            if (zipEntry.IsDirectory) continue;
                            if (!string.IsNullOrWhiteSpace(zipEntry.Name) && zipEntry.Name.IndexOfAny(new[] { '\\', '/', ':' }) < 0
                                && zipEntry.Name != "." && zipEntry.Name != "..") { hint = "_" + zipEntry.Name; break; }
                        }
                    }
                }
            }
            catch { }
            entryNameHint = hint ?? "";

            // 移动下载包到临时目录
            var xxjTemp = XxjDownPath + @"\XXjTemp\";
            CreateDirectoryIfNotExists(xxjTemp);
            // The package is moved, not copied, to a random name under XXjTemp, so downLoadPath no
            // longer exists after this call.
            var rawTemp = xxjTemp + Path.GetRandomFileName();
            File.Move(downLoadPath, rawTemp);

            // 解压到临时目录
            int zipEntriesCount = 0;
            var targetDir = xxjTemp + "Normal\\";
            CreateDirectoryIfNotExists(targetDir);
            // Files left from an earlier run are deleted so that the DataFile search below sees
            // only this package's contents.
            foreach (var old in new DirectoryInfo(targetDir).GetFiles()) old.Delete();
            string destFilePath;
            using (var rawStream = new FileStream(rawTemp, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                rawStream.Seek(zipHeaderIndex, 0);
                using (var fileStream = new FileStream(rawTemp, FileMode.Open, FileAccess.Read))
                {
                    fileStream.Seek(zipHeaderIndex, 0);
                    using (var zipStream = new ZipInputStream(fileStream))
                    {
                        ZipEntry zipEntry;
                        while ((zipEntry = zipStream.GetNextEntry()) != null)
                        {
                            if (zipEntry.IsDirectory) continue;
                            // Entry paths are flattened to their file names. Two entries with the
                            // same name in different folders therefore overwrite each other,
                            // though both are counted.
                            string fileName = Path.GetFileName(zipEntry.Name);
                            destFilePath = targetDir + fileName;
                        using (FileStream fsw = File.Create(destFilePath))
                        {
                            int n;
                            byte[] buf = new byte[4096];
                            // Read returns 0 at the end of an entry; the zero-length write then
                            // does nothing and the break ends the copy.
                            while ((n = zipStream.Read(buf, 0, buf.Length)) >= 0)
                            {
                                fsw.Write(buf, 0, n);
                                if (n == 0) break;
                            }
                        }
                        // Keeps the entry's timestamp as the extracted file's last-write time.
                        DateTime dt = DateTime.FromFileTime(zipEntry.DateTime.ToFileTime());
                        File.SetLastWriteTime(destFilePath, dt);
                        zipEntriesCount++;
                        }
                    }
                }
            }

            // With nothing extracted, the message depends on where the ZIP started. A signature
            // found after offset 0 gives the skipped-entries text. Otherwise the failure text is
            // used, and the path is added when the first byte is 0.
            if (zipEntriesCount == 0)
                throw new InvalidDataException("下载包不含 DataFile " +
                    (zipHeaderIndex > 0
                        ? "ZIP 内部条目已跳过" + (zipHeaderIndex >= 100 ? "(长文件名?" : "") + "\n" + downLoadPath + " [token参数]"
                        : "信息据获取失败" + (bytes[0] == 0 ? "\n" + downLoadPath + " [token参数]" : "")));

            // 取解压出的数据文件，只处理 targetDir 之内的文件
            var dataFile = targetDir + Path.GetRandomFileName();
            var safeRoot = Path.GetFullPath(targetDir);
            // A file named DataFile (in any case) sorts first and is used where it is. Otherwise
            // the first other file inside targetDir is renamed to a random name in the same
            // folder. Only one file is ever taken.
            foreach (var file in new DirectoryInfo(targetDir).GetFiles().OrderBy(f => f.Name.Equals("DataFile", StringComparison.OrdinalIgnoreCase) ? 0 : 1))
            {
                if (file.Name.Equals("DataFile", StringComparison.OrdinalIgnoreCase)) { dataFile = file.FullName; break; }
                if (!Path.GetFullPath(file.FullName).StartsWith(safeRoot, StringComparison.OrdinalIgnoreCase)) continue;
                File.Move(file.FullName, dataFile);
                break;
            }

            if (!File.Exists(dataFile))
                throw new InvalidDataException("下载包解压后无 DataFile " + downLoadPath + " [token参数]");
            return dataFile;
        }

        /// <summary>
        /// 解压信息价文件包并返回解压后的数据文件路径
        /// </summary>
        public static string MaterializeDownloadDataFile(string downLoadPath)
        {
            return MaterializeDownloadDataFile(downLoadPath, out _);
        }

        /// <summary>
        /// 按数据文件内容判定格式，并移动到目标目录。
        /// </summary>
        public static string MoveMaterializedWithContentExt(string dataFile, string targetDir, string baseFileName, bool forJxtb, string hintExt = null)
        {
            if (dataFile == null) throw new ArgumentNullException("dataFile");
            dataFile = Path.GetFullPath(dataFile);
            if (!File.Exists(dataFile)) throw new FileNotFoundException("材料数据不存在", dataFile);

            // Sixteen bytes are enough to hold the "SQLite format 3" text that begins every SQLite
            // database file.
            var bytes = new byte[16];
            using (var rawStream = new FileStream(dataFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                rawStream.Read(bytes, 0, bytes.Length);
            }
            string fileContent = Encoding.Default.GetString(bytes);
            // A hintExt whose extension is a supported material extension overrides detection;
            // machine-rate extensions are not in that set and never override. Otherwise SQLite
            // header text picks the Sqlite extension, "<m5" picks the Access one, and anything
            // else gets the Bin one, each chosen by forJxtb.
            string detectedExt = XxjFormatIoHelper.IsSupportedXxjExt(Path.GetExtension(hintExt ?? ""))
                               ? Path.GetExtension(hintExt).ToLowerInvariant()
                               : (fileContent.Contains("SQLite format") ? XxjFormatIoHelper.GetExtByFormat(XxjStorageFormat.Sqlite, forJxtb)   // sqlite3 DB文件体
                                  : fileContent.Contains("<m5") ? XxjFormatIoHelper.GetExtByFormat(XxjStorageFormat.Access, forJxtb)
                                  : XxjFormatIoHelper.GetExtByFormat(XxjStorageFormat.Bin, forJxtb));
            var ext = detectedExt.ToLowerInvariant();
            // Example: targetDir "D:\x", baseFileName "广州市" and SQLite content with forJxtb false
            // give "D:\x\广州市.ncxxxj". Any extension already in baseFileName stays, and the
            // detected one is appended after it.
            var targetPath = targetDir + "\\" + baseFileName + ext;
            if (!Directory.Exists(targetDir)) Directory.CreateDirectory(targetDir);
            // A .bak file with the same base name and any existing target are deleted first,
            // because File.Move fails when the destination exists.
            var cleanup = targetDir + "\\" + baseFileName + ".bak";
            if (File.Exists(cleanup)) File.Delete(cleanup);
            if (File.Exists(targetPath)) File.Delete(targetPath);
            File.Move(dataFile, targetPath);
            return targetPath;
        }

        /// <summary>
        /// 解压下载包、判定内容格式并移动到目标目录。
        /// </summary>
        public static string MaterializeAndMoveWithContentExt(string downLoadPath, string targetDir, string baseFileName, bool forJxtb, string hintExt = null)
        {
            if (downLoadPath == null) throw new ArgumentNullException("downLoadPath");
            downLoadPath = Path.GetFullPath(downLoadPath);
            // Unzips first and then moves the extracted file. This path therefore removes the
            // package from downLoadPath and leaves the result only at the returned target.
            return MoveMaterializedWithContentExt(MaterializeDownloadDataFile(downLoadPath), targetDir, baseFileName, forJxtb, hintExt);
        }

        /// <summary>
        /// 保留旧的台班库快速入口，现在直接复用统一的材料下载流程。
        /// </summary>
        private static void MoveJxtbFile(string downLoadPath, string targetFile)
        {
            ExtractAndMove(downLoadPath, targetFile);
        }

        private static Dictionary<string, string> GetCityDic()
        {
            // A new dictionary is built on every call. Keys include the trailing 市, and lookups
            // against them are exact.
            return new Dictionary<string, string>
            {
                {"广州市", "GZ"},
                {"佛山市", "FS"},
                {"东莞市", "DG"},
                {"重庆市", "CQ"},
                {"上海市", "SH"},
                {"深圳市", "SZ"},
                {"苏州市", "SUZ"},
                {"惠州市", "HUIZ"},
                {"珠海市", "ZH"},
                {"潮州市", "CHZ"},
                {"中山市", "ZS"},
                {"无锡市", "WX"},
                {"太原市", "TYS"},
                {"武汉市", "WH"},
                {"广州花都区(地方)", "HD"},
                {"常州市", "CZS"},
            };
        }
        public static string GetCityNameByXxjName(string xxjName)
        {
            var cityDic = GetCityDic();
            // Returns the first key that occurs anywhere in xxjName, or null when none does.
            // Example: "广州市2023年05月" gives "广州市". A null xxjName throws.
            var matchCityKey = cityDic.Keys.FirstOrDefault(all => xxjName.Contains(all));
            if (!String.IsNullOrEmpty(matchCityKey))
            {
                return matchCityKey;
            }
            return null;
        }
        /// <summary>
        /// 选择XXJ后下载到目录文件
        /// </summary>
        /// <param name="title"></param>
        /// <param name="name"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static string DownLoadAndMoveToMatchedFile(string title, string name, CancellationToken? token)
        {
            return DownFileByUrl(title, name, token);
        }
    }
}
