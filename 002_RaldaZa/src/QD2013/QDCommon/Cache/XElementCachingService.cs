/*
 * XElement cache service deriving from CachingService, whose one public static instance is created
 * when the type is initialized.
 */
namespace RaldaZa.QD2013.QDCommon.Cache
{
    /// <summary>
    ///  XElement内存缓存服务类,用于各种缓存版本的状态缓存
    /// </summary>
    public class XElementCachingService : CachingService
    {
        public static XElementCachingService Instance = new XElementCachingService();
        private static XElementCachingService _current;
    }

}
