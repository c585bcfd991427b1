/*
 * Static entry point for the function configuration service. GetHostUrl returns the URL stored in
 * FuncConfigApiUrl. GetConfigs and both private request helpers each return null as written.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 功能配置标准开放API服务
    /// </summary>
    public class FuncConfigApi
    {
        //: 获取主机URL
        public static string GetHostUrl()
        {
            return FuncConfigApiUrl;
        }

        /// <summary>
        /// This internal static field has no initializer, so it stays null until code in this
        /// assembly assigns it; GetHostUrl returns null before then.
        /// </summary>
        internal static string FuncConfigApiUrl;

        //: 获取功能配置项。返回功能Key和是否启用键值对
        public static Dictionary<string, bool> GetConfigs(string ver)
        {
            // Callers get null rather than an empty dictionary, so they must check for null before
            // looking up feature keys.
            return null;
        }

        static Dictionary<string, bool> RequestGetResultMessage(string uri, string param, int timeoutSec = 60,
            string contentType = "application/x-www-form-urlencoded", string token = null, bool throwEx = true, bool isEnterprise = false)
        {
            return null;
        }

        /// <summary>
        /// 以GET方式请求服务
        /// </summary>
        /// <param name="url">请求的网络地址，如http://www.qq.com</param>
        /// <param name="param">GET 方式提交的数据，如username=user&amp;password=***，将直接附在url的问号后</param>
        /// <param name="timeoutSec">发送请求和获取回应数据的超时等待时间</param>
        /// <param name="contentType">ContentType值</param>
        /// <returns></returns>
        static string RequestGet(string url, string param, int timeoutSec = 60, string contentType = "application/x-www-form-urlencoded", bool throwEx = true)
        {
            return null;
        }
    }
}
