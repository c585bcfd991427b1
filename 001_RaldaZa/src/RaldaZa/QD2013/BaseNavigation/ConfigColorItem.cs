/*
 * A settable pair of colour text and font style that is read as one list style.
 */
using System.Drawing;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 一种着色：文字颜色（html 形式）与字形
    /// </summary>
    public class ConfigColorItem
    {
        public string ForeColor { get; set; }

        public FontStyle FontStyleDelta { get; set; }
    }
}
