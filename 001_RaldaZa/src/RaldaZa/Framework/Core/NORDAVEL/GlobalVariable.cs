/*
 * Holds process-wide session values as static string properties that any code may read and set.
 */
namespace RaldaZa.Framework.Core.NORDAVEL
{
    /// <summary>
    /// 在线账户登录后的会话信息（UcSysAPI.GetJwtTokenByPassword 登录成功时写入）；未登录时都为 null
    /// </summary>
    public static class GlobalVariable
    {
        public static string UserID { get; set; }
        public static string appUserId { get; set; }
        public static string UserPortraitUrl { get; set; }
        public static string PhoneNumber { get; set; }
        public static string RefreshToken { get; set; }
        public static string TenantToken { get; set; }
        public static string Identity { get; set; }
        public static string BIToken { get; set; }
        /// <summary>
        /// Separate from UserID above; setting one leaves the other unchanged.
        /// </summary>
        public static string UserId { get; set; }
    }
}
