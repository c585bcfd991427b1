using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.Utils
{
    /// <summary>
    /// The program's settings (appSettings of its .config file).
    /// </summary>
    public static class ConfigurationUtil
    {
        /// <summary>The setting of that name; the default when it is not set.</summary>
        public static string GetAppSettingValueByDefault(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }
    }

    /// <summary>
    /// Messages of the windows.
    /// </summary>
    public static class WinformMsg
    {
        public static void ExceptionMessageBox(string detail, string message)
        {
            RaldaZa.Framework.Core.Logger.Error(detail);
            MessageBox.Show(message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Shows a panel of conditions by a rule.
    /// </summary>
    public static class ExpandStateUtils
    {
        /// <summary>Shows the panel's controls the rule takes; the others keep how they are shown.</summary>
        public static void ResetExpandStateControl(Control panel, Func<Control, bool> show)
        {
            foreach (var c in panel.Controls.Cast<Control>().Where(show))
                c.Visible = true;
        }
    }
}
