using System.Collections.Generic;
using System.Data;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// One part of a report: lines of text, or tables laid out by their options.
    /// </summary>
    internal class ReportTextPart
    {
        public List<string> Lines { get; } = new List<string>();
        public IDictionary<string, DataTable> Tables { get; set; }
        public TableOptions TableOptions { get; set; }
    }
}
