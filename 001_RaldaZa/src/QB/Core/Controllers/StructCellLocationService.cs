using System.Collections.Generic;

namespace QB.Core.Controllers
{
    /// <summary>
    /// 单元格定位: a result's cell location is the name of the column it stands in; the value
    /// columns are those holding amounts or prices.
    /// </summary>
    public class StructCellLocationService
    {
        private readonly HashSet<string> _valueColumns = new HashSet<string> { "合价", "综合单价", "金额", "单价" };

        /// <summary>
        /// The location stands in a value column.
        /// </summary>
        public bool IsValueColumn(string location)
        {
            return location != null && _valueColumns.Contains(location);
        }
    }
}
