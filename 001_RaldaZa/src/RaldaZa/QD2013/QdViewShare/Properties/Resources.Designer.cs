namespace RaldaZa.QD2013.QdViewShare.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal partial class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced), MethodImpl(MethodImplOptions.NoInlining)]
        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new System.Resources.ResourceManager("RaldaZa.QD2013.QdViewShare.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return RaldaZa.QD2013.QdViewShare.Properties.Resources.resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                RaldaZa.QD2013.QdViewShare.Properties.Resources.resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap 不选
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap) RaldaZa.QD2013.QdViewShare.Properties.Resources.ResourceManager.GetObject("不选", RaldaZa.QD2013.QdViewShare.Properties.Resources.resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap 全选
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap) RaldaZa.QD2013.QdViewShare.Properties.Resources.ResourceManager.GetObject("全选", RaldaZa.QD2013.QdViewShare.Properties.Resources.resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap 取消2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap) RaldaZa.QD2013.QdViewShare.Properties.Resources.ResourceManager.GetObject("取消2", RaldaZa.QD2013.QdViewShare.Properties.Resources.resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap 反选
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap) RaldaZa.QD2013.QdViewShare.Properties.Resources.ResourceManager.GetObject("反选", RaldaZa.QD2013.QdViewShare.Properties.Resources.resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap wgOh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap) RaldaZa.QD2013.QdViewShare.Properties.Resources.ResourceManager.GetObject("wgOh", RaldaZa.QD2013.QdViewShare.Properties.Resources.resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ico1_unfold
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap) RaldaZa.QD2013.QdViewShare.Properties.Resources.ResourceManager.GetObject("ico1_unfold", RaldaZa.QD2013.QdViewShare.Properties.Resources.resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap _0041_加载中
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.Drawing.Bitmap) RaldaZa.QD2013.QdViewShare.Properties.Resources.ResourceManager.GetObject("_0041_加载中", RaldaZa.QD2013.QdViewShare.Properties.Resources.resourceCulture);
            }
        }
    }
}
