/*
 * Defines a TextBox subclass that holds styling settings with preset defaults: corner radius 10,
 * border width 2, a gray border, an orange focus border and text padding of 8. Each property
 * setter just stores its field without redrawing. It also declares a user32 SendMessage import and
 * a private RECT struct laid out for Win32 interop.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GcZjZbApp.AnalyzeReport
{
    public class RoundTextBox : TextBox
    {
        // 圆角半径
        private int _cornerRadius = 10;
        // 边框宽度
        private int _borderWidth = 2;
        // 边框颜色（默认边框色 #707070）
        private Color _borderColor = Color.FromArgb(112, 112, 112);
        // 聚焦边框颜色（默认橙色 #FF6F36）
        private Color _focusBorderColor = Color.FromArgb(255, 111, 54);
        // 文本内边距（确保文本不挤压边框）
        private int _textPadding = 8;

        /// <summary>
        /// Imports the Win32 SendMessage function, which delivers a message to the window handle
        /// synchronously and returns the handler's result as an IntPtr.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        public int CornerRadius
        {
            get { return _cornerRadius; }
            // No range check is made, so zero or negative radii are stored as given.
            set { _cornerRadius = value; }
        }

        public int BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        /// <summary>
        /// This color is separate from BorderColor, so a focused and an unfocused border can
        /// differ.
        /// </summary>
        public Color FocusBorderColor
        {
            get { return _focusBorderColor; }
            set { _focusBorderColor = value; }
        }

        public int TextPadding
        {
            get { return _textPadding; }
            set { _textPadding = value; }
        }

        public RoundTextBox()
        {
        }

        /// <summary>
        /// The fields are declared in Left, Top, Right, Bottom order to match the native RECT
        /// layout of four 32-bit integers.
        /// </summary>
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    }
}
