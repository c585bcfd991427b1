/*
 * Holds a user's admin flag, role name, account, name and refToken, all as strings.
 */
namespace RaldaZa.QD2013.QDBusiness.企业数据.指标工具平台
{
    public class ZbUserInfo
    {
        public string IsAdmin { get; set; }
        public string RoleName { get; set; }
        public string Account { get; set; }
        public string Name { get; set; }
        public string refToken { get; set; }
    }
}
