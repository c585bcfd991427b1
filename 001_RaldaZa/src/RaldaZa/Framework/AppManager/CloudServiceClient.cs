using System;
using System.IO;
using System.Net;
using System.Text;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// Plain HTTP calls to the product's services, at the addresses of SystemIni. A service that
    /// does not answer throws WebException, which the callers catch.
    /// </summary>
    public static class CloudServiceClient
    {
        /// <summary>
        /// Milliseconds a call may take before it fails.
        /// </summary>
        public const int Timeout = 5000;

        /// <summary>
        /// The address of the product's service (or its update service) with path appended.
        /// </summary>
        public static String ServiceUri(bool updateService, String path)
        {
            return new SystemIni().GetUri(updateService).TrimEnd('/') + "/" + path.TrimStart('/');
        }

        public static String Get(String uri)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Timeout = Timeout;
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public static String Post(String uri, String body)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "POST";
            request.Timeout = Timeout;
            request.ContentType = "application/json; charset=utf-8";
            var data = Encoding.UTF8.GetBytes(body);
            using (var stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
