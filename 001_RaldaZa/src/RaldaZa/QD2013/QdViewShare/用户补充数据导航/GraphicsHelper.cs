using System.Drawing;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 画图的辅助
    /// </summary>
    public static class GraphicsHelper
    {
        /// <summary>
        /// 图按原大小画在 (x, y)
        /// </summary>
        public static void DrawImage(Graphics graphics, Image image, int x, int y)
        {
            graphics.DrawImage(image, x, y, image.Width, image.Height);
        }
    }
}
