/*
 * Reads grouped item lists from the first sheet of a spreadsheet, using a layout configuration
 * fetched from the database. The workbook is opened on construction, and GetDataFields must run
 * next. It finds the first row holding a group marker, takes the row below it as the header, and
 * stores that row index and a column-to-field map in instance fields. GetZyItems then walks down
 * from the header row, opening a new item at each marker row and filling it from later rows
 * through the field map and reflection. The two configurations are cached in a static dictionary
 * shared by every instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.IO;
using System.Web.UI.WebControls;
using NPOI.SS.Formula.Eval;
using NPOI.XSSF.UserModel;

namespace QB.Core.Helpers
{
    /// <summary>
    /// Excel帮助器
    /// </summary>
    public class ExcelHelper
    {
        /// <summary>
        /// Maps column index to configured field. GetDataFields builds it and GetZyItems reads it.
        /// It keeps its previous contents when no header is found.
        /// </summary>
        private IWorkbook _workbook;
        private Dictionary<int, Field> _colFields;
        /// <summary>
        /// Static cache loaded once from the database; null means not loaded yet or the last load
        /// threw.
        /// </summary>
        private static Dictionary<string, SupplementDataConfig> _configs;
        /// <summary>
        /// Zero-based header row, one past the marker row. It starts at 0 and keeps its last value
        /// if a later scan finds no marker.
        /// </summary>
        private int _heardIndex;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="path"></param>
        public ExcelHelper(string path)
        {
            LoadFile(path);
        }

        /// <summary>
        /// 加载文件
        /// </summary>
        /// <param name="filename"></param>
        public void LoadFile(string filename)
        {
            // WorkbookFactory reads the file's content to choose the format, so both .xls and
            // .xlsx load here. An unreadable file throws from this call and leaves _workbook
            // unchanged.
            IWorkbook book = WorkbookFactory.Create(filename);
            _workbook = book;
        }

        /// <summary>
        /// 获取配置
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public SupplementDataConfig GetDataConfig(string name)
        {
            // After a successful load the cache answers directly; an unknown name gives null
            // rather than an exception.
            if (_configs != null)
                return _configs.ContainsKey(name) ? _configs[name] : null;
            _configs = new Dictionary<string, SupplementDataConfig>();
            // Both templates load together. If either query or conversion throws, the cache is
            // reset to null so the next call retries from scratch, and the exception still reaches
            // the caller.
            try
            {
                Load_Zyxm();
                Load_Zycl();
            }
            catch
            {
                _configs = null;
                throw;
            }
            return _configs.ContainsKey(name) ? _configs[name] : null;
        }

        /// <summary>
        /// 加载专用汇总
        /// </summary>
        private void Load_Zyxm()
        {
            // First() requires the template row to exist; with no row it throws
            // InvalidOperationException, which GetDataConfig handles by resetting the cache and
            // rethrowing.
            var jsonText = DbHelper.Query<string>("SELECT ZYL FROM T_SupplementDataTemplate WHERE NAME='主要项目' LIMIT 1", new Dictionary<string, object>()).First();
            var config = jsonText.JsonToEntity<SupplementDataConfig>();
            _configs.Add("主要项目", config);
        }

        /// <summary>
        /// 加载专用材料
        /// </summary>
        private void Load_Zycl()
        {
            var jsonText = DbHelper.Query<string>("SELECT ZYL FROM T_SupplementDataTemplate WHERE NAME='主要材料' LIMIT 1", new Dictionary<string, object>()).First();
            var config = jsonText.JsonToEntity<SupplementDataConfig>();
            _configs.Add("主要材料", config);
        }

        /// <summary>
        /// 获取字段
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public Dictionary<int, Field> GetDataFields(SupplementDataConfig config)
        {
            // The map is rebuilt only when a marker row is found. Otherwise the previous map is
            // returned, which may be empty or still null.
            if (IdentHeard(config))
            {
                _colFields = new Dictionary<int, Field>();
                // IRow enumerates only cells that exist, so list positions can differ from column
                // numbers; that is why the key below is ColumnIndex and not i. The header row must
                // exist, because ToList needs a non-null row.
                var row = _workbook.GetSheetAt(0).GetRow(_heardIndex).ToList();
                for (int i = 0; i < row.Count; i++)
                {
                    // Header text is only trimmed here, not stripped of inner spaces, so a field's
                    // Match must equal the cell text exactly, e.g. "单 价" does not match "单价".
                    string str = ToStr(row[i]);
                    if (string.IsNullOrEmpty(str))
                        continue;
                    var _field = config
                        .GetMatchField(str);
                    if (_field == null)
                        continue;
                    _colFields.Add(row[i].ColumnIndex, _field);
                }
            }
            return _colFields;
        }

        /// <summary>
        /// 识别标题
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        private bool IdentHeard(SupplementDataConfig config)
        {
            // Rows are scanned from the top on every call. The first cell whose cleaned text
            // satisfies any Ident ends all three loops, so later markers never move the header.
            var sheet = _workbook.GetSheetAt(0);
            var is_ident_sign = false;
            for (int i = 0; i <= sheet.LastRowNum; i++)
            {
                var row = sheet.GetRow(i);
                if (row == null)
                    continue;
                if (_colFields == null)
                    _colFields = new Dictionary<int, Field>();
                foreach (var cell in row)
                {
                    var txt = RemoveSpacesAndControls(ToStr(cell));
                    if (string.IsNullOrEmpty(txt))
                        continue;
                    foreach (var ident in config.Idents)
                    {
                        if (!ident.IsMatch(txt))
                            continue;
                        is_ident_sign = true;
                        // A marker in row 3 puts the header at row 4, which is also where
                        // GetZyItems starts reading.
                        _heardIndex = i + 1;
                        break;
                    }
                    if (is_ident_sign)
                        break;
                }
                if (is_ident_sign)
                    break;
            }
            return is_ident_sign;
        }

        /// <summary>
        /// 去掉字符串中的空格、回车、换行符、制表符(字符串全能)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private static string RemoveSpacesAndControls(string input)
        {
            // Null or empty input yields null. Only ASCII space, CR, LF and tab are removed, so "
            // 一、 土建\n" becomes "一、土建" while a full-width space stays.
            if (string.IsNullOrEmpty(input))
            {
                return null;
            }
            char[] chars = { ' ', '\r', '\n', '\t' };
            return DeleteChars(input, chars);
        }

        /// <summary>
        /// 移除字符串中存在(包含)的值
        /// </summary>
        /// <param name="input"></param>
        /// <param name="chars"></param>
        /// <returns></returns>
        private static string DeleteChars(string input, params char[] chars)
        {
            if (string.IsNullOrEmpty(input))
            {
                return null;
            }
            return new string(input.ToCharArray().Where(ch => !chars.Contains(ch)).ToArray());
        }

        /// <summary>
        /// 返回数据类型
        /// </summary>
        /// <param name="config"></param>
        /// <param name="row"></param>
        private string GetDataType(SupplementDataConfig config, IRow row)
        {
            // Idents form the outer loop, so when a row has cells matching two idents, the ident
            // listed first in the config wins whatever the column order. The result is the ident's
            // Match value, which GetZyItems puts into a property key.
            foreach (Ident ident in config.Idents)
            {
                foreach (var cell in row)
                {
                    var cellValue = RemoveSpacesAndControls(ToStr(cell));
                    if (string.IsNullOrEmpty(cellValue))
                        continue;
                    if (ident.IsMatch(cellValue))
                        return ident.Match;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取专用项集合
        /// </summary>
        /// <param name="zyxmcl"></param>
        /// <returns></returns>
        public List<ZyItem> GetZyItems(string zyxmcl)
        {
            var list = new List<ZyItem>();
            // "1" selects the project template; any other value, null included, selects the
            // materials template.
            var config = zyxmcl == "1" ? GetDataConfig("主要项目") : GetDataConfig("主要材料");
            var sheet = _workbook.GetSheetAt(0);
            ZyItem item = null;
            // The loop starts at the header row and reads _colFields, so GetDataFields must have
            // run. Rows before the first marker row, the header included, add nothing because item
            // is still null.
            for (int i = _heardIndex; i <= sheet.LastRowNum; i++)
            {
                var row = sheet.GetRow(i);
                if (row == null)
                    continue;
                // A row whose existing cells are all blank after trimming is skipped without
                // closing the current item.
                if (row.Cells.All(p => string.IsNullOrEmpty(ToStr(p))))
                    continue;
                // A marker row closes the current item and opens a new one, tagged by setting the
                // property keyed "{zyxmcl}-{type}" to "-", e.g. zyxmcl "1" and type "X" give key
                // "1-X".
                var _type = GetDataType(config, row);
                if (!string.IsNullOrEmpty(_type))
                {
                    if (item != null)
                        list.Add(item);
                    item = new ZyItem();
                    SetPropertyValue($"{zyxmcl}-{_type}", "-", ref item);
                }
                else
                {
                    // Other rows fill the current item column by column. The first column whose
                    // property is absent or already set stops the rest of that row, so each
                    // property keeps the first value written to it.
                    foreach (var col in _colFields)
                    {
                        if (!SetPropertyValue($"{zyxmcl}-{col.Value.Name}", ToStr(row.GetCell(col.Key)), ref item))
                            break;
                    }
                }
            }
            // The last item has no following marker row to close it, so it is added here.
            if (item != null)
                list.Add(item);
            return list;
        }

        /// <summary>
        /// 转str值
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private static string ToStr(object obj)
        {
            // A formula cell is read through its cached result: a number via double.ToString in
            // the current culture, a string trimmed, a Boolean as upper-case TRUE/FALSE. Any other
            // cached type falls through to the cell's own ToString.
            if (obj == null) return null;
            if (obj is ICell cell)
            {
                if (cell.CellType == CellType.Formula)
                {
                    if (cell.CachedFormulaResultType == CellType.Numeric)
                        return ToStr(cell.NumericCellValue.ToString());
                    if (cell.CachedFormulaResultType == CellType.String)
                        return ToStr(cell.StringCellValue);
                    if (cell.CachedFormulaResultType == CellType.Boolean)
                        return cell.BooleanCellValue ? "TRUE" : "FALSE";
                }
                return ToStr(cell.ToString().Trim());
            }
            if (obj is string str)
                return str.Trim();
            // Plain booleans give lower-case "true"/"false", unlike the upper-case form used for
            // formula cells.
            if (obj is DateTime time)
                return time.ToString("yyyy/MM/dd HH:mm:ss");
            // A TimeSpan is added to 1899-12-30, the OLE Automation date base, so 1 day 6 hours
            // gives "1899/12/31 06:00:00". The "/" in these formats is the current culture's date
            // separator.
            if (obj is TimeSpan span)
                return new DateTime(1899, 12, 30).Add(span).ToString("yyyy/MM/dd HH:mm:ss");
            if (obj is bool boo)
                return boo ? "true" : "false";
            return obj.ToString();
        }

        /// <summary>
        /// 设置项的值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="ele"></param>
        /// <returns></returns>
        private bool SetPropertyValue(string name, object value, ref ZyItem ele)
        {
            // With no current item nothing is written, and false stops the caller's column loop.
            if (ele == null)
                return false;
            var type = typeof(ZyItem);
            // Properties are matched by the Name of their FieldInfoAttribute, not by the property
            // name; properties without the attribute are passed over.
            PropertyInfo[] propertys = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty);
            foreach (PropertyInfo pro in propertys)
            {
                if (pro == null)
                    continue;
                var field_info = (FieldInfoAttribute)Attribute.GetCustomAttribute(pro, typeof(FieldInfoAttribute));
                if (field_info == null)
                    continue;
                if (field_info.Name != name)
                    continue;
                // Only a property whose current value is null is set. Value-typed properties such
                // as the decimal and int ones box to non-null values, so they are never written
                // here. False is also returned when no property carries the name.
                if (pro.GetValue(ele, null) != null)
                    return false;
                pro.SetValue(ele, value, null);
                return true;
            }
            return false;
        }
    }
    ///<summary>
    ///补充数据配置
    ///</summary>
    public class SupplementDataConfig
    {
        /// <summary>
        /// 字段集合
        /// </summary>
        private List<Field> _fields;

        /// <summary>
        /// 类型标识
        /// </summary>
        private List<Ident> _idents;

        /// <summary>
        /// 构造方法
        /// </summary>
        public SupplementDataConfig()
        {

        }

        /// <summary>
        /// 字段集合
        /// </summary>
        public List<Field> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        /// <summary>
        /// 类型标识
        /// </summary>
        public List<Ident> Idents
        {
            get { return _idents; }
            set { _idents = value; }
        }

        /// <summary>
        /// 获取匹配字段
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public Field GetMatchField(string str)
        {
            // Returns the first field whose Match equals str exactly, or null when none does.
            return Fields.FirstOrDefault(x => x.IsMatch(str));
        }
    }

    ///<summary>
    ///字段
    ///</summary>

    public class Field
    {
        /// <summary>
        /// 字段名
        /// </summary>
        private string _name;

        /// <summary>
        /// 字段标题
        /// </summary>
        private string _caption;

        /// <summary>
        /// 字段匹配
        /// </summary>
        private string _match;

        /// <summary>
        /// 列宽
        /// </summary>
        private int _width;

        /// <summary>
        /// 字段名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 字段标题
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        /// <summary>
        /// 字段匹配
        /// </summary>
        public string Match
        {
            get { return _match; }
            set { _match = value; }
        }

        /// <summary>
        /// 列宽
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// 是否匹配
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsMatch(string name)
        {
            return Match == name;
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public Field()
        {

        }
    }

    ///<summary>
    ///类型标识
    ///</summary>
    public class Ident
    {
        /// <summary>
        /// 类型名
        /// </summary>
        private string _name;

        /// <summary>
        /// 类型参考值
        /// </summary>
        private string _key;

        /// <summary>
        /// 匹配类型
        /// </summary>
        private string _match;
        /// <summary>
        /// 类型名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 类型参考值
        /// </summary>
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// 匹配类型
        /// </summary>
        public string Match
        {
            get { return _match; }
            set { _match = value; }
        }

        /// <summary>
        /// 是否匹配
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsMatch(string value)
        {
            // A comma turns Key into a list of prefixes that must all begin value, e.g. Key "第,第一"
            // matches "第一章" but not "第二章". Without a comma the whole text must equal Key.
            if (Key.Contains(","))
            {
                var keys = Key.Split(',');
                var keyCount = keys.Length;
                var matchCount = keys.Count(p => value.StartsWith(p));
                return keyCount == matchCount;
            }
            else
            {
                return Key == value;
            }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public Ident()
        {

        }
    }

    ///<summary>
    ///专用项
    ///</summary>
    public class ZyItem
    {
        private int _xh;
        private string _bm;
        private string _mc;
        private string _tz;
        private string _gg;
        private string _dw;
        private decimal _sl;
        private decimal _dj;
        private decimal _sqdj;
        private decimal _shdj;
        private string _lb;

        /// <summary>
        /// 序号
        /// </summary>
        public int XH
        {
            get { return _xh; }
            set { _xh = value; }
        }

        /// <summary>
        /// 编码
        /// </summary>
        public string BM
        {
            get { return _bm; }
            set { _bm = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string MC
        {
            get { return _mc; }
            set { _mc = value; }
        }

        /// <summary>
        /// 特征
        /// </summary>
        public string TZ
        {
            get { return _tz; }
            set { _tz = value; }
        }

        /// <summary>
        /// 规格
        /// </summary>
        public string GG
        {
            get { return _gg; }
            set { _gg = value; }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string DW
        {
            get { return _dw; }
            set { _dw = value; }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal SL
        {
            get { return _sl; }
            set { _sl = value; }
        }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal DJ
        {
            get { return _dj; }
            set { _dj = value; }
        }

        /// <summary>
        /// 税前单价
        /// </summary>
        public decimal SQDJ
        {
            get { return _sqdj; }
            set { _sqdj = value; }
        }

        /// <summary>
        /// 税后单价
        /// </summary>
        public decimal SHDJ
        {
            get { return _shdj; }
            set { _shdj = value; }
        }

        /// <summary>
        /// 类别
        /// </summary>
        public string LB
        {
            get { return _lb; }
            set { _lb = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public ZyItem()
        {

        }

        /// <summary>
        /// 单项预算 (the row's unit budget) of a main-material row read from a workbook.
        /// </summary>
        public double SingleBudget { get; set; }

        /// <summary>
        /// 建议系数: the budget times it gives the row's price.
        /// </summary>
        public double Advice { get; set; }

        /// <summary>
        /// 合计
        /// </summary>
        public decimal Total { get; set; }
    }
}
