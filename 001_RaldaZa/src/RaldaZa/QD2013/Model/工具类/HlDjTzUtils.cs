/*
 * Reads replacement rules from the text file named in HtAppConfig, one rule per non-blank line,
 * and returns the first rule whose line contains both a quota code and a mixture code. The list is
 * built on first access and reused afterwards, so later edits to the file are not seen while the
 * process runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;

namespace RaldaZa.QD2013.Model.工具类
{
    public static class HlDjTzHelper
    {
        static List<HlDjRule> AllHlDjRules
        {
            get
            {
                if (_AllHlDjRules == null) //保证调用过程只初始化一次
                {
                    _AllHlDjRules = new List<HlDjRule>();

                    var file = HtAppConfig._DeHlRuleFilePath;
                    // Blank and whitespace-only lines are dropped, and each remaining line is
                    // stored whole in bhfws; repbh, repdj and srcdj keep their default values.
                    var fileLines = File.ReadAllLines(file).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
                    foreach (var str in fileLines)
                        _AllHlDjRules.Add(new HlDjRule() { bhfws = str });
                }
                return _AllHlDjRules;
            }
        }
        static List<HlDjRule> _AllHlDjRules;

        public static HlDjRule GetHlDjRule(string debh, string clbh)
        {
            // Rules are tried in file order, so an earlier line wins; the result is null when no
            // line matches.
            return HlDjTzHelper.AllHlDjRules.FirstOrDefault(x => x.IsMatch(debh, clbh));
        }
    }
    /// <summary>
    /// 定额和替换有一一映射、多对一映射、一对多映射三种情况：<br />
    /// 
    /// 一、一对一实例 debh = 4-2-3, hlbh = 401011990
    /// <br />
    /// 001011990, 4-2-33换为4-2-11
    /// 二、多对一-忽略细分项实例 debhs =4-1-6|4-1-2|4-1-3, hlbh = 4654813492该情况将定额子目精确到细分项目无法匹配，没有子目替换系数，设置这条替换规则可以忽略4-1-6|4-1-2|4-1-3，为其匹配4-1-6
    /// 三、多对一-忽略不同定额子目单位的混合料4-1-6|4-1-2|4-1-3， hlbhs=099011990|099011960 该实例将定额子目的不同单位的混合料匹配为4-1-6#018011960，以使得该混合料得到套用
    /// </summary>
    public class HlDjRule
    {
        /// <summary>
        /// 定额编号与混合料原始编号
        /// </summary>
        public string bhfws { get; set; }

        /// <summary>
        /// 混合料替换编号
        /// </summary>
        public string repbh { get; set; }

        /// <summary>
        /// 替换价格
        /// </summary>
        public double repdj { get; set; }

        /// <summary>
        /// 原价格
        /// </summary>
        public double srcdj { get; set; }

        /// <summary>
        /// Both tests are plain substring checks, so the two codes may appear in either order and
        /// anywhere in the line. For example, "4-2-3#401011990" matches debh 4-2-3 with hlbh
        /// 401011990.
        /// </summary>
        public bool IsMatch(string debh, string hlbh)
        {
            //判断绑定的定额子目和混合料
            if (this.bhfws.Contains(debh) && this.bhfws.Contains(hlbh))
                return true;

            return false;
        }
    }
}
