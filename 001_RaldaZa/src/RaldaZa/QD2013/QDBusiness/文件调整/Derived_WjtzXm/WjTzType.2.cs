/*
 * Lists two WjTzType modes, each with a Description attribute.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.Framework.Core.Throws;
using System.ComponentModel;

namespace RaldaZa.QD2013.QDBusiness.文件调整.Derived_WjtzXm
{
    /// <summary>
    /// 文件调整类型
    /// </summary>
    public enum WjTzType
    {
        /// <summary>
        /// Explicit values 0 and 1; 0, CancelByDelecteFy, is what any unset WjTzType reads as.
        /// </summary>
        [Description("取消调整时，直接移除费用项")]
            CancelByDelecteFy = 0,
        [Description("取消调整时，根据费用定额修改费用项信息")]
            CancelByChangeFy = 1,
    }
}
