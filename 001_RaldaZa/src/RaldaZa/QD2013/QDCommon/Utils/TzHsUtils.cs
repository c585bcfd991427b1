/*
 * Static helpers for normalising and matching feature text. TzHsUtils lazily builds two lookup
 * tables of number strings, tests strings against regex patterns, and scores two strings by the
 * length of their longest common subsequence. TzHsRegexLibrary and TzDeLocateRegexLibrary hold
 * regex pattern strings as public static properties filled by static constructors, which the
 * runtime runs before a class's members are first used. Several TzHsRegexLibrary patterns are
 * concatenated from ones assigned earlier in the same constructor. TzSpecialNameLibrary returns
 * fixed name lists, and XmlExtensions2 copies XML between XmlNode and XElement; the classes share
 * no state with each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon.Utils
{
    /// <summary>
    /// 归一化工具类
    /// </summary>
    public static class TzHsUtils
    {
        #region 成员字段···········
        //用棉毛填充回调号，目的为了一一对应
        static Dictionary<string, HashSet<string>> _ylmmPlantNames = null;

        //用玻璃纤维棉喷膜，目的为了一一对应
        static Dictionary<string, HashSet<string>> _ylpzJgxpPlantNames = null;
        #endregion

        #region 属性【用棉毛填充回调号，目的为了一一对应】·········
        /// <summary>
        /// Builds the table behind YlmmPlantNames: key "40" maps to eleven number strings and key
        /// "50" to three. Each key gets its own new HashSet, so the two never share entries. Keys
        /// and members are compared as whole strings with the ordinal default comparer, so "37" and
        /// "37.0" are different members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void YlmmPlantNameInit()
        {
            _ylmmPlantNames = new Dictionary<string, HashSet<string>>();
            //1
            HashSet<string> housingSet = new HashSet<string>();
            housingSet.Add("20");
            housingSet.Add("25");
            housingSet.Add("30");
            housingSet.Add("37");
            housingSet.Add("55");
            housingSet.Add("80");
            housingSet.Add("90");
            housingSet.Add("110");
            housingSet.Add("130");
            housingSet.Add("150");
            housingSet.Add("160");
            _ylmmPlantNames["40"] = housingSet;


            //2
            housingSet = new HashSet<string>();
            housingSet.Add("32.6");
            housingSet.Add("38");
            housingSet.Add("50");
            _ylmmPlantNames["50"] = housingSet;
        }
        #endregion

        #region 属性【用玻璃纤维棉喷膜，目的为了一一对应】·········
        /// <summary>
        /// Builds the table behind YlpzJgxpPlantNames with the single key "40". Entries such as
        /// "上限165" are plain strings compared whole, not numbers. A HashSet keeps one copy of a
        /// value added twice, so the set ends with ten members although eleven Add calls run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void YlpzJgxpPlantNameInit()
        {
            _ylpzJgxpPlantNames = new Dictionary<string, HashSet<string>>();
            //1
            HashSet<string> housingSet = new HashSet<string>();
            housingSet.Add("22");
            housingSet.Add("40");
            housingSet.Add("65");
            housingSet.Add("85");
            housingSet.Add("110");
            housingSet.Add("120");
            housingSet.Add("65");
            housingSet.Add("130");
            housingSet.Add("上限165");
            housingSet.Add("上限170");
            housingSet.Add("上限190");
            _ylpzJgxpPlantNames["40"] = housingSet;
        }
        #endregion

        #region 共用属性·········
        /// <summary>
        /// 用棉毛填充回调号，目的为了一一对应
        /// </summary>
        public static Dictionary<string, HashSet<string>> YlmmPlantNames
        {
            // The table is built on the first read and kept in the static field. Every later read
            // returns that same instance, so an entry one caller adds or removes is seen by all
            // later readers. Reading a key other than "40" or "50" through the indexer throws
            // KeyNotFoundException; TryGetValue or ContainsKey avoids that.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (_ylmmPlantNames == null)
                {
                    YlmmPlantNameInit();
                }
                return _ylmmPlantNames;
            }
        }

        /// <summary>
        /// 用玻璃纤维棉喷膜，目的为了一一对应
        /// </summary>
        public static Dictionary<string, HashSet<string>> YlpzJgxpPlantNames
        {
            // Same lazy pattern as YlmmPlantNames: built once, then shared by reference. Only key
            // "40" exists here, so any other key read through the indexer throws
            // KeyNotFoundException.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (_ylpzJgxpPlantNames == null)
                {
                    YlpzJgxpPlantNameInit();
                }
                return _ylpzJgxpPlantNames;
            }
        }
        #endregion

        #region 正则处理帮助方法·········
        /// <summary>
        /// 使用正则表达式验证字符串<paramref name="pattern"/>的模式。
        /// </summary>
        /// <param name="input">要验证的字符串。</param>
        /// <param name="pattern">用于匹配的一个正则表达式-模式。</param>
        /// <returns>如果正则表达式找到匹配项，则为 true；否则为 false。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool RegexIsMatch(string input, string pattern)
        {
            //统一判断000.01或000.1是否都包含
            if (pattern == "000.01" || pattern == "000.1")
                return input.Contains(pattern);

            // The two fixed patterns above get a literal substring test, because in a regex the
            // dot matches any character: pattern 000.1 would match the input 00001, which does not
            // contain 000.1. Every other pattern goes through Regex.Match, and only a non-empty
            // match counts, so a pattern such as a* that matches empty text at the start of bbb
            // gives false. A null input throws on either path.
            return Regex.Match(input, pattern).Length > 0;
        }

        /// <summary>
        /// 在输入字符串中搜索指定的正则表达式的第一个匹配项。
        /// </summary>
        /// <param name="input">要搜索匹配项的字符串。</param>
        /// <param name="pattern">用于匹配的一个正则表达式-模式。</param>
        /// <returns>表示匹配表达式的对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Match RegexMatch(string input, string pattern)
        {
            // Returns the leftmost match. A failed match is an empty Match object rather than
            // null, so callers test Success before reading Value or Groups.
            return Regex.Match(input, pattern);
        }

        /// <summary>
        /// 计算相似度-在匹配材料阶段使用，
        /// 1.相同的个数 + 2.相同是否在开头 【2开头相同 = 5无关联位置相同 + 10位置相同的个数 + 30开头相同的个数】
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CalcSimilarity(string s1, string s2)
        {
            // The score is the length of the longest common subsequence of the two strings,
            // comparing characters exactly, with case sensitivity and no culture rules. A null
            // argument throws here when Length is read.
            int len1 = s1.Length;
            int len2 = s2.Length;
            int i, j;

            int[] m = new int[len1 + 1];
            int a;

            // Swap so that s1 is the longer string. The row array then has len1+1 slots while the
            // inner loop only reaches index len2, so every index fits. The swap also means the
            // argument order never changes the score.
            if (len1 < len2)
            {
                string t = s1;
                s1 = s2;
                s2 = t;
                int tl = len1;
                len1 = len2;
                len2 = tl;
                m = new int[len1 + 1];
            }

            for (i = 1; i <= len1; i++) m[i] = 0;
            // Classic LCS dynamic programming kept in one row: after processing character i of s1,
            // m[j] is the LCS length of the first i characters of s1 and the first j of s2. max
            // starts each row at 0, the value of column 0. The cost is len1 × len2 character
            // comparisons.
            for (i = 1, m[0] = 0; i <= len1; i++)
            {
                int tmp, max = 0;
                char c = s1[i - 1];
                for (j = 1; j <= len2; j++)
                {
                    // On equal characters the diagonal value grows by one; otherwise the value
                    // comes from above (m[j], still the previous row) or from the left (m[j-1],
                    // already updated in this row), whichever is larger. Trace "abc" against "ac":
                    // row a gives [0,1,1], row b leaves [0,1,1], row c gives [0,1,2], so the
                    // result is 2.
                    tmp = (s2[j - 1] == c) ? max + 1 : m[j];

                    if (tmp < m[j - 1])
                        tmp = m[j - 1];

                    // max keeps the previous row's value of this cell, used as the diagonal
                    // for the next cell.
                    max = m[j];

                    m[j] = tmp;
                }
            }

            // m[len2] is the length of the longest common subsequence. If s2 is empty the inner
            // loop never runs, so the score is 0. The value
            // is always a whole number despite the double return type.
            a = m[len2];

            return a;
        }
        #endregion
    }

    /// <summary>
    /// Pattern strings live in public static properties that the static constructor fills before
    /// any member is first used. Because the setters are public, a caller can replace a pattern at
    /// run time. Patterns built from other patterns keep the text those parts had at construction
    /// and do not follow later changes.
    /// </summary>
    public static class TzHsRegexLibrary
    {
        #region 归一化处理用到的初始正则表达式·········
        #region 第一阶段正则表达式区域·········
        /// <summary>
        /// 一拿到清单特征，提取这些字符，原字符串的原位置用一个空格替代。
        ///     然后把提取到的字符串，丢进字符列表
        /// </summary>
        [System.ComponentModel.Description("一拿到清单特征，提取这些字符，原字符串的原位置用一个空格替代。     然后把提取到的字符串，丢进字符列表")]
        public static string FirstRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
        #endregion

        #region 第三阶段正则表达式区域·········
        /// <summary>
        /// 拆词的最后，字符和文本列表都剔除这些字符
        /// </summary>
        [System.ComponentModel.Description("拆词的最后，字符和文本列表都剔除这些字符")]
        public static string SplitLastRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
        #endregion

        #region 公用正则表达式区域·········
        /// <summary>
        /// 匹配浮点数的正则表达式 - 任何阶段都可能使用。例子【1.5】
        /// </summary>
        [System.ComponentModel.Description("匹配浮点数的正则表达式 - 任何阶段都可能使用。例子【1.5】")]
        public static string FloatRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 长度单位的正则表达式 - 匹配时提取【数字+长度单位】使用。例子【mm】
        /// </summary>
        [System.ComponentModel.Description("长度单位的正则表达式 - 匹配时提取【数字+长度单位】使用。例子【mm】")]
        public static string LengthUnitRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 直径的正则表达式 - 1.归一化时，HRPBWithFloatRegexStr的内部替换使用。2.任何有关直径的匹配时使用。例子【φ】
        /// </summary>
        [System.ComponentModel.Description("直径的正则表达式 - 1.归一化时，HRPBWithFloatRegexStr的内部替换使用。2.任何有关直径的匹配时使用。例子【φ】")]
        public static string DiameterRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 直径带浮点数的正则表达式 - 归一化时，匹配不到DoubleDiameterWithFloatRegexStr和HRPBRegexStr再使用。例子【2φ15.2mm】不做替换，或【直径≤16mm】
        /// </summary>
        [System.ComponentModel.Description("直径带浮点数的正则表达式 - 归一化时，匹配不到DoubleDiameterWithFloatRegexStr和HRPBRegexStr再使用。例子【2φ15.2mm】不做替换，或【直径≤16mm】")]
        public static string DiameterWithFloatRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 钢筋的HRB或HPB的正则表达式 - 有关HRB或HPB的基础匹配。例子【HRB400E】
        /// </summary>
        [System.ComponentModel.Description("钢筋的HRB或HPB的正则表达式 - 有关HRB或HPB的基础匹配。例子【HRB400E】")]
        public static string HRPBRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 钢筋的HRB或HPB的带浮点数的正则表达式 - 归一化时使用。例子【HRB400EΦ6】或【HRB400E直径6mm】
        /// </summary>
        [System.ComponentModel.Description("钢筋的HRB或HPB的带浮点数的正则表达式 - 归一化时使用。例子【HRB400EΦ6】或【HRB400E直径6mm】")]
        public static string HRPBWithFloatRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 对比符号的正则表达式
        /// </summary>
        [System.ComponentModel.Description("对比符号的正则表达式")]
        public static string CompareRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 几何(直径、周长等)的正则表达式
        /// </summary>
        [System.ComponentModel.Description("几何(直径、周长等)的正则表达式")]
        public static string GeometryRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 几何(直径、周长等)+对比符号?+浮点数+mm的正则表达式 - 用于匹配阶段，【直径≤16mm】匹配【DN15】时
        /// </summary>
        [System.ComponentModel.Description("几何(直径、周长等)+对比符号?+浮点数+mm的正则表达式 - 用于匹配阶段，【直径≤16mm】匹配【DN15】时")]
        public static string GeometryCompareWithFloatRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 相似匹配的材料名称的正则表达式 - 在1.匹配2.计算匹配率时使用
        /// </summary>
        [System.ComponentModel.Description("相似匹配的材料名称的正则表达式 - 在1.匹配2.计算匹配率时使用")]
        public static string SimilarClNamesRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 提取字符文本时保留的字符的正则表达式 - 在拆词前、拆词第三阶段各使用一次
        /// </summary>
        [System.ComponentModel.Description("提取字符文本时保留的字符的正则表达式 - 在拆词前、拆词第三阶段各使用一次")]
        public static string ReserveStringRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 额外保留的特殊字符的正则表达式 - 在拆词之前使用一次
        /// </summary>
        [System.ComponentModel.Description("额外保留的特殊字符的正则表达式 - 在拆词之前使用一次")]
        public static string ZeroReserveStringRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 匹配【(直径|φ)6-10mm】->【直径6mm-10mm】的正则表达式 - 在归一化、拆词第三阶段各使用一次
        /// </summary>
        [System.ComponentModel.Description("匹配【(直径|φ)6-10mm】->【直径6mm-10mm】的正则表达式 - 在归一化、拆词第三阶段各使用一次")]
        public static string DoubleDiameterWithFloatRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 特殊拆词的正则表达式 - 在拆词第三阶段提取字符文本时使用一次
        /// </summary>
        [System.ComponentModel.Description("特殊拆词的正则表达式 - 在拆词第三阶段提取字符文本时使用一次")]
        public static string SpecialDisjointWordsRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 去掉浮点数，只保留浮点数之外字符，正则表达式 - 在拆词第三阶段提取字符文本时使用一次，matchResult.replace(floatStr, " ")
        /// </summary>
        /// <param name="floatStr"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPureFloatRegexStr(string floatStr) { return @"\.?" + floatStr + @"(\.\d{1,2})?(m[^l|M|L|㎡])?"; }
        #endregion 公用正则表达式区域
        #endregion

        /// <summary>
        /// The assignments run in order, and composites copy the text of FloatRegexStr,
        /// DiameterRegexStr, LengthUnitRegexStr, HRPBRegexStr, GeometryRegexStr and CompareRegexStr
        /// at the moment they are built. Moving a composite above one of its parts would
        /// concatenate null, which C# treats as an empty string, and silently drop that part.
        /// Several composites reuse the group name v; in .NET, Groups["v"].Value is the last
        /// capture, and Captures lists all of them in order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static TzHsRegexLibrary()
        {
            #region 正则表达式初始化
            #region 第一阶段·········
            #region 一拿到清单特征，提取这些字符，原字符串的原位置用一个空格替代。然后把提取到的字符串，丢进字符列表
            FirstRegexStr = @"[0-9]\-{0,1}[0-9]|[0-9]|mm(单层法兰|/|：|:|≤|<|,|&|、|，|\-|内|以内|或|以上|∽|以下|及以下|以外)|≥|((mm|mm以内)DN)|(m|M)(m|M)|DN(32|40|65)蒸|m³/台班|绿水八号聚苯乙烯|φ|[a-zA-Z]+|[\u4e00-\u9fa5]+|[^0-9⑨～/DD、，。?？*★,.：\-]+|DN|[A-Za-z\-]+";//262
            #endregion
            #endregion 第一阶段·········

            #region 第三阶段·········

            #region 拆词的最后，字符和文本列表都剔除这些字符
            // A string matches when it contains psbh, is exactly two or three digits, is digits
            // followed only by m, M, mm or MM, or ends with digits right after a character that is
            // not a digit, Latin letter, CJK ideograph or φ. For example, "25", "100mm" and "#25"
            // match, while "1234" and "φ25" do not.
            SplitLastRegexStr = @"(psbh|^\d{2,3}$|^\d{1,}(m|m|M|mm|M|MM)$|[^0-9a-zA-Z\u4e00-\u9fa5φ]\d{1,}$)";
            #endregion 拆词的最后，字符和文本列表都剔除这些字符
            #endregion 第三阶段·········


            #region 公用·········

            #region 匹配浮点数的正则表达式 - 任何阶段都可能使用。例子【1.5】
            // Matches an optional leading dot, then digits, then at most two decimals; the named
            // group v holds the number. On "12.345" the first match is "12.34", while ".5" is
            // taken whole, dot included.
            FloatRegexStr = @"(?<v>\.?\d{1,}(\.\d{1,2})?)";
            #endregion

            #region 长度单位的正则表达式 - 匹配时提取【数字+长度单位】使用。例子【mm】
            // The alternatives are case-sensitive and are tried in the listed order, so in "Mm"
            // only the M is taken.
            LengthUnitRegexStr = @"(?<v>(mM|mm|MM|M|米))";
            #endregion

            #region 直径的正则表达式 - 1.归一化时，HRPBWithFloatRegexStr的内部替换使用。2.任何有关直径的匹配时使用。例子【φ】
            // φ here is the lowercase Greek letter. Uppercase Φ is a different character and is
            // not matched by this pattern.
            DiameterRegexStr = @"(?<v>(直径|φ))";
            #endregion

            #region 直径带浮点数的正则表达式 - 归一化时，匹配不到DoubleDiameterWithFloatRegexStr和HRPBRegexStr再使用。例子【2φ15.2mm】不做替换，或【直径≤16mm】
            // After 直径 or φ it accepts an optional dash, a number, and one of mM, mm, MM, M, 米.
            DiameterWithFloatRegexStr = @"(?<v>(直径|φ))(-?" + FloatRegexStr + @"(mM|mm|MM|M|米))";
            #endregion

            #region 钢筋的HRB或HPB的正则表达式 - 有关HRB或HPB的基础匹配。例子【HRB400E】
            // Matches HRB or HPB written in all-lower or all-upper case, followed by up to three
            // characters that are not CJK ideographs. On "HRB400E" the match is "HRB400", because
            // a fourth trailing character is never taken.
            HRPBRegexStr = @"(?<v>(hrb|HRB|hpb|HPB)[^\u4e00-\u9fa5]{0,3})";
            #endregion

            #region 钢筋的HRB或HPB的带浮点数的正则表达式 - 归一化时使用。例子【HRB400EΦ6】或【HRB400E直径6mm】
            // The concatenation gives the HRB/HPB part, the diameter word inside group v1, a
            // number and an optional unit. "HRB400直径6mm" matches whole; its four v groups capture
            // HRB400, 直径, 6 and mm, so Groups["v"].Value is "mm".
            HRPBWithFloatRegexStr = HRPBRegexStr + @"(?<v1>(" + DiameterRegexStr + @"))" + FloatRegexStr + @"(" + LengthUnitRegexStr + ")?";
            #endregion

            #region 对比符号的正则表达式
            // Both the ASCII < and the full-width ＜ are accepted, next to ≤; greater-than signs
            // are not.
            CompareRegexStr = @"(≤|＜|<)";
            #endregion

            #region 几何(直径、周长等)的正则表达式
            GeometryRegexStr = @"(?<v>(周长|直径|内径|外径|断面|截面))";
            #endregion

            #region 几何(直径、周长等)+对比符号?+浮点数+mm的正则表达式 - 用于匹配阶段，【直径≤16mm】匹配【DN15】时直径需要特殊处理
            // The ? after GeometryRegexStr applies to its whole group, and the final )? covers the
            // number and unit together. Every part is therefore optional, and a number is only
            // taken when a unit follows it. "直径≤16mm" gives 直径, ≤ and 16mm. On text that starts
            // with none of these parts, Regex.Match returns an empty match at position 0, which
            // RegexIsMatch reports as false.
            GeometryCompareWithFloatRegexStr = GeometryRegexStr + "?(" + CompareRegexStr + ")?(" + FloatRegexStr + (LengthUnitRegexStr + ")?");
            #endregion

            #region 相似匹配的材料名称的正则表达式 - 在1.匹配2.计算匹配率时使用
            // The pattern has no metacharacters, so it matches only the exact substring DN40蒸.
            SimilarClNamesRegexStr = @"DN40蒸";
            #endregion

            #region 提取字符文本时保留的字符的正则表达式 - 在拆词前、拆词第三阶段各使用一次
            // A plain alternation of literal tokens, tried left to right. Case matters, so mm, Mm
            // and M are separate branches.
            ReserveStringRegexStr = @"Φ|φ|≤|＜|<|mm|M|mmm|MMM|DN|Mm|J1";
            #endregion

            #region 额外保留的特殊字符的正则表达式 - 在拆词之前使用一次
            // Every token here also appears in ReserveStringRegexStr: the diameter signs, the
            // less-than signs and DN.
            ZeroReserveStringRegexStr = @"Φ|φ|≤|＜|<|DN";
            #endregion

            #region 匹配【(直径|φ)6-10mm】->【直径6mm-10mm】的正则表达式 - 在归一化、拆词第三阶段各使用一次
            DoubleDiameterWithFloatRegexStr = @"((" + DiameterRegexStr + @")=)?(?<v>" + FloatRegexStr + @"-" + FloatRegexStr + (@")(" + LengthUnitRegexStr + "))");
            #endregion

            #region 特殊拆词的正则表达式 - 在拆词第三阶段提取字符文本时使用一次
            // Group v runs from the first 管道安装 through the first 钢塑复合保温管. A second 钢塑复合保温管 must
            // follow after one to five characters that are not ASCII letters or digits, and CJK
            // characters count among them. The lazy .*? makes the match end at the nearest
            // following 管道安装.
            SpecialDisjointWordsRegexStr = @"(?<v>(管道安装.*?材质管材[^0-9a-zA-Z]{0,5}钢塑复合管[^0-9a-zA-Z]{0,5}((管径)|(公称直径))([^0-9a-zA-Z]{0,5})(钢塑复合保温管))[^0-9a-zA-Z]{1,5}钢塑复合保温管.*?管道安装)";
            #endregion
            #endregion 公用·········

            #endregion 正则表达式初始化
        }
    }

    /// <summary>
    /// 锁定工具类
    /// </summary>
    public static class TzDeLocateRegexLibrary
    {
        #region 第一阶段正则表达式区域·········
        /// <summary>
        /// 特征中【直径16-18mm】【厚度16-18mm】【高度16-18mm】【长度16-18mm】【宽度16-18mm】【一、二类土】不做归一化处理，具体数字可以任意，如：10、12.5、15.55等
        /// </summary>
        [System.ComponentModel.Description("特征中【直径16-18mm】【厚度16-18mm】【高度16-18mm】【长度16-18mm】【宽度16-18mm】【一、二类土】不做归一化处理，具体数字可以任意，如：10、12.5、15.55等")]
        public static string FirstRegexStr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        public static Dictionary<string, string> TzDeLocateRegexStrDict { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
        #endregion

        #region 静态构造函数·········
        /// <summary>
        /// Runs once, before either property is first read, and fills both of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static TzDeLocateRegexLibrary()
        {
            #region 正则表达式初始化
            #region 第一阶段·········
            #region 一拿到清单特征，提取这些字符，原字符串的原位置用一个空格替代。然后把提取到的字符串，丢进字符列表
            // The leading [...]{1} is a character class, so it matches any single listed
            // character, not a whole word such as 直径. The first branch needs the captured run v to
            // be followed by one of φ D N ( / and then the digit 0. The other branches match just
            // mm, cm, or a single c or m, so on "直径16-18mm" the first match is "mm".
            FirstRegexStr = @"[直径厚度高度长度宽度主材类绿化量（运距]{1}[^0-9a-zA-Z]{0,2}(?<v>([\-\.10~～0-9]|[mM@上限])+)[φDN(/]{1}0|[m][m]|cm|[cm]";
            #endregion

            #region 特征中直径范围-特征名称锁定-正则替换字典
            // Same text as the first branch of FirstRegexStr, without the mm and cm alternatives.
            string locateRegexStr = @"[直径厚度高度长度宽度主材类绿化量（运距]{1}[^0-9a-zA-Z]{0,2}(?<v>([\-\.10~～0-9]|[mM@上限])+)[φDN(/]{1}0";
            // All 34 keys map to the same pattern string, so a key only decides whether a pattern
            // is found. Assigning through the indexer replaces the value of a repeated key instead
            // of throwing. Reading a missing key through the indexer throws KeyNotFoundException.
            TzDeLocateRegexStrDict = new Dictionary<string, string>();
            TzDeLocateRegexStrDict["直径"] = locateRegexStr;
            TzDeLocateRegexStrDict["厚度"] = locateRegexStr;
            TzDeLocateRegexStrDict["高度"] = locateRegexStr;
            TzDeLocateRegexStrDict["长度"] = locateRegexStr;
            TzDeLocateRegexStrDict["宽度"] = locateRegexStr;
            TzDeLocateRegexStrDict["主材"] = locateRegexStr;
            TzDeLocateRegexStrDict["类"] = locateRegexStr;
            TzDeLocateRegexStrDict["绿化量"] = locateRegexStr;
            TzDeLocateRegexStrDict["）"] = locateRegexStr;
            TzDeLocateRegexStrDict["运距"] = locateRegexStr;
            TzDeLocateRegexStrDict["作业回数"] = locateRegexStr;
            TzDeLocateRegexStrDict["工作压力"] = locateRegexStr;
            TzDeLocateRegexStrDict["以下产品"] = locateRegexStr;
            TzDeLocateRegexStrDict["水平夹角"] = locateRegexStr;
            TzDeLocateRegexStrDict["主塔调整"] = locateRegexStr;
            TzDeLocateRegexStrDict["取费分类"] = locateRegexStr;
            TzDeLocateRegexStrDict["直线段"] = locateRegexStr;
            TzDeLocateRegexStrDict["折角转弯"] = locateRegexStr;
            TzDeLocateRegexStrDict["名称规格"] = locateRegexStr;
            TzDeLocateRegexStrDict["铸铁150"] = locateRegexStr;
            TzDeLocateRegexStrDict["铸铁697"] = locateRegexStr;
            TzDeLocateRegexStrDict["铸铁700"] = locateRegexStr;
            TzDeLocateRegexStrDict["铸铁800"] = locateRegexStr;
            TzDeLocateRegexStrDict["铸铁75"] = locateRegexStr;
            TzDeLocateRegexStrDict["铸铁600"] = locateRegexStr;
            TzDeLocateRegexStrDict["铸铁950"] = locateRegexStr;
            TzDeLocateRegexStrDict["铸铁760"] = locateRegexStr;
            TzDeLocateRegexStrDict["铸铁900"] = locateRegexStr;
            TzDeLocateRegexStrDict["铸铁850"] = locateRegexStr;
            TzDeLocateRegexStrDict["铸铁675"] = locateRegexStr;
            TzDeLocateRegexStrDict["蝶阀1600"] = locateRegexStr;
            TzDeLocateRegexStrDict["℃"] = locateRegexStr;
            TzDeLocateRegexStrDict["MPa"] = locateRegexStr;
            TzDeLocateRegexStrDict["一二三类土"] = locateRegexStr;
            #endregion
            #endregion 第一阶段·········
            #endregion 正则表达式初始化
        }
        #endregion 静态构造函数·········
    }

    /// <summary>
    /// 特殊名称匹配-锁定工具类
    /// </summary>
    public static class TzSpecialNameLibrary
    {
        #region 近似匹配材料名称字符列表·········
        /// <summary>
        /// Each read builds a new one-entry list. Callers may change the result without affecting
        /// other readers, unlike the shared dictionaries in TzHsUtils, but each read also
        /// allocates.
        /// </summary>
        public static List<string> SimilarClNames
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                List<string> similarClNames = new List<string>();
                similarClNames.Add("大理石板");
                return similarClNames;
            }
        }
        #endregion

        #region 几何类型名称字符列表·········
        /// <summary>
        /// The same six words as the GeometryRegexStr alternation, in a different order. A new list
        /// is built on every read.
        /// </summary>
        public static List<string> GeometryTypeNames
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                List<string> geometryTypeNames = new List<string>();
                geometryTypeNames.Add("内径");
                geometryTypeNames.Add("外径");
                geometryTypeNames.Add("直径");
                geometryTypeNames.Add("断面");
                geometryTypeNames.Add("截面");
                geometryTypeNames.Add("周长");
                return geometryTypeNames;
            }
        }
        #endregion

        #region 跳过名称字符列表·········
        /// <summary>
        /// A new one-entry list is built on every read, so changes made by one caller are not seen
        /// by the next.
        /// </summary>
        public static List<string> SkipNames
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                List<string> skipNames = new List<string>();
                //1
                skipNames.Add("施工劳务费");
                return skipNames;
            }
        }
        #endregion
    }

    /// <summary>
    /// Each direction builds a separate tree, so edits to the returned object do not reach the
    /// source node or element.
    /// </summary>
    public static class XmlExtensions2
    {
        /// <summary>
        /// 把XmlNode转换为XElement，再使用Linq操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static XElement GetXElement(this System.Xml.XmlNode node)
        {
            // The node is serialised into a fresh XDocument through its writer. The using block
            // must end before Root is read, because disposing the writer flushes the written
            // content into the document. A null node throws when WriteTo is called.
            XDocument xDoc = new XDocument();
            using (var xmlWriter = xDoc.CreateWriter())
            {
                node.WriteTo(xmlWriter);
            }
            // For an XmlDocument input, Root is that document's element; otherwise it is the
            // top-level element the node wrote.
            return xDoc.Root;
        }

        /// <summary>
        /// 把XElement转换为XmlNode，再使用XmlNode操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Xml.XmlNode GetXmlNode(this XElement element)
        {
            // The element is read into a new XmlDocument, and the whole document is returned
            // rather than an element; the copied element is its DocumentElement. Returning inside
            // the using block is fine, since Load has read everything before the reader is
            // disposed.
            using (var xmlReader = element.CreateReader())
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.Load(xmlReader);
                return xmlDoc;
            }
        }
    }
}
