using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 造价e网集团账户信息
    /// </summary>
    public class JjEntAccount
    {
        /// <summary>
        /// 造价管控平台中机构Id
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        /// 造价管控平台中用户Id
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 造价管控平台中的jwtToken
        /// </summary>
        public string JwtToken { get; set; }

        /// <summary>
        /// 用户云端个人文件夹地址
        /// </summary>
        public string UserPath { get; set; }

        /// <summary>
        /// 造价管控平台中用于延长Tokne有效期内容
        /// 刷新jwttoken用
        /// </summary>
        public string RefreshToken { get; set; }
    }
}
