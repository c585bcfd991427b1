/*
 * XmlDocument cache service deriving from CachingService, whose one public static instance is
 * created when the type is initialized.
 */
namespace RaldaZa.QD2013.QDCommon.Cache
{
    /// <summary>
    /// XmlDocument文档缓存服务类
    /// </summary>
    public class XmlDocumentCachingService : CachingService
    {
        public static XmlDocumentCachingService Instance = new XmlDocumentCachingService();
        internal static XmlDocumentCachingService _current;
    }

}
