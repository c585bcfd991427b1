/*
 * Shows the text exactly as stored, with null shown as an empty string; the record is not used.
 */
namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 材料名称、编码、规格列的显示值：原文字
    /// </summary>
    public class RealClmcData
    {
        public object 最终取定(string value, BCRecord record)
        {
            return value ?? string.Empty;
        }
    }
}
