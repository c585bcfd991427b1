/*
 * Pairs an InvokeDataActionKind with an untyped data object.
 */
namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 数据计算接口参数类
    /// </summary>
    public class InvokeDataObj
    {
        /// <summary>
        /// Defaults to Auto (0) when unset.
        /// </summary>
        public InvokeDataActionKind Kind;
        public object Data;
    }
}
