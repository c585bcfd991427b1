/*
 * Gives RestClient, RestRequest and RestResponse HTTP-style names, and provides Base64url encoding
 * and decoding by passing straight through to CommonCryptography.
 */
using RaldaZa.Framework.Core.Http;
using RaldaZa.Utility;

namespace IdentityModel
{
    public class HttpClient:RestClient
    {

    }
    public static class Base64Url
    {
        public static string Encode(byte[] arg)
        {
            return CommonCryptography.ToBase64UrlString(arg);
        }
        public static byte[] Decode(string arg)
        {
            return CommonCryptography.FromBase64UrlString(arg);
        }
    }
    public class HttpRequestMessage : RestRequest
    {
    }
    public class HttpResponseMessage:RestResponse
    {
    }
}
