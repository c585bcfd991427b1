/*
 * Two fonts in the system default family, 8.25 and 9 points, built once and shared by every caller
 * for the life of the process.
 */
using System.Drawing;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 导航窗口的字体：较小与正常两种（9 号字的两种大小）
    /// </summary>
    public static class AppFonts
    {
        public static readonly Font SmallFont9 = new Font(SystemFonts.DefaultFont.FontFamily, 8.25f);

        public static readonly Font NormalFont9 = new Font(SystemFonts.DefaultFont.FontFamily, 9f);
    }
}
