namespace TreeIcons
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal partial class TreeIconResources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced), MethodImpl(MethodImplOptions.NoInlining)]
        internal TreeIconResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return TreeIcons.TreeIconResources.resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                TreeIcons.TreeIconResources.resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap arrow_right
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap) TreeIcons.TreeIconResources.ResourceManager.GetObject("arrow_right", TreeIcons.TreeIconResources.resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap folder_closed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap) TreeIcons.TreeIconResources.ResourceManager.GetObject("folder_closed", TreeIcons.TreeIconResources.resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap folder_open
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap) TreeIcons.TreeIconResources.ResourceManager.GetObject("folder_open", TreeIcons.TreeIconResources.resourceCulture);
            }
        }
    }
}
