/*
 * Extension methods that build string keys for material info by joining name, unit, spec and other
 * fields with no separator between them.
 */
using RaldaZa.QD2013.Model.ClInfoModels;

namespace RaldaZa.QD2013.Model
{
    public static class ClInfoExpansion
    {

        /// <summary>
        /// 名称
        /// </summary>
        /// <param name="clInfo"></param>
        /// <returns></returns>
        public static string GetMcDwGgCode(this IBaseReadClInfo clInfo)
        {
            return clInfo.MC+clInfo.DW + clInfo.GG;
        }

        /// <summary>
        /// 名称规格,加工方式
        /// </summary>
        /// <param name="clInfo"></param>
        /// <returns></returns>
        public static string GetMcDwGgLbGyfsCode(this IBasseClInfo clInfo)
        {
            return clInfo.MC + clInfo.DW + clInfo.GG +clInfo.LB+clInfo.Gyfs;
        }

        /// <summary>
        /// 获得规格哈希
        /// </summary>
        /// <param name="clInfo"></param>
        /// <returns></returns>
        public static string GetYBHMcDwGgCode(this IBaseReadClInfo clInfo)
        {
            // ClInfo74 items leave GG out of the key, so two of them that differ only in spec give
            // the same key.
            if (clInfo is ClInfo74)
            {
                return clInfo.Ybh + clInfo.MC + clInfo.DW;
            }
            return clInfo.Ybh + clInfo.MC + clInfo.DW + clInfo.GG;
        }
    }
}
