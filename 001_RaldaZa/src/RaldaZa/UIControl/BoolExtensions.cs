/*
 * Maps true and false to two fixed Chinese words for yes and no; this is a plain static method,
 * not an extension.
 */
namespace RaldaZa.UIControl
{
    public static class BoolExtensions
    {
        /// <summary>
        /// 重写 ToString方法，主要是以友好的布尔值形式返回结果值。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToString(bool value)
        {
            if (value)
                return "是";
            return "否";
        }
    }
}
