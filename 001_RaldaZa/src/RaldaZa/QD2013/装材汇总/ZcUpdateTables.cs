using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.SS.UserModel;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// The prefabricated-material workbook's header tables: table 3 the bill items' headers (the sheet
    /// 清单项目, else the first sheet), table 18 the rations' headers (the sheet 定额编号, else the
    /// second); each header name with its column.
    /// </summary>
    public static class TableExcelHelper
    {
        /// <summary>
        /// The price-quote fields (报价) the update can match and replace.
        /// </summary>
        public static readonly Dictionary<string, string> relative_desc_baojia = new Dictionary<string, string>
        {
            { "工料单价_人工", "人工单价" }, { "工料单价_材料", "材料单价" }, { "工料单价_机械", "机械单价" },
            { "工料单价_合计", "工料单价" }, { "市场价_合计", "市场价" }, { "工料费合计", "工料费合计" }
        };

        /// <summary>
        /// The bid-list fields (标段清单) the update can match and replace.
        /// </summary>
        public static readonly Dictionary<string, string> siwei_datetime = new Dictionary<string, string>
        {
            { "标段清单编码", "清单编码" }, { "标段清单名称", "清单名称" }, { "清单工程量", "工程量" }, { "材料规格", "材料规格" }
        };

        public static Dictionary<int, Dictionary<string, int>> 始化(IDocumentWorkspace workspace, List<string> names)
        {
            var tables = new Dictionary<int, Dictionary<string, int>> { { 3, new Dictionary<string, int>() }, { 18, new Dictionary<string, int>() } };
            string path = MainForm.Singleton.ProgramSetting.ZpsConfigPath;
            if (!File.Exists(path))
                return tables;
            IWorkbook book = GetWorkbookByOpen(path);
            ReadHeaders(book.GetSheet("清单项目") ?? (book.NumberOfSheets > 0 ? book.GetSheetAt(0) : null), tables[3]);
            ReadHeaders(book.GetSheet("定额编号") ?? (book.NumberOfSheets > 1 ? book.GetSheetAt(1) : null), tables[18]);
            return tables;
        }

        private static void ReadHeaders(ISheet sheet, Dictionary<string, int> headers)
        {
            IRow row = sheet == null ? null : sheet.GetRow(sheet.FirstRowNum);
            if (row == null)
                return;
            foreach (ICell cell in row.Cells)
            {
                string name = cell.ToString().Trim();
                if (name.Length > 0 && !headers.ContainsKey(name))
                    headers.Add(name, cell.ColumnIndex);
            }
        }

        public static IWorkbook GetWorkbookByOpen(string path)
        {
            using (FileStream file = File.OpenRead(path))
                return WorkbookFactory.Create(file);
        }
    }

    /// <summary>
    /// The rows of the workbook read for the update: each row's cells by header name, for the headers of
    /// the tables given (3: the bill items', 18: the rations').
    /// </summary>
    public static class FxgcItemsReplacer
    {
        public static readonly List<Dictionary<string, string>> Rows = new List<Dictionary<string, string>>();

        public static void ReplaceFields(Dictionary<int, List<string>> fields, IRow row)
        {
            var values = new Dictionary<string, string>();
            foreach (List<string> names in fields.Values.Where(p => p != null))
                for (int i = 0; i < names.Count; i++)
                {
                    ICell cell = row.GetCell(i);
                    if (cell != null && !values.ContainsKey(names[i]))
                        values.Add(names[i], cell.ToString());
                }
            Rows.Add(values);
        }
    }

    /// <summary>
    /// The update's own settings kept as XML (the fields chosen).
    /// </summary>
    public static class XmlHelper
    {
        public static T ReadXMLBody<T>(string path)
        {
            if (!File.Exists(path))
                return default(T);
            try
            {
                using (FileStream file = File.OpenRead(path))
                    return (T)new System.Xml.Serialization.XmlSerializer(typeof(T)).Deserialize(file);
            }
            catch (InvalidOperationException)
            {
                return default(T);
            }
        }

        public static void WriteXML<T>(T value, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using (FileStream file = File.Create(path))
                new System.Xml.Serialization.XmlSerializer(typeof(T)).Serialize(file, value);
        }
    }

    /// <summary>
    /// The header lists of the update: the header names of a table (GetItem on a header table, walked as
    /// DataClass items and kept by the table's number), and the header tables of the workbook.
    /// </summary>
    public static class ZcUpdateExtensions
    {
        public static ZpsHeaderLists GetItem<T>(this Dictionary<string, int> headers, Dictionary<int, List<string>> lists, int index)
        {
            var result = new ZpsHeaderLists(index);
            if (lists != null)
                foreach (KeyValuePair<int, List<string>> pair in lists)
                    result[pair.Key] = pair.Value;
            result[index] = headers.OrderBy(p => p.Value).Select(p => p.Key).ToList();
            return result;
        }

        public static Dictionary<int, Dictionary<string, int>> GetItem<T>(this Dictionary<int, Dictionary<string, int>> tables, Dictionary<int, Dictionary<string, int>> current, string name)
        {
            var result = new Dictionary<int, Dictionary<string, int>>(tables);
            if (current != null)
                foreach (KeyValuePair<int, Dictionary<string, int>> pair in current)
                    if (!result.ContainsKey(pair.Key))
                        result.Add(pair.Key, pair.Value);
            return result;
        }

        /// <summary>
        /// The rows under a row (its list).
        /// </summary>
        public static IEnumerator<ZpsClItem> GetEnumerator(this ZpsClItem item)
        {
            return item.ZpsClItems.Cast<ZpsClItem>().GetEnumerator();
        }

        public static void ForEach(this ZpsClItem item, Action<ZpsClItem> action)
        {
            foreach (ZpsClItem child in item.ZpsClItems.Cast<ZpsClItem>().ToList())
                action(child);
        }
    }

    /// <summary>
    /// Header names by table number; walked, the headers of its own table as DataClass items.
    /// </summary>
    public class ZpsHeaderLists : Dictionary<int, List<string>>
    {
        private readonly int _index;

        public ZpsHeaderLists(int index)
        {
            _index = index;
            // The workbook's two header tables, empty until read.
            this[3] = new List<string>();
            this[18] = new List<string>();
        }

        public new IEnumerator<DataClass> GetEnumerator()
        {
            List<string> names;
            if (TryGetValue(_index, out names))
                foreach (string name in names)
                    yield return new DataClass { HeardName = name, FromTableHeardIndex = _index };
        }
    }

    /// <summary>
    /// Puts a tree cell's value back from its row (undo: nothing to put back).
    /// </summary>
    public class SetNodeValueDataReplaceMemnto : HistoryMemento
    {
        public SetNodeValueDataReplaceMemnto(Action apply)
            : base("装配数据更新")
        {
            apply();
        }

        protected override IHistoryMemento OnUndo()
        {
            return null;
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }
    }

    /// <summary>
    /// The update's step on a list's rows: each row whose stamp code is a workbook row's 清单编码 takes
    /// that row's 增减配数量 as its quantity; their quantities as they were, put back by undo.
    /// </summary>
    public class SetClItemCountMemento : HistoryMemento
    {
        private readonly List<Tuple<ZpsClItem, double>> _counts;

        public SetClItemCountMemento(ZpsClItem list)
            : base("装配数据更新")
        {
            _counts = list == null ? new List<Tuple<ZpsClItem, double>>() : list.ZpsClItems.Cast<ZpsClItem>().Select(p => Tuple.Create(p, p.SL)).ToList();
            foreach (Tuple<ZpsClItem, double> count in _counts)
            {
                string value;
                double sl;
                Dictionary<string, string> row = FxgcItemsReplacer.Rows.LastOrDefault(p => p.TryGetValue("清单编码", out value) && value == count.Item1.StampCode);
                if (row != null && row.TryGetValue("增减配数量", out value) && double.TryParse(value, out sl))
                    count.Item1.SL = sl;
            }
        }

        protected override IHistoryMemento OnUndo()
        {
            foreach (Tuple<ZpsClItem, double> count in _counts)
                count.Item1.SL = count.Item2;
            return null;
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }
    }
}
