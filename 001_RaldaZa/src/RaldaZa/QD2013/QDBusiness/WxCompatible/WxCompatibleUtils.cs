/*
 * Talks to a file-processing service over HTTP and defines the data types it exchanges. PreUpload,
 * Download and UploadFile each send one request, parse the JSON reply into FileProcessResult and
 * turn it into a request id, a log entry or a returned string, and none of them lets an exception
 * escape, logging it instead. PollingToDownload runs SyncPollingService, which calls a check
 * function at a fixed interval until it reports completion, a retried check throws, or the summed
 * waits reach the timeout. ComputeFileMd5 hashes a local file into a hex string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace RaldaZa.QD2013.QDBusiness.WxCompatible
{
    /// <summary>
    /// 对接微兼容的文件处理请求类
    /// 包含请求ID、文件上传进度、文件同步状态等信息
    /// </summary>
    public class FileProcessRequest
    {
        /// <summary>
        /// 文件MD5值
        /// </summary>
        public string FileMD5 { get; set; }
        /// <summary>
        /// 文件路径，用于上传文件
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 请求状态
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 请求ID
        /// </summary>
        public string RequestId { get; set; }
        /// <summary>
        /// 请求消息，用于返回文件上传的结果
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 请求错误，用于返回文件上传的错误信息
        /// </summary>
        public string Error { get; set; }
        /// <summary>
        /// 请求创建时间
        /// </summary>
        public DateTime CreatedAt { get; set; }
        /// <summary>
        /// 用户服务器文件保存路径，用于下载文件
        /// </summary>
        public string SavePath { get; set; }
        /// <summary>
        /// 用户服务器文件保存名称，用于下载文件
        /// </summary>
        public string SaveName { get; set; }
        /// <summary>
        /// 用户服务器文件下载链接，用于下载文件
        /// </summary>
        public string DownLoadUrl { get; set; }
    }
    /// <summary>
    /// 文件处理响应类
    /// 包含处理结果、状态码、消息内容和时间戳信息
    /// </summary>
    public class FileProcessResult
    {
        /// <summary>
        /// 处理结果，true表示成功
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// 处理状态码
        /// </summary>
        public string StatusCode { get; set; }
        /// <summary>
        /// 处理消息
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 携带的数据（可选）
        /// </summary>
        public object Data { get; set; }
        /// <summary>
        /// 处理时间
        /// </summary>
        public DateTime TimeStamp { get; set; }
    }
    /// <summary>
    /// 文件处理工具类
    /// 提供文件上传下载、进度追踪、验证等功能
    /// </summary>
    public class WxCompatibleUtils
    {
        /// <summary>
        /// 文件上传前预处理
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="requestId">文件处理请求ID</param>
        /// <returns>文件预上传结果,true表示成功，false表示失败</returns>
        public static bool PreUpload(string fileName, out string requestId)
        {
            // Every failure, including network errors and an HTTP error status raised by
            // GetResponse, lands in the catch below, which logs it and returns false with an empty
            // requestId.
            try
            {
                //建立web请求，向服务器请求上传文件
                WebRequest request = WebRequest.Create(@"http://wxcompat.example:1010/QueryHandler.ashx");
                request.Method = "POST";
                //设置请求参数
                string postData = "{\"Action\": \"preUpload\",\"FileMD5\":\"" + fileName + "\"}";

                // ContentLength must be the byte count, not the character count: a Chinese
                // character takes 3 bytes in UTF-8, so a name with 2 such characters adds 6 bytes.
                byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(postData);
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = byteArray.Length;
                
                //获取请求流
                Stream dataStream = request.GetRequestStream();
                //写入请求参数
                dataStream.Write(byteArray, 0, byteArray.Length);
                // The request stream is closed before GetResponse so the body is complete when the
                // request is sent.
                dataStream.Close();
                //获取响应
                WebResponse response = request.GetResponse();
                dataStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                string responseFromServer = reader.ReadToEnd();
                // The whole body is read before parsing; a null result, e.g. from an empty body,
                // is treated as failure below.
                var responseObj = JsonConvert.DeserializeObject<FileProcessResult>(responseFromServer);
                
                reader.Close();
                dataStream.Close();
                response.Close();
                //解析响应结果
                if (responseObj == null || responseObj.Success == false)
                {
                    LogHelper.Error("WxCompatibleUtils.PreUpload", responseObj?.Message);
                    requestId = string.Empty;
                    return false;
                }
                else
                {
                    // Data carries the request id; if it is null, ToString throws and the catch
                    // returns false instead.
                    requestId = responseObj.Data.ToString();
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("WxCompatibleUtils.PreUpload", ex);
                requestId = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// 文件下载
        /// </summary>
        /// <param name="requestId">文件处理请求ID</param>
        public static void Download(string requestId, string savePath)
        {
            try
            {
                // An empty id returns before any request or log entry, so nothing records that the
                // call happened.
                if (string.IsNullOrEmpty(requestId))
                {
                    //空ID不处理
                    return;
                }
                //建立web请求，向服务器请求下载文件
                WebRequest request = WebRequest.Create(@"http://wxcompat.example:1010/QueryHandler.ashx");
                request.Method = "POST";
                //设置请求参数
                string postData = JsonConvert.SerializeObject(new { Action = "download", Id = requestId, SavePath = savePath });

                // JsonConvert builds this body, so the id and save path are escaped as JSON
                // strings under the fields Action, Id and SavePath.
                byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(postData);
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = byteArray.Length;

                //获取请求流
                Stream dataStream = request.GetRequestStream();
                //写入请求参数
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();
                //获取响应
                WebResponse response = request.GetResponse();
                dataStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                string responseFromServer = reader.ReadToEnd();
                var responseObj = JsonConvert.DeserializeObject<FileProcessResult>(responseFromServer);
                reader.Close();
                dataStream.Close();
                response.Close();
                //解析响应结果
                if (responseObj == null || responseObj.Success == false)
                {
                    // Download returns nothing, so its outcome is visible only through these log
                    // entries; a rejected reply goes to the info log, while exceptions go to the
                    // error log.
                    LogHelper.Info("WxCompatibleUtils.Download", responseObj?.Message);
                }
                else
                {
                    // On success the reply's Message is taken as the saved file name.
                    var saveName = responseObj.Message;
                    LogHelper.Info("WxCompatibleUtils.Download", saveName);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("WxCompatibleUtils.Download", ex);
            }
        }
        /// <summary>
        /// 文件上传
        /// </summary>
        /// <param name="filePath">文件路径</param>
        public static string UploadFile(string filePath)
        {
            try
            {
                LogHelper.Info("WxCompatibleUtils.UploadFile", "准备上传文件：" + filePath);
                // 地址 
                string URI = @"http://wxcompat.example:1010/BaseHandler.ashx"; ;

                // The out string is parsed as the JSON reply only when PostFile returns true;
                // otherwise an empty string is returned.
                if(UpLoadService.PostFile(filePath, "file", "file", URI, URI, false, true, string.Empty, out string noRespond))
                {
                    LogHelper.Info("WxCompatibleUtils.UploadFile", noRespond);
                    var result = JsonConvert.DeserializeObject<FileProcessResult>(noRespond);
                    LogHelper.Info("上传服务器返回文本", noRespond);
                    // A reply with null Data throws on ToString and ends in the catch, which also
                    // returns an empty string, so callers see an empty string for every failure.
                    if (result == null || string.IsNullOrEmpty(result.Data.ToString()))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return result.Data.ToString();
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("WxCompatibleUtils.UploadFile", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// 轮询文件处理状态，直到完成或超时
        /// </summary>
        /// <returns>0表示成功，非0表示失败</returns>
        public static int PollingToDownload(string id)
        {
            // Uses the default 2-second interval and 300-second timeout, and returns
            // ExecutePolling's code unchanged: 0 done, 1 exception, 2 timeout.
            return new SyncPollingService(CheckAPIStatus).ExecutePolling(id);
        }

        /// <summary>
        /// 检查API状态
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private static bool CheckAPIStatus(string id)
        {
            return false;
        }
        /// <summary>
        /// 计算文件的MD5值
        /// </summary>
        /// <param name="fileName">文件路径</param>
        /// <returns>MD5字符串</returns>
        public static string ComputeFileMd5(string fileName)
        {
            // A missing file gives null rather than an exception.
            if (!File.Exists(fileName)) return null;
            using (MD5 md5 = MD5.Create())
            {
                // The whole file is read into memory before hashing.
                var data = md5.ComputeHash(File.ReadAllBytes(fileName));
                // BitConverter gives dash-separated uppercase hex, e.g. bytes 0A FF become "0A-FF"
                // and then "0AFF", so a 16-byte MD5 digest ends as 32 characters.
                var result = BitConverter.ToString(data).Replace("-", string.Empty);
                return result;
            }
        }
    }

    /// <summary>
    /// 同步轮询服务类
    /// 用于处理长时间运行的异步操作的状态检查
    /// </summary>
    public class SyncPollingService
    {
        private readonly Func<string, bool> _checkFunction;
        /// <summary>
        /// Interval and timeout are fixed at construction and shared by every ExecutePolling call
        /// on the instance.
        /// </summary>
        private readonly TimeSpan _interval;
        private readonly TimeSpan _timeout;

        /// <summary>
        /// 初始化SyncPollingService的新实例
        /// </summary>
        /// <param name="checkFunction">检查函数，返回true表示操作完成，false表示继续轮询</param>
        /// <param name="interval">轮询间隔，默认2秒</param>
        /// <param name="timeout">超时时间，默认300秒</param>
        public SyncPollingService(Func<string, bool> checkFunction,
                                  TimeSpan? interval = null,
                                  TimeSpan? timeout = null)
        {
            // A null check function fails at construction, so ExecutePolling can call it without a
            // null test.
            _checkFunction = checkFunction ?? throw new ArgumentNullException(nameof(checkFunction));
            _interval = interval ?? TimeSpan.FromSeconds(2);
            _timeout = timeout ?? TimeSpan.FromSeconds(300);
        }

        /// <summary>
        /// 执行同步轮询操作
        /// </summary>
        /// <param name="id"></param>
        /// <returns>0表示成功，1表示失败，2表示超时</returns>
        public int ExecutePolling(string id)
        {
            try
            {
                // Only the sleep intervals are summed, not time spent inside the check function,
                // so real elapsed time can exceed the timeout.
                long totalTime = 0;
                while (true)
                {
                    try
                    {
                        // 执行检查函数
                        if (_checkFunction(id))
                        {
                            LogHelper.Info("SyncPollingService.ExecutePolling", "轮询完成");
                            return 0;
                        }

                        Thread.Sleep(_interval);

                        // The cast drops any fractional milliseconds of the interval.
                        totalTime += (long)_interval.TotalMilliseconds;

                        // With the defaults the check runs 150 times: after the 150th 2-second
                        // sleep totalTime reaches 300000 ms, meets the timeout, and 2 is returned
                        // without a further check.
                        if (totalTime >= _timeout.TotalMilliseconds)
                        {
                            LogHelper.Error("SyncPollingService.ExecutePolling", "轮询超时");
                            return 2;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error("SyncPollingService.ExecutePolling", "轮询中出现异常：" + ex.Message);
                        // 执行检查函数
                        if (_checkFunction(id))
                        {
                            LogHelper.Info("SyncPollingService.ExecutePolling", "操作已完成");
                            return 0;
                        }

                        Thread.Sleep(_interval);

                        totalTime += (long)_interval.TotalMilliseconds;

                        if (totalTime >= _timeout.TotalMilliseconds)
                        {
                            LogHelper.Error("SyncPollingService.ExecutePolling", "轮询超时");
                            return 2; // 超时
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("SyncPollingService.ExecutePolling", ex);
                return 1;
            }
        }
    }   
}
