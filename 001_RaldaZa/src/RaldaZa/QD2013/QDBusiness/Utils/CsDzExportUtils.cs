/*
 * Validates the file names in a GcCatalog against the keyword list from CsKeywordHelper. Names are
 * read as dash-separated parts. The first Fxgc whose name has a dash is the title entry:
 * CheckCsCatKeyword judges it by a looser rule and CheckFxBehindCs skips it. Both methods start
 * from Pass and return a CsDzCheckErrorType.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.RyjInfo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    public static class CsDzExportUtils
    {
        private static List<string> Keyword => new List<string>()
        {
            "20坐标转换专业" , "21工程计价" , "22工程量清单"
        };
        /// <summary>
        /// 判断报表、文件名、工程计价、清单等关键名称中是否符合条件
        /// </summary>
        /// <param name="catalog">包括：报表、文件名、工程计价、清单等关键名称</param>
        /// <returns></returns>
        public static CsDzCheckErrorType CheckCsCatKeyword(GcCatalog catalog)
        {
            CsDzCheckErrorType ret = CsDzCheckErrorType.Pass;

            // A Dwgc named exactly 文件介绍 or 文件名 makes the result CatKeywordNotMatch.
            foreach (var dw in catalog.Dwgc)
            {
                switch (dw.FileName)
                {
                    case "文件介绍":
                        ret = CsDzCheckErrorType.CatKeywordNotMatch;
                        break;
                    case "文件名":
                        ret = CsDzCheckErrorType.CatKeywordNotMatch;
                        break;
                }
            }
            var firstidx = -1;
            if (catalog.Fxgc.Count > 0)
            {
                // Index of the first Fxgc whose name contains a dash. It stays -1 when the list is
                // empty or no name has a dash, and then no entry gets the title rule.
                firstidx = catalog.Fxgc.FindIndex(x => x.FileName.Split('-').Length > 1);
            }
            var keywords = CsKeywordHelper.Keywords;

            foreach (var fx in catalog.Fxgc)
            {
                if (!ret.HasErrors && string.IsNullOrEmpty(fx.FileName))
                {
                    ret = CsDzCheckErrorType.CatKeywordNotMatch;
                }
                // Every rule below runs only while ret reports no errors, so once an error is set,
                // later entries leave it unchanged.
                if (!ret.HasErrors)
                {
                    if (!fx.FileName.Contains("-"))
                    {
                        ret = CsDzCheckErrorType.CatKeywordNotMatchWithTitle;
                    }
                    else
                    {
                        var splits = fx.FileName.Split('-');
                        // A name must split into exactly three parts, as in A-B-C; A-B or A-B-C-D
                        // gives CatKeywordNotMatch.
                        if (splits.Count() != 3)
                        {
                            ret = CsDzCheckErrorType.CatKeywordNotMatch;
                        }
                        else
                        {
                            // The title entry only needs its third part to be a keyword, compared
                            // ignoring case.
                            if (catalog.Fxgc.FindIndex(x => x == fx) == firstidx)
                            {
                                if (!keywords.ContainsIgnoreCase(splits[2]))
                                {
                                    ret = CsDzCheckErrorType.CatKeywordNotMatchWithTitle;
                                }
                            }
                            else if (!keywords.ContainsIgnoreCase(splits[2]))
                            {
                                ret = CsDzCheckErrorType.CatNoNewFxName;
                            }
                            else
                            {
                                // Marks the keywords seen in the first two parts, so with keyword
                                // K a name like K-x-K repeats its third part and gives
                                // CatNoNewFxName. This lookup is case-sensitive, unlike
                                // ContainsIgnoreCase, and duplicate keywords would make
                                // ToDictionary throw.
                                var catkeyidx = keywords.ToDictionary(x => x, x => false);
                                for (int i = 0; i < splits.Length - 1; i++)
                                {
                                    if (catkeyidx.ContainsKey(splits[i]))
                                    {
                                        catkeyidx[splits[i]] = true;
                                    }
                                }
                                if (catkeyidx.TryGetValue(splits[2], out var seen) && seen)
                                {
                                    ret = CsDzCheckErrorType.CatNoNewFxName;
                                }
                            }
                        }
                    }
                }
            }
            return ret;
        }
       
        /// <summary>
        /// 是否在分项出现重复，在其他专业之前还有其他专业的分项存在
        /// </summary>
        /// <param name="catalog"></param>
        /// <returns></returns>
        public static CsDzCheckErrorType CheckFxBehindCs(GcCatalog catalog)
        {
            CsDzCheckErrorType ret = CsDzCheckErrorType.Pass;
            var firstidx = -1;
            if (catalog.Fxgc.Count > 0)
            {
                // Same title index as in CheckCsCatKeyword; the idx comparison skips that entry.
                firstidx = catalog.Fxgc.FindIndex(x => x.FileName.Split('-').Length > 1);
            }
            var keywords = CsKeywordHelper.Keywords;
            // Drops every copy of the first keyword, so repeats of it inside a name are not
            // counted. First throws when the list is empty.
            var keywordsNoIdx = keywords.Where(x => x != keywords.First()).ToList();
            var idx = 0;
            foreach (var fx in catalog.Fxgc)
            {
                if (idx != firstidx)
                {
                    // A name that is itself a keyword, ignoring case, counts as a repeat after the
                    // title entry.
                    if (keywords.ContainsIgnoreCase(fx.FileName))
                    {
                        ret = CsDzCheckErrorType.CatBehindRepeat;
                    }
                    else
                    {
                        var splits = fx.FileName.Split('-');
                        if (splits.Count() > 1)
                        {
                            // Flags a keyword that occurs twice among the parts as
                            // CatBehindRepeat, e.g. K-x-K where K is any keyword except the first.
                            var catkeyidx = keywordsNoIdx.ToDictionary(x => x, x => false);
                            for (int i = 0; i < splits.Length; i++)
                            {
                                if (catkeyidx.ContainsKey(splits[i]))
                                {
                                    if (catkeyidx[splits[i]])
                                    {
                                        ret = CsDzCheckErrorType.CatBehindRepeat;
                                    }
                                    else
                                    {
                                        catkeyidx[splits[i]] = true;
                                    }
                                }
                            }
                        }
                    }

                    // Stops at the first entry after which ret reports errors.
                    if (ret.HasErrors) break;
                }
                idx++;
            }
            return ret;
        }
    }
}
