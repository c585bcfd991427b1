/*
 * Reads and writes the tree's selected summary items by row index and property name, through
 * reflection, in the manner of a grid view. Two long field names are mapped to item properties;
 * any other name is used as the property name itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 材料汇总页选中的汇总项，按表格视图的方式读写：行号为其在选择中的位置；字段为汇总项的属性名，
    /// 成品单价的市场价与信息价（UnitPriceExplain-businessEx.成品单价市场价/成品单价信息价）为其市场价与信息价（市场价、Xxj）
    /// </summary>
    public class ClhzRowsView
    {
        private static readonly Dictionary<string, string> fields = new Dictionary<string, string>
        {
            { "UnitPriceExplain-businessEx.成品单价市场价", "市场价" },
            { "UnitPriceExplain-businessEx.成品单价信息价", "Xxj" },
        };

        private readonly Func<List<ClHzItem>> rows;

        public ClhzRowsView(Func<List<ClHzItem>> rows)
        {
            this.rows = rows;
        }

        public int[] GetSelectedRows()
        {
            // Handles are simply 0 to count-1, and rows() is called afresh each time, so a handle
            // refers to whatever item is at that position in the current selection.
            return Enumerable.Range(0, rows().Count).ToArray();
        }

        public object GetRow(int rowHandle)
        {
            return rows()[rowHandle];
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return Property(fieldName).GetValue(rows()[rowHandle], null);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            PropertyInfo property = Property(fieldName);
            // The value is converted to the property's type before it is set.
            property.SetValue(rows()[rowHandle], Convert.ChangeType(value, property.PropertyType), null);
        }

        private static PropertyInfo Property(string fieldName)
        {
            string name;
            if (!fields.TryGetValue(fieldName, out name))
                name = fieldName;
            // A name with no matching public property makes First throw.
            return typeof(ClHzItem).GetProperties().First(p => p.Name == name);
        }
    }
}
