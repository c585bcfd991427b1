/*
 * MIME type strings for requests, kept as constants on a struct; they are read as
 * ContentType.APPLICATION_JSON and so on, with no instance needed.
 */
namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// 请求内容类型
    /// </summary>
    public struct ContentType
    {
        public const string TEXT_PLAIN = "text/plain";
        public const string APPLICATION_JSON = "application/json";
        public const string APPLICATION_OCTET_STREAM = "application/octet-stream";
        public const string WWW_FORM_URLENC = "application/x-www-form-urlencoded";
        /// <summary>
        /// Body in parts, each with its own headers.
        /// </summary>
        public const string MULTIPART_FORM_DATA = "multipart/form-data";
    }
}
