using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Materials of the material-information service's rows.
    /// </summary>
    public static class MaterialDbData
    {
        /// <summary>
        /// A row of MaterialInfo as a material (GcClItem): code, name, library code and name, kind, search text, and
        /// spec, unit, price and category from its propertiesData (none when it has no such column or value).
        /// </summary>
        public static IMaterialData GenerateMaterialByGcCl2(DataRow row)
        {
            var item = new GcClItem();
            item.BH = Text(row, "glh");
            item.MC = Text(row, "glmc");
            item.glh = item.BH;
            item.glmc = item.MC;
            item.xxjType = Text(row, "xxjType");
            string properties = Text(row, "propertiesData");
            if (!string.IsNullOrEmpty(properties))
            {
                JObject values = JObject.Parse(properties);
                item.GG = (string)values["gg"];
                item.DW = (string)values["dw"];
                item.LB = (string)values["lb"];
                item.DJ = (double?)values["dj"] ?? 0;
            }
            return item;
        }

        private static string Text(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && row[column] != System.DBNull.Value ? row[column].ToString() : null;
        }
    }
}
