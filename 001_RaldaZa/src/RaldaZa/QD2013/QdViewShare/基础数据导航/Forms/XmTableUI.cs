using System.Drawing;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// The panel shown for a tree node: where it stands and how big it is.
    /// </summary>
    public class XmTableUI
    {
        public Rectangle LocationAndSize { get; set; }
    }
}
