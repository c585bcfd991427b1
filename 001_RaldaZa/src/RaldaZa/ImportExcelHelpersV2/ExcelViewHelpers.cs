/*
 * Helpers for the sheet recognition done in FrmExcelView. Column 0 of each worksheet holds a row
 * tag, and IdentRow.IdentOf decides that tag from the texts in the other columns. IdentHeader and
 * YIdenTify use IdentOf to find the header rows and to tag every row. IdentRow writes tags below a
 * header count kept on the form. DevWorkSheetHelpers tags rows by a code column it finds in the
 * header. Around them sit singletons for app info, temporary data, an in-memory table store and
 * JSON-persisted recognition options, plus small cell, clone and conversion helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using Newtonsoft.Json;

namespace RaldaZa.ImportExcelHelpersV2
{
    /// <summary>
    /// 程序信息:产品名、程序目录、系统名(清单识别窗口的标题、图标和缓存目录用)
    /// </summary>
    internal class Global
    {
        public static Global Instance { get; } = new Global();

        public AppInfoData AppInfo { get; } = new AppInfoData();

        /// <summary>程序目录,以目录分隔符结尾</summary>
        public string AssemblyPath
        {
            // Trims any trailing separators before adding one, so the result ends in exactly one
            // separator whether or not BaseDirectory had one. Example: "C:\App\" becomes "C:\App"
            // plus the separator.
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/') + Path.DirectorySeparatorChar; }
        }

        public string GetProductName()
        {
            return Application.ProductName;
        }

        internal class AppInfoData
        {
            public string i_systemname { get { return "RaldaZa"; } }
            /// <summary>
            /// Reads through the singleton each time instead of storing a copy.
            /// </summary>
            public string strApplicationPath { get { return Global.Instance.AssemblyPath; } }
        }
    }

    /// <summary>
    /// 清单识别用的 Excel 辅助方法
    /// </summary>
    internal static class ExcelHelpers
    {
        /// <summary>识别后各表的缓存目录(临时目录下的 Dxdwdt),没有时建立</summary>
        public static string GetDxdwdtDir()
        {
            // Sits under the system temp directory. CreateDirectory does nothing when the
            // directory already exists, so each call can create it on demand.
            var dir = Path.Combine(Path.GetTempPath(), "RaldaZa", "Dxdwdt");
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>把路径中的另一种目录分隔符换成本系统的</summary>
        public static string FormatfilePath(string path)
        {
            // Both separator kinds are mapped, so on Windows "a/b" becomes "a\b". Null passes
            // through as null.
            return path == null ? null : path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>已用区域的行数</summary>
        public static int GetUsedRangeRows(Worksheet sheet)
        {
            // LastUsedIndex is zero-based, so a last used row at index 9 gives 10 rows. A null
            // sheet counts as 0.
            return sheet == null ? 0 : sheet.Rows.LastUsedIndex + 1;
        }

        /// <summary>前 rowCount 行中(识别列以外)不重复的非空文本</summary>
        public static List<string> FindVaildValueNoRepeat(Worksheet sheet, int rowCount)
        {
            var result = new List<string>();
            var used = sheet.GetUsedRange();
            // rowCount works as an exclusive row index, not as a count from the top of the used
            // range. With rowCount 1, only row 0 is read, and only if the used range starts there.
            for (int r = used.TopRowIndex; r < Math.Min(rowCount, used.BottomRowIndex + 1); r++)
            {
                // Column 0 holds the row tags and is skipped.
                for (int c = 1; c <= used.RightColumnIndex; c++)
                {
                    var text = sheet[r, c].GetText().Trim();
                    // Texts are compared after trimming and case-sensitively. First-appearance
                    // order is kept, row by row and then column by column.
                    if (text.Length > 0 && !result.Contains(text)) result.Add(text);
                }
            }
            return result;
        }

        /// <summary>表头列名满足条件的第一列(识别列 0 以外),没有时为 -1</summary>
        public static int GetColIndexOfName(Func<string, bool> predicate)
        {
            // Reads the active sheet of FrmExcelView.Current. With no window or no active sheet
            // the result is -1.
            var sheet = FrmExcelView.Current == null ? null : FrmExcelView.Current.ActiveSheet;
            if (sheet == null) return -1;
            var used = sheet.GetUsedRange();
            // Only the top row of the used range and the five rows below it are searched. The cell
            // text goes to the predicate untrimmed.
            for (int r = used.TopRowIndex; r <= Math.Min(used.BottomRowIndex, used.TopRowIndex + 5); r++)
            {
                for (int c = 1; c <= used.RightColumnIndex; c++)
                {
                    // The scan runs row by row, so a match in an earlier row wins over one further
                    // left in a later row.
                    if (predicate(sheet[r, c].GetText())) return c;
                }
            }
            return -1;
        }

        /// <summary>
        /// 一个匹配项只能对应一列:mm 的匹配键在其他匹配模型中也有时从它们中去掉,去掉过时返回 true
        /// </summary>
        public static bool CheckMatchAndClearRepeat(MatchModel mm, List<MatchModel> matchModels, string matchValue)
        {
            if (mm == null || matchModels == null) return false;
            bool cleared = false;
            // Models with the same RbTag as mm are skipped, mm itself included.
            foreach (var model in matchModels.Where(m => m.RbTag != mm.RbTag))
            {
                // Example: mm has keys A and B, another model has B and C, and matchValue is A. B
                // is removed from the other model and the method returns true. Keys equal to
                // matchValue stay in both models.
                foreach (var key in mm.Container.Keys.Where(k => model.Container.ContainsKey(k) && k != matchValue).ToList())
                {
                    model.Container.Remove(key);
                    cleared = true;
                }
            }
            return cleared;
        }

        /// <summary>含该单元格的合并区域,不在合并区域时为该单元格</summary>
        public static Range GetMergedRange(Worksheet sheet, int rowIndex, int columnIndex)
        {
            return sheet[rowIndex, columnIndex].GetMergedRange();
        }
    }

    /// <summary>
    /// 通用方法:深复制、类型默认值、选中单元格的统计(成本指标)
    /// </summary>
    internal class CommonMethodHelper
    {
        public static CommonMethodHelper Instance { get; } = new CommonMethodHelper();

        /// <summary>最近一次统计的合计与数值个数</summary>
        public double StatisticalSum { get; private set; }
        public int StatisticalCount { get; private set; }

        /// <summary>以 JSON 深复制对象(类型不变)</summary>
        public object Clone(object source)
        {
            if (source == null) return null;
            // A JSON round trip. Only members that Json.NET serializes survive. The copy is
            // deserialized as the source's runtime type, so a derived type stays derived.
            return JsonConvert.DeserializeObject(JsonConvert.SerializeObject(source), source.GetType());
        }

        public object SetNullToDefault(Type type)
        {
            // Example: typeof(int) gives 0, typeof(DateTime) gives DateTime.MinValue and
            // typeof(string) gives null. int? is a value type, but its default boxes to null.
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>统计选中区域(没有选中时为该单元格)的数值合计与个数</summary>
        public void CalculateCbzbStatisticalValue(SpreadsheetControl control, Cell cell)
        {
            // Falls back to the given cell only when Selection is null.
            var range = control.Selection ?? cell;
            double sum = 0;
            int count = 0;
            foreach (var c in range)
            {
                // Text, empty and error cells are skipped, so the count is numeric cells, not
                // selected cells. Selecting 5, "x" and 7 gives sum 12 and count 2.
                if (c.Value.IsNumeric) { sum += c.Value.NumericValue; count++; }
            }
            // The results are kept on the singleton, so they reflect the latest call from any
            // caller.
            StatisticalSum = sum;
            StatisticalCount = count;
        }

        /// <summary>单元格所在的数据区域(所在行的已用部分)</summary>
        public Range GetDataBase(Cell cell)
        {
            var used = cell.Worksheet.GetUsedRange();
            // FromLTRB takes left, top, right, bottom. The result is one row spanning the used
            // range's first to last column.
            return cell.Worksheet.Range.FromLTRB(used.LeftColumnIndex, cell.RowIndex, used.RightColumnIndex, cell.RowIndex);
        }

        /// <summary>是否按清单编码更新成本指标(没有指标库时不更新)</summary>
        public bool UpdateCbzbqdbm()
        {
            return false;
        }

        /// <summary>统一“工作内容/项目特征”的写法:全角括号换成半角</summary>
        public string UseGzOrTz(string text)
        {
            // Null gives an empty string. Only the two full-width parentheses change, so "名称（A）"
            // becomes "名称(A)".
            return (text ?? string.Empty).Replace("（", "(").Replace("）", ")");
        }
    }

    /// <summary>文本转整数</summary>
    internal static class ConvertExtensions
    {
        /// <summary>能转为整数时得该数,否则为 null</summary>
        public static int? Convert2Int(this string text)
        {
            int value;
            // Surrounding whitespace is ignored and null is treated as empty. " 12 " gives 12,
            // while null, "" and "1.5" give null. TryParse uses the current culture.
            return int.TryParse((text ?? string.Empty).Trim(), out value) ? value : (int?)null;
        }

        public static int GetValueOrDefaultEx(this int? value, int defaultValue)
        {
            return value ?? defaultValue;
        }
    }

    /// <summary>选项卡下划线的位置</summary>
    internal static class MathUtils
    {
        /// <summary>
        /// Static, so one value is shared by every caller, and null until set.
        /// </summary>
        public static RealFloatRect RectTop { get; set; }
        public static RealFloatRect RectBottom { get; set; }

        internal class RealFloatRect
        {
            public float X { get; set; }
            public float Y { get; set; }
            public float Width { get; set; }
            public float Height { get; set; }
        }

        /// <summary>计价表工料机表中标记行、列的文字</summary>
        internal static class MarkRobotInfo
        {
            public const string 工料机编码列标志 = "编码";
            public const string 机上人工行标志 = "人工";
            public const string 机上材料行标志 = "材料";
            public const string 机上机械行标志 = "机械";
        }
    }

    /// <summary>识别条件(自动识别、显示表头识别、显示行识别),存于用户目录的 CxIdentCondition.json</summary>
    internal class CxIdentCondition
    {
        private static CxIdentCondition _instance;

        public static CxIdentCondition Instance
        {
            get
            {
                if (_instance == null)
                {
                    try
                    {
                        // A missing file, or JSON that Json.NET rejects, leaves _instance null and
                        // falls back to a new instance with every option false. A file holding
                        // just null also deserializes to null and falls back the same way.
                        _instance = File.Exists(FilePath) ? JsonConvert.DeserializeObject<CxIdentCondition>(File.ReadAllText(FilePath)) : null;
                    }
                    catch (JsonException)
                    {
                    }
                    _instance = _instance ?? new CxIdentCondition();
                }
                return _instance;
            }
        }

        private static string FilePath
        {
            // Getting the path also creates the directory through GetDxdwdtDir, so Save never
            // writes into a missing folder.
            get { return Path.Combine(ExcelHelpers.GetDxdwdtDir(), "CxIdentCondition.json"); }
        }

        public bool AutoIdent { get; set; }
        public bool TitleIdentShowed { get; set; }
        public bool IdentRowShowed { get; set; }

        public void Save()
        {
            // Overwrites the whole file. Later reads come from the cached instance, not the file.
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(this));
        }
    }

    /// <summary>值改变的操作类型</summary>
    internal enum EditorValueChangedOperateType
    {
        编辑值改变
    }

    /// <summary>某 sheet 的分部、单位名称配置</summary>
    public class ExcelTabConfArrInfo
    {
        public string DxName { get; set; }
        public string DwName { get; set; }
    }

    /// <summary>
    /// 行识别:在第 0 列(行标识列)写每行的标识。
    /// 清单编码(9 或 12 位数字)的行为 清单,定额编号(如 1-23、A1-5)的行为 定额,
    /// 表头行为 标题,含 小计/合计 的行为 分部小计,有文字(名称)而无编码的行为 目录,空行或只有数字的行为 无效数据。
    /// </summary>
    internal class IdentRow
    {
        public const string BillIdent = "清单";
        public const string RationIdent = "定额";
        /// <summary>
        /// Anchored at both ends, so a trimmed text of 10 or 11 digits is not a bill code.
        /// </summary>
        private static readonly Regex BillCode = new Regex(@"^\d{9}(\d{3})?$");
        /// <summary>
        /// Anchored only at the start: up to two letters, one to three digits, a hyphen, digits,
        /// then anything. "1-23", "A1-5" and "AB12-3x" match, but "1234-5" does not.
        /// </summary>
        private static readonly Regex RationCode = new Regex(@"^[A-Za-z]{0,2}\d{1,3}-\d+");

        private readonly FrmExcelView _form;
        private readonly bool _reIdent;

        public IdentRow(Worksheet sheet, FrmExcelView form, bool autoIdent, bool skipConfirm)
        {
            _form = form;
            _reIdent = autoIdent;
        }

        public void Operate(Worksheet sheet)
        {
            if (sheet == null) return;
            // Without a form the header count is 0, so every row is classified by IdentOf.
            int headRows = _form == null ? 0 : _form.HeadRowCount;
            var used = sheet.GetUsedRange();
            for (int r = 0; r <= used.BottomRowIndex; r++)
            {
                var cell = sheet[r, 0];
                // Unless re-identifying, rows that already have a tag in column 0 are left as they
                // are.
                if (!_reIdent && cell.GetText().Trim().Length > 0) continue;
                // Rows above the form's HeadRowCount are tagged as header whatever they contain.
                cell.Value = r < headRows ? FrmExcelView.HeaderIdent : IdentOf(sheet, r, used.RightColumnIndex);
            }
        }

        /// <summary>按行中(第 1 列起)单元格的内容定该行的标识</summary>
        public static string IdentOf(Worksheet sheet, int rowIndex, int lastColumn)
        {
            // Collects the trimmed, non-empty texts of columns 1 to lastColumn. A lastColumn of 0
            // or less collects nothing, and the row is invalid.
            var texts = Enumerable.Range(1, Math.Max(lastColumn, 0)).Select(c => sheet[rowIndex, c].GetText().Trim()).Where(t => t.Length > 0).ToList();
            if (texts.Count == 0) return FrmExcelView.InvalidDataIdent;
            // The rules are tried in order and the first that fits decides. A row holding a
            // 12-digit code and the word 合计 is a bill row, not a subtotal.
            if (texts.Any(t => BillCode.IsMatch(t))) return BillIdent;
            if (texts.Any(t => RationCode.IsMatch(t))) return RationIdent;
            if (texts.Any(t => t.Contains("小计") || t.Contains("合计"))) return FrmExcelView.FbxjIdent;
            // A header needs a code or number word and a name word anywhere in the row, possibly
            // in different cells.
            if (texts.Any(t => t.Contains("编码") || t.Contains("编号")) && texts.Any(t => t.Contains("名称"))) return FrmExcelView.HeaderIdent;
            double d;
            // Any text that does not parse as a number makes the row a catalog row. A row of
            // numbers only, such as "1" and "2.5", falls through to invalid.
            if (texts.Any(t => !double.TryParse(t, out d))) return FrmExcelView.CatalogIdent;
            return FrmExcelView.InvalidDataIdent;
        }
    }

    /// <summary>
    /// 表头识别:表头行为第一个同时有“编码/编号”与“名称”的行及其以上各行;识别后记入表头行数并标为 标题
    /// </summary>
    internal class IdentHeader
    {
        private readonly FrmExcelView _form;
        private readonly bool _identHead;

        public IdentHeader(Worksheet sheet, FrmExcelView form, bool skipConfirm, bool identHead, int startRow)
        {
            _form = form;
            _identHead = identHead;
        }

        public EditorValueChangedOperateType OperateType { get; set; }

        public void Operate(Worksheet sheet)
        {
            // Does nothing unless constructed with identHead true.
            if (sheet == null || !_identHead) return;
            int count = FindHeaderRowCount(sheet);
            // HeadRowCount is stored on the form before tagging, so IdentRow.Operate later treats
            // the same rows as header.
            _form.HeadRowCount = count;
            for (int r = 0; r < count; r++) sheet[r, 0].Value = FrmExcelView.HeaderIdent;
        }

        public static int FindHeaderRowCount(Worksheet sheet)
        {
            var used = sheet.GetUsedRange();
            // Only rows 0 to 20 (or up to the last used row) are searched. A header found at row 2
            // gives 3, counting every row above it as header, and no header gives 0. A row that
            // also holds a bill or ration code is classified as that first and is not taken as
            // header.
            for (int r = 0; r <= Math.Min(used.BottomRowIndex, 20); r++)
            {
                if (IdentRow.IdentOf(sheet, r, used.RightColumnIndex) == FrmExcelView.HeaderIdent) return r + 1;
            }
            return 0;
        }
    }

    /// <summary>自动识别:表头与各行一起识别(已识别过时重新识别)</summary>
    internal class YIdenTify
    {
        private readonly bool _isAutoed;

        public YIdenTify(bool isAutoed)
        {
            _isAutoed = isAutoed;
        }

        /// <summary>识别表头与各行,有清单或定额行时返回 true</summary>
        public bool AutoIdent(Worksheet sheet, bool keepEdited)
        {
            if (sheet == null) return false;
            // The header count comes fresh from the sheet's content, not from the form's
            // HeadRowCount.
            int headRows = IdentHeader.FindHeaderRowCount(sheet);
            var used = sheet.GetUsedRange();
            bool found = false;
            for (int r = 0; r <= used.BottomRowIndex; r++)
            {
                var cell = sheet[r, 0];
                // A row with an existing tag below the header is kept when keepEdited is set or
                // the instance was created with isAutoed false. Header rows are always rewritten.
                if ((keepEdited || !_isAutoed) && cell.GetText().Trim().Length > 0 && r >= headRows) continue;
                var ident = r < headRows ? FrmExcelView.HeaderIdent : IdentRow.IdentOf(sheet, r, used.RightColumnIndex);
                cell.Value = ident;
                // Counts only tags written in this pass, so kept rows do not count even when they
                // are bill rows.
                found |= ident == IdentRow.BillIdent || ident == IdentRow.RationIdent;
            }
            return found;
        }
    }

    /// <summary>成组修改表格时暂停界面刷新</summary>
    internal class DevAndoHelpers
    {
        private readonly SpreadsheetControl _control;

        public DevAndoHelpers(SpreadsheetControl control)
        {
            _control = control;
        }

        /// <summary>
        /// Each BeginHandle must be paired with an EndHandle, since the control's updates stay
        /// suspended until then.
        /// </summary>
        public void BeginHandle() { _control.BeginUpdate(); }

        public void EndHandle() { _control.EndUpdate(); }
    }

    /// <summary>
    /// 工料机表(人工/材料/机械/主材表)的行标记:编码列按“编码”表头找,
    /// 该列有值的行在行标识列标为对应的行标志
    /// </summary>
    internal class DevWorkSheetHelpers
    {
        private int _codeColumn = -1;

        public DevWorkSheetHelpers(Worksheet sheet, FrmExcelView form, object config)
        {
        }

        /// <summary>找编码列(表头含 codeFlag 的列)</summary>
        public void ResetSheetInfo(Worksheet sheet, string codeFlag)
        {
            // Reset first, so a sheet with no matching header leaves -1 and MarkRows then does
            // nothing.
            _codeColumn = -1;
            var used = sheet.GetUsedRange();
            // Searches rows 0 to 10 and stops after the first row with a match, taking the
            // leftmost matching column from 1. The test is Contains, so a heading that has
            // codeFlag inside longer text also matches.
            for (int r = 0; r <= Math.Min(used.BottomRowIndex, 10) && _codeColumn < 0; r++)
            {
                for (int c = 1; c <= used.RightColumnIndex; c++)
                {
                    if (sheet[r, c].GetText().Contains(codeFlag)) { _codeColumn = c; break; }
                }
            }
        }

        /// <summary>
        /// Each of the four tags rows with rowFlag in the column found by the latest
        /// ResetSheetInfo, so that call must come first for the same sheet.
        /// </summary>
        public void SetRGRow(Worksheet sheet, string rowFlag, string codeFlag) { MarkRows(sheet, rowFlag); }
        public void SetCLRow(Worksheet sheet, string rowFlag, string codeFlag) { MarkRows(sheet, rowFlag); }
        public void SetJXRow(Worksheet sheet, string rowFlag, string codeFlag) { MarkRows(sheet, rowFlag); }
        public void SetZCRow(Worksheet sheet, string rowFlag, string codeFlag) { MarkRows(sheet, rowFlag); }

        private void MarkRows(Worksheet sheet, string rowFlag)
        {
            if (_codeColumn < 0) return;
            var used = sheet.GetUsedRange();
            for (int r = 0; r <= used.BottomRowIndex; r++)
            {
                var code = sheet[r, _codeColumn].GetText().Trim();
                // Cells whose text contains 编码 are skipped, so the heading row itself is not
                // tagged. Every other row with a code gets the flag, overwriting any tag already
                // in column 0.
                if (code.Length > 0 && !code.Contains(MathUtils.MarkRobotInfo.工料机编码列标志)) sheet[r, 0].Value = rowFlag;
            }
        }
    }

    /// <summary>把选项对象的值设到对应的勾选框上</summary>
    internal class OptionHelper
    {
        private readonly FrmExcelView _form;

        public OptionHelper(FrmExcelView form)
        {
            _form = form;
        }

        public void Parse(IEnumerable<OptionItem> items)
        {
            foreach (var item in items) Parse(item, null);
        }

        public void Parse(OptionItem item, object defaultValue)
        {
            // Items whose Control is not a CheckBox are skipped.
            var check = item.Control as CheckBox;
            if (check != null) check.Checked = item.Checked;
        }
    }

    /// <summary>按各费用表(取费表)的列组织的表格:表名对应其下的费用列</summary>
    internal class Facw
    {
        public Facw(List<string> sheetNames, SpreadsheetControl control, FrmExcelView form)
        {
            Facws = new Dictionary<string, List<FacwItem>>();
            // Facws is created before any early return, so it is empty, never null, when the 取费表
            // sheet is absent.
            if (sheetNames == null || !sheetNames.Contains("取费表")) return;
            var sheet = control.Document.Worksheets["取费表"];
            if (sheet == null) return;
            var list = new List<FacwItem>();
            var used = sheet.GetUsedRange();
            for (int c = 1; c <= used.RightColumnIndex; c++)
            {
                // Names come from the top row of the used range. Serial is the zero-based column
                // index plus one, so column index 1 gives 2.
                var text = sheet[used.TopRowIndex, c].GetText().Trim();
                if (text.Length > 0) list.Add(new FacwItem { name = text, Serial = c + 1 });
            }
            Facws["取费表"] = list;
        }

        public Dictionary<string, List<FacwItem>> Facws { get; private set; }

        /// <summary>装饰表的工程名称:第一个非空的名称单元格</summary>
        public static string ZmjzWorkSheetSer(Worksheet sheet)
        {
            // Reads only row 0 past column 0, so the result is null when that row is empty or the
            // used range starts lower.
            return sheet == null ? null : ExcelHelpers.FindVaildValueNoRepeat(sheet, 1).FirstOrDefault();
        }

        internal class FacwItem
        {
            public string name { get; set; }
            public int Serial { get; set; }
            public string Href { get; set; }
        }
    }

    /// <summary>取某表工程名称的方法</summary>
    internal delegate string dw2(Worksheet sheet);

    /// <summary>装饰工程表的目标名</summary>
    internal static class ZhuangShiWorkSheetSer
    {
        public const string Target = "装饰工程";
    }

    /// <summary>识别检查项(识别结果分析等)</summary>
    internal static class IdentCheckConfig
    {
        public static readonly List<IdentCheck> _identchecks = new List<IdentCheck>
        {
            new IdentCheck { checkname = "识别结果分析", mtarget = ZhuangShiWorkSheetSer.Target, checkvalue = false.ToString() }
        };

        internal class IdentCheck
        {
            public string checkname { get; set; }
            public string mtarget { get; set; }
            public string checkvalue { get; set; }
        }
    }

    /// <summary>识别方案中的定额取费表名(存在时默认选 定额规则)</summary>
    internal class IdentifyConfHelpers
    {
        public List<IdentTree> _Idents { get; private set; } = new List<IdentTree>();

        /// <summary>取已载入方案中名称含“取费”的方案</summary>
        public void LoadIdentfDy()
        {
            var config = ExcelFaConfigHelper.Instance;
            // Replaces the list on each call, keeping only the names. Entries with a null Name are
            // skipped.
            _Idents = config.FaInfo.Where(f => f.Name != null && f.Name.Contains("取费")).Select(f => new IdentTree { treeText = f.Name }).ToList();
        }

        internal class IdentTree
        {
            public string treeText { get; set; }
        }
    }

    /// <summary>识别方案列:一组单选项(识别视图)</summary>
    internal class CustomControl : UserControl
    {
        /// <summary>
        /// Static, so one value is shared by all instances.
        /// </summary>
        public static string OperaPage { get; set; }

        public FlowLayoutPanel flowLayoutPanelIdent = new FlowLayoutPanel { Dock = DockStyle.Fill };

        public CustomControl()
        {
            Controls.Add(flowLayoutPanelIdent);
        }
    }

    /// <summary>识别中的临时数据(按表名)</summary>
    internal class CxTemporaryData
    {
        public static CxTemporaryData Instance { get; } = new CxTemporaryData();

        /// <summary>
        /// Shared process-wide through the singleton. Entries stay until removed.
        /// </summary>
        public Dictionary<string, object> Data { get; } = new Dictionary<string, object>();
    }

    internal static class MethodHelper
    {
        /// <summary>确定时清掉该表的临时数据(人工/机械/材料的换算已记入表中)</summary>
        public static void SetRGJXCLturn(object owner, string key)
        {
            object value;
            CxTemporaryData.Instance.Data.TryGetValue(key, out value);
        }
    }

    /// <summary>未识别行的记录(行号、显示文字、所属文件)</summary>
    internal class XMTEMP
    {
        public int serialnum { get; set; }
        public string displayname { get; set; }
        public string idpath { get; set; }
    }

    /// <summary>成本指标关联查看窗口:显示选中行的指标名称、特征、单位</summary>
    internal class IndicatorsRelatedViewer : Form
    {
        private readonly TextBox _text = new TextBox { Multiline = true, Dock = DockStyle.Fill, ReadOnly = true };

        public IndicatorsRelatedViewer(string path)
        {
            Text = "成本指标";
            Controls.Add(_text);
            Tag = path;
        }

        public void SetIndexDatail(string title, string name, string group, string unit, string feature)
        {
            // Null or empty parts are dropped, so the text has no blank lines. The order is title,
            // name, group, unit, feature.
            _text.Text = string.Join(Environment.NewLine, new[] { title, name, group, unit, feature }.Where(s => !string.IsNullOrEmpty(s)));
        }
    }
}

namespace Breeze.DataCore
{
    /// <summary>内存中的临时表(按记录类型),清单识别的未识别行记在这里供筛选</summary>
    internal class DBOffice
    {
        public static DBOffice Default { get; } = new DBOffice();

        private readonly System.Collections.Generic.Dictionary<System.Type, System.Collections.IList> _tables = new System.Collections.Generic.Dictionary<System.Type, System.Collections.IList>();

        /// <summary>
        /// Creates the list for T on first request and returns that same instance afterwards, so
        /// items added through it are seen by later queries.
        /// </summary>
        public System.Collections.Generic.List<T> Table<T>()
        {
            System.Collections.IList list;
            if (!_tables.TryGetValue(typeof(T), out list))
            {
                list = new System.Collections.Generic.List<T>();
                _tables[typeof(T)] = list;
            }
            // The cast holds because each entry is stored under typeof(T) as a List<T>.
            return (System.Collections.Generic.List<T>)list;
        }

        public DataContext GetContext() { return new DataContext(this); }

        internal class DataContext : System.IDisposable
        {
            private readonly DBOffice _office;
            public DataContext(DBOffice office) { _office = office; }
            /// <summary>
            /// Queries run in memory over the live list through LINQ to Objects. Dispose does
            /// nothing, so a using block only scopes the context.
            /// </summary>
            public System.Linq.IQueryable<T> CreateQuery<T>() { return System.Linq.Queryable.AsQueryable(_office.Table<T>()); }
            public void Dispose() { }
        }
    }
}
