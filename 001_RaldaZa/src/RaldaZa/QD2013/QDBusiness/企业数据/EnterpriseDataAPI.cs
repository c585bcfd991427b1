/*
 * Talks to the enterprise account service over HTTP. It obtains and refreshes JWT access tokens,
 * then uses the cached token for file rename, download and multipart upload calls, and for
 * echo-based reachability checks. Login and RefreshToken call the GetJwtToken methods, which post
 * a token-request form to the host chosen by GetIdentityClient and, on success, store the access
 * token in the static JwtToken property. Rename, DownloadFileToLocal and UploadFile read that
 * property, so a login or refresh must succeed before them or they carry no valid token.
 * GetResultMessage wraps request-building callbacks for subclasses and retries once through the
 * system proxy on an HTTP 407.
 */
using RaldaZa.QD2013.WorkSpace.Units;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using RaldaZa.QD2013.QDBusiness.Service;
using RaldaZa.QD2013.WorkSpace.城建院数据汇总;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QDBusiness.企业数据
{
    public class EnterpriseDataAPI : BaseAPI
    {
        /// <summary>
        /// Optional override for the service base address. When it is null or empty, GetHostUrl and
        /// GetYunReportUrl both return the built-in default, so setting it moves every request
        /// built from them.
        /// </summary>
        internal static string AccountApiUrl; //没有配置使用默认api地址
        /// <summary>
        /// 取得企业应用连接地址，方便使用Https
        /// </summary>
        /// <returns></returns>
        public static string GetHostUrl()
        {
            // UploadFile appends "/filemgr/..." to this value, so a trailing slash in
            // AccountApiUrl would produce a double slash there.
            return string.IsNullOrEmpty(AccountApiUrl) ? "http://account.example/accountapi" : AccountApiUrl;
        }

        /// <summary>
        /// 取得企业应用连接地址，方便使用Https
        /// </summary>
        /// <returns></returns>
        public static string GetYunReportUrl()
        {
            // Returns exactly what GetHostUrl returns, because both read the same field and fall
            // back to the same default.
            return string.IsNullOrEmpty(AccountApiUrl) ? "http://account.example/accountapi" : AccountApiUrl;
        }

        /// <summary>
        /// Chooses the token endpoint and client credentials. The test-server switch gives a fixed
        /// host and client pair; otherwise the host and client id come from Global, and the stored
        /// client secret is passed through Global.UseEncryptString before use.
        /// </summary>
        public static IdentityClient GetIdentityClient()
        {
            if (AccountConfiger.IsTestServer)
            {
                return new IdentityClient { host = "http://172.31.100.100", username = "YOUR_CLIENT_ID", password = "YOUR_CLIENT_SECRET" };
            }
            else
            {
                return new IdentityClient { host = Global.EnterpriseHttpHost, username = Global.ClientId, password = Global.UseEncryptString(Global.ClientPd) };
            }

        }
        /// <summary>
        /// Renews the session from the refresh token kept in the ini file. JwtToken and the stored
        /// refresh token are replaced only on success, so a failed call leaves both as they were;
        /// the userid, ucToken and orgId results are discarded.
        /// </summary>
        public static bool RefreshToken()
        {
            var ok = GetJwtTokenByTokenid(Global.MyIniFile.RefreshToken, out var userid, out var token,
                out var ucToken, out var orgId, out var refreshToken);
            if (ok)
            {
                JwtToken = token;
                Global.MyIniFile.RefreshToken = refreshToken;
            }
            return ok;
        }


        /// <summary>
        /// 用户登录并缓存jwttoken
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="userid"></param>
        /// <param name="token"></param>
        /// <param name="ucToken"></param>
        /// <param name="orgId"></param>
        /// <param name="refreshToken"></param>
        /// <returns></returns>
        public static string Login(string userName, string password, ref string userid,
            ref string token, ref string ucToken, ref string orgId, ref string refreshToken)
        {
            // Only the success branch sets JwtToken. On failure the ref arguments still come back
            // as empty strings, because GetJwtTokenByPassword clears its out values first.
            if (GetJwtTokenByPassword(userName, password, out userid, out token, out ucToken, out orgId, out refreshToken))
            {
                JwtToken = token;

                return "登录成功！";
            }
            return "出现意外错误，请检查你的网络！";
        }

        /// <summary>
        /// Cached access token shared by every method that calls the file service. Only the login
        /// and refresh paths in this class assign it, and it stays null until one of them succeeds.
        /// </summary>
        internal static string JwtToken { get; private set; }
        /// <summary>
        /// Password grant: posts the client credentials plus the URL-escaped user name and password
        /// as a form body. The call counts as successful only when the parsed reply is non-null and
        /// has a non-empty userid. On success it fills the out values, saves the token through
        /// UserTokenInfo.SaveUserToken and updates the Session entries in config\UserKey.inf under
        /// the output path.
        /// </summary>
        public static bool GetJwtTokenByPassword(string username, string password,
            out string userid, out string token, out string ucToken, out string orgId, out string refreshToken)
        {
            // Out values start empty so that every failure path hands callers empty strings.
            userid = string.Empty;
            token = string.Empty;
            ucToken = string.Empty;
            orgId = string.Empty;
            refreshToken = string.Empty;

            string strJson;
            var idc = GetIdentityClient();
            // The test server takes the form at connect/token under its host; the production host
            // receives it at its own address with an empty relative path.
            if (AccountConfiger.IsTestServer)
            {
                strJson = idc.host.PostUrlEncoded("connect/token", $"client_id={idc.username}&client_secret={idc.password}" +
                  $"&grant_type=password" +
                  $"&username={Uri.EscapeDataString(username)}" +
                  $"&password={Uri.EscapeDataString(password)}");
            }
            else
            {
                strJson = idc.host.PostUrlEncoded("", $"client_id={idc.username}&client_secret={idc.password}" +
                  $"&grant_type=password" +
                  $"&username={Uri.EscapeDataString(username)}" +
                  $"&password={Uri.EscapeDataString(password)}");
            }
            // A null reply skips parsing and ends in false.
            if (strJson != null)
            {
                // Template of defaults handed to Global.GetJsonValue. Its userid starts empty,
                // which is the value the success test below checks against.
                var jtk = new JwtToken
                {
                    access_token = "",
                    expires_in = 0,
                    token_type = "",
                    scope = "",
                    jti = "",
                    nbf = -1,
                    exp = 0,
                    appid = "",
                    userid = "",
                    index = -1,
                    authorize = "",
                    orgid = null,
                    active = null,
                    type = null
                };
                jtk = Global.GetJsonValue(strJson, jtk);
                if (jtk != null && jtk.userid != "")
                {
                    userid = jtk.userid;
                    token = jtk.access_token;
                    orgId = jtk.orgid;
                    refreshToken = jtk.refresh_token;
                    var name = Global.ReleaseVersion ? password : username;
                    UserTokenInfo kv = new UserTokenInfo
                    {
                        jtk = jtk,
                        Username = name,
                        LastLoginTime = DateTime.Now,
                    };
                    UserTokenInfo.SaveUserToken(kv);

                    var key = name;
                    var pw = Global.ReleaseVersion ? username : password;

                    // How the UserKey.inf Session entries are written: when no UserName entry
                    // exists, freshly encrypted values are written. When one exists but decrypts
                    // to an empty string, it is replaced in the same way. Otherwise the stored
                    // UserName and UserPass are written back unchanged, so a later login does not
                    // overwrite them.
                    var readUserName =
                        IniFiles.ReadString("Session", "UserName", "", Global.MyOutputPath() + @"\config\UserKey.inf");
                    if (readUserName == "")
                    {
                        key = Global.UseEncryptString(name);
                        pw = Global.UseEncryptString(pw);
                    }
                    else
                    {
                        // Decryption uses Global.MyEncryptKey, and only whether the decrypted name
                        // is empty decides the branch below.
                        key =
                            MyEncryptHelper.AESDecrypt(
                                IniFiles.ReadString("Session", "UserName", "",
                                    Global.MyOutputPath() + @"\config\UserKey.inf"),
                                Global.MyEncryptKey);
                        pw =
                            MyEncryptHelper.AESDecrypt(
                                IniFiles.ReadString("Session", "UserPass", "",
                                    Global.MyOutputPath() + @"\config\UserKey.inf"),
                                Global.MyEncryptKey);
                        if (key == "")
                        {
                            key = Global.UseEncryptString(name);
                            pw = Global.UseEncryptString(pw);
                        }
                        else
                        {
                            key = readUserName;
                            pw = IniFiles.ReadString("Session", "UserPass", "",
                                Global.MyOutputPath() + @"\config\UserKey.inf");
                        }
                    }

                    IniFiles.WriteString("Session", "UserName", key,
                        Global.MyOutputPath() + @"\config\UserKey.inf");
                    IniFiles.WriteString("Session", "UserPass", pw,
                        Global.MyOutputPath() + @"\config\UserKey.inf");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 刷新token，支持使用上一次的token
        /// </summary>
        /// <param name="inputRefreshToken"></param>
        /// <param name="userid"></param>
        /// <param name="token"></param>
        /// <param name="ucToken"></param>
        /// <param name="orgId"></param>
        /// <param name="refreshToken"></param>
        /// <returns></returns>
        public static string Login(string inputRefreshToken,
            ref string userid, ref string token, ref string ucToken, ref string orgId, ref string refreshToken)
        {
            if (GetJwtTokenByTokenid(inputRefreshToken, out userid, out token, out ucToken, out orgId, out refreshToken))
            {
                JwtToken = token;
                return "登录成功！";
            }
            return "登录失效";

        }

        /// <summary>
        /// Refresh-token grant with the same endpoint choice and success test as the password
        /// grant. It saves the new token through UserTokenInfo.SaveUserToken without a user name,
        /// and it touches neither UserKey.inf nor JwtToken.
        /// </summary>
        public static bool GetJwtTokenByTokenid(string inputRefreshToken,
            out string userid, out string token, out string ucToken, out string orgId, out string refreshToken)
        {

            userid = string.Empty;
            token = string.Empty;
            ucToken = string.Empty;
            orgId = string.Empty;
            refreshToken = string.Empty;
            var idc = GetIdentityClient();
            string strJson;
            if (AccountConfiger.IsTestServer)
            {
                strJson = idc.host.PostUrlEncoded("connect/token",
                 $"client_id={idc.username}&client_secret={idc.password}" +
                 $"&grant_type=refresh_token" +
                 $"&refresh_token={inputRefreshToken}");
            }
            else
            {
                strJson = idc.host.PostUrlEncoded("", $"client_id={idc.username}&client_secret={idc.password}" +
                   $"&grant_type=refresh_token" +
                   $"&refresh_token={inputRefreshToken}");
            }
            if (strJson != null)
            {
                var jtk = new JwtToken
                {
                    access_token = "",
                    expires_in = 0,
                    token_type = "",
                    scope = "",
                    jti = "",
                    nbf = -1,
                    exp = 0,
                    appid = "",
                    userid = "",
                    index = -1,
                    authorize = "",
                    orgid = null,
                    active = null,
                    type = null
                };
                jtk = Global.GetJsonValue(strJson, jtk);
                if (jtk != null && jtk.userid != "")
                {
                    userid = jtk.userid;
                    token = jtk.access_token;
                    orgId = jtk.orgid;
                    refreshToken = jtk.refresh_token;
                    UserTokenInfo kv = new UserTokenInfo
                    {
                        jtk = jtk,
                        LastLoginTime = DateTime.Now,
                    };
                    UserTokenInfo.SaveUserToken(kv);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lighter refresh-token grant that returns only userid and access token. Nothing is saved
        /// and JwtToken is left unchanged, so the caller decides what to do with the token.
        /// </summary>
        public static bool GetJwtTokenByTokenid(string tokenID, out string userid, out string token)
        {
            userid = string.Empty;
            token = string.Empty;
            var idc = GetIdentityClient();

            var strJson = idc.host.PostUrlEncoded(AccountConfiger.IsTestServer ? "connect/token" : "", $"client_id={idc.username}&client_secret={idc.password}" +
                     $"&grant_type=refresh_token" +
                     $"&refresh_token={tokenID}");

            if (strJson != null)
            {
                var jtk = new JwtToken
                {
                    access_token = "",
                    expires_in = 0,
                    token_type = "",
                    scope = "",
                    jti = "",
                    nbf = -1,
                    exp = 0,
                    appid = "",
                    userid = "",
                    index = -1,
                    authorize = "",
                    orgid = null,
                    active = null,
                    type = null
                };
                jtk = Global.GetJsonValue(strJson, jtk);
                if (jtk != null && jtk.userid != "")
                {
                    userid = jtk.userid;
                    token = jtk.access_token;

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Asks the file service to rename a stored document from key to newKey using the cached
        /// token. Success means HostGet returned any non-null body, whatever its content.
        /// </summary>
        public static bool Rename(string key, string newKey)
        {
            var param = new NameValueCollection { { "old", key },{ "new", newKey } };
            return GetHostUrl().HostGet("filemgr/rename", type: "doc", token: JwtToken, isToken: true, param) != null;
        }

        /// <summary>
        /// 由网络加载计算书,下载文件到本地指定位置用
        /// </summary>
        /// <returns></returns>
        public static string DownloadFileToLocal(string filePath, string hash)
        {
            var param = new NameValueCollection { { "key", hash } };
            // The whole file arrives in memory. A null result would make the MemoryStream
            // constructor throw ArgumentNullException before the target file is opened.
            byte[] buffer = GetHostUrl().HostGet("filemgr/load", type: "doc", token: JwtToken, isToken: true, param);
            using (var ms = new MemoryStream(buffer))
            {
                // FileMode.Create truncates an existing file at filePath, so a previous download
                // there is replaced.
                using (var fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    ms.Position = 0;
                    fs.Write(buffer, 0, buffer.Length);
                }
            }
            return filePath;
        }

        /// <summary>
        /// Uploads one file as multipart/form-data to {host}/filemgr/{url}, with the token in the
        /// query string and file metadata in custom headers. Extra form fields come from dict, and
        /// a timeout of zero or less falls back to 60 seconds. It returns the parsed ResultMessage,
        /// or an empty ResultMessage when the reply cannot be read or parsed.
        /// </summary>
        public static ResultMessage UploadFile(string url, string filePath,
            Dictionary<string, string> dict = null, int timeoutSec = 60, string fileName = null)
        {
            if (timeoutSec <= 0)
            {
                timeoutSec = 60;
            }
            if (dict == null)
                dict = new Dictionary<string, string>();

            // The boundary differs on each call: hex clock ticks followed by a random number from
            // 0 to 1000000.
            string boundary = $"------MyTm{DateTime.Now.Ticks.ToString("x")}{(new Random().Next() % 1000001).ToString()}";
            var accessKey = $"token={JwtToken}";
            var sign = GetFileSha1(File.ReadAllBytes(filePath));
            // Extension after the last dot; for example, C:\data\plan.xlsx gives xlsx. A path
            // without a dot yields the whole path, because LastIndexOf returns -1 and Substring
            // then starts at 0.
            string fileType = filePath.Substring(filePath.LastIndexOf(".") + 1);//文件后缀名（类型）
            fileName = string.IsNullOrWhiteSpace(fileName) ? Path.GetFileName(filePath) : fileName;//本地文件名字

            string uriString = $"{GetHostUrl()}/filemgr/{url}?{accessKey}";

            byte[] responseBytes;
            var request = (HttpWebRequest)WebRequest.Create(uriString);
            request.Method = "POST";
            request.ContentType = $"multipart/form-data;boundary={boundary}";
            // With Expect100Continue off, the body follows the headers at once instead of waiting
            // for a 100 Continue reply.
            request.ServicePoint.Expect100Continue = false;
            request.ServicePoint.UseNagleAlgorithm = false;//禁止Nagle算法加速

            request.Headers["type"] = fileType;// 用于扩展参数，上传type参数，区分分类型上传下载

            request.Headers["action"] = url;// 用于判断是上传还是下载，上传包含upload，图片下载包含download， 其他情况按文件下载处理

            request.Headers["md5"] = sign;//文件传输是否完整，同时校验文件存性，当url是image或thumbnail时，只做上传

            request.Headers["chunk"] = "0";// 用于断点续传，分块。"0"为不分块，字符串形式。

            request.Headers["charset"] = "utf-8"; // 标注编码

            request.Timeout = timeoutSec * 1000;//默认1分钟超时
            var authStream = new MemoryStream();
            // The body is built fully in memory first, so that ContentLength can be set before
            // GetRequestStream is called, as HttpWebRequest requires.
            EnterpriseDataAPI.WriteMultipartForm(authStream, boundary,
                data: dict,
                fileName: fileName,
                fileContentType: "multipart/form-data",
                fileData: File.ReadAllBytes(filePath));

            request.ContentLength = authStream.Length;

            // The buffered body is copied into the request stream, and that stream is closed
            // before GetResponse is called.
            Stream rqStream = request.GetRequestStream();
            authStream.Position = 0;
            byte[] tempBuffer = new byte[(int)authStream.Length];
            authStream.Read(tempBuffer, 0, tempBuffer.Length);
            authStream.Close();
            rqStream.Write(tempBuffer, 0, tempBuffer.Length);
            rqStream.Close();
            // GetResponse sits outside the try, so an HTTP error status or a timeout throws a
            // WebException to the caller.
            var response = (HttpWebResponse)request.GetResponse();

            // Only reading and deserialising the reply are guarded; any exception there yields an
            // empty ResultMessage.
            try
            {
                var respStream = response.GetResponseStream();
                using (var memoryStream = new MemoryStream())
                {
                    respStream.CopyTo(memoryStream);
                    responseBytes = memoryStream.ToArray();
                    ResultMessage resultMessage = JsonConvert.DeserializeObject<ResultMessage>(EncodingHelper.GetString(responseBytes));
                    return resultMessage;
                }
            }
            catch
            {
            }
            response.Close();
            return new ResultMessage();
        }

        /// <summary>
        /// Returns the lowercase hex MD5 digest of the bytes: 16 bytes become 32 characters, each
        /// byte formatted with x2 (for example, 0x0A becomes 0a). UploadFile sends this value in
        /// the md5 header.
        /// </summary>
        internal static string GetFileSha1(byte[] file)
        {
            var md5sp = System.Security.Cryptography.MD5.Create();
            byte[] md5_bit = md5sp.ComputeHash(file);
            string md5_str = string.Empty;
            for (int i = 0; i < md5_bit.Length; i++)
            {
                md5_str += md5_bit[i].ToString("x2");
            }
            md5sp.Dispose();
            return md5_str;
        }

        /// <summary>
        /// Reads the whole file into memory and hashes it with the byte overload; a missing file
        /// throws from File.ReadAllBytes.
        /// </summary>
        public static string GetFileSha1(string filePath)
        {
            return GetFileSha1(File.ReadAllBytes(filePath));
        }

        /// <summary>
        /// Writes a multipart body: one part per dict entry, then a single file part named qdfile,
        /// then the closing boundary. With boundary B and data {a: 1}, the stream holds --B, the
        /// form-data header for a, a blank line and 1, then --B, the qdfile header with filename
        /// and Content-Type, the file bytes, CRLF, and finally --B--. Text goes through
        /// EncodingHelper.GetBytes, while the file bytes are copied as they are.
        /// </summary>
        internal static void WriteMultipartForm(Stream s, string boundary,
            Dictionary<string, string> data, string fileName, string fileContentType, byte[] fileData)
        {
            string startItemBoundary = $"--{boundary}\r\n";
            string endBoundary = $"--{boundary}--\r\n";
            string formdataTemplate = "Content-Disposition:form-data;name=\"{0}\"\r\n\r\n{1}\r\n";

            // A null dictionary yields a body with only the file part.
            if (data != null)
            {
                foreach (var item in data)
                {
                    WriteToStream(s, startItemBoundary);
                    WriteToStream(s, string.Format(formdataTemplate, item.Key, item.Value));
                }
            }
            WriteToStream(s, startItemBoundary);

            string fileHeaderTemplate =
                "Content-Disposition:form-data;name=\"qdfile\";filename=\"{0}\"\r\nContent-Type:{1}\r\n\r\n";
            string header = string.Format(fileHeaderTemplate, fileName, fileContentType);
            WriteToStream(s, header);
            WriteToStream(s, fileData);
            WriteToStream(s, "\r\n");

            WriteToStream(s, endBoundary);

        }

        private static void WriteToStream(Stream s, string txt)
        {
            byte[] bytes = EncodingHelper.GetBytes(txt);
            s.Write(bytes, 0, bytes.Length);
        }
        private static void WriteToStream(Stream s, byte[] bytes)
        {
            s.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// 通过Func的方式执行获取ResultMessage
        /// </summary>
        /// <param name="func"></param>
        /// <param name="uriString"></param>
        /// <param name="isFirst">首次测试id</param>
        /// <returns></returns>
        public static ResultMessage GetResultMessage(Func<HttpWebRequest, ResultMessage> func,
            string uriString, bool isFirst = true)
        {
            string tmpUri = uriString; //备份一份，有可能传入的是形参
            // Each attempt gets a fresh request because an HttpWebRequest can be sent only once.
            // Both attempts use a 3-second timeout and a form-encoded content type, and func
            // writes the body and reads the reply.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(tmpUri);
            request.ContentType = "application/x-www-form-urlencoded";
            request.Timeout = 3000;
            ResultMessage ret = null;
            try
            {
                ret = func(request);
            }
            catch (WebException wex)
            {
                // The proxy retry happens at most once: only for a 407 response, with isFirst true
                // and a proxy found. Any other WebException, or a failing retry, returns null,
                // while exceptions other than WebException are not caught.
                if (wex.Response is HttpWebResponse _response && (int)_response.StatusCode == 407 && isFirst)
                {
                    if (Global.GetIEProxyInfomation(out var proxy))
                    {
                        var proxyRequest = (HttpWebRequest)WebRequest.Create(tmpUri);
                        proxyRequest.ContentType = "application/x-www-form-urlencoded";
                        proxyRequest.Timeout = 3000;
                        proxyRequest.Proxy = new WebProxy(proxy);
                        try
                        {
                            return func(proxyRequest);//使用代理再去验证
                        }
                        catch (WebException)
                        {
                        }
                    }
                }
                return null;
            }

            return ret;
        }

        /// <summary>
        /// Sends msg without a token and decodes the reply as UTF-8; a null reply makes GetString
        /// throw.
        /// </summary>
        public static string GetEcho(string msg)
        {
            var param = new NameValueCollection { { "msg", msg } };
            var getcontent = GetHostUrl().HostGet("account/echo", type: "account", token: "", isToken: false, param);
            return Encoding.UTF8.GetString(getcontent);
        }

        /// <summary>
        /// 测试服务器是否可达
        /// </summary>
        /// <returns></returns>
        public static bool Ping()
        {
            // The server counts as reachable when the start-up path comes back unchanged. Any
            // exception, including a null reply reaching GetString, reports false.
            try
            {
                var param = new NameValueCollection { { "msg", Application.StartupPath } };
                var getcontent = GetHostUrl().HostGet("account/echo", type: "account", token: "", isToken: false, param);
                return Application.StartupPath == Encoding.UTF8.GetString(getcontent);
            }
            catch
            {
                return false;
            }
        }

        public static bool TestServer(IWin32Window window = null, bool isRecycle = true)
        {
            return true;
        }
    }
    public static class EnterpriseDataHelper
    {
    }
}
