using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// The target value of a whole project (总工程): the amount of all its bill items, with the
    /// project's summary figures (XmxxData) the saved result reads.
    /// </summary>
    public class ProjectTargetValue : CatalogJeTargetValue
    {
        public ProjectTargetValue(Document document, double destValue = 0.0)
            : base(document, destValue)
        {
            TableCharCache = new TableCharCache();
            // DHZJJ: the project's amount; HJJH/SJHJ: the amounts taken off the child equipment
            // (none here).
            TableCharCache.IStateStore.XmxxData["DHZJJ"] = OldValue;
            TableCharCache.IStateStore.XmxxData["HJJH"] = 0;
            TableCharCache.IStateStore.XmxxData["SJHJ"] = 0;
        }

        /// <summary>
        /// The project's row in the summary figures.
        /// </summary>
        public int XMID { get; set; }

        /// <summary>
        /// The rate the control range is figured with (1: the amount itself).
        /// </summary>
        public double ControlRangeRate { get; set; } = 1;

        public TableCharCache TableCharCache { get; private set; }
    }

    /// <summary>
    /// The summary figures of the project kept for the adjustment.
    /// </summary>
    public class TableCharCache
    {
        public TableCharStateStore IStateStore { get; } = new TableCharStateStore();
    }

    public class TableCharStateStore
    {
        /// <summary>
        /// 项目信息：the project's figures by name.
        /// </summary>
        public SortedList<string, object> XmxxData { get; } = new SortedList<string, object>();
    }
}
