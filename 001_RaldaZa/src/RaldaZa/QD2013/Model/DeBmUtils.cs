/*
 * Helpers for ration codes. They map a code to its adjustment-rule key through the DeBh2Hsid
 * table, and when a code is not listed they retry with its old code. They also test whether a code
 * falls within a range string. BmHelper and debm05To17BmHelper are loaded from files on first
 * access and reused afterwards. Range checks normalise codes with GetFormatValue before comparing
 * them as strings, so codes with different leading-zero layouts can be ordered together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using RaldaZa.QD2013.Log;
using RaldaZa.QD2013.Model.ClInfoModels;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Validate;

namespace RaldaZa.QD2013.Model
{
    public static class DeBmUtils
    {
        private static DeBhMatchHelper _hsHelper;
        private static DeBmCodeHelper _debm05To17BmHelper;

        /// <summary>
        /// Created on first read and loaded from DeBh2Hsid.xml under the define path. The getter
        /// assigns the object before loading it, so it never yields null.
        /// </summary>
        public static DeBhMatchHelper BmHelper
        {
            get {
                if (_hsHelper == null)
                {
                    _hsHelper = new DeBhMatchHelper();

                    _hsHelper.Load(Path.Combine(WzpPath.DefinePath.SubPath("DeBh2Hsid.xml")));
                }

                return _hsHelper;
            }
        }



        /// <summary>
        /// Built once from Debm2020_T2017 under wzpFiles. GetDeBhByDz uses its GetOldBm to go from
        /// a new code back to the old one.
        /// </summary>
        public static DeBmCodeHelper debm05To17BmHelper
        {
            get {
                if (_debm05To17BmHelper == null)
                {
                    _debm05To17BmHelper = new DeBmCodeHelper();
                    _debm05To17BmHelper.FromFile(Path.Combine(WorkEnvironment.WzpPath, "wzpFiles", "Debm2020_T2017.cs"));
                }
                return _debm05To17BmHelper;
            }
        }


        /// <summary>
        ///定额编号对定额匹配器 换了编码原来定额的调整规则也要用
        /// </summary>
        /// <returns></returns>
        public static string GetDeBhByDz(string debh)
        {
            // debh is looked up directly first; if it has no entry, it is mapped to its old code
            // and that code is looked up instead. With no old code, debh comes back unchanged.
            // With an old code, the result is whatever GetValue gives for it, which may be empty.
            if (BmHelper != null)
            {
                var bh = BmHelper.GetValue(debh);
                if (!bh.IsNullOrEmpty())
                {
                    return bh;
                }

                //说明新换旧
                var olddebh = debm05To17BmHelper.GetOldBm(debh);
                if (olddebh.IsNullOrEmpty())
                {
                    return debh;
                }

                debh = olddebh;
                return BmHelper.GetValue(debh);
            }

            return debh;
        }

        /// <summary>
        /// 取定额规则
        /// </summary>
        /// <returns></returns>
        public static string GetRationByBh(string debh)
        {
            // Two lookups run in a row: GetDeBhByDz gives the key, then BmHelper.GetValue on that
            // key gives the rule. When GetDeBhByDz returned debh unchanged, the second lookup uses
            // debh itself.
            var hsbh = GetDeBhByDz(debh);

            if (hsbh.IsNullOrEmpty())
            {
                return string.Empty;
            }

            return BmHelper.GetValue(hsbh);
        }

        /// <summary>
        /// 取定额规则
        /// </summary>
        /// <returns></returns>
        public static string GetRationByBh(string debh, string defRation)
        {
            // An empty rule falls back to defRation.
            var tr = GetRationByBh(debh);

            if (tr.IsNullOrEmpty())
            {
                return defRation;
            }

            return tr;
        }

        public static string GetSpecialtyByBh(string debh, string defSpecialty)
        {
            // Codes longer than 20 characters are cut to their first 20 before the lookup; shorter
            // codes pass whole.
            return CxDeManager.GetSpecialtyByBh(debh.Length > 20 ? debh.Substring(0, 20) : debh, defSpecialty);
        }

        private static bool GetRangeStr(string pStr, ref string startString, ref string endString, char pSplit = ',')
        {
            if (pStr.IsNullOrEmpty())
            {
                return false;
            }
            // Dashes become the separator first, so "A-B" and "A,B" parse alike. One value gives
            // an empty end, two give a trimmed start and end, and three or more (such as "A-B,C")
            // or empty input return false.
            pStr = pStr.Replace('-', pSplit);
            var strArray = pStr.Split(new[] { pSplit });
            if (strArray.Length == 1)
            {
                startString = strArray[0].Trim();
                endString = string.Empty;
                return true;
            }
            if (strArray.Length == 2)
            {
                startString = strArray[0].Trim();
                endString = strArray[1].Trim();
                return true;
            }
            return false;
        }


        /// <summary>
        /// 资源表定额编号在范围之内
        /// </summary>
        /// <param name="bh">要判断的编号</param>
        /// <param name="startBh">范围编号起始</param>
        /// <param name="endBh">范围编号结束</param>
        /// <returns></returns>
        public static bool BmInRange(string bh, string startBh, string endBh)
        {
            //先判断调整规则
            if (endBh.IsNullOrEmpty())
            {

                // startBh may list several codes separated by ASCII or full-width commas, and bh
                // must equal one item exactly. Items are not trimmed, so "a, b" does not match
                // "b".
                var stratation = startBh.Split(',', '，');
                foreach (var s in stratation)
                {
                    if (s == bh)
                    {
                        return true;
                    }
                }
                return false;
            }


            // The code and both ends are normalised before the inclusive culture-sensitive
            // comparison.
            bh = GetFormatValue(bh);
            startBh = GetFormatValue(startBh);
            endBh = GetFormatValue(endBh);
            return Comparer<string>.Default.Compare(bh, startBh) >= 0
                   && Comparer<string>.Default.Compare(bh, endBh) <= 0;
        }

        /// <summary>
        /// 得到用来排序的数
        /// 
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        private static string GetFormatValue(string bm)
        {
            // Needs at least two leading zeros and a later 0. For "00120305", One is "1203" and
            // Two is "5"; each is padded to nine digits after the prefix "00010". Codes that miss
            // this pattern, such as "0123" or "00123", only lose their leading zeros below, giving
            // "000000123". A code with no leading zero comes back unchanged.
            var regex1 = new Regex(@"^(?<Zero>0+)0+(?<One>\d+)0(?<Two>.*)");
            var match1 = regex1.Match(bm);
            if (match1.Success)
            {
                var s = RemoveOrPadLeft(match1.Groups["One"].Value);

                return "00010" + s + RemoveOrPadLeft(match1.Groups["Two"].Value);
            }
            var regex = new Regex(@"^(?<Zero>0+)(?<One>.*)");
            var match = regex.Match(bm);
            if (match.Success)
            {
                return RemoveOrPadLeft(match.Groups["One"].Value);
            }
            return bm;
        }

        private static string RemoveOrPadLeft(string value)
        {

            // Values shorter than nine characters are padded on the left with zeros to nine;
            // longer ones go to HeadChecker with the head replacements listed below.
            if (value.Length < 9)
            {
                return value.PadLeft(9, '0');
            }

            //100与  99999个0 的数相等
            HeadChecker checker  = new HeadChecker();
            checker.AppendReplace("000010", "100");
            checker.AppendReplace("00010", "100");
            checker.AppendReplace("00001", "100000");
            checker.AppendReplace("0", "");

            return checker.TryReplaceHead(value);
        }


        /// <summary>
        ///定额编号转资源表定额编号
        /// </summary>
        /// <returns></returns>
        public static string GetDeBh(string bh)
        {
            // Does one direct lookup. Unlike GetDeBhByDz there is no old-code fallback, and an
            // unlisted code comes back as itself.
            if (BmHelper != null)
            {
                var str = BmHelper.GetValue(bh);
                if (!str.IsNullOrEmpty())
                {
                    return str;
                }
            }

            return bh;
        }

        /// <summary>
        /// 判断定额编号匹配
        /// </summary>
        /// <param name="bh"></param>
        /// <param name="rangeStr"></param>
        /// <returns></returns>
        public static bool BmInRange(string bh, string rangeStr)
        {
            string startBh = string.Empty;
            string endBh = string.Empty;
            // An empty range, or one with three or more parts, throws here. A single value becomes
            // an equality test.
            if (GetRangeStr(rangeStr, ref startBh, ref endBh) == false)
            {
                throw new InvalidOperationException("没有起始");
            }
            return BmInRange(bh, startBh, endBh);
        }
        #region 定额信息

      
        /// <summary>
        /// 20位定额编号得到装饰定额信息定义 默认值为空
        /// </summary>
        /// <returns></returns>
        public static DeInfo GetDeInfo(string bm)
        {
            if (!bm.IsNullOrEmpty())
            {
                // Dots are removed first, then HeadChecker applies the two head replacements. Null
                // or empty input gives a DeInfo built from an empty string.
                HeadChecker checker = new HeadChecker();
                checker.AppendReplace("xiuABC2017", "1");
                checker.AppendReplace("cs", "2");
                return new DeInfo(checker.TryReplaceHead(bm.Replace(".", string.Empty)));
                
            }

            return new DeInfo(string.Empty);
        }

        #endregion

    }
}
