// Stands in for the DevExpress library (DevExpress.Skins): the called members only, written from the program's
// callers. A skin is a named set of colours; the stand-in's skins take the system colours.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.LookAndFeel;

namespace DevExpress.Skins
{
    public static class CommonColors
    {
        public const string RowPreviewPanelBackground = "RowPreviewPanelBackground";
        public const string Window = "Window";
        public const string WindowText = "WindowText";
        public const string Control = "Control";
        public const string ControlText = "ControlText";
    }

    /// <summary>The named colours of a skin.</summary>
    public class SkinColors
    {
        /// <summary>
        /// Every skin here gets these same system colours whatever its name, whereas each
        /// DevExpress skin carries its own palette.
        /// </summary>
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>
        {
            { CommonColors.RowPreviewPanelBackground, SystemColors.Control },
            { CommonColors.Window, SystemColors.Window },
            { CommonColors.WindowText, SystemColors.WindowText },
            { CommonColors.Control, SystemColors.Control },
            { CommonColors.ControlText, SystemColors.ControlText },
        };

        public Color GetColor(string name)
        {
            Color color;
            return colors.TryGetValue(name, out color) ? color : Color.Empty;
        }

        public Color this[string name] { get { return GetColor(name); } set { colors[name] = value; } }
    }

    public class Skin
    {
        public Skin(string name) { Name = name; Colors = new SkinColors(); }
        public string Name { get; private set; }
        public SkinColors Colors { get; private set; }
    }

    public static class CommonSkins
    {
        private static readonly Dictionary<string, Skin> skins = new Dictionary<string, Skin>();

        public static Skin GetSkin(UserLookAndFeel lookAndFeel)
        {
            string name = (lookAndFeel ?? UserLookAndFeel.Default).SkinName ?? string.Empty;
            Skin skin;
            if (!skins.TryGetValue(name, out skin)) skins[name] = skin = new Skin(name);
            return skin;
        }
    }
}
