/*
 * Shared helpers for bill-of-quantities items. QdTzKeyItem decides from an item code whether a
 * configured keyword rule applies. ZjCommonUtils takes those rules from the lazily built
 * QdTzKeyWordHelper and uses them to split an item's feature text into keyword values; when no
 * rule applies, it falls back to a plain split on ASCII or full-width semicolons. Most other
 * helpers build on SplitTz, for example to pick the first or a spec-like segment or to strip the
 * label before a colon. A material synonym table is read once from a CSV file and then served from
 * memory, and a Levenshtein-based ratio scores how alike two strings are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Newtonsoft.Json;
using RaldaZa.Framework.Helper;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 清单调整匹配定额的关键字项
    /// </summary>
    public class QdTzKeyItem
    {
        /// <summary>
        /// 清单匹配序号->可修改的描述里面的序号
        /// </summary>
        public string QDBH { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 正规表达式
        /// </summary>
        public string Mz { get; set; }

        /// <summary>
        /// 是否去后辍
        /// </summary>
        public string SfQhz { get; set; }

        /// <summary>
        /// 去匹配
        /// </summary>
        public string Qpp { get; set; }

        /// <summary>
        /// 当前清单的自定义规则配置
        /// </summary>
        public List<QdTzKeyWordIten> KeyWordItens { get; set; }

        /// <summary>
        /// 匹配表达式1，规则为:关键字+匹配正则
        /// </summary>
        public string MatchRegx1 { get; set; }

        /// <summary>
        /// 匹配表达式2
        /// </summary>
        public string MatchRegx2 { get; set; }

        /// <summary>
        /// 匹配表达式3
        /// </summary>
        public string MatchRegx3 { get; set; }

        /// <summary>
        /// 是否匹配清单编号
        /// </summary>
        /// <param name="qdbh"></param>
        /// <returns></returns>
        public bool IsMathQdbh(string qdbh)
        {
            // A trailing digit means a plain code, which matches when it starts with QDBH. A
            // trailing non-digit must follow QDBH directly: with QDBH "0101", the code "0101A"
            // matches but "010199A" does not. QDBH goes into the pattern unescaped, and an empty
            // qdbh makes Last() throw InvalidOperationException.
            char qualiChar = qdbh.Last();
            if (char.IsNumber(qualiChar))
            {
                return qdbh.StartsWith(this.QDBH);
            }
            else
            {
                return Regex.IsMatch(qdbh, "^" + QDBH + qualiChar);
            }
        }
    }

    /// <summary>
    /// One keyword of a QdTzKeyItem rule; GetKeyWordByQdTz builds its search pattern from Name
    /// followed by text in square brackets.
    /// </summary>
    public class QdTzKeyWordIten
    {
        /// <summary>
        /// 关键字名字
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 正则表达式字符给组
        /// </summary>
        public string KeyWordRegx { get; set; }

        /// <summary>
        /// 默认X
        /// </summary>
        public int GroupIdx { get; set; }
    }


    /// <summary>晨曦定额和工程量清单的公用代码
    /// </summary>
    public static class ZjCommonUtils
    {
        /// <summary>
        /// 关键字匹配
        /// </summary>
        static QdTzKeyWordHelper _qdTzKeyWordHelper;
        /// <summary>
        /// 关键字匹配锁
        /// </summary>
        static object _qdTzKeyWordHelperLock = new object();
        /// <summary>
        /// 关键字匹配
        /// </summary>
        public static QdTzKeyWordHelper QdTzKeyWordHelper
        {
            get
            {
                // Double-checked creation: the outer test skips the lock once the helper exists,
                // and the second test under the lock stops two threads that both saw null from
                // each building a helper.
                if (_qdTzKeyWordHelper == null)
                {
                    lock (_qdTzKeyWordHelperLock)
                    {
                        if (_qdTzKeyWordHelper == null)
                        {
                            _qdTzKeyWordHelper = new QdTzKeyWordHelper();
                        }
                    }
                }
                return _qdTzKeyWordHelper;
            }
        }

        /// <summary>
        /// 清单材料以及别名
        /// </summary>
        static Dictionary<string, string> _matNameSynonym;
        /// <summary>
        /// 清单材料以及别名
        /// </summary>
        static object _matNameSynonymLock = new object();
        /// <summary>
        /// 清单材料以及别名
        /// </summary>
        static Dictionary<string, string> MatNameSynonym
        {
            get
            {
                if (_matNameSynonym == null)
                {
                    lock (_matNameSynonymLock)
                    {
                        if (_matNameSynonym == null)
                        {
                            _matNameSynonym = new Dictionary<string, string>();

                            // The table comes from MatNameSynonym.csv in the QdTzKeyWordConfig
                            // folder under ConfigHelper.BaseDirectory, decoded with
                            // Encoding.Default.
                            var matNameSynonymFilePath = ConfigHelper.BaseDirectory + "\\QdTzKeyWordConfig\\MatNameSynonym.csv";

                            var fileText = System.IO.File.ReadAllText(matNameSynonymFilePath, Encoding.Default);

                            // Splitting on both CR and LF turns each CRLF into an empty entry,
                            // which the blank check below skips.
                            foreach (var line in fileText.Split('\r', '\n'))
                            {
                                if (string.IsNullOrWhiteSpace(line))
                                {
                                    continue;
                                }

                                // The first column is the material name and the remaining columns
                                // are its synonyms joined with "/". The line "A,B,C" stores key
                                // "A" with value "B/C", while "A" or "A," stores nothing. A name
                                // that repeats keeps the value from its last line that has
                                // synonyms.
                                var arr = line.Split(',');

                                var k = arr.First();

                                var vStr = string.Join("/", arr.Skip(1));

                                if (string.IsNullOrWhiteSpace(vStr) == false)
                                {
                                    _matNameSynonym[k] = vStr;
                                }
                            }
                        }
                    }
                }

                return _matNameSynonym;
            }
        }

        /// <summary>
        /// 获取材料别名
        /// </summary>
        /// <param name="matName"></param>
        /// <returns></returns>
        public static string GetMatSynonym(string matName)
        {
            // Names missing from the table give an empty string rather than null; a null matName
            // makes the dictionary lookup throw ArgumentNullException.
            string res = null;

            MatNameSynonym.TryGetValue(matName, out res);

            if (res == null)
            {
                res = "";
            }

            return res;
        }

        /// <summary>
        /// 是否清单已经存在关键字定义中
        /// </summary>
        /// <param name="qdbh"></param>
        /// <returns></returns>
        public static bool IsExistKeyWordQd(string qdbh)
        {
            // A prefix test against every key of the helper's _qdKeyDict, so a configured key
            // "0101" covers the code "010101001".
            return QdTzKeyWordHelper._qdKeyDict.Any(x => qdbh.StartsWith(x.Key));
        }
       
        /// <summary>
        /// 分割
        /// </summary>
        static char[] _tzDivs1 = ";；".ToArray();

        /// <summary>
        /// 变量替换正则表达式
        /// </summary>
        static Regex VarRegex = new Regex(@"\$\{(.*?)\}", RegexOptions.Compiled);
        /// <summary>
        /// 替换表达式中的，变量
        /// </summary>
        /// <param name="str"></param>
        /// <param name="varFunc"></param>
        /// <returns></returns>
        public static string ReplaceStringVar(string str, Func<string, string> varFunc)
        {
            // Each ${name} is replaced by varFunc(name). The lazy group stops at the first closing
            // brace, so "${a}-${b}" with a→1 and b→2 gives "1-2". "${}" passes an empty name,
            // because the group still captures on a successful match.
            return VarRegex.Replace(str, (m) =>
            {
                if (m.Groups[1].Captures.Count <= 0)
                {
                    return string.Empty;
                }

                var varName = m.Groups[1].Captures[0].Value;

                return varFunc(varName);
            });
        }

        /// <summary>
        /// 替换
        /// </summary>
        /// <param name="input"></param>
        /// <param name="dict"></param>
        /// <returns></returns>
        public static string ReplaceOfKv(string input, Dictionary<string, string> dict)
        {
            // Variables are looked up with the indexer, so a name missing from dict throws
            // KeyNotFoundException instead of being left in the text.
            return ReplaceStringVar(input, (varName) => dict[varName]);
        }

        /// <summary>
        /// 将清单的特征按照输入分割并返回，
        /// </summary>
        /// <param name="tz"></param>
        /// <param name="qdbh"></param>
        /// <param name="isDefaultGetTzValues"></param>
        /// <returns></returns>
        public static IEnumerable<string> GetKeyWordByQdTz(string tz, string qdbh, bool isDefaultGetTzValues)
        {
            // Only the first configured item whose code rule matches qdbh is used, and the method
            // returns from inside the loop. With a blank qdbh or no matching item,
            // isDefaultGetTzValues chooses between a plain semicolon split and an empty result.
            if (!string.IsNullOrWhiteSpace(qdbh))
            {
                //先根据编码获取到配置文件里面的关键字
                foreach (var qdTzItem in QdTzKeyWordHelper.Items)
                {
                    if (qdTzItem.IsMathQdbh(qdbh))
                    {//如果匹配编码则进入查询
                        //迭代执行，获取到需要分割的关键字

                        //分割的字结果(初始化为完成的清单特征描述)
                        List<string> sliptTzRes = new List<string>() { tz };
                        // Each keyword name becomes the pattern name + "\[(.*?)\]", unescaped. The
                        // keywords run one after another over the list as the earlier keywords
                        // left it.
                        var itenKeys = from p in qdTzItem.KeyWordItens select p.Name;

                        //遍历每一个关键字
                        foreach (var itenKey in itenKeys)
                        {
                            //对每一项里面，从原来的结果里面进行搜索
                            System.Text.RegularExpressions.Regex regex = new Regex(itenKey + @"\[(.*?)\]");

                            // Walking from the end means an insert at i + 1 does not shift the
                            // entries still to be visited. The start index is read once, so
                            // entries appended during this keyword's pass are searched only by
                            // later keywords.
                            for (int i = sliptTzRes.Count - 1; i >= 0; --i)
                            {
                                var item = sliptTzRes[i];

                                // Match finds only the first occurrence in each entry.
                                var match = regex.Match(item);

                                if (match.Success)
                                {//如果包含截取的字符串，则抽取出里面匹配的结果
                                    // match.Captures of a Match holds just the whole match, so
                                    // allTexts is the single value match.Value, brackets included.
                                    var allTexts = from Capture p in match.Captures select p.Value;

                                    // Example with keyword "K" and tz "a;K[x;y]": the match
                                    // "K[x;y]" is inserted right after its source entry. Its
                                    // padded form "K[ x;y ]" is split into "K[ x" and "y ]", which
                                    // are appended at the end, so the list becomes "a;K[x;y]",
                                    // "K[x;y]", "K[ x", "y ]".
                                    var strValueArry = string.Join(
                                        ";",
                                        from p1 in allTexts select match.Value.Replace("[", "[ ").Replace("]", " ]"));

                                    var tempArry = QDCommon.ZjCommonUtils.SplitTz(strValueArry);

                                    sliptTzRes.Insert(i + 1, string.Join(";", from p1 in allTexts select p1));

                                    sliptTzRes.AddRange(tempArry);
                                }
                            }
                        }

                        // The source text stays unsplit as the first entry. The result is a
                        // deferred query that trims entries and drops blank ones when it is
                        // enumerated.
                        return (from p in sliptTzRes where p.Trim() != "" select p.Trim());
                    }
                }
            }

            if (isDefaultGetTzValues)
            {
                //直接分割
                return SplitTz(tz);
            }
            else
            {
                return Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// 获取清单特征中的第一个
        /// </summary>
        /// <param name="tz"></param>
        /// <returns></returns>
        public static string GetFirstTzValue(string tz)
        {
            // Returns the first trimmed semicolon segment, or null when splitting yields nothing.
            var rtvs = SplitTz(tz);

            return rtvs.FirstOrDefault();
        }

        /// <summary>
        /// 获取清单规格
        /// </summary>
        /// <param name="tz"></param>
        /// <returns></returns>
        public static string GetClGgByQdTz(string tz)
        {
            var gctzs = ZjCommonUtils.SplitTz(tz);

            // A lone segment is returned as is. Otherwise the first segment without 砖 (brick), 砼
            // or 混凝土 (both concrete) is taken, then the last segment, and null when tz has no
            // segments. For "C20混凝土;240×115" the result is "240×115".
            if (gctzs.Count() == 1)
            {
                return gctzs.First();
            }

            foreach (var item in gctzs)
            {
                if (!item.Contains("砖") && !item.Contains("砼") && !item.Contains("混凝土"))
                {
                    return item;
                }
            }

            return gctzs.LastOrDefault();
        }

        /// <summary>获取清单的工程特征
        /// </summary>
        /// <param name="tzList"></param>
        /// <returns></returns>
        public static string GetGcTzValuesAsString(IEnumerable<string> tzList)
        {
            return String.Join(";", GetGcTzValues(tzList));
        }

        /// <summary>获取清单的工程特征
        /// </summary>
        /// <param name="tzList"></param>
        /// <returns></returns>
        public static IEnumerable<string> GetGcTzValues(IEnumerable<string> tzList)
        {
            // Drops entries where 详图, 详见, 详附件 or 详设计 (see drawing, see, see attachment, see
            // design) directly follows an ASCII or full-width colon. The rest keep only the text
            // after their first colon: "厚度:20" becomes "20", "a:b:c" becomes "b:c", and an entry
            // without a colon is returned unchanged.
            return from t in tzList where !Regex.IsMatch(t, ".*?[:：](详图|详见|详附件|详设计).*?") select Regex.Replace(t, "(.*?)[:：](.*)", @"$2");
        }
                
        /// <summary>分割工程特征并获取特征值
        /// </summary>
        /// <param name="gctz"></param>
        /// <returns></returns>
        public static IEnumerable<string> GetGcTzValues(string gctz)
        {
            // Same filter and label stripping as the list overload, applied to the segments of
            // SplitTz(gctz).
            return from t in SplitTz(gctz) where !Regex.IsMatch(t, ".*?[:：](详图|详见|详附件|详设计).*?") select Regex.Replace(t, "(.*?)[:：](.*)", @"$2");
        }

        /// <summary>
        /// 分割特征，需排除结构之类的
        /// </summary>
        /// <param name="tz"></param>
        /// <returns></returns>
        public static string[] SplitTz(string tz)
        {
            // Splits on ASCII and full-width semicolons and trims each part. Empty parts are
            // dropped before trimming, so a part made only of spaces comes back as an empty
            // string.
            return tz.Split(_tzDivs1, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToArray();
        }

        /// <summary>找第一个特征值，默认:
        /// </summary>
        /// <param name="tz"></param>
        /// <param name="div"></param>
        /// <returns></returns>
        public static string GetTzValue(string tz, string div = ":")
        {
            // div follows a backslash, which escapes one character, so a single-character
            // separator is taken literally. "材质:钢:Q235" gives "钢:Q235", and text without div is
            // returned unchanged.
            return Regex.Replace(tz, @"(.*?)\" + div + @"(.*)", @"$2");
        }

        /// <summary>
        /// 将字符串里面的连续多个空格替换为一个，排除被””包裹的部分
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ReplaceToSingleSpace(this string str)
        {
            // A run of two or more spaces is replaced only when an even number of double quotes
            // follows it to the end of the string; with balanced quotes, that means the run lies
            // outside them. For example, a   "b   c"  d becomes a "b   c" d.
            return System.Text.RegularExpressions.Regex.Replace(str, " {2,}(?=([^\"]*\"[^\"]*\")*[^\"]*$)", " ");
        }

        /// <summary>
        /// 计算两字符串距离百分比
        /// </summary>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <returns></returns>
        public static double LevenshteinDistancePercent(string str1, string str2)
        {
            // 计算两个字符串的长度。
            int len1 = str1.Length;
            int len2 = str2.Length;
            // 建立上面说的数组，比字符长度大一个空间
            int[,] dif = new int[len1 + 1, len2 + 1];

            // 赋初值，步骤B。
            for (int a = 0; a <= len1; a++)
            {
                // Row and column zero hold the cost of i deletions or j insertions. They are the
                // base of the table in which dif[i, j] is the edit distance between the first i
                // characters of str1 and the first j characters of str2.
                dif[a, 0] = a;
            }
            for (int a = 0; a <= len2; a++)
            {
                dif[0, a] = a;
            }
            // 计算两个字符是否一样，计算左上的值
            int temp;
            for (int i = 1; i <= len1; i++)
            {
                for (int j = 1; j <= len2; j++)
                {
                    if (str1[i - 1] == str2[j - 1])
                    {
                        temp = 0;
                    }
                    else
                    {
                        temp = 1;
                    }
                    // 取三个值中最小的
                    dif[i, j] = Math.Min(Math.Min(dif[i - 1, j - 1] + temp, dif[i, j - 1] + 1), dif[i - 1, j] + 1);
                }
            }

            // The result is the share of str1 left after subtracting the distance. "abc" against
            // "abd" has distance 1 and gives (3 - 1) / 3 ≈ 0.667, and identical strings give 1. A
            // str2 much longer than str1 drives the value below zero.
            return (double)(len1 - dif[len1, len2]) / (double)len1;
        }
    }
}
