/*
 * Shared XML element names, so the code that writes and the code that reads use identical
 * spellings.
 */
namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 清单导航导出 XML 的元素名
    /// </summary>
    public static class QDConstants
    {
        public const string FYITEMS = "FYITEMS";
        public const string FYITEM = "FYITEM";
        public const string FYITEMVALUE = "FYITEMVALUE";
    }
}
