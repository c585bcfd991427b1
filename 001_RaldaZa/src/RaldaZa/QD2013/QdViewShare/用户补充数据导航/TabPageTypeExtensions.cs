/*
 * Gives a display name for a page type. QdMaterial maps to a fixed label, and every other value
 * falls back to its enum member name.
 */
namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 页的中文名
    /// </summary>
    public static class TabPageTypeExtensions
    {
        public static string ToString1(this TabPageType type)
        {
            switch (type)
            {
                case TabPageType.QdMaterial:
                    return "材料目录";
                default:
                    return type.ToString();
            }
        }
    }
}
