using RaldaZa.QD2013.Interface;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 定额的工程量汇总记录（定额的引用记录之一）：定额变了时重新汇总
    /// </summary>
    public abstract class GclHzItem
    {
        /// <summary>
        /// 定额的数据变了
        /// </summary>
        public abstract void PostData(NotifyArgs args);
    }
}
