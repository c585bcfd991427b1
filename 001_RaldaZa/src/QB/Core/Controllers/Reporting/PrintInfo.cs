using System.Collections.Generic;
using QB.Core.DataModels;

namespace QB.Core.Controllers.Reporting
{
    /// <summary>
    /// What an evaluation prints: its report lines in a table mode, under the function and module
    /// names.
    /// </summary>
    public class PrintInfo
    {
        public PrintInfo(List<ReportItem> items, TableMode mode)
        {
            Items = items;
            Mode = mode;
        }

        public List<ReportItem> Items { get; private set; }

        public TableMode Mode { get; private set; }

        public string Function { get; set; }

        public string ModuleName { get; set; }
    }
}
