/*
 * Caches one CeCalctor per distinct expression in a static dictionary, builds it on first request,
 * reuses it afterwards and never removes entries.
 */
using System.Collections.Generic;
using RaldaZa.Framework.Core.Parsers;

namespace RaldaZa.QD2013.PrjCalc
{
    public class 计算器缓冲
    {
        static Dictionary<string, CeCalctor> 缓冲列表 = new Dictionary<string, CeCalctor>();
        internal static CeCalctor 获取表达式计算器(string exp)
        {
            CeCalctor calctor;
            if (!缓冲列表.TryGetValue(exp, out calctor))
            {
                calctor = new CeCalctor(exp);
                缓冲列表.Add(exp, calctor);
            }
            return calctor;
        }
    }
}
