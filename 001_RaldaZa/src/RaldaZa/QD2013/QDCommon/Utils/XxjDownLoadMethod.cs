/*
 * Finds a price book by name, either among files already under XxjDownPath or by downloading it,
 * and records the chosen file in BaseInfo.Material and BaseInfo.FileName. Files are ranked with
 * XxjInfoMatcher.GetPriceWeight against the name with .xxj or .jxtb removed. StarDownLoadAsync
 * runs StarDownLoad on a background task while a wait form is shown. StopDownLoad cancels the
 * token handed to the download, Wait blocks on that task, and Dispose releases the token source.
 */
using ICSharpCode.SharpZipLib.Zip;
using QDCommon.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using RaldaZa.DataExchange;
using RaldaZa.CommonWinform.Common;
namespace RaldaZa.QD2013.QDCommon.Utils
{
    /// <summary>
    /// 信息价下载核心方法。
    /// </summary>
    public partial class XxjDownLoadMethod : IXxjDownLoad, IDisposable
    {
        /// <summary>
        /// Set by StarDownLoad: true once a file is chosen, false when nothing scoring above 10
        /// turns up after the download.
        /// </summary>
        private bool _isDownLoadSuccessed;
        public bool IsDownLoadSuccessed { get { return _isDownLoadSuccessed; } }

        public XxjDownLoadMethod() { }

        private CancellationTokenSource _cancelSource;
        private Task _downLoadTask;
        private bool disposedValue;

        /// <summary>
        /// 遍历 XxjDownPath 下所有文件，返回文件列表
        /// </summary>
        private List<string> GetFileList()
        {
            List<string> fileList = new List<string>();
            var di = new DirectoryInfo(XxjDownPath);
            // Searches every subfolder of XxjDownPath; a missing folder throws
            // DirectoryNotFoundException.
            FileInfo[] fileInfos = di.GetFiles("*.*", System.IO.SearchOption.AllDirectories);
            fileList = fileInfos.Select(item => item.FullName).ToList();
            return fileList;
        }

        public bool IsFileExist(string xxjJxtbName)
        {
            var imp = new XxjInfoMatcher();
            var fileRelateds = GetFileList();
            // The best-scoring file must score above 10 to count as present; an empty folder gives
            // false.
            var matchedRelatedActual = fileRelateds.OrderByDescending(father => imp.GetPriceWeight(xxjJxtbName, father)).FirstOrDefault();
            return matchedRelatedActual != null && imp.GetPriceWeight(xxjJxtbName, matchedRelatedActual) > 10;
        }

        /// <summary>
        /// 信息价异步下载
        /// </summary>
        /// <param name="xxjName"></param>
        public void StarDownLoadAsync(string xxjName)
        {
            // Each call creates a new token source that replaces the previous one. Exceptions
            // thrown by StarDownLoad stay in the task and surface through Wait.
            _cancelSource = new CancellationTokenSource();
            _downLoadTask = Task.Factory.StartNew(new Action(() =>
            {
                try
                {
                    Comm.ShowDownLoadWaitForm();
                    StarDownLoad(xxjName);
                }
                finally
                {
                    Comm.CalssDownLoadWaitForm();
                }
            }));
        }

        /// <summary>
        /// 下载信息价
        /// </summary>
        /// <param name="xxjName"></param>
        public void StarDownLoad(string xxjName)
        {
            var cityName = XxjDownLoadHelper.GetCityNameByXxjName(xxjName);
            if (string.IsNullOrWhiteSpace(cityName))
            {
                throw new CustomException(string.Format("信息价 {0} 对应地市不存在", xxjName));
            }

            //查找本地文件
            var xxjJxtbName = Regex.Replace(xxjName, @"\.xxj|\.jxtb", "");
            var imp = new XxjInfoMatcher();
            var targetFiles = Directory.GetFiles(XxjDownPath, "*.*", SearchOption.AllDirectories);
            var fileRelateds = targetFiles.Select(respond => new FileInfo(respond));
            FileInfo matchedRelatedActual = fileRelateds.OrderByDescending(father => imp.GetPriceWeight(xxjJxtbName, (father.FullName))).FirstOrDefault();
            // A local file is reused whenever the best-scoring one has an extension containing
            // "xxj". No minimum score applies in this step, and FileName becomes the path without
            // its extension.
            if (matchedRelatedActual != null && matchedRelatedActual.Exists
                && matchedRelatedActual.Extension.ToLower().Contains("xxj"))
            {
                if (XxjFormatIoHelper.IsSupportedXxjExt(matchedRelatedActual.Extension))
                {
                    BaseInfo.Material = matchedRelatedActual.FullName;
                    _isDownLoadSuccessed = true;
                    BaseInfo.FileName = matchedRelatedActual.FullName.Replace(System.IO.Path.GetExtension(matchedRelatedActual.FullName), "");
                    return;
                }
                else
                {
                    BaseInfo.Material = matchedRelatedActual.FullName;
                    _isDownLoadSuccessed = true;
                    BaseInfo.FileName = matchedRelatedActual.FullName.Replace(System.IO.Path.GetExtension(matchedRelatedActual.FullName), "");
                    return;
                }
            }

            string jxtbFileName = null;
            // The book name to request comes from the server list, not from xxjName. The
            // download's return value is not used; the folder is scanned again instead.
            var jxtbName = GetMachedJxtbName(xxjName);
            XxjDownLoadHelper.DownLoadAndMoveToMatchedFile(cityName, jxtbName, _cancelSource != null ? _cancelSource.Token : (CancellationToken?)null);
            fileRelateds = new DirectoryInfo(XxjDownPath).GetFiles("*.*", SearchOption.AllDirectories)
                                    .ToList().Select(respond => respond as FileInfo);

            // After downloading, the best-scoring file is taken whatever its extension, when it scores above 10.
            matchedRelatedActual = fileRelateds.OrderByDescending(father => imp.GetPriceWeight(xxjJxtbName, (father.FullName))).FirstOrDefault();
            jxtbFileName = null;
            if (matchedRelatedActual != null && matchedRelatedActual.Exists
                && imp.GetPriceWeight(xxjJxtbName, matchedRelatedActual.FullName) > 10)
            {
                jxtbFileName = matchedRelatedActual.FullName;
                _isDownLoadSuccessed = true;
            }
            if (jxtbFileName != null)
            {
                // FileName changes only for extensions containing "xxj", so a machine-rate file
                // updates Material alone.
                BaseInfo.Material = jxtbFileName;
                if (matchedRelatedActual.Extension.ToLower().Contains("xxj"))
                    BaseInfo.FileName = jxtbFileName.Replace(System.IO.Path.GetExtension(jxtbFileName), "");
            }
            else
            {
                // This branch is reached when no file scoring above 10 is found in XxjDownPath.
                _isDownLoadSuccessed = false;
                WinformHelper.ShowTipsMessage("信息价下载失败。");
            }
        }

        public void StopDownLoad()
        {
            if (_cancelSource != null)
            {
                _cancelSource.Cancel();
            }
        }

        /// <summary>
        /// 获取信息库中台班文件夹，默认重庆市台班文件
        /// </summary>
        /// <returns></returns>
        private List<InfoPriceManage> GetAllJxtbList()
        {
            // The list request is fixed to one city, year and month with an empty period. Entries
            // are sorted by year and then by month, compared as strings.
            InfoPrice infoPriceData = new InfoPrice() { city = "重庆市", year = "2019", month = "01", period = "" };
            infoPriceData.token = BaseInfo.UserInfo.UserToken;
            var needUseProxy = RaldaZaClient.Model.ServicesTTS.GetConfigValue();
            var infoPrices = new Infopr() { Token = BaseInfo.UserInfo.UserToken, NeedUseProxy = needUseProxy }.GetInfoPriceListFromServer(infoPriceData);
            return infoPrices.OrderBy(c => c.year).ThenBy(c => c.month).Select(item => new InfoPriceManage() { City = item.city, Name = item.name, Path = item.path, Status = InfoPriceLocationStatus.Remote }).ToList();
        }

        /// <summary>
        /// 获取台班信息价名称
        /// </summary>
        /// <returns></returns>
        public string GetMachedJxtbName(string xxjName)
        {
            var jxtbList = GetAllJxtbList();
            var imp = new XxjInfoMatcher();
            // Server names are scored against xxjName with the arguments in this order; an empty
            // list gives null.
            InfoPriceManage matchjxt = jxtbList.OrderByDescending(m => imp.GetPriceWeight(m.Name, xxjName)).FirstOrDefault();
            if (matchjxt != null)
                return matchjxt.Name;
            return null;
        }

        /// <summary>
        /// 等待下载任务完成
        /// </summary>
        public void Wait(int millisecondsTimeout = 0)
        {
            if (_downLoadTask != null)
            {
                // A timeout of 0, the default, returns at once, while -1 waits without limit. A
                // faulted task rethrows its error wrapped in an AggregateException.
                _downLoadTask.Wait(millisecondsTimeout);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second call does nothing because disposedValue is already set; only the token
            // source is released.
            if (!disposedValue)
            {
                if (disposing && _cancelSource != null)
                {
                    _cancelSource.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
