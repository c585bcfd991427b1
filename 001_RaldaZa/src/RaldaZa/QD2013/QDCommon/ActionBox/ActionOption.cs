/*
 * Carries the document that one action works on. The document is fixed at construction because the
 * property has only a getter.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDCommon.ActionBox
{
    /// <summary>
    /// 一次操作的对象：所操作的文档
    /// </summary>
    public class ActionOption
    {
        public ActionOption(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }
}
