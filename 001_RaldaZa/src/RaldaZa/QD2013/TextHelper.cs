/*
 * Switches area and volume units in display text between superscript forms and plain digit forms.
 */
namespace RaldaZa.QD2013
{
    /// <summary>
    /// 文本显示帮助
    /// </summary>
    public static class TextHelper
    {
        /// <summary>
        /// 文本中的面积、体积单位：superscript 为真时写成 m²、m³，否则写成 m2、m3；text 为空时为空串
        /// </summary>
        public static string SetUnit(string text, bool superscript)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            // Every occurrence is replaced, not only unit suffixes: "mm2" becomes "mm²".
            return superscript
                ? text.Replace("m2", "m²").Replace("m3", "m³")
                : text.Replace("m²", "m2").Replace("m³", "m3");
        }
    }
}
