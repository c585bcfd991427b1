namespace RaldaZa.ImportExcelHelpersV2.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RaldaZa.ImportExcelHelpersV2.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>识别按钮的图标(蓝色方块)</summary>
        internal static global::System.Drawing.Bitmap _30
        {
            get { return Swatch(32, 32, global::System.Drawing.Color.SteelBlue); }
        }

        /// <summary>行状态说明条(各行标识的颜色)</summary>
        internal static global::System.Drawing.Bitmap 行状态
        {
            get { return Swatch(400, 20, global::System.Drawing.Color.LightYellow); }
        }

        private static global::System.Drawing.Bitmap Swatch(int width, int height, global::System.Drawing.Color color)
        {
            var bitmap = new global::System.Drawing.Bitmap(width, height);
            using (var g = global::System.Drawing.Graphics.FromImage(bitmap))
            {
                g.Clear(color);
            }
            return bitmap;
        }

        internal static global::System.Drawing.Bitmap 放大镜
        {
            get
            {
                object obj = ResourceManager.GetObject("放大镜", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap 放大镜__2_
        {
            get
            {
                object obj = ResourceManager.GetObject("放大镜 (2)", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
