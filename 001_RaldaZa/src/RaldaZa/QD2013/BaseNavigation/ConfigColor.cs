/*
 * Shared read-only references whose items are mutable, so setting ForeColor on RationDelete or
 * RationEdit changes it for every list that reads them; default text follows the system WindowText
 * colour.
 */
using System.Drawing;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 定额列表的着色：默认文字，勘误撤销的定额（红色删除线），勘误修改的定额（蓝色）
    /// </summary>
    public static class ConfigColor
    {
        public static readonly Color TreeListDefaultForeColor = SystemColors.WindowText;

        public static readonly FontStyle TreeListDefaultFontStyleDelta = FontStyle.Regular;

        public static readonly ConfigColorItem RationDelete = new ConfigColorItem { ForeColor = "#FF0000", FontStyleDelta = FontStyle.Strikeout };

        public static readonly ConfigColorItem RationEdit = new ConfigColorItem { ForeColor = "#0000FF", FontStyleDelta = FontStyle.Regular };
    }
}
