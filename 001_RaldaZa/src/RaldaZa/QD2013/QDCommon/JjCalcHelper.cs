/*
 * Holds one static, process-wide flag that any caller may read or set.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDCommon
{
    public static class JjCalcHelper
    {
        /// <summary>
        /// 设置单价组成时是否需要将综合单价修改
        /// </summary>
        public static bool NeedUpdateZj { get; set; }
    }
}
