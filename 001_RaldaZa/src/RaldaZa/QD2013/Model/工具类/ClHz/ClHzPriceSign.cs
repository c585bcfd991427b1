using System;
using System.ComponentModel;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 价格的来源标志（以整数文本存入 Sign）：Auto 为程序取得，Manual 为手工给定
    /// </summary>
    public enum BsSign
    {
        [Description("自动")]
        Auto = 0,
        [Description("手动")]
        Manual = 1,
    }

    /// <summary>
    /// 材料的类型（存入 Lx）
    /// </summary>
    public enum ClLxEnum
    {
        普通材料 = 0,
        主要材料 = 1,
        设备 = 2,
    }

    /// <summary>
    /// 材料价格的来源（存入 Sourcetype）：0 为未指定
    /// </summary>
    public enum ClSourceTypeEnum
    {
        普通材料信息价 = 1,
        普通材料市场价 = 2,
    }

    public static class BsSignExtensions
    {
        /// <summary>
        /// 存入 Sign 的文字：标志的整数值（"0"、"1"），StringParser.Parse&lt;int&gt; 读回
        /// </summary>
        public static string ToDesText(this BsSign sign)
        {
            return ((int)sign).ToString();
        }
    }

    /// <summary>
    /// 文字转为值
    /// </summary>
    public static class StringParser
    {
        /// <summary>
        /// text 转为 T；空或不能转换时为 T 的默认值
        /// </summary>
        public static T Parse<T>(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return default(T);
            try
            {
                return (T)Convert.ChangeType(text.Trim(), typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return default(T);
            }
            catch (InvalidCastException)
            {
                return default(T);
            }
            catch (OverflowException)
            {
                return default(T);
            }
        }
    }
}
