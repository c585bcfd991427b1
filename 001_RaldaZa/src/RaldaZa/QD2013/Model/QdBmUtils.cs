/*
 * Classifies and compares quota codes (bm) by their prefix and by a trailing "-number" serial. A
 * lazily created QdBhMatchHelper, shared across the static class, serves the GetRationByBh
 * lookups. The GetYbh family picks one QdDesignConst prefix by testing StartsWith in a fixed
 * order, and the first match wins, so that order decides the result when one constant begins with
 * another. The Same* methods rewrite a leading "Y" or "Y0" so the two forms of a code can compare
 * equal. DivQdbm splits a code at its last dash, and both BmInRange overloads build on it to test
 * a code against one start/end pair or against a '|' list of pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    public static class QdBmUtils
    {
        /// <summary>
        /// Stays null until BmHelper is first read; from then on every call shares this one
        /// instance.
        /// </summary>
        private static QDCommon.QdBhMatchHelper _hsHelper;


        public static QDCommon.QdBhMatchHelper BmHelper
        {
            get
            {
                if (_hsHelper == null)
                    _hsHelper = new QDCommon.QdBhMatchHelper();

                return _hsHelper;
            }
        }

        /// <summary>
        /// 根据De定额编号获取换算系数
        /// </summary>
        /// <param name="debh"></param>
        /// <returns></returns>
        public static string GetRationByBh(string debh)
        {
            // Same lookup as the two-argument overload with defRation set to null.
            return BmHelper.GetRationByBh(debh, null);
        }

        /// <summary>
        /// 根据De定额编号获取换算系数
        /// 如果没有匹配，则返回原值
        /// </summary>
        /// <param name="debh"></param>
        /// <returns></returns>
        public static string GetRationByBh(string debh, string defRation)
        {
            return BmHelper.GetRationByBh(debh, defRation);
        }


        /// <summary>
        /// 获取定额编号的序号
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public static int GetXh(string bm)
        {
            // Parses the text after the last dash: "A-12-7" gives 7. A code with no dash parses
            // whole, so "15" gives 15, and a non-numeric tail such as "A-B" gives 0.
            if (String.IsNullOrEmpty(bm))
                return 0;

            var strIdex = bm.LastIndexOf("-");
            int nRes = 0;
            try
            {
                if (int.TryParse(bm.Substring(strIdex + 1), out nRes))
                    return nRes;
            }
            catch
            {
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// 获取Y的编码
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public static string GetYbh(string bm)
        {
            // Null or empty input gives YZgjsKxQdbm, the same value returned at the end for codes
            // that match no prefix.
            if (String.IsNullOrEmpty(bm))//空编码则新编码
                return QdDesignConst.YZgjsKxQdbm;

            // Each test returns the matched prefix itself, so the result is the first listed
            // constant that bm starts with.
            if (bm.StartsWith(QdDesignConst.YGczxzKxQdbm))//是原管材编码
                return QdDesignConst.YGczxzKxQdbm;

            if (bm.StartsWith(QdDesignConst.YGfzxzKxQdbm))//是原管材编码
                return QdDesignConst.YGfzxzKxQdbm;

            if (bm.StartsWith(QdDesignConst.BcGczxzKxQdbm))//是原管材编码
                return QdDesignConst.BcGczxzKxQdbm;

            if (bm.StartsWith(QdDesignConst.BcGfzxzKxQdbm))//是原管材编码
                return QdDesignConst.BcGfzxzKxQdbm;

            if (bm.StartsWith(QdDesignConst.BcZgjsKxQdbm))
                //如果是补充定额
                return QdDesignConst.BcZgjsKxQdbm;

            if (bm.StartsWith(QdDesignConst.YzgjsKxQdbm))
                //如果是原定额
                return QdDesignConst.YzgjsKxQdbm;

            if (bm.StartsWith(QdDesignConst.YGKxQdbm))
                return QdDesignConst.YGKxQdbm;
            if (bm.StartsWith(QdDesignConst.BcGKxQdbm))
                return QdDesignConst.BcGKxQdbm;

            return QdDesignConst.YZgjsKxQdbm;//其它编码都是新定额编码
        }





        /// <summary>
        /// 补充定额不不匹配原定额编码
        //从Y+(BCGJSKX-定额编号）到Y+(YGJSKX-定额编号）
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public static string GetBcQdYbh(string bm)
        {
            // Same order as GetYbh, but more literal prefixes are folded in: "Y0GZGJSKX",
            // "Y0GZBJSKX" and "Y0GZABCGJSKX" map to BcGczxzKxQdbm, and "Y0BC" maps to BcGKxQdbm.
            if (String.IsNullOrEmpty(bm))//空编码则新编码
                return QdDesignConst.YZgjsKxQdbm;

            if (bm.StartsWith(QdDesignConst.YGczxzKxQdbm))//是原管材编码
                return QdDesignConst.YGczxzKxQdbm;

            if (bm.StartsWith(QdDesignConst.YGfzxzKxQdbm))//是原管材编码
                return QdDesignConst.YGfzxzKxQdbm;

            // A code that also starts with an earlier-tested constant returns that constant and
            // never reaches these literal checks.
            if (bm.StartsWith(QdDesignConst.BcGczxzKxQdbm) ||
                bm.StartsWith("Y0GZGJSKX") || bm.StartsWith("Y0GZBJSKX") || bm.StartsWith("Y0GZABCGJSKX"))
                //如果是补充定额
                return QdDesignConst.BcGczxzKxQdbm;

            if (bm.StartsWith(QdDesignConst.BcGfzxzKxQdbm))//是原管材编码
                return QdDesignConst.BcGfzxzKxQdbm;

            if (bm.StartsWith(QdDesignConst.BcZgjsKxQdbm))
                //如果是补充定额
                return QdDesignConst.BcZgjsKxQdbm;

            if (bm.StartsWith(QdDesignConst.YzgjsKxQdbm))
                //如果是原定额
                return QdDesignConst.YzgjsKxQdbm;

            if (bm.StartsWith(QdDesignConst.YGKxQdbm))
                return QdDesignConst.YGKxQdbm;

            if (bm.StartsWith(QdDesignConst.BcGKxQdbm) || bm.StartsWith("Y0BC"))
                return QdDesignConst.BcGKxQdbm;

            // Unmatched codes return YzgjsKxQdbm here, while empty input returns YZgjsKxQdbm.
            return QdDesignConst.YzgjsKxQdbm;//其它编码都是新定额编码

        }


        /// <summary>
        /// Collapses the prefixes into three results: YGczxzKxQdbm, YGfzxzKxQdbm or YGKxQdbm give
        /// YGKxQdbm; YzgjsKxQdbm gives itself; any of the four Bc constants gives BcGKxQdbm. Empty
        /// and unmatched input give YzgjsKxQdbm.
        /// </summary>
        public static string GetYzgjYbh(string bm)
        {
            if (String.IsNullOrEmpty(bm))//空编码则新编码
                return QdDesignConst.YzgjsKxQdbm;

            if (bm.StartsWith(QdDesignConst.YGczxzKxQdbm) || bm.StartsWith(QdDesignConst.YGfzxzKxQdbm) ||
                bm.StartsWith(QdDesignConst.YGKxQdbm))
                return QdDesignConst.YGKxQdbm;

            if (bm.StartsWith(QdDesignConst.YzgjsKxQdbm))//是原定额
                return QdDesignConst.YzgjsKxQdbm;

            if (bm.StartsWith(QdDesignConst.BcZgjsKxQdbm) ||
                bm.StartsWith(QdDesignConst.BcGczxzKxQdbm) ||
                bm.StartsWith(QdDesignConst.BcGfzxzKxQdbm) || bm.StartsWith(QdDesignConst.BcGKxQdbm))
                return QdDesignConst.BcGKxQdbm;


            return QdDesignConst.YzgjsKxQdbm;//其它编码都是新定额编码
        }



        public static string GetYbhLeft(string bm)
        {
            // Uses Contains, not StartsWith, so BcZgjsKxQdbm anywhere in bm selects
            // BcZgjsKxQdbm_Gldg; everything else, empty input included, gives YZgjsKxQdbm_Gldg.
            if (String.IsNullOrEmpty(bm))//空编码则为新做法
                return QdDesignConst.YZgjsKxQdbm_Gldg;
            if (bm.Contains(QdDesignConst.BcZgjsKxQdbm))
                return QdDesignConst.BcZgjsKxQdbm_Gldg;

            return QdDesignConst.YZgjsKxQdbm_Gldg;
        }

        /// <summary>
        /// 获取去掉Y+之后的编码
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public static string GetBh(string bm)
        {
            // Strips one leading "Y": "Y12-3" gives "12-3". A code shorter than two characters
            // gives "" even without a Y, and a code not starting with Y comes back unchanged.
            if (String.IsNullOrEmpty(bm))
                return "";
            if (bm.Length < 2)
                return "";

            if (bm.StartsWith("Y"))
                return bm.Substring(1);

            return bm;
        }

        /// <summary>
        /// 原定额, Y->Yb, Yb->Y ;
        /// 是否相匹配
        /// 之所以Y0YG 不放任作为参数，是因为这个BM是从“补充定匹配原定额”功能转换过来的。
        /// 方法描述备注:
        /// </summary>
        /// <param name="bm1"></param>
        /// <param name="bm2"></param>
        /// <returns></returns>
        public static bool SameYbm(string bm1, string bm2)
        {
            // Either side null gives false; identical strings give true before any rewriting.
            if (bm1 == null || bm2 == null)
                return false;

            if (bm1 == bm2)
                return true;

            // A bm2 starting with Y or BC but not Y0 gets "0" prepended, so bm2 "BC5-1" then
            // matches only a bm1 of "0BC5-1".
            if ((bm2.StartsWith("Y") || bm2.StartsWith("BC")) && (!bm2.StartsWith("Y0")))
                bm2 = "0" + bm2; //为了使BM2 与 “Y0BC定额编号” 相等
            else if (bm2.StartsWith("Y0"))
            {
                // A bm2 starting with Y0 loses its first character and bm1 loses a leading Y: bm1
                // "0BC5-1" with bm2 "Y0BC5-1" compares "0BC5-1" to "0BC5-1" and gives true.
                bm1 = GetBh(bm1);
                bm2 = bm2.Substring(1);
            }//为了使BM1 与 “Y定额编号” 相等

            return bm1 == bm2;
        }

        /// <summary>
        /// Y0BC 与 Y   和  Y 与 Y0BC 相匹配 
        /// </summary>
        /// <param name="bm1"></param>
        /// <param name="bm2"></param>
        /// <returns></returns>
        public static bool SameYbmAndBcQdYbm(string bm1, string bm2)
        {
            // Null or empty on either side gives false, so two empty strings never match.
            if (bm1 == null || bm2 == null)
                return false;
            if (bm1 == "" || bm2 == "")
                return false;

            if (bm1 == bm2)
                return true;

            // When one side starts with Y0 and the other with Y but not Y0, that other Y is
            // widened to Y0: bm1 "Y0BC7-2" with bm2 "YBC7-2" turns bm2 into "Y0BC7-2" and gives
            // true. Both checks run, so the rule works in either argument order.
            if (bm1.StartsWith("Y0"))//待匹配编码
            {
                if (bm2.StartsWith("Y") && !bm2.StartsWith("Y0"))
                    bm2 = "Y0" + bm2.Substring(1);
            }
            if (bm2.StartsWith("Y0"))//以Y0开头的是补充定额
            {
                if ((bm1.StartsWith("Y") && !bm1.StartsWith("Y0")))
                    bm1 = "Y0" + bm1.Substring(1);
            }

            return bm1 == bm2;
        }

        /// <summary>
        /// Y0BC 与 Y 相匹配 ,,注意BM1是Y0、BM2是Y
        /// </summary>
        /// <param name="bm1"></param>
        /// <param name="bm2"></param>
        /// <returns></returns>
        public static bool SameBcQdYbmAndYbm(string bm1, string bm2)
        {
            if (bm1 == null || bm2 == null)
                return false;
            if (bm1 == "" || bm2 == "")
                return false;

            if (bm1 == bm2)
                return true;

            // Only bm2 is rewritten, and only when bm1 starts with Y0, so the swapped call with
            // bm1 "YBC7-2" and bm2 "Y0BC7-2" gives false.
            if (bm1.StartsWith("Y0"))//待匹配编码
            {
                if (bm2.StartsWith("Y") && !bm2.StartsWith("Y0"))
                    bm2 = "Y0" + bm2.Substring(1);
            }

            return bm1 == bm2;
        }


        /// <summary>
        /// Y0BC<->Y0BC
        /// </summary>
        /// <param name="bm1"></param>
        /// <param name="bm2"></param>
        /// <returns></returns>
        public static bool SameBcQdYbm(string bm1, string bm2)
        {
            // Plain ordinal equality, except that null or empty strings never match, not even each
            // other.
            if (bm1 == null || bm2 == null)
                return false;
            if (bm1 == "" || bm2 == "")
                return false;

            return bm1 == bm2;
        }



        /// <summary>
        /// 把XXX-XXX-XXXX 分解为两部分 基础定额部分 和 序号部分
        /// </summary>
        /// <param name="bm"></param>
        /// <param name="ybm"></param>
        /// <param name="xh"></param>
        /// <returns></returns>
        public static bool DivQdbm(string bm, ref string ybm, ref int xh)
        {
            // Splits at the last dash: "12-3-45" gives ybm "12-3" and xh 45. A numeric code with
            // no dash gives ybm "". A non-numeric tail sets xh to 0 and leaves ybm as passed in.
            // The result is always true, and a null bm throws at LastIndexOf.
            var strIdex = bm.LastIndexOf("-");

            xh = 0;
            if (int.TryParse(bm.Substring(strIdex + 1), out xh))
                ybm = strIdex >= 0 ? bm.Substring(0, strIdex) : "";

            return true;
        }

        public static bool JudgeYbm(string bm)
        {
            // True for codes of two or more characters that start with "Y"; a lone "Y" gives
            // false, and a null bm throws.
            if (bm.Length < 2)
                return false;

            if (bm.StartsWith("Y"))
                return true;

            return false;
        }



        /// <summary>
        /// 匹配两个定额编号是否在范围内
        /// </summary>
        /// <param name="bh"></param>
        /// <param name="startBh"></param>
        /// <param name="endBh"></param>
        /// <returns></returns>
        public static bool BmInRange(string bh, string startBh, string endBh)
        {
            //比较前面AAAA-BBB
            string delabuh1 = "", delabuh2 = "", delabuh = "";
            int s1 = 0, s2 = 0, s = 0;
            bool a = DivQdbm(startBh, ref delabuh1, ref s1);
            bool a1 = DivQdbm(endBh, ref delabuh2, ref s2);
            bool b = DivQdbm(bh, ref delabuh, ref s);
            //要是短编码就直接比较
            if (delabuh == delabuh1)
            {
                // bh has the start's prefix. If the end shares it too, the serial must lie in [s1,
                // s2]: with bounds "12-3-5" and "12-3-9", "12-3-7" passes and "12-3-10" fails.
                // Otherwise only s >= s1 is needed.
                if (delabuh1 == delabuh2)
                {
                    //是同种子目录的筛选
                    if (s <= s2 && s >= s1)
                        return true;
                    return false;
                }
                //是不同种子目录的筛选
                if (s >= s1)
                    return true;
                return false;
            }
            else //要是长编码就要先比较标题号码大小
            {
                // Prefixes are ordered by culture-sensitive string.Compare, not by number, so "9"
                // sorts after "10": bh "9-1" against start "10-1" and end "20-1" gives index2 > 0
                // and is rejected, while "15-1" is accepted.
                int index1 = string.Compare(delabuh, delabuh1);
                int index2 = string.Compare(delabuh, delabuh2);

                if (index1 == 0)
                {
                    if (index2 == 0)
                    {
                        //是同种子目录的筛选
                        return s <= s2 && s >= s1;
                    }
                    //是不同种子目录的筛选
                    return s >= s1;
                }
                // A prefix after the start's and before the end's passes whatever its serial. A
                // prefix equal to the end's fails here, so bh "20-1" with start "10-1" and end
                // "20-5" is rejected.
                if (index1 > 0)
                {
                    if (index2 >= 0) return false;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 匹配范围如-A-B|C|E|F-AF
        /// </summary>
        /// <param name="bh"></param>
        /// <param name="rangeStr"></param>
        /// <returns></returns>
        public static bool BmInRange(string bh, string rangeStr)
        {
            // Splits on '|' and drops empty pieces, then reads the pieces as consecutive start/end
            // pairs: "1-1|1-9|3-1|3-5" gives (1-1, 1-9) and (3-1, 3-5). A null rangeStr throws
            // here, before the try.
            List<string> bmRanges = rangeStr.Split('|').ToList();
            bmRanges = bmRanges.Where(s => !String.IsNullOrEmpty(s)).ToList(); //过滤掉空格的

            try
            {
                bool lastBm = false;
                // Returns true at the first pair that contains bh. With an odd count the last
                // piece has no partner, so bmRanges[i + 1] throws and the catch gives false,
                // unless an earlier pair already matched.
                for (int i = 0; i < bmRanges.Count; i += 2)
                {
                    lastBm = BmInRange(bh, bmRanges[i], bmRanges[i + 1]);
                    if (lastBm) return true;
                }
                return false;
            }
            catch (Exception)
            {

            }
            return false;
        }
    }
}
