/*
 * Lists the two UserModel choices, each tagged with a Description attribute for display.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 机械一体化调整方式
    /// </summary>
    public enum UserModel
    {
        /// <summary>
        /// Explicit values 0 and 1; 0 is also the default of an unset field.
        /// </summary>
        [Description("替换单价")]
            ReplaceDj = 0,
        [Description("乘系数")]
            Multiplication = 1,
    }
}
