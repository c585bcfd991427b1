namespace RaldaZa.QD2013.QDBusiness.exports
{
    /// <summary>
    /// 投资项目
    /// </summary>
    class TzXm
    {
        /// <summary>
        /// 专业名称
        /// </summary>
        public string Mc { get; set; }
        /// <summary>
        /// 投资比例
        /// </summary>
        public string Bl { get; set; }
    }
}
