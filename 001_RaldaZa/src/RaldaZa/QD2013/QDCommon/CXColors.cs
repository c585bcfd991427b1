using System.Drawing;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 导航窗体用的颜色
    /// </summary>
    public static class CXColors
    {
        /// <summary>
        /// 清单导航面板的底色
        /// </summary>
        public static readonly Color QD_Back = Color.FromArgb(235, 241, 250);

        /// <summary>
        /// 清单导航列头的底色
        /// </summary>
        public static readonly Color QD_head = Color.FromArgb(79, 129, 189);
    }
}
