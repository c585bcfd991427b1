/*
 * ConfigCheckBox is a WinForms UserControl that owns one CheckBox and a designer components
 * container. It keeps backing fields for a configuration name, an untyped configuration object and
 * an initialization flag. Its Dispose override releases that container before the base control is
 * torn down.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.ImportExcelHelpersV2
{
    internal class ConfigCheckBox : UserControl
    {
        /// <summary>
        /// These three backing fields are marked DebuggerBrowsable Never, so debugger variable
        /// windows do not show them.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string configName;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private object excelFaConfig;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool inited;
        /// <summary>
        /// This field is null unless designer code creates a container, and Dispose checks for null
        /// before using it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CheckBox checkBox1;

        public ConfigCheckBox()
        {
        }

        public bool GetValue()
        {
            return default(bool);
        }

        public string ConfigName { get { return default(string); } set { } }
        public object ExcelFaConfig { get { return default(object); } set { } }
        public bool Inited { get { return default(bool); } set { } }
        public void SetValue(bool bl, string name)
        {
        }

        public int GetPreferredWidth()
        {
            return default(int);
        }
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// disposing is true only on an explicit Dispose call, so the managed components are
        /// released then and not during finalization; the base call always runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
        }
    }
}
