/*
 * A struct that holds only constants: the standard MIME type strings for plain text, JSON, binary
 * data, URL-encoded forms and multipart forms.
 */
namespace RaldaZa.QD2013.QDBusiness.Service
{
    public struct ContentType
    {
        public const string TEXT_PLAIN = "text/plain";
        public const string APPLICATION_JSON = "application/json";
        public const string APPLICATION_OCTET_STREAM = "application/octet-stream";
        public const string WWW_FORM_URLENC = "application/x-www-form-urlencoded";
        public const string MULTIPART_FORM_DATA = "multipart/form-data";
    }
}
