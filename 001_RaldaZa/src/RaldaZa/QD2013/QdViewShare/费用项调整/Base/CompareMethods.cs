using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Base
{
    public static class CompareMethods
    {
        /// <summary>
        /// 检测两段字符名称是否相等。
        /// 1、传空过来，返回true；2、数字转成正则，并执行匹配；
        /// 3、执行以上操作后，必须满足相等或符合正则表达式。
        /// </summary>
        /// <param name="name1"></param>
        /// <param name="name2"></param>
        /// <returns></returns>
        public static bool EqualName(string name1, string name2,bool allowTrim = true)
        {
            // A blank name on either side counts as a match.
            if (name1.Trim() == "" || name2.Trim() == "") return true;

            if (allowTrim)
            {
                // Removes a comma together with an adjacent space, e.g. "a, b" becomes "ab".
                name1 = name1.Replace(" ,", "").Replace(", ", "");
                name2 = name2.Replace(" ,", "").Replace(", ", "");
            }

            // Repeated because the removal can leave a name blank.
            if (name1.Trim() == "" || name2.Trim() == "") return true;

            // name2 is matched as plain text anywhere in name1, so the test is not symmetric.
            return name1 == name2 || name1.Contains(name2);
        }

        public static bool EqualNameAndPosition(GcCatalog gc1, GcCatalog gc2, bool allowTrim = true)
        {
            // Both the name and the absolute position must match.
            return EqualName(gc1.Name, gc2.Name, allowTrim) &&
                EqualName(gc1.AbsolutePosition, gc2.AbsolutePosition, allowTrim);
        }
    }
}
