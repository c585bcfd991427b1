/*
 * Declares a Windows Forms dialog with four radio buttons, three check boxes, a text box, two
 * buttons and two get-only flags, IgnoreGctzEmpty and IgnoreBzbm.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.基础单价.右键菜单窗体
{
    /// <summary>
    /// 清单编码确认窗体
    /// </summary>
    public class 清单编码窗体 : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;

        /// <summary>
        /// 忽略项目内容为空的清单项
        /// </summary>
        public bool IgnoreGctzEmpty
        {
            // NoInlining stops the JIT from inlining this getter, so every read is a real call;
            // because the auto-property is get-only, it can be set only in a constructor or
            // initializer and otherwise reads false.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// 忽略编号相同的量
        /// </summary>
        public bool IgnoreBzbm
        {
            // Same as above: this getter is never inlined, and the value can be assigned only
            // during construction.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }
    }
}
