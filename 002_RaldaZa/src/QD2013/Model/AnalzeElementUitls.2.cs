
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 分析元素工具类
    /// </summary>
    public abstract class AnalzeElementUitls
    {
        /// <summary>
        /// 实例。
        /// </summary>
        internal static AnalzeElementUitls Instance;
    }
}
