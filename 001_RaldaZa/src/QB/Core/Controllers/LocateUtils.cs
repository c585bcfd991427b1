using System.Collections.Generic;
using System.Linq;

namespace QB.Core.Controllers
{
    /// <summary>
    /// Cell locations as text.
    /// </summary>
    public static class LocateUtils
    {
        /// <summary>
        /// The parts of a location (separated by , ; | or 、), trimmed; none for an empty one.
        /// </summary>
        public static List<string> ExcelCellStringToCellResultList(string location)
        {
            return (location ?? "").Split(',', ';', '|', '、').Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
        }
    }
}
