using System.Diagnostics;
using System.IO;

namespace QB.Infrastructure.CalcTemplate
{
    /// <summary>
    /// Editing of a system calculation template (.mbk).
    /// </summary>
    public static class CalcTemplateHelper
    {
        /// <summary>
        /// Opens the template file in the program the system opens it with and returns its path;
        /// an empty string when the file does not exist.
        /// </summary>
        public static string StartEdittingSystemTemplate(string fullPath)
        {
            if (!File.Exists(fullPath)) return string.Empty;
            Process.Start(new ProcessStartInfo(fullPath) { UseShellExecute = true });
            return fullPath;
        }
    }
}

namespace QB.Infrastructure.TemplateEditorHelper
{
    /// <summary>
    /// Editing of an inner template (.wen).
    /// </summary>
    public static class TemplateEditorHelper
    {
        /// <summary>
        /// Opens the template file in the program the system opens it with; false when the file does not exist.
        /// </summary>
        public static bool StartEdittingInnerTemplate(string fullPath)
        {
            if (!File.Exists(fullPath)) return false;
            Process.Start(new ProcessStartInfo(fullPath) { UseShellExecute = true });
            return true;
        }
    }
}

namespace QB.App
{
    /// <summary>
    /// The program's values in the current user's registry (HKCU\Software\QB).
    /// </summary>
    public static class RegistryHelper
    {
        public const string KeyPath = @"Software\QB";

        public static void SetRegKeyValue(string name, string value)
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                key.SetValue(name, value ?? string.Empty);
            }
        }

        public static string GetRegKeyValue(string name)
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                return key?.GetValue(name) as string;
            }
        }
    }
}

namespace QB.Infrastructure
{
    /// <summary>
    /// Shows the wait cursor while a template operation runs (from construction to Dispose).
    /// </summary>
    public sealed class ProgressDialogManage : System.IDisposable
    {
        private readonly System.Windows.Forms.Cursor _cursor;

        public ProgressDialogManage()
        {
            _cursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        }

        public void Dispose()
        {
            System.Windows.Forms.Cursor.Current = _cursor;
        }
    }

    /// <summary>
    /// The system database's tables: StaticData holds the program's fixed values (FieldCell, FieldValue).
    /// </summary>
    public class SystemDbContext
    {
        public SystemDbContext()
        {
            StaticData = new System.Data.DataTable("StaticData");
            StaticData.Columns.Add("FieldCell", typeof(string));
            StaticData.Columns.Add("FieldValue", typeof(string));
        }

        public System.Data.DataTable StaticData { get; }
    }
}
