// Stand-in for the princeBill.WLib multi-screen helper (princeBill.WLib.AreaPro.多屏工具): turns a size laid out
// for a 96-dpi screen into the pixels of this machine's screen.
using System.Drawing;

namespace princeBill.WLib.AreaPro
{
    public static class 多屏工具
    {
        /// <summary>A width given for 96 dpi, in pixels of the screen's horizontal resolution.</summary>
        public static int getScreenAbsWitdh(int width)
        {
            using (Graphics graphics = Graphics.FromHwnd(System.IntPtr.Zero))
                return (int)System.Math.Round(width * graphics.DpiX / 96f);
        }

        /// <summary>A height given for 96 dpi, in pixels of the screen's vertical resolution.</summary>
        public static int getScreenAbsHeight(int height)
        {
            using (Graphics graphics = Graphics.FromHwnd(System.IntPtr.Zero))
                return (int)System.Math.Round(height * graphics.DpiY / 96f);
        }
    }
}
