namespace RaldaZa.Properties
{
    /// <summary>
    /// The program's own images (the bill-parameter panes' backgrounds), read from its resources;
    /// an image the build does not hold reads as none.
    /// </summary>
    internal static class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("RaldaZa.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        private static System.Drawing.Bitmap Image(string name)
        {
            try
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject(name);
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                return null;
            }
        }

        internal static System.Drawing.Bitmap 菱形
        {
            get { return Image("菱形"); }
        }

        internal static System.Drawing.Bitmap 灰按钮
        {
            get { return Image("灰按钮"); }
        }

        internal static System.Drawing.Bitmap collapseall
        {
            get { return Image("collapseall"); }
        }

        internal static System.Drawing.Bitmap collapsenodes
        {
            get { return Image("collapsenodes"); }
        }

        /// <summary>
        /// The conversion windows' icon; none when the build does not hold it.
        /// </summary>
        internal static System.Drawing.Icon 计价
        {
            get
            {
                try
                {
                    return ResourceManager.GetObject("计价") as System.Drawing.Icon;
                }
                catch (System.Resources.MissingManifestResourceException)
                {
                    return null;
                }
            }
        }
    }
}
