
namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// 描述调价需要的一些全局参数
    /// </summary>
    public static class AdjustParas
    {

        #region 参数

        /// <summary>
        /// 价格计算*K是否包括材料^2006,^2008,^2010
        /// </summary>
        public static bool GetCl { get; set; }
        /// <summary>
        /// 价格计算*K是否包括机上工^2007,^2009,^2011
        /// </summary>
        public static bool GetJgcl { get; set; }
        /// <summary>
        /// 主材K值开关
        /// </summary>
        public static bool GetZhuCai { get; set; }
        /// <summary>
        /// 机械K值开关
        /// </summary>
        public static bool GetJixie { get; set; }
        /// <summary>
        /// 设备K值开关
        /// </summary>
        public static bool GetShebei { get; set; }
        /// <summary>
        /// 调价时使用费用调整
        /// </summary>
        public static bool AdjustFxqgfl { get; set; }
        /// <summary>
        /// 调价时使用利润调整
        /// </summary>
        public static bool AdjustFxlrl { get; set; }
        /// <summary>
        /// 强取分部分项工程子目信息
        /// </summary>
        public static bool AllowDeForce { get; set; }
        /// <summary>
        /// 是否锁定安全文明施工费
        /// </summary>
        public static bool IsLockAqwmsgf { get; set; }
        /// <summary>
        /// K值
        /// </summary>
        public static double KValue { get; set; }
        /// <summary>
        /// 材料调整参考最低值
        /// </summary>
        public static double ClMinRate { get; set; }
        /// <summary>
        /// 利润兼措施费调整参考比例值
        /// </summary>
        public static double YZJ { get; set; }
        /// <summary>
        /// 调费模式
        /// </summary>
        public static bool TfMode { get; set; }

        public static bool ForceLockFl { get; set; }

        #endregion

        /// <summary>
        /// 当前是否正在调价
        /// </summary>
        public static bool IsAdjusting { private set; get; }

        /// <summary>
        /// 开始调价
        /// </summary>
        public static void BeginAdjust()
        {
            // These switches are static and shared by the whole process. Begin and End are not
            // counted, so with nested adjustments the first EndAdjust clears the flag.
            IsAdjusting = true;
        }

        /// <summary>
        /// 停止调价
        /// </summary>
        public static void EndAdjust()
        {
            // If an adjustment throws before this runs, IsAdjusting stays true.
            IsAdjusting = false;
        }

    }
}
