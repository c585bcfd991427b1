using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using QB.Model;

namespace QB.Core.Services
{
    /// <summary>
    /// Sheet rows: a bid's sections decomposed into one row catalog per item, with its column values.
    /// </summary>
    public static class CatalogItemExtensions
    {
        /// <summary>
        /// One row per bill item and material of the sections (编号, 名称, 单位, 工程量, 单价, 合价); null stays null.
        /// </summary>
        public static IEnumerable<Catalog> AssembleCatalogItemsOld(this IEnumerable<Catalog> sections)
        {
            if (sections == null)
                return null;
            var rows = new List<Catalog>();
            foreach (Catalog section in sections)
            {
                foreach (XmItem item in section.XmItems ?? new List<XmItem>())
                    rows.Add(Row(section, item.BH, item.MC, item.DW, item.SL, item.DJ, item.HJ));
                foreach (ClItem item in section.ClItems ?? new List<ClItem>())
                    rows.Add(Row(section, item.BH, item.MC, item.DW, item.SL, item.DJ, item.SL * item.DJ));
            }
            return rows;
        }

        private static Catalog Row(Catalog section, string code, string name, string unit, decimal quantity, decimal price, decimal total)
        {
            return new Catalog
            {
                BH = code,
                MC = name,
                Path = section.Path,
                Position = section.MC,
                Document = section.Document,
                Owner = section,
                CatalogValues = new List<CatalogColumnValue>
                {
                    new CatalogColumnValue { CatalogUnit = "编号", CatalogValue = code },
                    new CatalogColumnValue { CatalogUnit = "名称", CatalogValue = name },
                    new CatalogColumnValue { CatalogUnit = "单位", CatalogValue = unit },
                    new CatalogColumnValue { CatalogUnit = "工程量", CatalogValue = quantity.ToString(CultureInfo.InvariantCulture) },
                    new CatalogColumnValue { CatalogUnit = "单价", CatalogValue = price.ToString(CultureInfo.InvariantCulture) },
                    new CatalogColumnValue { CatalogUnit = "合价", CatalogValue = total.ToString(CultureInfo.InvariantCulture) },
                }
            };
        }
    }

    /// <summary>
    /// Recognises a sheet's sections: its rows grouped under their section.
    /// </summary>
    public class ExcelColumnRecognition
    {
        /// <summary>
        /// One catalog per section (its code, name, path and document), holding the section's rows as Catalogs.
        /// </summary>
        public IEnumerable<Catalog> ParseCatalog(IEnumerable<Catalog> rows)
        {
            return rows.GroupBy(r => r.Owner).Select(g => new Catalog
            {
                BH = g.Key == null ? null : g.Key.BH,
                MC = g.Key == null ? g.First().Position : g.Key.MC,
                Path = g.First().Path,
                Document = g.First().Document,
                Catalogs = g.ToList(),
                GCHJ = g.Sum(r => Value(r, "合价") ?? 0m)
            }).ToList();
        }

        internal static decimal? Value(Catalog row, string column)
        {
            var cell = row.CatalogValues == null ? null : row.CatalogValues.FirstOrDefault(v => v.CatalogUnit == column);
            decimal value;
            return cell != null && decimal.TryParse(cell.CatalogValue, NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : (decimal?)null;
        }
    }

    /// <summary>
    /// The comparison of the bidders' sheet rows.
    /// </summary>
    public static class CatalogHelp
    {
        /// <summary>
        /// For each group (its rows and its further rows; null groups skipped) a row per item (编号 and 名称):
        /// a cell per document the group's rows come from (that document's row, or null), then a head
        /// cell (编号, 名称, 单位, the title as Position). Rows follow the group's column layout, then first
        /// appearance. Item1 the head cells, Item2 the rows.
        /// </summary>
        public static Tuple<List<Catalog>, List<List<Catalog>>> GetResultCatalogResults(
            List<Tuple<List<Catalog>, List<Catalog>>> groups, string title, List<IList<Catalog>> columns)
        {
            var heads = new List<Catalog>();
            var rows = new List<List<Catalog>>();
            for (int g = 0; g < groups.Count; g++)
            {
                if (groups[g] == null)
                    continue;
                var cells = Leaves(groups[g].Item1).Concat(Leaves(groups[g].Item2)).Distinct().ToList();
                var documents = cells.Select(c => c.Document).Distinct().ToList();
                var layout = g < columns.Count && columns[g] != null ? Leaves(columns[g]) : new List<Catalog>();
                var keys = layout.Concat(cells).Select(Key).Distinct().Where(k => cells.Any(c => Key(c) == k));
                foreach (string key in keys)
                {
                    var first = cells.First(c => Key(c) == key);
                    var row = documents.Select(d => cells.FirstOrDefault(c => c.Document == d && Key(c) == key)).ToList();
                    var head = new Catalog
                    {
                        BH = first.BH,
                        MC = first.MC,
                        Path = first.Path,
                        Position = title,
                        CatalogValues = first.CatalogValues.Where(v => v.CatalogUnit == "编号" || v.CatalogUnit == "名称" || v.CatalogUnit == "单位").ToList()
                    };
                    row.Add(head);
                    heads.Add(head);
                    rows.Add(row);
                }
            }
            return new Tuple<List<Catalog>, List<List<Catalog>>>(heads, rows);
        }

        private static string Key(Catalog row)
        {
            return row.BH + "|" + row.MC;
        }

        /// <summary>
        /// The rows: a section's rows (its Catalogs), or the catalog itself when it holds none.
        /// </summary>
        private static List<Catalog> Leaves(IEnumerable<Catalog> catalogs)
        {
            var leaves = new List<Catalog>();
            foreach (Catalog catalog in catalogs ?? new List<Catalog>())
            {
                if (catalog.Catalogs != null && catalog.Catalogs.Count > 0)
                    leaves.AddRange(Leaves(catalog.Catalogs));
                else
                    leaves.Add(catalog);
            }
            return leaves;
        }
    }

    /// <summary>
    /// Formats the compared rows' figures for the report.
    /// </summary>
    public class DetailFormatter
    {
        private static readonly string[] Figures = { "工程量", "单价", "合价" };

        /// <summary>
        /// 工程量, 单价 and 合价 of every cell written with two decimals; other columns stay as read.
        /// </summary>
        public void Format(IEnumerable<IEnumerable<Catalog>> rows)
        {
            foreach (var row in rows)
                foreach (Catalog cell in row.Where(c => c != null && c.CatalogValues != null))
                    foreach (CatalogColumnValue value in cell.CatalogValues.Where(v => Figures.Contains(v.CatalogUnit)))
                    {
                        decimal number;
                        if (decimal.TryParse(value.CatalogValue, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
                            value.CatalogValue = number.ToString("0.00", CultureInfo.InvariantCulture);
                    }
        }
    }
}
