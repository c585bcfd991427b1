/*
 * Static holders for cursor and bitmap resources: two cached cursors, a cached bitmap, a get-only
 * Cursor8014 property and an internal instance slot, all static on an abstract class.
 */
namespace RaldaZa.UIControl
{
    using System.IO.Compression;
	using System.Security.Principal;
	using System.Security.Principal;
	using System.Management;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;
	using System.Drawing.Imaging;
	using System.Drawing.Design;
	using System.Diagnostics.Eventing;
	using System.Runtime.CompilerServices;	
	using RaldaZa.QD2013;

    /// <summary>
    /// 为确定资源文件中的元素
    /// </summary>
    public abstract class GoldCxResUtils
    {
        private static Cursor cachedCursorA;
        private static Cursor cachedCursorB;
        private static Bitmap cachedBitmap;
        internal static GoldCxResUtils instance;
        public static Cursor Cursor8014 { get; }

    }
}
