/*
 * Builds an ObjectsComparer value-mismatch Difference for one member path, keeping both sides as
 * text.
 */
using ObjectsComparer;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.FX
{
    public static class ComparisonSettingsExtensions
    {
        /// <summary>
        /// 生成一个成员的值不一致差异，两边的值以文本记录（null 仍为 null）。
        /// </summary>
        public static Difference DifferenceCreator(this ComparisonSettings settings, string memberPath, object value1, object value2)
        {
            // A null side stays null, so a missing value differs from a value whose text is
            // "null".
            return new Difference(memberPath, value1?.ToString(), value2?.ToString());
        }
    }
}
