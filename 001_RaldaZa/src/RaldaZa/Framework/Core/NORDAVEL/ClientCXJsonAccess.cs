/*
 * Static helpers for a JSON-based exchange. They convert strings to and from Base64, pull a
 * top-level value out of a JSON object and POST to a URL. They also build an MD5 signature from
 * named JSON fields plus a key, and report a local IP address. The methods share no state; the
 * instance constructor does nothing.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using RaldaZa.Framework.Common;

namespace RaldaZa.Framework.Core.NORDAVEL
{
    /// <summary>
    /// 座椅json方式的访问
    /// </summary>
    public class ClientCXJsonAccess
    {
        public ClientCXJsonAccess()
        { }



        /// <summary>
        /// Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on .NET Core,
        /// while the one-argument DecodingForString always reads UTF-8. The pair therefore
        /// round-trips non-ASCII text only where the default is UTF-8.
        /// </summary>
        public static string EncodingForString(string sourceString)
        {
            //通过缺省的编码方式转换成二进制码
            byte[] bytes = Encoding.Default.GetBytes(sourceString);
            //将二进制码转换成64位制的字符串
            string base64String = Convert.ToBase64String(bytes);

            return base64String;
        }


        public static string EncodingForString(string sourceString, Encoding ens)
        {
            //通过指定的编码方式转换成二进制码
            byte[] bytes = ens.GetBytes(sourceString);
            //将二进制码转换成64位制的字符串
            string base64String = Convert.ToBase64String(bytes);

            return base64String;
        }


        /// <summary>
        /// Throws FormatException when the input is not valid Base64.
        /// </summary>
        public static string DecodingForString(string base64String, Encoding ens)
        {
            //将64位制的字符串再转换成二进制码
            byte[] bytesBack = Convert.FromBase64String(base64String);
            //将二进制码通过指定的编码方式转换成字符串
            string sourceString = ens.GetString(bytesBack);

            return sourceString;
        }

        /// <summary>
        /// Walks only the root object's properties and matches on Path, which equals the bare name
        /// for simple names. Names that need bracket escaping in a path, such as ones containing a
        /// dot, never match.
        /// </summary>
        public static string ToStrParam(string strJson, string ParamName)
        {
            try
            {

                Newtonsoft.Json.Linq.JObject jobject = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(strJson);

                var classItem = jobject.First;
                while (classItem != null)
                {
                    string NodeName = classItem.Path;

                    if (NodeName==ParamName)
                    {
                        string result = classItem.ToString();

                        // For {"a": "x"}, the property text is "a": "x". Skipping the colon and
                        // the following space leaves "x", and trimming the quotes gives x. An
                        // object value keeps its braces.
                        int pos = result.IndexOf(":");
                        result= result.Substring(pos+2);
                        result = result.TrimStart('"');
                        result = result.TrimEnd('"');                      

                        return result;
                    }

                    
                   classItem = classItem.Next;
                    
                }

                // With no match, the whole input JSON is returned. Invalid JSON or a non-object
                // root makes the parse or cast throw, and the method then returns an empty string.
                return strJson;


            }
            catch (Exception span)
            {
                return "";
            }




        }



        public static string DecodingForString(string base64String)
        {
            //将64位制的字符串再转换成二进制码
            byte[] bytesBack = Convert.FromBase64String(base64String);
            //将二进制码通过UTF8编码方式转换成字符串
            string sourceString = Encoding.UTF8.GetString(bytesBack);

            return sourceString;
        }

        public static string GetBackJsonData(string url)
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);

            // 添加ContentType头值 
            webRequest.ContentType = "application/x-www-form-urlencoded";

            webRequest.Method = "Post";

            Stream reqStream = null;

            // 设置KeepAlive为false 
            webRequest.KeepAlive = false;


            // The request stream is closed with nothing written, so the POST goes out with an
            // empty body and no parameters beyond the URL.
            reqStream = webRequest.GetRequestStream();
            reqStream.ReadTimeout = 2 * 60 * 1000; //在流上（当读取时）超时之前的毫秒数
            reqStream.WriteTimeout = 2 * 60 * 1000;

            reqStream.Close();


            // 获得HttpWebResponse 
            HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();

            Stream stream = response.GetResponseStream();

            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            string result = reader.ReadToEnd();
            // The UTF-8 reply text is returned only after passing through
            // EncodingServeUtils.EncodingForString, not as raw JSON.
            result = EncodingServeUtils.EncodingForString(result);

            return result;
        }

        /// <summary>
        /// 计算MD5摘要
        /// </summary>
        public static string GetBackSign(string[] arr_paramname, string InputInfo, string CommunicationKey)
        {
            // InputInfo must be a JSON object, or the cast throws; each listed name is looked up
            // among its top-level properties.
            Newtonsoft.Json.Linq.JObject jobject = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(InputInfo);




            var strBuilder = new StringBuilder();
            // List.Sort on strings uses the current culture's comparison, so for names b, a, c the
            // order is a, b, c. Names not found in the JSON are silently skipped.
            var paramNames = arr_paramname.ToList();

            // 按照字母序排序参数名
            paramNames.Sort();



            foreach (var paramName in paramNames)
            {
                var classItem = jobject.First;
                while (classItem != null)
                {
                    string NodeName = classItem.Path;

                    if (NodeName == paramName)
                    {
                        // First is the property's value: a string is appended without quotes, and
                        // an object or array as indented JSON text.
                        string result = classItem.First.ToString();
                        strBuilder.Append(result);

                        break;
                    }

                    classItem = classItem.Next;

                }

            }


            string md5Str = strBuilder.ToString();
            var encryInfo = GetMD5Hash(md5Str);

            // For values 1 and x, md5Str is 1x and the result is MD5(hex of MD5(1x) + "&" + key),
            // with both digests as lowercase hex.
            var ableStr = encryInfo + "&" + CommunicationKey;

            var Verifysign = GetMD5Hash(ableStr);

            return Verifysign;
        }

        public static string GetMD5Hash(string input)
        {
            MD5 md5Hash = MD5.Create();

            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // The x2 format gives two lowercase hex digits per byte, so the 16-byte digest
                // always becomes 32 characters.
                builder.Append(data[i].ToString("x2"));
            }
            return builder.ToString();
        }

        public static string GetIP()
        {
            string hostName = Dns.GetHostName();   //获取本机名 
            IPHostEntry localhost = Dns.GetHostByName(hostName);    //方法已过期，可以获取IPv4的地址
            // Takes whichever address the resolver lists first; an empty list throws
            // IndexOutOfRangeException.
            IPAddress localaddr = localhost.AddressList[0];

            string strIP = localaddr.ToString();
            return strIP;
        }
    }
}
