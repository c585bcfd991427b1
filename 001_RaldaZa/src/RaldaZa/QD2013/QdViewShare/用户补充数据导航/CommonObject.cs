/*
 * Holds static values shared by the supplement forms: a mutable image list that every form sees,
 * and the user name.
 */
using System.Collections.Generic;
using System.Drawing;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 用户补充数据窗体共用的对象：资材列上的小图与当前用户
    /// </summary>
    public static class CommonObject
    {
        /// <summary>
        /// 资材列上逐个画出的小图（没有图时不画）
        /// </summary>
        public static List<Image> List1 = new List<Image>();

        /// <summary>
        /// 当前用户（系统的登录用户名）
        /// </summary>
        public static string UserId
        {
            // Read on every access from Environment.UserName; nothing is cached.
            get { return System.Environment.UserName; }
        }
    }
}
