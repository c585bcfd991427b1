/*
 * Extends TextBox with designer-visible settings for a custom text type and for accepting a
 * decimal point. It holds private state for focus colouring, error display and animation, and
 * imports Win32 calls for the window device context.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RaldaZa.Framework.UIBase
{
    [ToolboxItem(true), Category("Interaction"), Description("允许输入英文，数字，汉字，拼音等")]
    public class TextBoxEx : TextBox
    {
        private bool enabledfocuschange = true;
        private Color focuscolor = Color.FromArgb(0xbc, 210, 0xe3);
        private Color defaultcolor = Color.FromArgb(0xff, 0xff, 0xff);
        private bool controlsEnabled = true;
        /// <summary>
        /// 770 is 0x302, the Windows WM_PASTE message number.
        /// </summary>
        public const int WM_PASTE = 770;
        private TextBoxType textboxtype = TextBoxType.正常;
        private bool IsshowAlert = false;
        private int animatspeed = 40;
        private bool isanimating;
        private bool iserro;
        private string errstr;
        private string casestr;
        private bool ischanged;
        private ErrorProvider errorProvider;
        private readonly ToolTip tleTip;
        private IContainer components = null;
        public TextBoxEx() { }


        /// <summary>
        /// DefaultValue only guides designer serialization and reset; it does not initialise this
        /// auto-property, which is separate from the textboxtype field.
        /// </summary>
        [Category("行为"), DefaultValue(typeof(TextBoxType), "0"), Browsable(true), Description("自定义文本类型")]
        public TextBoxType TextBoxType { get; set; }



        [Category("行为"), Description("纯数字文本时，是否接收小数点"), Browsable(true)]
        public bool IsPassPoint { get; set; }

        /// <summary>
        /// The returned context covers the whole window, including non-client areas such as the
        /// border, and each one obtained must be released with ReleaseDC.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        private static extern IntPtr GetWindowDC(IntPtr hwnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDC(IntPtr hdc, IntPtr hwnd);
    }
}
