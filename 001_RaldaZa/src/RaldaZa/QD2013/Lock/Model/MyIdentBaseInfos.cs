namespace RaldaZa.QD2013.Lock.Model
{
    /// <summary>
    /// 授权用户的基本信息（加密锁返回的 JSON 按属性名读入）
    /// </summary>
    public class MyIdentBaseInfos
    {
        /// <summary>
        /// 授权日期
        /// </summary>
        public string CreateDt { set; get; }

        /// <summary>
        /// 身份证号
        /// </summary>
        public string IdNumber { set; get; }

        /// <summary>
        /// 授权版本
        /// </summary>
        public int LicVer { set; get; }

        /// <summary>
        /// 授权用户名称
        /// </summary>
        public string Name { set; get; }

        /// <summary>
        /// 使用方式
        /// </summary>
        public string UseKind { set; get; }
    }
}
