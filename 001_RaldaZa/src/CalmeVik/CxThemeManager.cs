using System.Drawing;

namespace CalmeVik
{
    /// <summary>
    /// The colours the CalmeVik controls share: panels, the primary (selection) colour, text
    /// shades and the hover/pressed shades of tool buttons.
    /// </summary>
    public static class CxThemeManager
    {
        /// <summary>Background of panels, rows and edit boxes.</summary>
        public static Color Panel = Color.White;

        /// <summary>Selected rows and focused borders.</summary>
        public static Color Primary = Color.FromArgb(42, 110, 187);

        /// <summary>Text drawn on the primary colour.</summary>
        public static Color TextOnPrimary = Color.White;

        /// <summary>Ordinary text.</summary>
        public static Color TextMain = Color.FromArgb(51, 65, 85);

        /// <summary>Headings.</summary>
        public static Color TextDark = Color.FromArgb(42, 82, 133);

        /// <summary>Hints and watermarks.</summary>
        public static Color TextMuted = Color.FromArgb(148, 163, 184);

        /// <summary>A tool button under the mouse; also header backgrounds.</summary>
        public static Color ToolHover = Color.FromArgb(242, 246, 251);

        /// <summary>A pressed tool button.</summary>
        public static Color ToolPressed = Color.FromArgb(218, 228, 241);
    }
}
