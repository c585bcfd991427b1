/*
 * Small fee helpers. A shared resource item has a read-only property table that marks the safety
 * and civilized construction fee. The file also has a parser for the digits ending a fee code, a
 * lenient text-to-number conversion, and a process-wide flag for hand-edited fee variable labels.
 */
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 费用的附加资源：安全文明施工费的费用项属性（XldProperties，键如 FyItem.CstrZdfl）
    /// </summary>
    public static class AdditionalResources
    {
        public static FeeResourceItem AqwmsganFyItem { get; } = new FeeResourceItem(
            new Dictionary<string, string> { { FyItem.CstrZdfl, "安全文明施工费" } });
    }

    /// <summary>
    /// 资源中的一项费用：只读的属性表
    /// </summary>
    public class FeeResourceItem
    {
        public FeeResourceItem(Dictionary<string, string> properties)
        {
            XldProperties = properties;
        }

        public IReadOnlyDictionary<string, string> XldProperties { get; private set; }
    }

    /// <summary>
    /// 费用编号、变量名中的序号
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// text 末尾的一串数字（如 "ZJF12" 得 "12"）；没有时为 ""，text 为 null 时为 ""
        /// </summary>
        public static string GetFyIndexNumberString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            // Reverses the text, takes characters until the first non-digit, then reverses them
            // back. So "12A" gives "" and "F0012" gives "0012" with its leading zeros kept.
            return new string(text.Reverse().TakeWhile(char.IsDigit).Reverse().ToArray());
        }
    }

    /// <summary>
    /// 指数（序号）的文字与数值
    /// </summary>
    public static class 指数
    {
        /// <summary>
        /// 文字所表示的数；空或不是数时为 0
        /// </summary>
        public static double TextToDouble(string text)
        {
            double value;
            // Float style with invariant culture accepts a period decimal, a sign and an exponent,
            // so "1.5e2" gives 150. Thousands separators are not accepted, so "1,000" gives 0.
            return double.TryParse(text, System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }

    /// <summary>
    /// 工程的费用设置
    /// </summary>
    public static class PC
    {
        /// <summary>
        /// 用户是否手动改过费用变量标号（改过时新费用项的变量名取用户所给的）；默认没有
        /// </summary>
        public static bool 是否手动修改过费用变量标号 { get; set; }
    }
}
