/*
 * Resets a spec's subtotal list to a fresh, empty HzJgList before it is summed again; a null spec
 * is ignored.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 分项工程的汇总方法
    /// </summary>
    public static class FxgcMethod
    {
        /// <summary>
        /// 清空规格的小计合计列表，准备重新汇总
        /// </summary>
        public static void InitXjhjList(Xmgg gg)
        {
            if (gg != null)
                gg.XjhjList = new HzJgList();
        }
    }
}
