/*
 * Returns the value unchanged, with null mapped to an empty string; the record is ignored.
 */
namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 文字列的显示值：原值，空时为空串
    /// </summary>
    public class TrueForDisplayText
    {
        public object 最终取定(string value, BCRecord record)
        {
            return value ?? string.Empty;
        }
    }
}
