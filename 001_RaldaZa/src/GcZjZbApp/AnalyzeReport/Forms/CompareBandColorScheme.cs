using System.Drawing;
using System.Runtime.CompilerServices;

namespace GcZjZbApp.AnalyzeReport.Forms
{
    /// <summary>
    /// 用于文件对比的颜色模式
    /// </summary>
    public partial class CompareBandColorScheme
    {
        /// <summary>
        /// The four strings are converted once, here, and the setters are private, so a scheme's
        /// colours cannot change after construction.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public CompareBandColorScheme(string level1ForeColor, string level1BackColor, string level2ForeColor, string level2BackColor)
        {
            // Level 1 and level 2 each take a fore/back pair, and the arguments go in that order:
            // level 1 fore, level 1 back, level 2 fore, level 2 back.
            Level1ForeColor = ConvertToColor(level1ForeColor);
            Level1BackColor = ConvertToColor(level1BackColor);
            Level2ForeColor = ConvertToColor(level2ForeColor);
            Level2BackColor = ConvertToColor(level2BackColor);
        }

        /// <summary>
        /// Reads an HTML colour text ("#RRGGBB" or a colour name); an empty text gives Color.Empty.
        /// </summary>
        private static Color ConvertToColor(string colorText)
        {
            return ColorTranslator.FromHtml(colorText);
        }

        /// <summary>
        /// 第一级前景颜色
        /// </summary>
        public Color Level1ForeColor
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get;
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// 第一级背景颜色
        /// </summary>
        public Color Level1BackColor
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get;
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// 第二级前景颜色
        /// </summary>
        public Color Level2ForeColor
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get;
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// 第二级背景颜色
        /// </summary>
        public Color Level2BackColor
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get;
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// A scheme of one background and one text colour for both levels.
        /// </summary>
        public CompareBandColorScheme(Color backColor, Color foreColor)
        {
            Level1ForeColor = foreColor;
            Level1BackColor = backColor;
            Level2ForeColor = foreColor;
            Level2BackColor = backColor;
        }
    }
}
