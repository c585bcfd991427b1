/*
 * Process-wide static state: the Resources list of DBInfo, which starts empty, and three label
 * strings. All of them are public static and not readonly, so a change by any caller is seen by
 * every reader.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Resources.ComposeResource
{
    public class ResourceInfo
    {
        #region 
        /// <summary>
        /// 预算书
        /// </summary>
        public static List<DBInfo> Resources = new List< DBInfo>();

        /// <summary>
        /// 预算书
        /// </summary>
        public static string ResourceStr = "预算书";

        /// <summary>
        /// 模板类型
        /// </summary>
        public static string TemplateKindStr = "模板类型";

        /// <summary>
        /// 计价模板
        /// </summary>
        public static string PriceModelStr = "计价模板";

        #endregion
    }
}
