/*
 * Extends TextBox with a solid border drawn over the window, coloured by a hot-tracking flag that
 * the mouse and focus overrides set and the paint hook reads. It also colours the background when
 * a regular expression is set, and on focus walks up to the hosting form to auto-select text at
 * run time. Setting TextBoxType once attaches the KeyPress and TextChanged handlers. KeyPress
 * filters characters per number mode and records in _KEY and _CLIP whether input came from keys or
 * a paste. txtFormat reads those flags to decide whether to rewrite the text with thousands
 * separators.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace RaldaZa.Framework.UIBase
{
    /// <summary>
    /// 自定义文本框
    /// </summary>
    public class TextBoxEx : TextBox
    {
        /// <summary>
        /// When false, the mouse and focus overrides leave _IsMouseOver alone, and WmPaint tests
        /// both flags, so the border keeps _BorderColor.
        /// </summary>
        private bool _HotTrack = true;
        private Color _BorderColor = Color.Black;
        private Color _HotColor = Color.Red;
        /// <summary>
        /// One flag shared by mouse and focus, so the last event wins: leaving with the mouse
        /// clears it even while the box still has focus.
        /// </summary>
        private bool _IsMouseOver;
        private string _placeHolderStr;

        public const int WM_PASTE = 770;

        /// <summary>
        /// Created inside the components container, so Dispose(true) disposes it with the
        /// container.
        /// </summary>
        private readonly ToolTip _toolTip;
        /// <summary>
        /// Must exist before the ToolTip is built, which is why the constructor calls
        /// InitializeComponent first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The window device context covers the whole window, including the non-client frame, so
        /// the border can be painted outside the client area; each handle obtained must be given
        /// back with ReleaseDC.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        private static extern nint GetWindowDC(nint hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDC(nint hWnd, nint hDC);

        public TextBoxEx()
        {
            InitializeComponent();
            _toolTip = new ToolTip(components);
        }

        #region 自定义属性

        [Category("行为"), Description("属性提供可描述输入字段预期值的提示信息(hint)。 该提示会在输入字段为空时显示,并会在字段获得焦点时消失。")]
        public string PlaceHolderStr
        {
            get { return _placeHolderStr; }
            set { _placeHolderStr = value; }
        }

        [Description("获得或设置一个值，指示当前鼠标经过控件时控件边框是否发生变化。只在控件的BorderStyle为FixedString时有效"), Category("行为"), DefaultValue(true)]
        public bool HotTrack
        {
            get { return _HotTrack; }
            set { _HotTrack = value; }
        }

        /// <summary>
        /// 获得或设置控件的边框颜色
        /// </summary>
        [Description("获得或设置控件的边框颜色"), Category("外观"), DefaultValue(typeof(Color), "black")]
        public Color BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; }
        }

        /// <summary>
        /// 获得或设置当鼠标经过时控件的边框颜色
        /// </summary>
        [Description("获得或设置当鼠标经过时控件的边框颜色。只在控件的BorderStyle为FixedSing时有效"), Category("外观"), DefaultValue(typeof(Color), "red")]
        public Color HotColor
        {
            get { return _HotColor; }
            set { _HotColor = value; }
        }

        /// <summary>
        /// How the back colour is chosen: Auto keeps the colour the box is given.
        /// </summary>
        public enum BackgroundStyles
        {
            Auto
        }

        public BackgroundStyles BackgroundStyle { get; set; }

        /// <summary>
        /// The borders the layouts name: Origin is the text box's own sunken border.
        /// </summary>
        public static class BorderStyles
        {
            public const System.Windows.Forms.BorderStyle Origin = System.Windows.Forms.BorderStyle.Fixed3D;
        }

        /// <summary>
        /// The pattern (regular expression) the text is to match; a text that does not is shown on a
        /// warning colour. Null or empty: any text.
        /// </summary>
        public string Match { get; set; }

        /// <summary>
        /// Whether the text is empty or matches <see cref="Match"/>.
        /// </summary>
        public bool IsMatched
        {
            // Short-circuits before the regex runs when either the pattern or the text is empty.
            // Regex.IsMatch finds a match anywhere unless the pattern is anchored: pattern \d
            // accepts "a1", while ^\d+$ rejects "12a".
            get { return string.IsNullOrEmpty(Match) || Text.Length == 0 || System.Text.RegularExpressions.Regex.IsMatch(Text, Match); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // With no pattern the back colour is not touched. With a pattern, every text change
            // overwrites any BackColor set from outside.
            if (!string.IsNullOrEmpty(Match))
                BackColor = IsMatched ? SystemColors.Window : Color.MistyRose;
        }

        #endregion 自定义属性

        #region 重载事件

        /// <summary>
        /// 引发 MouseMove 事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_HotTrack)
                _IsMouseOver = true;
        }

        /// <summary>
        /// 引发 MouseLeave 事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_HotTrack)
                _IsMouseOver = false;
        }

        /// <summary>
        /// 引发 GotFocus 事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (_HotTrack)
                _IsMouseOver = true;
            // Climbs through these container types only; a null parent or any other container
            // stops the walk, so p is not a Form and auto-selection is skipped.
            var p = Parent;
            while (p is System.Windows.Forms.Panel || p is System.Windows.Forms.TabPage || p is System.Windows.Forms.GroupBox || p is System.Windows.Forms.TableLayoutPanel)
            {
                p = p.Parent;
            }
            if (p is System.Windows.Forms.Form)
            {
                // Forms hosted inside other forms are walked out to the outermost one, whose Site
                // decides design mode.
                while (p.Parent is System.Windows.Forms.Form)
                {
                    p = p.Parent;
                }
                var frm = (System.Windows.Forms.Form)p;
                // A null Site means the form is not sited in a designer, so auto-selection runs
                // only at run time.
                if (frm.Site == null || !frm.Site.DesignMode)
                    EditBoxExtend.AutoSelectTextBox(this);
            }
        }

        /// <summary>
        /// 引发 LostFocus 事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (_HotTrack)
                _IsMouseOver = false;
        }

        /// <summary>
        /// 引发 WndProc 事件
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Drawn after the base class has handled one of these two messages, so the border lies
            // over what the base painted.
            if (m.Msg == 15 || m.Msg == 133)
                WmPaint(ref m);
        }

        private void WmPaint(ref Message m)
        {
            //只在边框为FixedSingle时绘制边框
            if (BorderStyle != BorderStyle.FixedSingle)
                return;
            nint hDC = GetWindowDC(m.HWnd);
            // A zero handle means no device context was obtained, so nothing is drawn and nothing
            // has to be released.
            if (hDC == 0)
                return;
            try
            {
                // The Graphics is disposed at the end of the using block, before the finally block
                // releases the DC it was built from.
                using (Graphics g = Graphics.FromHdc(hDC))
                {
                    Color color = _HotTrack && _IsMouseOver ? _HotColor : _BorderColor;
                    // Window DC coordinates start at the window's top-left corner, so (0, 0,
                    // Width, Height) traces the outer edge.
                    ControlPaint.DrawBorder(g, new Rectangle(0, 0, Width, Height), color, ButtonBorderStyle.Solid);
                }
            }
            finally
            {
                ReleaseDC(m.HWnd, hDC);
            }
        }

        #endregion 重载事件

        #region 仿照devexpress文本框

        /// <summary>
        /// 引发PlaceHolder显示执行
        /// </summary>
        /// <param name="text"></param>
        private void ToolTipShow(string text)
        {
            // Blank or whitespace text removes every tip instead of showing one.
            if (string.IsNullOrWhiteSpace(text))
            { _toolTip.RemoveAll(); }
            else
            {
                //获取文本框在当前窗体的坐标
                Point location = PointToScreen(Point.Empty);
                //根据文本框位置调整气泡位置
                location.Offset(Width - 38, Height / 2 - 8);
                //鼠标按下时可显示 500 ms
                _toolTip.Show(string.Empty, this, PointToClient(location), 500);
                // Example: Width 200 and Height 24 give an offset of (162, 4) from the screen
                // top-left, which converts back to client point (162, 4). The empty tip is shown
                // for 500 ms, then this call shows the text with no duration.
                _toolTip.Show(text, this, PointToClient(location));
            }
        }

        #endregion 仿照devexpress文本框

        #region 常规文本框格式化

        /// <summary>
        /// Keeps the handlers from being attached twice when TextBoxType is set again. Once
        /// attached they stay, so each handler checks the current type itself.
        /// </summary>
        private bool _alreadyAddEvent;
        /// <summary>
        /// 数字位数上限
        /// </summary>
        private int _maxDigit = 15;

        [DefaultValue(15), Browsable(true), Category("行为"), Description("数字位数上限，推荐15位以内")]
        public int MaxDigit
        {
            get => _maxDigit;
            set => _maxDigit = value;
        }
        private TextBoxType _textBoxType= TextBoxType.NormalText;

        [Browsable(true), DefaultValue(typeof(TextBoxType), "0"), Description("自定义文本类型"), Category("行为")]
        public TextBoxType TextBoxType
        {
            get => _textBoxType;
            set
            {
                // The type is stored before the handlers are attached, so the handlers see the new
                // type as soon as they run.
                _textBoxType = value;
                if (!_alreadyAddEvent)
                {
                    _alreadyAddEvent = true;
                    KeyPress += TextBoxOnlyNum_KeyPress;
                    TextChanged += TextBoxFormat_TextChanged;
                    TextChanged += TextBoxTipHide_TextChanged;
                    LostFocus += TextBoxTipHide_LostFocus;
                }
            }
        }
        private bool _isFormat;
        [Browsable(true), Category("行为"), Description("纯数字文本时，是否接收小数点")]
        public bool IsPassPoint { get; set; } = false;
        [Browsable(true), Category("行为"), Description("纯数字文本时，是否接收负数")]
        public bool IsPassMinus { get; set; } = false;
        [Browsable(true), Category("行为"), Description("纯数字文本时，是否分位")]
        public bool IsFormat
        {
            get => _isFormat; set => _isFormat = value;
        }

        //文本仅输入数字时使用
        private bool _CLIP = false;//剪切板 true 工料机粘贴数据时使用
        /// <summary>
        /// Only ever set to true in the shown code; a paste leaves it as it was.
        /// </summary>
        private bool _KEY = false;  //键盘录入 true 其他都是false
        /// <summary>
        /// Holds the last text txtFormat produced from typing; the next call compares against it to
        /// skip text it has already formatted.
        /// </summary>
        private string _tempNumWithFormat;//格式化后的数字临时存储

        /// <summary>
        /// 文本改变时自动格式化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxFormat_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, including those caused by txtFormat's own Text
            // assignments.
            txtFormat();
        }

        /// <summary>
        /// Holds the last pasted text txtFormat formatted, so the same pasted text is not formatted
        /// again.
        /// </summary>
        private string _tempClipboard;//剪切板文本存储
        /// <summary>
        /// 只能输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxOnlyNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            //输入其他字符禁用
            if (_textBoxType == TextBoxType.OnlyNumber || _textBoxType == TextBoxType.OnlyInteger || _textBoxType == TextBoxType.OnlyPositive ||
                _textBoxType == TextBoxType.OnlyPositiveInteger)
            {
                // Copy sets keyboard mode. Paste sets only _CLIP. Any other key sets _KEY and
                // clears _CLIP.
                if (e.KeyChar == (char)3)//拷贝
                {
                    _KEY = true;
                    _CLIP = false;
                }
                else if (e.KeyChar == (char)22)//粘贴
                {
                    _CLIP = true;
                }
                else//按键
                {
                    _KEY = true;
                    _CLIP = false;
                }
                if (_textBoxType == TextBoxType.OnlyNumber)
                {
                    // Setting KeyChar to 0 cancels the key. Allowed here are char.IsNumber
                    // characters (which includes non-ASCII numerals), code 8, '.', and a paste
                    // whose clipboard text parses as a double.
                    if (!(char.IsNumber(e.KeyChar) || e.KeyChar == (char)8 || e.KeyChar == '.' || (e.KeyChar == (char)22 && Clipboard.ContainsText() &&
                                                                                                   double.TryParse(
                                                                                                       Clipboard.GetText(),
                                                                                                       out double xx))))
                    {
                        e.KeyChar = (char)0;
                    }
                    // KeyPress is raised before the character is inserted, so this formats the
                    // text as it stood before this key.
                    txtFormat();
                }
                else if (_textBoxType == TextBoxType.OnlyInteger)
                {
                    // '-' is accepted at any position. A paste must be whole: "3.0" passes because
                    // 3 equals Math.Truncate(3), while "3.5" is refused.
                    if (!(char.IsNumber(e.KeyChar) || e.KeyChar == (char)8 || e.KeyChar == '-' || (e.KeyChar == (char)22 && Clipboard.ContainsText() &&
                                                                                                   double.TryParse(
                                                                                                       Clipboard.GetText(),
                                                                                                       out var xx) && xx == Math.Truncate(xx))))
                    {
                        e.KeyChar = (char)0;
                    }
                    txtFormat();
                }
                else if (_textBoxType == TextBoxType.OnlyPositive)
                {
                    // A paste is accepted only when it parses to zero or more, so "-2" is refused
                    // even though '.' is allowed.
                    if (!(char.IsNumber(e.KeyChar) || e.KeyChar == (char)8 || e.KeyChar == '.' || (e.KeyChar == (char)22 && Clipboard.ContainsText() &&
                                                                                                   double.TryParse(
                                                                                                       Clipboard.GetText(),
                                                                                                       out var xx) && xx >= 0)))
                    {
                        e.KeyChar = (char)0;
                    }
                    txtFormat();
                }
                else if (_textBoxType == TextBoxType.OnlyPositiveInteger)
                {
                    // char.IsControl lets through every control character, including the copy and
                    // paste codes, and the pasted content is not checked in this mode.
                    if (!(char.IsNumber(e.KeyChar) || char.IsControl(e.KeyChar)))
                    {
                        //只能是数字和删除键   

                        e.KeyChar = (char)0;

                    }
                    txtFormat();
                    return;
                }
            }
        }

        #region 文本框格式化

        /// <summary>
        /// 文本框格式化
        /// </summary>
        private void txtFormat()
        {
            if (_textBoxType == TextBoxType.OnlyNumber || _textBoxType == TextBoxType.OnlyInteger || _textBoxType == TextBoxType.OnlyPositive ||
                _textBoxType == TextBoxType.OnlyPositiveInteger)
            {
                //约束后 限制输入汉字
                Text = Text.Replace("。", ".");//强制转换小数点
                // Grouping applies only to OnlyNumber with IsFormat set and no '.' in the text.
                // Typed text must differ from the last formatted text once commas are removed, or
                // pasted text must differ from the last paste.
                if (_textBoxType == TextBoxType.OnlyNumber && IsFormat && Text.IndexOf('.') < 0 &&
                    ((_KEY && Text.Replace(",", "") != _tempNumWithFormat) || (_CLIP && Text != _tempClipboard)))
                {
                    double pNum = 0;
                    try
                    {
                        var maxDigit = MaxDigit < 0 ? 15 : MaxDigit;
                        // 超过位数过滤
                        if (double.TryParse(Text, out pNum))
                        {
                            // Typing path; the paste path follows after this block.
                            if (!_CLIP)
                            {
                                if (this.Text == "."
                                    || this.Text == "-"
                                    || this.Text == "(" || this.Text == "（" || this.Text == "("
                                    || this.Text == ")" || this.Text == "）" || this.Text == ")")
                                {
                                    return;
                                }
                                //最后一个是分号，右移一位
                                int selectStart = this.SelectionStart;
                                bool isMoveSelectionStart = false;
                                // Only possible before any key has set _KEY, and then the caret
                                // keeps its old position.
                                if (!_KEY && this.Text.EndsWith(","))
                                {
                                    isMoveSelectionStart = true;
                                }
                                // The converted text is kept so the next call can recognise its
                                // own output.
                                _tempNumWithFormat = SepNumToString.Convert(Text, "#,0");

                                Text = _tempNumWithFormat;
                                if (isMoveSelectionStart)
                                {
                                    this.SelectionStart = selectStart;

                                }
                                else
                                {
                                    // Example: selectStart 3 and "1,234" give 8, which the text
                                    // box limits to the text length, putting the caret at the end.
                                    this.SelectionStart = selectStart + Text.Length;
                                }

                                //截取超过末尾后无法删除
                                if (selectStart == Text.Length - 1)
                                    return;
                                this.SelectionStart = selectStart + Text.Length;
                                return;
                            }
                            if (this.Text == "."
                                || this.Text == "-")
                            {
                                return;
                            }
                            // Stored before Text is reassigned, so the change event the assignment
                            // raises can be compared against it.
                            _tempClipboard = Text;//剪切板文本存储
                            //超过位数超过则，把当前的值存储在缓存里
                            Text = SepNumToString.Convert(Text, "#,0");
                            _tempNumWithFormat = Text;
                        }

                    }
                    catch (Exception exception)
                    {
                        // Failures are logged together with the box's type and not rethrown, so
                        // the text stays as it was when the error occurred.
                        Tools.WriteLogFile("数字分位" + exception.Message + _textBoxType);
                    }

                }
            }
        }

        #endregion

        #region 选择文本框PlaceHolder方位显示

        /// <summary>
        /// 选择文本框PlaceHolder方位显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxTipHide_TextChanged(object sender, EventArgs e)
        {
            // In SelectText mode, any text other than the fixed prompt is cleared at once, so only
            // the prompt or an empty box remains.
            if (_textBoxType == TextBoxType.SelectText && this.Text.Trim() != "请选择工料机消耗量文本")
            {
                this.ResetText();
            }
        }

        /// <summary>
        /// 文本框失去焦点且未改变时复原
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxTipHide_LostFocus(object sender, EventArgs e)
        {
            // A blank or whitespace-only text is reset to empty when focus leaves.
            if (_textBoxType == TextBoxType.SelectText && string.IsNullOrEmpty(this.Text.Trim()))
            {
                this.ResetText();
            }
        }

        #endregion 选择文本框PlaceHolder方位显示

        #region 约束文件名(Excel)
        /// <summary>
        /// 约束文件名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxFileName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Replacing KeyChar with char 0 cancels the backslash before it is inserted.
            if (e.KeyChar == '\\')//禁用\键
            {
                e.KeyChar = (char)0;
            }
        }
        #endregion 约束文件名(Excel)

        #endregion 常规文本框格式化

        #region 约束文件名

        /// <summary>
        /// Only stored and returned here; the box itself never shows errors through it.
        /// </summary>
        private ErrorProvider _errorProvider;
        [Browsable(false), Description("错误提示控件-目前只用于文件规范，可空"), Category("行为")]
        public ErrorProvider EpProjectName { set { _errorProvider = value; } get { return _errorProvider; } }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing the container also disposes the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// The number typed in, or defaultValue when the text is no number.
        /// </summary>
        public double GetValue(double defaultValue)
        {
            // Leading and trailing spaces are trimmed before parsing with the current culture: "
            // 12.5 " gives 12.5, and "abc" gives defaultValue.
            double value;
            return double.TryParse(this.Text.Trim(), out value) ? value : defaultValue;
        }
    }
}
