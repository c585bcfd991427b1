/*
 * Collects static extension methods for strings, each working only on its arguments, so they share
 * no state and need no particular call order. The groups are: parsers that fall back to a default
 * instead of throwing, trimming and stripping helpers, format wrappers, XML serialization, DES
 * encryption, Base64, GZip and ZIP compression, and small validators. A few methods build on
 * others. IsEmpty and IsNotEmpty gate null handling across the helpers, SafeTrim feeds
 * DivNameValue, DivNameValue feeds ToKvs, TryToInt feeds CompareVerStr, and _Ver4 holds per-byte
 * digits for GetMD5LongHash. Methods without an explicit provider use the current thread culture,
 * so text like "1.5" can parse differently from one machine to another.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using ICSharpCode.SharpZipLib.Zip;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// RaldaZaERP.Common统一字符串扩展方法
    /// </summary>
    public static class StringExtension
    {
        #region string 一些常用扩展
        /// <summary>
        /// 获取ASCII，长度最大9位
        /// </summary>
        /// <param name="inputValue"></param>
        /// <returns></returns>
        public static long GetMD5LongHash(this string inputValue)
        {
            // Hashes the text to a number of at most nine digits. Each char is cast to a byte,
            // which keeps only its low 8 bits, and the MD5 digest of those bytes is taken. The
            // same text always gives the same number, and different texts may give the same
            // number.
            System.Security.Cryptography.MD5 md5Hasher = System.Security.Cryptography.MD5.Create();
            byte[] bytes = md5Hasher.ComputeHash(inputValue.Select(s => (byte)s).ToArray());
            // Splits each of the 16 digest bytes into its hundreds, tens and units digits, with V4
            // always 0. For example, byte 255 gives 2, 5 and 5.
            var _Ver4s = bytes.Select(s => new _Ver4
            {
                V1 = Convert.ToInt32(s) / 100,
                V2 = Convert.ToInt32(s) / 10 % 10,
                V3 = Convert.ToInt32(s) % 10,
                V4 = 0
            });
            // Joins the digit sum of every byte as text, so each byte adds one or two characters:
            // 255 adds "12" and 7 adds "7". Sixteen bytes always give at least 16 characters, so
            // the nine-character prefix taken next always exists.
            string _Ver4Str = _Ver4s.Select(s => (s.V1 + s.V2 + s.V3 + s.V4).ToString()).Aggregate((s1, s2) => s1 + s2);
            string ss = _Ver4Str.Substring(0, 9);
            // Parses the first nine characters. A leading "0" (a byte whose digits sum to 0) only
            // shortens the value, so the result lies between 0 and 999999999.
            return long.Parse(ss);
        }
        /// <summary>
        /// 判断字符串是否是图片格式
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsImage(this string input)
        {
            // Null or empty input counts as not an image.
            if (string.IsNullOrEmpty(input))
                return false;
            input = input.ToLower();
            // The text is lower-cased first, so ".JPG" matches too. Only these four endings count,
            // so ".jpeg" gives false.
            return input.EndsWith(".jpg") || input.EndsWith(".png") || input.EndsWith(".gif") || input.EndsWith(".bmp");
        }
        /// <summary>
        /// ToParseDouble
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static double ToParseDouble(this string input)
        {
            double t;
            // Parses with the current culture. Any failure, including null, gives 0, so a real "0"
            // can't be told apart from bad input.
            if (double.TryParse(input, out t))
                return t;
            return 0;
        }
        /// <summary>
        /// 将string转为int 
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static int ToParseInt(this string input)
        {
            int r;
            // TryParse sets r to 0 when it fails, so null, blank, non-numeric, decimal and
            // out-of-range input all return 0 without its bool result being checked.
            int.TryParse(input, out r);
            return r;
        }
        /// <summary>
        /// 将字符串转为bool
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool ToParseBool(this string input)
        {
            bool r;
            // Only "true" or "false" parse, ignoring case and surrounding whitespace. Anything
            // else, including "1", leaves r false.
            bool.TryParse(input, out r);
            return r;
        }
        /// <summary>
        /// ToParseFloat
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static float ToParseFloat(this string input)
        {
            float t;
            // Same as ToParseDouble but for float: 0 on any failure.
            if (float.TryParse(input, out t))
                return t;
            return 0;
        }
        /// <summary>
        /// ToParseDateTime
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static DateTime ToParseDateTime(this string input)
        {
            DateTime t;
            // Failure gives 1900-01-01 rather than DateTime.MinValue, so callers must compare
            // against that date to detect bad input.
            if (DateTime.TryParse(input, out t))
                return t;
            return new DateTime(1900, 1, 1);
        }
        /// <summary>
        /// 将两个字符串用Server.MapPath(path + append)的方法进行组合
        /// </summary>
        /// <param name="path">需要组合的原字符串</param>
        /// <param name="append">需要组合的字符串</param>
        public static String Combine(this String path, String append)
        {
            //检查非法字符
            if (path.IndexOfAny(System.IO.Path.GetInvalidPathChars()) != -1)
            {
                // A character from Path.GetInvalidPathChars in either part rejects the call. Both
                // checks throw the same message.
                throw new ArgumentException("The path parameter contains invalid characters");
            }
            //检查非法字符
            if (append.IndexOfAny(System.IO.Path.GetInvalidPathChars()) != -1)
            {
                throw new ArgumentException("The path parameter contains invalid characters");
            }
            //检查组合的路径的相对路径和绝对路径模式是否一致
            if (path.StartsWith(@"~/") && append.StartsWith(@"/"))
            {
                // For "~/a/" + "/b", the leading slash of append is dropped, giving "~/a/b". No
                // slash is ever added, so path must already end with '/'.
                return path + append.Substring(1);
            }
            else if (path.StartsWith(@"/") && append.StartsWith(@"~/"))
            {
                // For "/a/" + "~/b", the last character of path and the '~' of append are dropped,
                // giving "/a/b". The last character is removed whatever it is.
                return path.Substring(0, path.Length - 1) + append.Substring(1);
            }
            // Every other mix is joined as it stands: "/a" + "b" gives "/ab", and "~/a/" + "~/b"
            // gives "~/a/~/b". The result is a joined string, never a mapped physical path.
            return path + append;
        }
        /// <summary>
        /// 移除字符串里面的Html代码
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string RemoveHtml(this string input)
        {
            // Script and style blocks are removed with their content before the generic tag pass,
            // which would otherwise leave their code behind as text. These two patterns have no
            // (?s), so '.' stops at a newline and only blocks whose tags sit on one line match.
            // The lazy match ends at the first closing tag.
            input = new Regex(@"(?i)<script.*?</script>").Replace(input, "");//删除脚本代码
            input = new Regex(@"(?i)<style.*?</style>").Replace(input, "");//删除样式代码
            // Removes everything from a '<' to the next '>', so "a < b > c" becomes "a  c". A '<'
            // with no later '>' is kept.
            return Regex.Replace(input, "(?s)<[^>]*>", "");//删除HTML代码
        }
        /// <summary>
        /// 删除字符串中指定的字符
        /// </summary>
        /// <param name="input"></param>
        /// <param name="chars"></param>
        /// <returns></returns>
        public static string DeleteChars(this string input, params char[] chars)
        {
            // Null, empty and whitespace-only input comes back unchanged.
            if (!string.IsNullOrWhiteSpace(input))
            {
                foreach (var cc in chars)
                {
                    // cc + "" turns the char into a one-character string for Replace. Every
                    // occurrence is removed, so "a-b_c" with '-' and '_' gives "abc".
                    input = input.Replace(cc + "", "");
                }
            }
            return input;
        }

        /// <summary>
        /// 移除头或尾部的字符串
        /// </summary>
        /// <param name="input"></param>
        /// <param name="strs"></param>
        /// <returns></returns>
        public static string RemoveStrs(this string input, params string[] strs)
        {
            // Blank input comes back unchanged.
            if (!string.IsNullOrWhiteSpace(input))
            {
                foreach (var cs in strs)
                {
                    // Skipping blank entries also keeps the loops below from spinning forever,
                    // since every string starts and ends with "".
                    if (!string.IsNullOrWhiteSpace(cs))
                    {
                        // Strips repeated copies from each end, applying strs in their given
                        // order. For ",;a;," the list "," then ";" gives "a". The list ";" then
                        // "," gives ";a;", because ";" is checked while "," still covers both
                        // ends.
                        while (input.StartsWith(cs))
                        {
                            input = input.Substring(cs.Length);
                        }
                        while (input.EndsWith(cs))
                        {
                            input = input.Substring(0, input.Length - cs.Length);
                        }
                    }
                }
            }
            return input;
        }
        /// <summary>
        /// 将重复的单词给删除
        /// 比如 删除 A,B,C,A,B,A 结果 A,B,C
        /// </summary>
        /// <param name="input"></param>
        /// <param name="split"></param>
        /// <returns></returns>
        public static string RemoveDuplicates(this string input, string split)
        {
            if (!string.IsNullOrWhiteSpace(input))
            {
                // char.Parse requires split to be exactly one character, or it throws. The same
                // split string rejoins the kept parts.
                string[] strs = input.Split(char.Parse(split));
                HashSet<string> tss = new HashSet<string>();
                // HashSet.Add returns false for a part already seen, so Where keeps only the first
                // occurrence of each part, in original order. Comparison is case-sensitive, so
                // "a,A" stays as is. Empty parts count too: "a,,b," gives "a,,b".
                return string.Join(split, strs.Where(tss.Add).ToArray());
            }
            return input;

        }
        /// <summary>
        /// 删除所有的空格和控制字符
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string RemoveSpacesAndControls(this string input)
        {
            // The guard returns whitespace-only input untouched, so "  " stays "  " while " a "
            // becomes "a".
            if (!string.IsNullOrWhiteSpace(input))
            {
                StringBuilder result = new StringBuilder(input.Length);
                foreach (char c in input)
                    if (!char.IsWhiteSpace(c) && !char.IsControl(c))
                        result.Append(c);
                return result.ToString();
            }
            return input;
        }
        /// <summary>
        /// 删除所有的控制字符
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string RemoveControls(this string input)
        {
            // Because of the guard, a string made only of whitespace control characters such as
            // "\r\n" comes back as is. "a\tb" becomes "ab", since tab is a control character.
            if (!string.IsNullOrWhiteSpace(input))
            {

                StringBuilder result = new StringBuilder(input.Length);
                foreach (char c in input)
                    if (!char.IsControl(c))
                        result.Append(c);
                return result.ToString();
            }
            return input;

        }
        /// <summary>
        /// 字符串安全的Trim操作
        /// </summary>
        /// <param name="input">字符串</param>
        /// <returns>处理后的字符串</returns>
        public static string TryTrim(this string input)
        {
            // Null and "" pass through. Trim removes Unicode whitespace at both ends.
            return string.IsNullOrEmpty(input) ? input : input.Trim();
        }
        /// <summary>
        /// TryTrimAndRemoveControls
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string TryTrimAndRemoveControls(this string input)
        {
            // After trimming, each inner CR and LF becomes a space, so "a\r\nb" gives "a  b" with
            // two spaces. Other control characters such as tab are kept.
            return input.TryTrim().Replace('\r', ' ').Replace('\n', ' ');
        }
        /// <summary>
        /// 移除字符串中最后一个字符
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string RemoveLastChar(this string input)
        {
            // Null and empty both give string.Empty, never null. Otherwise the last UTF-16 char is
            // dropped.
            if (input.IsNotEmpty())
                return input.Substring(0, input.Length - 1);
            return string.Empty;
        }
        /// <summary>
        /// 移除最后的字符串叫
        /// </summary>
        /// <param name="input"></param>
        /// <param name="lastStr"></param>
        /// <returns></returns>
        public static string RemoveLastStr(this string input, string lastStr)
        {
            // Removes lastStr once, not repeatedly: "a,," with "," gives "a,". A blank lastStr
            // leaves input alone, and null or empty input gives "".
            if (input.IsNotEmpty())
            {
                if (string.IsNullOrWhiteSpace(lastStr))
                    return input;
                if (input.EndsWith(lastStr))
                    return input.Substring(0, input.Length - lastStr.Length);
                return input;
            }
            return string.Empty;
        }
        /// <summary>
        /// 移除最开始的字符串
        /// </summary>
        /// <param name="input"></param>
        /// <param name="firstStr"></param>
        /// <returns></returns>
        public static string RemoveFirstStr(this string input, string firstStr)
        {
            // Mirrors RemoveLastStr at the start: firstStr is removed once, a blank firstStr
            // changes nothing, and null becomes "".
            if (input.IsNotEmpty())
            {
                if (string.IsNullOrWhiteSpace(firstStr))
                    return input;
                if (input.StartsWith(firstStr))
                    return input.Substring(firstStr.Length);
                return input;
            }
            return string.Empty;
        }
        /// <summary>
        /// 移除字符串结尾最后一个换行符
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string RemoveLastNewLine(this string input)
        {
            if (input.IsNotEmpty())
            {
                // Removes every trailing "\r\n" pair. A lone "\n" or "\r" at the end stops the
                // loop, so "a\r\n\n" is kept as is.
                while (input.EndsWith("\r\n"))
                {
                    input = input.Substring(0, input.Length - 2);
                }
                return input;
            }
            return string.Empty;
        }
        /// <summary>
        /// 是否为空
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsEmpty(this string input)
        {
            return string.IsNullOrEmpty(input);
        }
        /// <summary>
        /// 是否非空
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsNotEmpty(this string input)
        {
            return !string.IsNullOrEmpty(input);
        }

        /// <summary>
        /// 格式化
        /// </summary>
        /// <param name="text"></param>
        /// <param name="arg0"></param>
        /// <returns></returns>
        public static string FormatWith(this string text, object arg0)
        {
            // string.Format throws FormatException when text refers to an index beyond the given
            // arguments, such as "{1}" with one argument.
            return string.Format(text, arg0);
        }

        /// <summary>
        /// FormatWith
        /// </summary>
        /// <param name="text"></param>
        /// <param name="arg0"></param>
        /// <param name="arg1"></param>
        /// <returns></returns>
        public static string FormatWith(this string text, object arg0, object arg1)
        {
            return string.Format(text, arg0, arg1);
        }

        /// <summary>
        /// FormatWith
        /// </summary>
        /// <param name="text"></param>
        /// <param name="arg0"></param>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        /// <returns></returns>
        public static string FormatWith(this string text, object arg0, object arg1, object arg2)
        {
            return string.Format(text, arg0, arg1, arg2);
        }

        /// <summary>
        /// 格式化
        /// </summary>
        /// <param name="str"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string FormatWith(this string str, params object[] args)
        {
            return string.Format(str, args);
        }

        /// <summary>
        /// 格式化
        /// </summary>
        /// <param name="text"></param>
        /// <param name="provider"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string FormatWith(this string text, IFormatProvider provider, params object[] args)
        {
            // The provider sets the culture for numbers and dates. The other overloads use the
            // current culture.
            return string.Format(provider, text, args);
        }

        /// <summary>
        /// 序列化Xml
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objectToSerialise"></param>
        /// <returns></returns>
        public static string XmlSerialize<T>(this T objectToSerialise)
            where T : class
        {
            // The serializer is built for the compile-time type T, not the runtime type of the
            // object.
            var serializer = new XmlSerializer(typeof(T));
            using (var sw = new StringWriter())
            {
                serializer.Serialize(sw, objectToSerialise);
                // Because the writer is a StringWriter, the XML declaration states encoding
                // utf-16.
                return sw.GetStringBuilder().ToString();
            }
        }

        /// <summary>
        ///  Xml序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static T XmlDeserialize<T>(this string xml)
            where T : class
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(xml))
            using (var xmlReader = new System.Xml.XmlTextReader(reader))
            {
                // With no resolver, external DTDs and entities referenced by the text are not
                // fetched.
                xmlReader.XmlResolver = null;
                // "as T" gives null instead of throwing if the result is not a T. Malformed XML
                // makes Deserialize throw InvalidOperationException.
                return serializer.Deserialize(xmlReader) as T;
            }
        }

        /// <summary>
        /// 转化为枚举
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T ToEnum<T>(this string value)
        {
            // Enum.Parse throws on null or an unknown name. Comma-separated names combine as
            // flags, and a numeric string is accepted even if no member has that value.
            return (T)Enum.Parse(typeof(T), value);
        }

        /// <summary>
        /// 转换枚举
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="ignorecase"></param>
        /// <returns></returns>
        public static T ToEnum<T>(this string value, bool ignorecase)
        {
            // Same as the one-argument ToEnum, but names match regardless of case when ignorecase
            // is true.
            return (T)Enum.Parse(typeof(T), value, ignorecase);
        }

        /// <summary>
        /// 转换Int整形数字
        /// </summary>
        /// <param name="value"></param>
        /// <param name="defaultvalue"></param>
        /// <returns></returns>
        public static int ToInteger(this string value, int defaultvalue)
        {
            int result = 0;
            // Parses with the current culture. Null, overflow and decimals such as "1.5" all fall
            // back to defaultvalue.
            if (!int.TryParse(value, out result))
            {
                result = defaultvalue;
            }
            return result;
        }
        /// <summary>
        /// 转换Int整形数字
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int ToInteger(this string value)
        {
            return ToInteger(value, 0);
        }


        /// <summary>
        /// 转换Int整形数字
        /// </summary>
        /// <param name="value"></param>
        /// <param name="defaultvalue"></param>
        /// <returns></returns>
        public static int ToInt(this string value, int defaultvalue)
        {
            int result = 0;
            // Behaves exactly like ToInteger.
            if (!int.TryParse(value, out result))
            {
                result = defaultvalue;
            }
            return result;
        }
        /// <summary>
        /// 转换Int整形数字
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int ToInt(this string value)
        {
            return ToInt(value, 0);
        }


        /// <summary>
        /// 转Int，出错返回默认值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="defaultvalue"></param>
        /// <returns></returns>
        public static int TryToInt(this string value, int defaultvalue)
        {
            // Null and empty go straight to defaultvalue. The outcome always equals ToInt(value,
            // defaultvalue).
            if (value.IsNotEmpty())
            {
                int result = 0;
                if (!int.TryParse(value, out result))
                {
                    result = defaultvalue;
                }
                return result;
            }
            return defaultvalue;
        }

        /// <summary>
        /// 转Int，出错返回0
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int TryToInt(this string value)
        {
            return TryToInt(value, 0);
        }

        /// <summary>
        /// 转换为Int64整形数字
        /// </summary>
        /// <param name="value"></param>
        /// <param name="defaultvalue"></param>
        /// <returns></returns>
        public static long ToInt64(this string value, long defaultvalue)
        {
            long result = 0;
            // Uses the long range, so "3000000000" parses here but falls back to the default in
            // ToInt.
            if (!long.TryParse(value, out result))
            {
                result = defaultvalue;
            }
            return result;
        }
        /// <summary>
        /// 转换为Int64整形数字
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static long ToInt64(this string value)
        {
            return ToInt64(value, 0);
        }


        /// <summary>
        /// 转成Double类型
        /// </summary>
        /// <param name="value"></param>
        /// <param name="defaultvalue"></param>
        /// <returns></returns>
        public static double ToDouble(this string value, double defaultvalue)
        {
            double result = 0;
            // Current-culture parse; defaultvalue on any failure.
            if (!double.TryParse(value, out result))
            {
                result = defaultvalue;
            }
            return result;
        }
        /// <summary>
        /// 转成Double类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double ToDouble(this string value)
        {
            return ToDouble(value, 0);
        }

        /// <summary>
        /// 转换浮点型
        /// </summary>
        /// <param name="value"></param>
        /// <param name="defaultvalue"></param>
        /// <returns></returns>
        public static double ToFloat(this string value, double defaultvalue)
        {
            double result = 0;
            if (!double.TryParse(value, out result))
            {
                result = defaultvalue;
            }
            return result;
        }
        /// <summary>
        /// 转换浮点型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double ToFloat(this string value)
        {
            return ToFloat(value, 0);
        }

        /// <summary>
        /// 保留2位小数
        /// </summary>
        /// <param name="dDecimal">double 类型</param>
        /// <returns>返回 dDecimal.ToString("0.00")的处理结果</returns>
        public static double ToFloatFormat(this string dDecimal)
        {
            // Parses (0 on failure), formats to two decimals in the current culture, and parses
            // back. So "3.14159" gives 3.14 and "abc" gives 0.
            return ToFloat(dDecimal.ToFloat(0).ToString("0.00"));
        }
        /// <summary>
        /// 将Double转为可配置小数点位
        /// </summary>
        /// <param name="dDecimal"></param>
        /// <param name="decimals"></param>
        /// <returns></returns>
        public static double ToFloatFormat(this string dDecimal, int decimals)
        {
            if (dDecimal.IsEmpty()) return 0.0;
            // Null or empty gives 0.0. Otherwise the parsed value goes to the double overload of
            // ToFloatFormat with the decimal count.
            return dDecimal.ToFloat().ToFloatFormat(decimals);
        }

        /// <summary>
        /// 转换DateTime时间格式
        /// </summary>
        /// <param name="value"></param>
        /// <param name="defaultvalue"></param>
        /// <returns></returns>
        public static DateTime? ToDateTime(this string value, DateTime? defaultvalue)
        {
            // Null, empty and text DateTime.TryParse rejects all give defaultvalue.
            if (value.IsNotEmpty())
            {
                DateTime result;
                if (!DateTime.TryParse(value, out result))
                {
                    return defaultvalue;
                }
                return result;
            }
            return defaultvalue;
        }
        /// <summary>
        /// 转换DateTime时间格式
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static DateTime? ToDateTime(this string value)
        {
            // The default is null, so a missing or bad date reads as null.
            return ToDateTime(value, null);
        }

        /// <summary>
        /// 转换为bool值
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool ToBoolean(this string str)
        {
            return str.ToBoolean(false);
        }

        /// <summary>
        /// 转换为bool
        /// </summary>
        /// <param name="str"></param>
        /// <param name="defaultVal"></param>
        /// <returns></returns>
        public static bool ToBoolean(this string str, bool defaultVal)
        {
            try
            {
                bool rv;
                // Only "true" or "false", in any case and with surrounding whitespace, parse. Any
                // other text gives defaultVal.
                if (bool.TryParse(str, out rv))
                    return rv;
                else
                    return defaultVal;
            }
            catch (Exception ex)
            {
                Logging.LogHelper.ErrorLog(ex, str);
            }
            return false;
        }

        /// <summary>
        /// 获取字符串，为空时返回空字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetValueOrEmpty(this string value)
        {
            // Null becomes "". Whitespace-only text is returned as it is.
            if (value.IsNotEmpty())
                return value;
            return string.Empty;
        }

        /// <summary>
        /// 获取字符串，为空时返回默认值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="defaultvalue"></param>
        /// <returns></returns>
        public static string GetValueOrDefault(this string value, string defaultvalue)
        {
            // Whitespace-only text counts as present and is returned instead of the default.
            if (value.IsEmpty())
                return defaultvalue;
            return value;
        }

        /// <summary>
        /// 首字母转小写
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToUpperLowerNameVariant(this string value)
        {
            // Lower-cases only the first character with invariant rules, so "UserName" becomes
            // "userName". A one-character value is returned unchanged, so "A" stays "A". The value
            // must be neither null nor empty.
            if (value.Length == 1)
                return value;
            else
                return value.Substring(0, 1).ToLowerInvariant() + value.Substring(1);
        }

        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="stringToEncrypt">需要加密的字符串</param>
        /// <param name="key">加密密钥</param>
        /// <returns></returns>
        public static string Encrypt(this string stringToEncrypt, string key)
        {
            // Whitespace-only and empty input is returned unencrypted.
            if (string.IsNullOrWhiteSpace(stringToEncrypt))
                return stringToEncrypt;
            // The DES key is the UTF-8 bytes of the first eight characters of key. key needs at
            // least eight characters, and each must encode to a single byte, because DES takes
            // exactly 8 key bytes.
            byte[] rgbKey = Encoding.UTF8.GetBytes(key.Substring(0, 8)); //定义密钥
            // The IV is the same bytes as the key, so one plaintext under one key always gives the
            // same ciphertext. Decrypt must be given the same key.
            byte[] rgbIV = Encoding.UTF8.GetBytes(key.Substring(0, 8));
            using (MemoryStream ms = new MemoryStream())
            {
                // DESCryptoServiceProvider defaults to CBC mode with PKCS7 padding.
                using (System.Security.Cryptography.DES des = new System.Security.Cryptography.DESCryptoServiceProvider())//定义DES算法
                {
                    byte[] inputByteArray = Encoding.UTF8.GetBytes(stringToEncrypt); //定义字节数组，用来存储要加密的字符串

                    //实例化加密流，并初始化DES加密服务
                    using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, des.CreateEncryptor(rgbKey, rgbIV), System.Security.Cryptography.CryptoStreamMode.Write))
                    {
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        // FlushFinalBlock writes the padded last block; it must happen before ms
                        // is read.
                        cs.FlushFinalBlock();
                    }
                }
                // ToArray still works even though disposing the CryptoStream has closed ms. The
                // encrypted bytes are returned as Base64.
                return Convert.ToBase64String(ms.ToArray());
            }
        }
        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="stringToDecrypt">解密字符串</param>
        /// <param name="key">加密密钥</param>
        /// <returns></returns>
        public static string Decrypt(this string stringToDecrypt, string key)
        {
            // Only null and empty are skipped here, whereas Encrypt also returns whitespace-only
            // text unchanged.
            if (string.IsNullOrEmpty(stringToDecrypt))
                return stringToDecrypt;
            byte[] rgbKey = Encoding.UTF8.GetBytes(key.Substring(0, 8)); //定义密钥
            byte[] rgbIV = Encoding.UTF8.GetBytes(key.Substring(0, 8));
            // The input must be Base64, or FromBase64String throws FormatException.
            byte[] inputByteArray = Convert.FromBase64String(stringToDecrypt);//定义字节数组，用来存储要解密的字符串

            using (MemoryStream ms = new MemoryStream())
            {
                using (System.Security.Cryptography.DES des = new System.Security.Cryptography.DESCryptoServiceProvider())//定义DES算法
                {
                    //实例化解密流，并初始化DES解密服务
                    using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, des.CreateDecryptor(rgbKey, rgbIV), System.Security.Cryptography.CryptoStreamMode.Write))
                    {
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        // Exceptions raised while decrypting are not caught. Only the UTF-8
                        // conversion below is inside the try.
                        cs.FlushFinalBlock();
                    }
                }
                try
                {
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
                catch (Exception e)
                {
                    Logging.LogHelper.Warning(e.Message, e);
                    return stringToDecrypt;
                }
            }
        }
        /// <summary>
        /// 验证是否为有效的Url地址
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool IsValidUrl(this string text)
        {
            Regex rx = new Regex(@"^(http|https|ftp)\://[a-zA-Z0-9\-\.]+\.[a-zA-Z]{2,3}(:[a-zA-Z0-9]*)?/?([a-zA-Z0-9\-\._\?\,\'/\\\+&amp;%\$#\=~])*[^\.\,\)\(\s]$");
            return rx.IsMatch(text);
        }
        /// <summary>
        /// 验证电子邮件是否有效
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public static bool IsValidEmailAddress(this string email)
        {
            if (String.IsNullOrEmpty(email))
                return false;
            // Exactly one '@' that is neither first nor last is required, so "@a", "a@" and
            // "a@b@c" fail before the regex. The regex then rejects any char other than '@', word
            // characters, '.' and '-', so "a b@c" and "a+b@c" fail while "a.b@c-d" passes.
            int nFirstAT = email.IndexOf('@');
            int nLastAT = email.LastIndexOf('@');

            if ((nFirstAT > 0) && (nLastAT == nFirstAT) &&
                (nFirstAT < email.Length - 1))
            {
                // address is not null, has only 1 @ sign, and does not have 
                // all of its content after that sign
                return (Regex.IsMatch(email, @"[^@\w\.-]") == false);
            }
            // no @ sign or multiple @ signs or " _ " at end) or nothing after @
            return false;
        }

        /// <summary>
        /// 发送email方法
        /// </summary>
        /// <param name="body"></param>
        /// <param name="subject"></param>
        /// <param name="sender"></param>
        /// <param name="recipient"></param>
        /// <param name="server"></param>
        /// <returns></returns>
        public static bool Email(this string body, string subject, string sender, string recipient, string server)
        {
            // The receiver string is the mail body. Body and subject are sent as UTF-8.
            MailMessage message = new MailMessage(sender, recipient, subject, body);
            message.BodyEncoding = Encoding.UTF8;
            message.SubjectEncoding = Encoding.UTF8;
            SmtpClient smtp = new SmtpClient(server);
            // Send throws on failure, so the method either returns true or throws. The message is
            // disposed only after a successful send.
            smtp.Send(message);
            message.Dispose();
            return true;
        }

        /// <summary>
        /// 设置字符串最大长度
        /// </summary>
        /// <param name="text"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static string Truncate(this string text, int maxLength)
        {
            // Null and "" give "". When text is longer than maxLength, the first maxLength
            // characters are kept, so "abcdef" with 3 gives "abc".
            if (string.IsNullOrEmpty(text)) return "";
            if (text.Length > maxLength)
                return text.Substring(0, maxLength);
            return text;
        }

        /// <summary>
        /// 对字符串进行HTML编码
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string HtmlEncode(this string data)
        {
            return HttpUtility.HtmlEncode(data);
        }

        /// <summary>
        /// 对字符串进行HTML解码
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string HtmlDecode(this string data)
        {
            return HttpUtility.HtmlDecode(data);
        }

        /// <summary>
        /// 将url参数或form数据转换为NameValueCollection
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static NameValueCollection ParseQueryString(this string query)
        {
            var result = new NameValueCollection(10);
            if (!string.IsNullOrWhiteSpace(query))
            {
                // Splits on '&', then on '='. A part without '=' is skipped, anything after a
                // second '=' is dropped ("a=b=c" gives a → "b"), and nothing is URL-decoded, so
                // "%20" and a leading "?" stay in the text.
                var elems = query.Split('&');
                foreach (string s in elems)
                {
                    string[] keyValue = s.Split('=');
                    if (keyValue.Length > 1)
                    {
                        // NameValueCollection.Add keeps a repeated key and appends its value, so
                        // "a=1&a=2" reads back as "1,2" through the indexer.
                        result.Add(keyValue[0], keyValue[1]);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 对url进行Encode格式转换
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string UrlEncode(this string url)
        {
            return HttpUtility.UrlEncode(url);
        }

        /// <summary>
        /// 对url进行Denode格式
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string UrlDecode(this string url)
        {
            return HttpUtility.UrlDecode(url);
        }

        /// <summary>
        /// 将url转为UrlPathEncode
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string UrlPathEncode(this string url)
        {
            // HttpUtility.UrlPathEncode encodes a space as "%20", while UrlEncode above turns it
            // into "+".
            return HttpUtility.UrlPathEncode(url);
        }

        /// <summary>
        /// 字符串格式化方法
        /// </summary>
        /// <param name="format"></param>
        /// <param name="arg"></param>
        /// <param name="additionalArgs"></param>
        /// <returns></returns>
        public static string Format(this string format, object arg, params object[] additionalArgs)
        {
            // Builds one argument array with arg at index 0 followed by additionalArgs, so
            // "{0}-{1}" with arg 1 and one extra 2 gives "1-2". With no extras, only arg is
            // passed.
            if (additionalArgs != null && additionalArgs.Length > 0)
            {
                object[] objArray = new object[additionalArgs.Length + 1];
                objArray[0] = arg;
                additionalArgs.CopyTo(objArray, 1);
                return string.Format(format, objArray);
            }
            return string.Format(format, arg);
        }

        /// <summary>
        /// 判断字符串是否为非空
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsNotNullOrEmpty(this string input)
        {
            return !string.IsNullOrEmpty(input);
        }

        /// <summary>
        /// 将枚举 按字符转换 TryParse
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T EnumParse<T>(this string value)
        {
            // Same behaviour as ToEnum<T>(value).
            return (T)Enum.Parse(typeof(T), value);
        }
        /// <summary>
        /// 枚举的description与value对应转换
        /// </summary>
        /// <typeparam name="TEnum"></typeparam>
        /// <param name="desc"></param>
        /// <param name="defEnum"></param>
        /// <returns></returns>
        public static TEnum EnumDescParse<TEnum>(this string desc, TEnum defEnum)
        {
            // The description lookup and the fallback to defEnum happen in EnumDescParseHelper.
            return desc.EnumDescParseHelper(defEnum);
        }

        /// <summary>
        /// Enum TryParse
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="ignorecase"></param>
        /// <returns></returns>
        public static T EnumParse<T>(this string value, bool ignorecase)
        {
            return (T)Enum.Parse(typeof(T), value, ignorecase);
        }

        /// <summary>
        /// 转首字母大写格式
        /// </summary>
        /// <param name="mText"></param>
        /// <returns></returns>
        public static string ToTitleCase(this string mText)
        {
            // Uses the current thread's culture. TextInfo.ToTitleCase leaves all-uppercase words
            // as they are, so "hello WORLD" becomes "Hello WORLD".
            return Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(mText);
        }

        /// <summary>
        /// 将string类型反向
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string Reverse(this string input)
        {
            // Reverses UTF-16 code units, so a surrogate pair comes out with its two halves
            // swapped.
            return new string(Enumerable.Reverse(input.ToCharArray()).ToArray());
        }
        /// <summary>
        /// 判断是否包含
        /// </summary>
        /// <param name="value"></param>
        /// <param name="stringValues"></param>
        /// <returns></returns>
        public static bool In(this string value, params string[] stringValues)
        {
            foreach (var s in stringValues)
            {
                // Compares with the invariant culture, ignoring case, so "ABC".In("x", "abc") is
                // true. value must not be null; null entries in stringValues simply don't match.
                if (value.Equals(s, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 返回字符串右边的字符
        /// </summary>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string Right(this string value, int length)
        {
            // Returns the last length characters, or the whole string when length reaches its
            // size: "abcdef".Right(2) is "ef" and "ab".Right(5) is "ab".
            return value.Substring(length >= value.Length ? 0 : value.Length - length);
        }

        /// <summary>
        /// 返回字符串左边的字符
        /// </summary>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string Left(this string value, int length)
        {
            // Returns the first length characters, capped at the string's size: "abc".Left(5) is
            // "abc".
            return value.Substring(0, length > value.Length ? value.Length : length);
        }

        /// <summary>
        /// Format 字符串
        /// </summary>
        /// <param name="value"></param>
        /// <param name="arg0"></param>
        /// <returns></returns>
        public static string Format(this string value, object arg0)
        {
            return string.Format(value, arg0);
        }
        /// <summary>
        /// Format
        /// </summary>
        /// <param name="value"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string Format(this string value, params object[] args)
        {
            return string.Format(value, args);
        }

        /// <summary>
        /// 根据类型解析string
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T Parse<T>(this string value)
        {
            // Uses T's TypeDescriptor converter with the invariant culture, so
            // "1.5".Parse<double>() is 1.5 on any machine. Text the converter rejects throws
            // instead of giving a default.
            TypeConverter convert = TypeDescriptor.GetConverter(typeof(T));
            return (T)convert.ConvertFromInvariantString(value);
        }

        /// <summary>
        /// 将string转为MemoryStream
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static MemoryStream ToStream(this string source)
        {
            // Bytes come from Encoding.Default, so reading the stream back needs that same
            // platform encoding. The caller owns the returned stream.
            byte[] buff = System.Text.Encoding.Default.GetBytes(source);
            return new MemoryStream(buff);
        }

        /// <summary>
        /// 转base64String
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string ToBase64Str(this string source)
        {
            // The Encoding.Default bytes of source are passed to BytesExtension.Base64ToStr.
            return BytesExtension.Base64ToStr(System.Text.Encoding.Default.GetBytes(source));
        }
        /// <summary>
        /// 将Base64字符串转回普通字符串
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string FromBase64Str(this string source)
        {
            // Decodes standard Base64 and reads the bytes with Encoding.Default, the same encoding
            // ToBase64Str uses. Non-Base64 text throws FormatException.
            byte[] bytes = Convert.FromBase64String(source);
            return System.Text.Encoding.Default.GetString(bytes);
        }


        /// <summary>
        /// 将Byte编为成Base64字符串文本,转为完全体UTF-8转码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        internal static string EnBase64Str(string str)
        {
            Encoding utf = Encoding.GetEncoding("utf-8");
            Encoding ascl = Encoding.ASCII;

            // The UTF-8 bytes go to Base64ToStr unchanged (asclB is the same array), so unlike
            // ToBase64Str the result does not depend on the platform encoding.
            Byte[] utfB = utf.GetBytes(str);
            Byte[] asclB = utfB;
            return BytesExtension.Base64ToStr(asclB);
        }

        /// <summary>
        /// 将EnBase64Str方法转回普通的字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        internal static string DeBase64Str(string str)
        {
            Encoding utf = Encoding.GetEncoding("utf-8");
            Encoding ascl = Encoding.ASCII;
            // Reverses EnBase64Str: Base64 text to bytes, then the bytes read as UTF-8.
            Byte[] base64B = Convert.FromBase64String(str);
            Byte[] asclB = base64B;
            return utf.GetString(asclB);
        }


        /// <summary>
        /// 半角字符转全角字符
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ToSBC(string input)
        {
            //半角转全角： 
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // ToSBC is called as a plain static method, not as an extension. Space (32) maps
                // to 12288 and is handled first, because the shift below would otherwise turn it
                // into 65280.
                if (c[i] == 32)
                {
                    c[i] = (char)12288;
                    continue;
                }
                // Every other char below 127 moves up by 65248 into the full-width forms: 'A' (65)
                // becomes 65313 and '1' (49) becomes 65297. Control characters below 32 are
                // shifted too; 127 and above are unchanged.
                if (c[i] < 127)
                    c[i] = (char)(c[i] + 65248);
            }
            return new string(c);
        }
        /// <summary>
        /// 全角字符转半角字符
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ToDBC(string input)
        {
            //全角转半角： 
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // 12288 becomes a space before the range check, which it would not pass.
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // Only 65281 to 65374 shift down by 65248, to 33 to 126. ToDBC(ToSBC(s)) therefore
                // restores printable ASCII and spaces, but not control characters, which ToSBC
                // moved below 65281.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// 拆分为键值对
        /// </summary>
        /// <param name="input"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="div"></param>
        /// <returns></returns>
        public static bool DivNameValue(this string input, out string name, out string value, string div = "=")
        {
            // Both outs start as "", so they are never null, even when false is returned.
            name = "";
            value = "";
            if (input.IsNotEmpty())
            {
                // Splitting drops empty pieces, so "a==b" gives "a" and "b" and succeeds, while
                // "=b" (one piece) and "a=b=c" (three pieces) fail.
                var strs = input.SafeTrim().Split(new[] { div }, StringSplitOptions.RemoveEmptyEntries);
                if (strs.Length == 2)
                {
                    name = strs[0].SafeTrim();
                    value = strs[1].SafeTrim();
                    // Both parts must still be non-empty after trimming; " a = b " gives "a" and
                    // "b".
                    return name.IsNotEmpty() && value.IsNotEmpty();
                }
            }
            return false;

        }
        /// <summary>
        /// 拆分为键值对
        /// </summary>
        /// <param name="input"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="div"></param>
        /// <returns></returns>
        public static bool DivNameValue(this string input, out string name, out string value, char div = '=')
        {
            // The char becomes a one-character string, and the string overload does the work.
            return input.DivNameValue(out name, out value, div + "");
        }

        /// <summary>
        /// 将字符串转为键值对
        /// </summary>
        /// <param name="input"></param>
        /// <param name="spdiv"></param>
        /// <param name="div"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ToKvs(this string input, char spdiv = ',', char div = '=')
        {
            // Trims separators from both ends, then splits and drops empty pieces, so "a=1,b=2,c,"
            // gives two pairs. "c" has no div and is skipped by the filter below.
            var ss = input.Trim(spdiv).Split(new[] { spdiv }, StringSplitOptions.RemoveEmptyEntries);
            return ss.Select(s =>
            {
                string n, v;
                // Pieces DivNameValue rejects are dropped. ToDictionary throws ArgumentException
                // when a name repeats, as in "a=1,a=2", and keys are case-sensitive.
                return s.DivNameValue(out n, out v, div) ? new { ok = true, n, v } : new { ok = false, n = "", v = "" };
            }).Where(w => w.ok).ToDictionary(v => v.n, v => v.v);
        }
        /// <summary>
        /// 比较两个版本字符串的大小, 1>0, 1=0, 1<0
        /// </summary>
        /// <param name="ver1"></param>
        /// <param name="ver2"></param>
        /// <returns></returns>
        public static int CompareVerStr(this string ver1, string ver2)
        {
            // Any of . , _ - separates version parts.
            char[] chs = { '.', ',', '_', '-' };
            var v1 = ver1.Split(chs);
            var v2 = ver2.Split(chs);
            // Parts that are not integers, such as "beta" or "", become 0 through TryToInt.
            var v1i = v1.Select(s => s.TryToInt()).ToArray();
            var v2i = v2.Select(s => s.TryToInt()).ToArray();

            // The shorter version is padded with zeros. So "1.2" equals "1.2.0", "1.10" against
            // "1.9" gives 1 (10 > 9), and "1.a" equals "1.0".
            for (var i = 0; i < Math.Max(v1i.Length, v2i.Length); i++)
            {
                int a = i < v1i.Length ? v1i[i] : 0;
                int b = i < v2i.Length ? v2i[i] : 0;
                if (a != b)
                {
                    return a > b ? 1 : -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Holds one digest byte's three digits for GetMD5LongHash, with V4 always 0 there.
        /// </summary>
        private class _Ver4
        {
            internal int V1;
            internal int V2;
            internal int V3;
            internal int V4;
        }

        #endregion string 一些常用扩展
        #region string 压缩扩展

        /// <summary>
        /// 压缩字符串
        /// </summary>
        /// <param name="input"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string Compress(this string input, Encoding encoding = null)
        {
            // Null and "" are returned unchanged.
            if (string.IsNullOrEmpty(input)) return input;
            encoding = encoding ?? Encoding.UTF8;

            byte[] inputBytes = encoding.GetBytes(input);
            byte[] compressedBytes;

            using (var outStream = new MemoryStream())
            {
                // The GZipStream must be disposed to write its final data before outStream is
                // read, which is why ToArray comes after this using.
                using (var tinyStream = new System.IO.Compression.GZipStream(outStream, System.IO.Compression.CompressionMode.Compress))
                    tinyStream.Write(inputBytes, 0, inputBytes.Length);
                // ToArray works even though disposing the GZipStream closed outStream.
                compressedBytes = outStream.ToArray();
            }

            return Convert.ToBase64String(compressedBytes);
        }

        /// <summary>
        /// 解压方式
        /// </summary>
        /// <param name="input"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string Decompress(this string input, Encoding encoding = null)
        {
            encoding = encoding ?? Encoding.UTF8;
            if (string.IsNullOrEmpty(input)) return input;
            // Base64-decodes the text and hands the bytes to ZipExtension.Unzip. The bytes it
            // returns are read with encoding, UTF-8 by default, which must match the encoding used
            // when compressing.
            return encoding.GetString(ZipExtension.Unzip(Convert.FromBase64String(input)));
        }

        /// <summary>
        /// 压缩字符串
        /// </summary>
        /// <param name="input"> 要压缩的字符串</param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string CompressZlib(this string input, Encoding encoding = null)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }


            //需要压缩的文件(二进制流)
            encoding = encoding ?? Encoding.UTF8;
            byte[] data = encoding.GetBytes(input);
            MemoryStream ms = new MemoryStream();

            //压缩(遵循Zlib格式)
            using (ZipOutputStream zipStream = new ZipOutputStream(ms))
            {
                // Level 9 is the strongest compression.
                zipStream.SetLevel(9);
                // The output is a ZIP archive with one entry named "data" holding the encoded
                // bytes, the form DecompressZlib reads back.
                zipStream.PutNextEntry(new ZipEntry("data"));
                zipStream.Write(data, 0, data.Length);
                // Finish writes the archive's closing records without closing ms. Reading then
                // starts from position 0, because writing left the stream at its end.
                zipStream.Finish();

                //压缩后的二进制流
                byte[] buffer = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(buffer, 0, buffer.Length);

                //压缩后的二进制文件
                return Convert.ToBase64String(buffer);
            }
        }

        /// <summary>
        /// 解压字符串
        /// </summary>
        /// <param name="input">要解压的字符串</param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string DecompressZlib(this string input, Encoding encoding = null)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }
            //需要解压的文件(二进制流)
            byte[] buff = Convert.FromBase64String(input);

            //解压(遵循Zlib格式，不能解压非Zlib格式)
            MemoryStream ms = new MemoryStream(buff);
            MemoryStream ms2 = new MemoryStream();

            // The input must be a ZIP archive such as CompressZlib produces; only its first entry
            // is read.
            using (ZipInputStream zipStream = new ZipInputStream(ms))
            {
                zipStream.GetNextEntry();
                //解压结果存储到ms2中
                int bufferSize = 128;
                int readSize = 0;
                byte[] data = new byte[bufferSize];
                // Copies the entry in 128-byte chunks until Read returns 0 at its end.
                while ((readSize = zipStream.Read(data, 0, bufferSize)) > 0)
                {
                    ms2.Write(data, 0, readSize);
                }
                //返回解压后的二进制文件
                byte[] resultByte = new byte[ms2.Length];
                // ms2 is rewound before its contents are copied out.
                ms2.Position = 0;
                ms2.Read(resultByte, 0, resultByte.Length);
                // The encoding must match the one used when compressing; UTF-8 is the default on
                // both sides.
                encoding = encoding ?? Encoding.UTF8;
                return encoding.GetString(resultByte);
            }

        }
        #endregion string 压缩扩展

        #region string 
        /// <summary>
        /// 字符串安全的Trim操作
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string SafeTrim(this string input)
        {
            // Null stays null. Empty text also goes through Trim, which returns it unchanged.
            return input == null ? input : input.Trim();
        }
        /// <summary>
        /// 判断字符串是否相等
        /// </summary>
        /// <param name="input"></param>
        /// <param name="compstr"></param>
        /// <returns></returns>
        public static bool SafeEq(this string input, string compstr)
        {
            // Two nulls are equal, and one null against a string is not. Otherwise both are
            // trimmed and compared ordinally and case-sensitively, so " a" equals "a " but not
            // "A".
            if (input == null && compstr == null) return true;
            if (input == null || compstr == null) return false;

            return input.Trim().Equals(compstr.Trim());
        }
        /// <summary>
        /// 判断字符串是否包含
        /// </summary>
        /// <param name="input"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool SafeContains(this string input, string value)
        {
            // Both sides are trimmed first, and both must be non-null. Matching is ordinal and
            // case-sensitive, and an empty value always matches.
            return input.TryTrim().Contains(value.TryTrim());
        }

        #endregion string 

        /// <summary>
        /// The value of an arithmetic expression of numbers, + - * / and brackets, as text; the text as it is when it
        /// is no such expression.
        /// </summary>
        public static string CalcExpression(this string exp)
        {
            // Blank text is returned as it is.
            if (string.IsNullOrWhiteSpace(exp))
                return exp;
            try
            {
                // DataTable.Compute evaluates the text in the DataColumn expression language with
                // no rows or columns, so "(1+2)*3" gives 9. Text it cannot evaluate throws, and
                // the catch returns it unchanged.
                object value = new System.Data.DataTable().Compute(exp, null);
                return Convert.ToDouble(value).ToString();
            }
            catch (Exception)
            {
                return exp;
            }
        }

        /// <summary>
        /// Whether the characters are only digits, decimal points, blanks and the operators + - * / \\ ( ).
        /// </summary>
        public static bool IsNumbericAndOprator(this char[] chars)
        {
            // True only when every char is a digit, '.', whitespace or one of + - * / \ ( ).
            // "2*(3+1)" passes and "2^3" fails. An empty array gives true, since All over no
            // elements is true.
            return chars.All(c => char.IsDigit(c) || c == '.' || char.IsWhiteSpace(c) || "+-*/\\()".IndexOf(c) >= 0);
        }
    }
}
