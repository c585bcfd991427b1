namespace RaldaZa.QD2013.Business.Core
{
    /// <summary>
    /// 当前工程的基本信息 the template lists are narrowed by (TemplateDataUtils.GetTemplateList).
    /// </summary>
    public static class BasicInfo
    {
        /// <summary>当前专业名称; null until a caller sets it.</summary>
        public static string SpecialtyName { get; set; }
    }
}
