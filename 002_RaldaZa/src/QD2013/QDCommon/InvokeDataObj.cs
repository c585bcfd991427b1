/*
 * InvokeDataObj pairs an object payload with an InvokeDataActionKind, where Auto = 0 is the
 * default, Add is 1 and Repalce is 2.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public enum InvokeDataActionKind
    {
        Auto = 0,
        Add=1,
        Repalce =2,
    }
    /// <summary>
    /// 调用数据的对象
    /// </summary>
    public class InvokeDataObj
    {
        public InvokeDataActionKind Kind;
        public object Data;
        internal static InvokeDataObj instance;
    }
}
