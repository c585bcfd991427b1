// Stands in for the DevExpress library (DevExpress.LookAndFeel): the called members only, written from the
// program's callers. A look-and-feel holds its style and skin name and inherits from its parent.
using System;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    /// <summary>The style and skin of a control, taken from its parent (or the default) unless set.</summary>
    public class UserLookAndFeel
    {
        private static UserLookAndFeel defaultLookAndFeel;
        private LookAndFeelStyle style = LookAndFeelStyle.Skin;
        private string skinName = "DevExpress Style";

        public UserLookAndFeel() { UseDefaultLookAndFeel = true; }
        public UserLookAndFeel(object owner) : this() { Owner = owner; }

        public static UserLookAndFeel Default
        {
            get { return defaultLookAndFeel ?? (defaultLookAndFeel = new UserLookAndFeel { UseDefaultLookAndFeel = false }); }
        }

        public event EventHandler StyleChanged;

        public object Owner { get; private set; }
        public UserLookAndFeel ParentLookAndFeel { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }

        private UserLookAndFeel Inherited
        {
            get { return ParentLookAndFeel ?? (UseDefaultLookAndFeel && this != Default ? Default : null); }
        }

        public LookAndFeelStyle Style
        {
            get { return UseDefaultLookAndFeel && Inherited != null ? Inherited.Style : style; }
            set { style = value; UseDefaultLookAndFeel = false; StyleChanged?.Invoke(this, EventArgs.Empty); }
        }

        public string SkinName
        {
            get { return UseDefaultLookAndFeel && Inherited != null ? Inherited.SkinName : skinName; }
            set { skinName = value; StyleChanged?.Invoke(this, EventArgs.Empty); }
        }



        public void Assign(UserLookAndFeel source)
        {
            style = source.style; skinName = source.skinName; UseDefaultLookAndFeel = source.UseDefaultLookAndFeel;
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
