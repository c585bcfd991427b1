#pragma warning disable 108

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Forms;
    using RaldaZa.QD2013.Model;

    /// <summary>
    /// 计税方式转换窗体
    /// </summary>
    public class 计税方式转换窗体 : Form
    {
        private Document document;
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkGroupSettle;
        private System.Windows.Forms.ComboBox CB_jjfs_From;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox CB_jjfs_To;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkGgQdTzFl;
        private System.Windows.Forms.CheckBox chkKeepJSFY;

        static 计税方式转换窗体 Instance;

        /// <summary>
        /// 定位到文档
        /// </summary>
        /// <value>
        /// The document.
        /// </value>
        public Document Document { [DebuggerStepThrough] get; set; }
    }
}
