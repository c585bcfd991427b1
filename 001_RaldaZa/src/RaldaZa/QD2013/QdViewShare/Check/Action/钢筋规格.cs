/*
 * Check rule for HLItem elements, plus string helpers that reduce a rebar specification text to a
 * short key. Check records Error when GetReuslt reports any of three quantity conditions and Pass
 * otherwise. The helpers extract a diameter such as "φ12" or a size such as "20mm", and fall back
 * to the first two characters.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    /// <summary>
    /// 钢筋规格
    /// </summary>
    [ElementCheck("钢筋规格")]
    public class 钢筋规格 : ElementCheck
    {
        public override bool Check(Element element, ClHzHelper clHzHelper)
        {
            bool result = false;
            if (element is HLItem)
            {
                // The conditions are tried in order: 组合项目 with Gcl not 1; 清单项目 with Gcl not 1 and
                // no members; any non-组合项目 with Gcl zero. Evaluation stops at the first true one.
                var a1 = GetReuslt(x => x.TzType == TzType.组合项目 && x.Gcl != 1, element)
                    || GetReuslt(x => x.TzType == TzType.清单项目 && x.Gcl != 1 && x.MembersCount == 0, element)
                    || GetReuslt(x => x.TzType != TzType.组合项目 && x.Gcl == 0, element);
                result = result || a1;
            }
            SetCheckResult(element, result ? CheckResult.Error : CheckResult.Pass);
            return result;
        }

        //首先规格化字符，移除不必要的部分。
        public string Normalization(string str)
        {
            // 定义模式字符串  
            string[] patterns = {
                      @"φ\d{1,2}|Φ\d{1,2}|∮\d{1,2}|Ｆ\d{1,2}|⌀\d{1,2}|∅\d{1,2}|⌓\d{1,2}|φ\d{1,2}|Φ\d{1,2}|∮\d{1,2}|Ｆ\d{1,2}|⌀\d{1,2}|∅\d{1,2}|⌓\d{1,2}",
                      @"\d{1,2}\s?mm|\d{1,2}\s?㎜|\d{1,2}\s?㎡|\d{1,2}\s?cm2|\d{1,2}\s?cm|\d{1,2}\s?MM",
                     @".*?(?:(?:\d+\.?\d*mm)|(?:\d+\.?\d*㎜)|(?:\d+\.?\d*㎡)|(?:\d+\.?\d*cm2)|(?:\d+\.?\d*mm)|(?:φ\d{1,2}))"
                        };//符合,1-2个数字

            // Patterns are tried in array order and the first match wins, so "Φ12 20mm" gives
            // "Φ12" rather than "20mm".
            foreach (var pattern in patterns)
            {
                Regex regex = new Regex(pattern);
                Match matchpattern = regex.Match(str);

                if (matchpattern.Success) 
                {
               var replaceDict = GetReplaceDict(patterns, matchpattern);

                var normalizedText = str;
                foreach (var entry in replaceDict)
                {
                    normalizedText = normalizedText.Replace(entry.Key, entry.Value);

                    return matchpattern.Value;
                }
                }
            }

            // When nothing matches, input longer than two characters is cut to its first two, so
            // "HRB400" gives "HR"; shorter input is returned as is.
            return str.Length > 2 ? str.Substring(0, 2) : str;
        }


        private string GetNormalizationStr(string tz)
        {
            string[] pattems = { @"φ\d{1,2}|Φ\d{1,2}|∮\d{1,2}|Ｆ\d{1,2}|⌀\d{1,2}|∅\d{1,2}|⌓\d{1,2}|φ\d{1,2}|Φ\d{1,2}|∮\d{1,2}|Ｆ\d{1,2}|⌀\d{1,2}|∅\d{1,2}|⌓\d{1,2}",
                      @"\d{1,2}\s?mm|\d{1,2}\s?㎜|\d{1,2}\s?㎡|\d{1,2}\s?cm2|\d{1,2}\s?cm|\d{1,2}\s?MM" };

            foreach (var pattern in pattems)
            {
                Regex regex = new Regex(pattern);
                Match match = regex.Match(tz);
                if (match.Success)
                {
                    return match.Value;
                }
            }
            // Unlike Normalization, this fallback needs tz to be at least two characters long;
            // shorter input throws ArgumentOutOfRangeException.
            return tz.Substring(0, 2).ToString();
        }

        private Dictionary<string, string> GetReplaceDict(IEnumerable<string> keys, Match match)
        {
            // Maps every pattern other than the matched text to that matched text; ToDictionary
            // throws if two remaining keys are equal.
            return keys.Where(x => x != match.Value).ToDictionary(x => x, x => match.Value);
        }


        public 钢筋规格() : base(false, true, false)
        {

        }
    }
}
