/*
 * Downloads from HostUrl with plain GET requests. RequestGetStream builds the URL by joining
 * HostUrl, the action and the parameter text, then returns the response stream.
 * DownloadFileToLocal copies that stream into a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Web;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class WebRequestUtils
    {
        /// <summary>
        /// Must be set before any request. It is prefixed to every action with nothing in between.
        /// </summary>
        internal static string HostUrl;

        public static bool DownloadFileToLocal(string FilePath, string apiroute)
        {
            // This call is outside the try, so request errors reach the caller; only errors while
            // writing the file return false.
            var fileStream = WebRequestUtils.RequestGetStream(apiroute, "");
            try
            {
                using (fileStream)
                using (FileStream fs = new FileStream(FilePath, System.IO.FileMode.Create))
                {
                    fileStream.CopyTo(fs);
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public static Stream RequestGetStream(string action, string param, int timeoutSec = 60, string contentType = "application/octet-stream", string token = "")
        {
            string fullUrl = HostUrl + action;
            // The parameter text is appended as is, so it must carry its own '?' or '&'.
            var requestUrl = string.Format(@"{0}{1}", fullUrl, param);
            WebRequest request = WebRequest.Create(requestUrl);
            request.ContentType = contentType;
            // The timeout is in milliseconds, 60 s by default.
            request.Timeout = timeoutSec * 1000;
            request.Method = "GET";

            request.Headers.Add("x-token", token);

            WebResponse myResponse = request.GetResponse();
            return myResponse.GetResponseStream();
        }
    }
}
