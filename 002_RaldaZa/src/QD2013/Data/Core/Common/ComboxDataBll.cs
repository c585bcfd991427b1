/*
 * Keeps one static string that is shared by all callers and can be set from anywhere.
 */
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Core.Common
{
    /// <summary>
    /// 复合下拉框数据业务
    /// </summary>
    public class ComboxDataBll
    {
        public static string ComboxDataStrs;
    }
}
