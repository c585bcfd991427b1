using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.费用编辑.Forms.Shared
{
    /// <summary>
    /// What a row of the variable panel (SysVarsPopForm) inserts on a double-click.
    /// </summary>
    public enum ItemType
    {
        SysVar,
        Others,
        Operation,
        Originals,
    }

    /// <summary>
    /// A row of the variable panel's list with the kind of name it inserts.
    /// </summary>
    public class TypedListViewItem : ListViewItem
    {
        public TypedListViewItem(string text, ItemType itemType)
            : base(text)
        {
            ItemType = itemType;
        }

        public ItemType ItemType { get; set; }
    }

    /// <summary>
    /// Compares by the function it is given (Distinct over names of the panel's filters).
    /// </summary>
    public class FuncComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> _equals;

        public FuncComparer(Func<T, T, bool> equals)
        {
            _equals = equals;
        }

        public bool Equals(T x, T y)
        {
            return _equals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return 0;
        }
    }

    /// <summary>
    /// The clipboard the panel copies a variable's name to.
    /// </summary>
    public class CClipboard
    {
        public void SetText(string text)
        {
            if (string.IsNullOrEmpty(text)) Clipboard.Clear();
            else Clipboard.SetText(text);
        }
    }

    /// <summary>
    /// A fee of the whole project (大类费用) the panel edits; ZD is its fee row.
    /// </summary>
    public class DaLei_FyInfo
    {
        public FyItem ZD { get; set; }
    }

    /// <summary>
    /// One occurrence of a key in a text (StringUtil.FormatString): where it starts and ends.
    /// </summary>
    public class PieceStringInfo
    {
        public string ContainString { get; set; }
        public int BeginPosFix { get; set; }
        public int EndPosFix { get; set; }
    }

    public static class StringUtil
    {
        /// <summary>
        /// The first occurrence of key in content at or after startIndex; an empty ContainString when there is none.
        /// </summary>
        public static void FormatString(string content, string key, out PieceStringInfo info, int startIndex)
        {
            info = new PieceStringInfo { ContainString = "" };
            if (string.IsNullOrEmpty(key) || startIndex >= content.Length) return;
            int at = content.IndexOf(key, startIndex, StringComparison.Ordinal);
            if (at < 0) return;
            info.ContainString = key;
            info.BeginPosFix = at;
            info.EndPosFix = at + key.Length;
        }
    }

    /// <summary>
    /// Stand-in for the fee database the panel's queries were written for (formula, fee-code and project-info
    /// tables): no such database ships with the program, so each query gives no rows.
    /// </summary>
    public class FeeDatabase
    {
        public DataTable ExecuteDataTable(string sql, params object[] parameters)
        {
            return new DataTable();
        }

        public string ExecuteScalarString(string sql, params object[] parameters)
        {
            return string.Empty;
        }
    }

    public static class DBHelper
    {
        public static DataTable ExecuteDataTable(string sql)
        {
            return FyItem.Database.ExecuteDataTable(sql);
        }
    }

    /// <summary>
    /// The kinds of project values a fee base reads (项目管理的取值类型).
    /// </summary>
    public static class Enums
    {
        public enum XmglValueType
        {
            xmgl_fy = 1,
            xmgl_xx = 2,
            xmgl_gcl = 3,
        }
    }

    public static class SharedMethod
    {
        /// <summary>
        /// A number as report text: rounded to the given places, trailing zeros dropped (12.50 → "12.5").
        /// </summary>
        public static string ConvertStr(decimal value, int decimals = 4)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero).ToString("0." + new string('#', decimals));
        }

        public static string ConvertStr(double value, int decimals = 4)
        {
            return ConvertStr((decimal)value, decimals);
        }

        /// <summary>
        /// The program's setting of that name (the application settings), empty when it is not set.
        /// </summary>
        public static string GetSettingFromSettingsCollection(string name)
        {
            return System.Configuration.ConfigurationManager.AppSettings[name] ?? "";
        }

        /// <summary>
        /// The table of named formulas (name, equation).
        /// </summary>
        public static string GetHashEquation()
        {
            return "Ecp_Equation";
        }

        /// <summary>
        /// The ratio names a fee base may use, name to its expression; none are defined.
        /// </summary>
        public static Hashtable GetBlList()
        {
            return new Hashtable();
        }

        /// <summary>
        /// Whether the edited value is a fee row that takes its base from the labour/machine fees.
        /// </summary>
        public static bool GetFyAttachGljf(ICalcedInfo calcedInfo)
        {
            return calcedInfo is FyItem;
        }

        /// <summary>
        /// The values before and after the last reloading of the fee's arguments; null when nothing was reloaded.
        /// </summary>
        public static object NewOldInfo { get; set; }

        /// <summary>
        /// Redraws the fee pages after the fee of the code changed.
        /// </summary>
        public static void refreshFeeForm(string code)
        {
            (Global.AppWorkspace?.GetActiveDocumentWorkspace() as DocumentWorkspace)?.RefreshActiveExpansionView();
        }
    }

    public static class ArgumentTaskService
    {
        /// <summary>
        /// Reloads the arguments of the fee of the code from the fee database; with no fee database nothing is reloaded
        /// (SharedMethod.NewOldInfo stays null).
        /// </summary>
        public static void JiaZaiBidaoDaoAdHoc(string code)
        {
            SharedMethod.NewOldInfo = null;
        }
    }
}
