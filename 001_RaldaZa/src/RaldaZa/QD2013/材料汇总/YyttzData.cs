/*
 * Trims leading and trailing whitespace both when showing and when saving, and turns null into an
 * empty string; the record is not used.
 */
namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 使用特征（SYTZ）列：显示与修改都按文字，去掉首尾空白
    /// </summary>
    public class YyttzData
    {
        public object 最终取定(string value, BCRecord record)
        {
            return value == null ? string.Empty : value.Trim();
        }

        public string 最终修改(object value, BCRecord record)
        {
            return value == null ? string.Empty : value.ToString().Trim();
        }
    }
}
