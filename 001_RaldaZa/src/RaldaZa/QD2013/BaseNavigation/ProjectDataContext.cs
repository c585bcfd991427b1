/*
 * Process-wide static codes for the current project: each string stays null and UsingJfxsId stays
 * false until something assigns it, and every reader sees the last value written.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 当前项目在项目管理平台中的编码（项目、阶段、科目、总编码）与是否使用计费系数
    /// </summary>
    public static class ProjectDataContext
    {
        public static string CurrentProjectCode { get; set; }

        public static string CurrentStepCode { get; set; }

        public static string CurrentSubjectCode { get; set; }

        public static string CurrentTotalCode { get; set; }

        public static bool UsingJfxsId { get; set; }
    }
}
