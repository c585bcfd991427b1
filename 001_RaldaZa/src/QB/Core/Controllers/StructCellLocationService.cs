using System;
using System.Collections.Generic;
using QB.Core.DataModels;

namespace QB.Core.Controllers
{
    /// <summary>
    /// 单元格定位: a result's cell location is the name of the column it stands in; the value
    /// columns are those holding amounts or prices.
    /// </summary>
    public class StructCellLocationService
    {
        private readonly HashSet<string> _valueColumns = new HashSet<string> { "合价", "综合单价", "金额", "单价" };
        private readonly bool _strict;
        private readonly Func<string, List<string>> _parse;

        public StructCellLocationService()
            : this(false, LocateUtils.ExcelCellStringToCellResultList)
        {
        }

        /// <summary>
        /// Locates cells by their location, split into parts by parse; strict: a value column only by its exact name.
        /// </summary>
        public StructCellLocationService(bool strict, Func<string, List<string>> parse)
        {
            _strict = strict;
            _parse = parse;
        }

        /// <summary>
        /// The cells of kind T the location names, one per part: a bill cell (QdBqDataModel) for every
        /// part, a value column (ValueColumnDataModel) for 合价/综合单价/金额/单价 (with a unit in brackets
        /// unless strict), an alternate cell (AlternateQdBqDataModel) for a part starting with 备选.
        /// </summary>
        public IEnumerable<T> Locate<T>(string location) where T : class, new()
        {
            var found = new List<T>();
            foreach (string part in _parse(location))
            {
                bool match;
                if (typeof(T) == typeof(AlternateQdBqDataModel))
                    match = part.StartsWith("备选");
                else if (typeof(T) == typeof(ValueColumnDataModel))
                    match = IsValueColumn(_strict ? part : part.Split('(', '（')[0]);
                else
                    match = typeof(T) == typeof(QdBqDataModel);
                if (!match)
                    continue;
                T cell = new T();
                var column = cell as ValueColumnDataModel;
                if (column != null)
                    column.CellLoc = part;
                found.Add(cell);
            }
            return found;
        }

        /// <summary>
        /// The location stands in a value column.
        /// </summary>
        public bool IsValueColumn(string location)
        {
            return location != null && _valueColumns.Contains(location);
        }
    }
}
