/*
 * Keeps one static IDocumentExState shared by all callers.
 */
namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 文档存在状态工具类
    /// </summary>
    public abstract class DocumentExStateUtils
    {
        private static IDocumentExState _state;
    }
}
