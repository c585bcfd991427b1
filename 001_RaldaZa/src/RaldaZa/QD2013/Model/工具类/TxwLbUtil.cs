using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// Reads the rule files of the program's Config folder: qflbgz.conf (取费类别规则),
    /// hlxstzgz.conf (含量系数调整规则) and zzslgz.conf (增值税率规则).
    /// Each file is UTF-8 text, one rule a line, its fields separated by '|'; blank lines and
    /// lines starting with '#' are skipped, and so are lines with too few fields. A missing file
    /// gives no rules.
    /// <list type="bullet">
    /// <item>qflbgz.conf: 专业|编号范围|取费类别|排除范围|工程类别</item>
    /// <item>hlxstzgz.conf: 专业|定额编号范围|材料编号|调整计算式|材料编号范围|材料类别; the lines of
    /// one 专业 with the same 定额编号范围 make one rule, their materials its expressions, in
    /// file order.</item>
    /// <item>zzslgz.conf: 编号范围|增值税率</item>
    /// </list>
    /// </summary>
    internal static class TxwLbUtil
    {
        public const string QflbgzFileName = "qflbgz.conf";
        public const string HlxstzgzFileName = "hlxstzgz.conf";
        public const string ZzslgzFileName = "zzslgz.conf";

        /// <summary>
        /// The folder the rule files are read from: Config beside the program.
        /// </summary>
        public static string ConfigDirectory
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"); }
        }

        /// <summary>
        /// The fee category rules, by specialty, in file order.
        /// </summary>
        public static Dictionary<string, List<QfLbRule>> GetAllQflbGzs()
        {
            var rules = new Dictionary<string, List<QfLbRule>>();
            foreach (var fields in ReadLines(Path.Combine(ConfigDirectory, QflbgzFileName), 3))
            {
                var rule = new QfLbRule
                {
                    Ranges = fields[1],
                    Lb = fields[2],
                    ExcludeRanges = Field(fields, 3),
                    GcLb = Field(fields, 4)
                };
                GetList(rules, fields[0]).Add(rule);
            }
            return rules;
        }

        /// <summary>
        /// The content adjustment rules, by specialty, read from confPath (the Config folder's
        /// file when confPath is null or empty).
        /// </summary>
        public static Dictionary<string, List<HlXsTzRule>> GetAllHlXsTzRules(string confPath)
        {
            if (string.IsNullOrEmpty(confPath))
            {
                confPath = Path.Combine(ConfigDirectory, HlxstzgzFileName);
            }
            var rules = new Dictionary<string, List<HlXsTzRule>>();
            foreach (var fields in ReadLines(confPath, 4))
            {
                var list = GetList(rules, fields[0]);
                var rule = list.FirstOrDefault(x => x.bhfws == fields[1]);
                if (rule == null)
                {
                    rule = new HlXsTzRule { bhfws = fields[1] };
                    list.Add(rule);
                }
                rule.TzExpList.Add(new TzExp(fields[2], fields[3], Field(fields, 4), Field(fields, 5)));
            }
            return rules;
        }

        /// <summary>
        /// The value-added tax rate rules, in file order; a line whose rate is no number is
        /// skipped.
        /// </summary>
        public static List<ZzSlRule> GetAllZzSlRules()
        {
            var rules = new List<ZzSlRule>();
            foreach (var fields in ReadLines(Path.Combine(ConfigDirectory, ZzslgzFileName), 2))
            {
                double rate;
                if (double.TryParse(fields[1], NumberStyles.Float, CultureInfo.InvariantCulture, out rate))
                {
                    rules.Add(new ZzSlRule { bhfws = fields[0], zzsl = rate });
                }
            }
            return rules;
        }

        private static IEnumerable<string[]> ReadLines(string path, int minFields)
        {
            if (!File.Exists(path))
            {
                yield break;
            }
            foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
            {
                var text = line.Trim();
                if (text.Length == 0 || text.StartsWith("#"))
                {
                    continue;
                }
                var fields = text.Split('|').Select(x => x.Trim()).ToArray();
                if (fields.Length >= minFields)
                {
                    yield return fields;
                }
            }
        }

        private static string Field(string[] fields, int index)
        {
            return index < fields.Length ? fields[index] : "";
        }

        private static List<T> GetList<T>(Dictionary<string, List<T>> rules, string key)
        {
            List<T> list;
            if (!rules.TryGetValue(key, out list))
            {
                list = new List<T>();
                rules.Add(key, list);
            }
            return list;
        }
    }
}
