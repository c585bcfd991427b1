namespace RaldaZa.QD2013.QdViewShare.智慧审核
{
    /// <summary>
    /// 智慧审核页面类型(其数值作为请求的 type 发送)
    /// </summary>
    public enum AuditPageType
    {
        /// <summary>
        /// 智慧审核
        /// </summary>
        SmartAudit,
        /// <summary>
        /// 单项录入
        /// </summary>
        IndividualEntry
    }
}
