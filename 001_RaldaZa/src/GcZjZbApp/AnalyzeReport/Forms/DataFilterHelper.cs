using System.Collections.Generic;
using RaldaZa.QD2013.Model.Analyze;

namespace GcZjZbApp.AnalyzeReport.Forms
{
    /// <summary>
    /// 权限过滤: the projects the user may work on.
    /// </summary>
    public static class DataFilterHelper
    {
        /// <summary>
        /// The projects the user may work on, in their order. A local user works on every project of the list
        /// (there is no rights store here), so every project is kept; null stays null.
        /// </summary>
        public static List<ProjectListModel> FilterTaskList(List<ProjectListModel> tasks)
        {
            return tasks == null ? null : new List<ProjectListModel>(tasks);
        }
    }
}
