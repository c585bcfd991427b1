using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RaldaZa.Framework.Extension;
using RaldaZa.QD2013;

namespace QdAnalyze
{
    /// <summary>
    /// The names of the index analysis: its schemes (计算方案), the building area and the version properties.
    /// </summary>
    public static class QdConstVars
    {
        public const string _zonghe = "综合指标";
        public const string _tulu = "土建指标";
        public const string _runway = "道路指标";
        public const string _xiadong = "安装指标";
        public const string _zhidong = "市政指标";
        public const string _qm = "全面指标";
        public const string _anl_rate = "费率分析";
        public const string _anl_type = "类型分析";
        public const string _jzmj = "建筑面积";
        public const string QDWGVER = "QDWGVER";
        public const string QDAPPVER = "QDAPPVER";
    }

    /// <summary>
    /// The patterns of the variables ($名称.项) in an analysis cell's expression.
    /// </summary>
    public static class QUtil
    {
        /// <summary>A variable: $ and the name up to an operator, bracket or blank.</summary>
        public const string PATTERN = @"\$[^\s\+\-\*/\(\),]+";

        /// <summary>A variable's parts: the name and up to two items after dots (groups 4, 5 and 6).</summary>
        public const string REGEX = @"^(\$)((([^.]+)))(?:\.([^.]*))?(?:\.([^.]*))?$";
    }

    /// <summary>The program's description (描述编号) and version the analysis writes in the project.</summary>
    public class QDAssistantCores
    {
        public string AppVersion
        {
            get { return Application.ProductVersion; }
        }

        public override string ToString()
        {
            return Application.ProductName;
        }
    }

    public static class QDAssistant
    {
        public static QDAssistantCores SingletonCores { get; } = new QDAssistantCores();
    }

    /// <summary>A value entered in an analysis table (DecTable).</summary>
    public class DecEntetPart
    {
        public DecEntetPart(double value)
        {
            Value = value;
        }

        public double Value { get; set; }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    /// <summary>A row of an analysis table: its name, caption and value, and its check mark (JFFK, set when the
    /// row is worked out from others and may not be edited).</summary>
    public class DecTableItem
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public object Value { get; set; }
        public int JFFK { get; set; }
    }

    /// <summary>
    /// A table of named values of the index analysis (its data, DecJDB; its fixed items, DecCGZdb).
    /// </summary>
    public class DecTable
    {
        public List<DecTableItem> Items { get; } = new List<DecTableItem>();

        /// <summary>The value of the name (null without).</summary>
        public object Value(string name)
        {
            var item = Items.FirstOrDefault(i => i.Name == name);
            if (item == null)
                return null;
            return item.Value is DecEntetPart ? (object)((DecEntetPart)item.Value).Value : item.Value;
        }

        /// <summary>Sets the value of the name, with its caption.</summary>
        public void SetVal(string name, DecEntetPart value, string caption)
        {
            Set(name, value, caption);
        }

        /// <summary>Sets a text property of the table, with its caption.</summary>
        public void SetStringProp(string name, object value, string caption)
        {
            Set(name, value == null ? null : value.ToString(), caption);
        }

        /// <summary>The row of the name or caption (null without).</summary>
        public DecTableItem FindByMC(string text)
        {
            return Items.FirstOrDefault(i => i.Name == text || i.Caption == text);
        }

        private void Set(string name, object value, string caption)
        {
            var item = Items.FirstOrDefault(i => i.Name == name);
            if (item == null)
                Items.Add(item = new DecTableItem { Name = name });
            item.Value = value;
            item.Caption = caption;
        }
    }

    /// <summary>
    /// Works out an analysis cell's expression: its variables ($名称) are the values of the analysis tables.
    /// </summary>
    public class ExpParse
    {
        private readonly List<DecTable> _tables = new List<DecTable>();

        /// <summary>The tables the variables are read from.</summary>
        public void InitialCodeDom(params DecTable[] tables)
        {
            _tables.Clear();
            _tables.AddRange(tables.Where(t => t != null).Distinct());
        }

        /// <summary>The value of the variable (0 when no table has it).</summary>
        public double ValueOf(string name)
        {
            foreach (var table in _tables)
            {
                var value = table.Value(name);
                if (value != null)
                    return value.ToDouble();
            }
            return 0;
        }

        /// <summary>
        /// The value of the expression, its variables replaced by their values ("" for none).
        /// </summary>
        public string Evaluate(string exp)
        {
            if (string.IsNullOrWhiteSpace(exp))
                return "";
            string replaced = Regex.Replace(exp.TrimStart('='), QUtil.PATTERN, m => ValueOf(m.Value.TrimStart('$')).ToString());
            return replaced.CalcExpression();
        }
    }

    /// <summary>Timing of the analysis steps (shown in the debugger's output).</summary>
    public static class ExcelParse
    {
        public static Stopwatch StopwatchStart()
        {
            return Stopwatch.StartNew();
        }

        public static void WriteWatchInfoToDebug(this Stopwatch watch, bool restart)
        {
            Debug.WriteLine("指标分析: " + watch.ElapsedMilliseconds + "ms");
            if (restart)
                watch.Restart();
        }
    }

    /// <summary>The settings the analysis windows keep (for the program's run).</summary>
    public class AnalyzeSettingService
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public string GetSettingValue(string key)
        {
            string value;
            return _values.TryGetValue(key, out value) ? value : null;
        }

        public void SaveSetting(string key, string value)
        {
            _values[key] = value;
        }
    }

    /// <summary>
    /// Runs the program's commands by their names of the analysis windows on the active project: Command.File.Save
    /// is 工程.保存, Command.ReportCenter 工程.批量输出报表.
    /// </summary>
    public class AnalyzeCommandLineService
    {
        private static readonly Dictionary<string, string> Commands = new Dictionary<string, string>
        {
            { "Command.File.Save", "工程.保存" },
            { "Command.ReportCenter", "工程.批量输出报表" },
        };

        public bool Execute(string command, Dictionary<string, object> parameters = null)
        {
            string name;
            var workspace = DocManager.Current == null ? null : DocManager.Current.ActiveDocumentWorkspace;
            if (workspace == null || !Commands.TryGetValue(command, out name))
                return false;
            var action = workspace.ActionFactory.NewAction(name, 0);
            return action != null && workspace.Runer.PerformAction(action);
        }
    }

    /// <summary>
    /// The program's services the analysis windows use.
    /// </summary>
    public static class AppFrameFacade
    {
        private static readonly AnalyzeSettingService SettingService = new AnalyzeSettingService();
        private static readonly AnalyzeCommandLineService CommandLineService = new AnalyzeCommandLineService();

        public static AnalyzeSettingService GetSettingService()
        {
            return SettingService;
        }

        public static AnalyzeCommandLineService GetCommandLineService()
        {
            return CommandLineService;
        }

        /// <summary>Works the analysis sheet's formulas out again.</summary>
        public static void CalculateWorkbook()
        {
            var control = QdAnalyzeReport.ExcelEventHanlder.Singleton.SheetGridControl;
            if (control != null && control.Control != null)
                control.Control.Document.Calculate();
        }
    }

    /// <summary>The program's workspaces as the analysis windows ask for them.</summary>
    public static class DocManager
    {
        public static IAppWorkspace Current
        {
            get { return Global.AppWorkspace; }
        }
    }
}
