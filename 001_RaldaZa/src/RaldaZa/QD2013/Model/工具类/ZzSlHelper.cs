/*
 * Returns a VAT rate for a code by scanning a statically cached rule list and taking the first
 * matching rule's rate. The list is loaded on first use and kept for the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 工程项目增值税助手
    /// </summary>
    public static class ZzSlHelper
    {
        private static List<ZzSlRule> _AllZzSlRules;
        private static List<ZzSlRule> AllZzSlRules
        {
            get
            {
                if (_AllZzSlRules == null) { _AllZzSlRules = TxwLbUtil.GetAllZzSlRules(); }
                return _AllZzSlRules;
            }
        }
        /// <summary>
        /// 获取法人或主项子项的增值税率
        /// </summary>
        /// <param name="bh">将"-K"等改成"-S"后的编码</param>
        /// <param name="lb">
        /// 已定义的类别
        /// 空：按编号资源查找（对象除外）
        /// ZX/ZXGF:子项
        /// F:分部
        /// D:定额子目
        /// G:清单
        /// </param>
        /// <returns>
        /// 增值税率
        /// 如果没有发现，则默认为九
        /// </returns>
        public static double GetZzsl(string bh, string lb = null)
        {
            ZzSlRule rule;
            // For ZX or ZXGF, the category text must also fall within the same rule's number
            // ranges as bh; any other or null category is ignored, and only bh is matched.
            if (lb == null || !(new[] { "ZX", "ZXGF" }.Contains(lb)))
            {
                rule = //加载规则
                    AllZzSlRules.
                    FirstOrDefault(x => x.IsMatch(bh));
            }
            else
            {
                rule =
                    AllZzSlRules.
                    FirstOrDefault(x => x.IsMatch(lb) && (x.IsMatch(bh)));
            }
            if (rule != null) { return rule.zzsl; }
            // Rate 9 is returned when no rule matches.
            return 9;
        }
    }
}
