/*
 * Abstract holder of process-wide static state: an enabled flag and a ConfigValue, shared by every
 * caller.
 */
namespace RaldaZa.QD2013.DataCenter
{
    /// <summary>
    /// 该类的含义是，定额中人材机头需要取得定额项特征变量什么的
    /// 那么我们在禁止颜色模板和禁止特征变量模板中已经进行过缓存
    /// 就不需要重新实例化，取用的时候，该类将计算结果一起持久化
    /// 省的下次再计算
    /// </summary>
    public abstract class QtxmXxMbHelper
    {
        private static bool _enable;

        private static ConfigValue _qtxmXxMb;
    }
}
