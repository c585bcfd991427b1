namespace RaldaZa.QD2013.清单定额导航.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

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
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("RaldaZa.QD2013.清单定额导航.Properties.Resources", typeof(RaldaZa.QD2013.清单定额导航.Properties.Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get => 
                resourceCulture;
            set
            {
                resourceCulture = value;
            }
        }
        /// <summary>
        /// 清单指引工具条的图片（第一个、上一个、下一个、最后一个、代入数据）：图片没有随程序提供，按钮只显示文字
        /// </summary>
        internal static System.Drawing.Bitmap resultset_first
        {
            get { return null; }
        }

        internal static System.Drawing.Bitmap resultset_previous
        {
            get { return null; }
        }

        internal static System.Drawing.Bitmap resultset_next
        {
            get { return null; }
        }

        internal static System.Drawing.Bitmap resultset_last
        {
            get { return null; }
        }

        internal static System.Drawing.Bitmap reload
        {
            get { return null; }
        }
    }
}
