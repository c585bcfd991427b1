/*
 * A single-method contract returning an IDocument; ICanCalcItem declares the same method
 * separately.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IElementOrListBase
    {
        /// <summary>
        /// 获取放置element的文档
        /// </summary>
        IDocument GetIDocument();
    }
}
