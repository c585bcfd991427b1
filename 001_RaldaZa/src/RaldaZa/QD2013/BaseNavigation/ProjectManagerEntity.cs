/*
 * Plain data holder for one project's four codes and ProjectMes; it has no behaviour, so its
 * values are whatever the caller filled in.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 项目管理平台中的一个项目：项目、阶段、科目、总编码，以及它的定额专业（ProjectMes）
    /// </summary>
    public class ProjectManagerEntity
    {
        public string ProjectCode { get; set; }

        public string StepCode { get; set; }

        public string SubjectCode { get; set; }

        public string TotalCode { get; set; }

        public string ProjectMes { get; set; }
    }
}
