/*
 * Builds text keys for matching material entries. The base key is name, spec and unit joined with
 * "|". Other forms put YSDM and "|" in front, or ClLbGyfsFinder's code and "@@@".
 */
using RaldaZa.QD2013.Model;
using System.Runtime.CompilerServices;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.QDCommon.Utils
{
    public class ClMcGgDwFinder<TClItem> : ElementFinder<TClItem>
        where TClItem : IBaseReadClInfo
    {
        public static string GetCode(TClItem clItem)
        {
            // Null parts become empty text. For example, MC "A", GG null and DW "t" give "A||t".
            return clItem.MC + "|" + clItem.GG + "|" + clItem.DW;
        }
    }




    public class ClMcGgDwLbGyfsFinder<TClItem> : ElementFinder<TClItem>
        where TClItem : IBasseClInfo
    {
        public static string GetCode(TClItem clItem)
        {
            return ClLbGyfsFinder<TClItem>.GetCode(clItem) + "@@@" + ClMcGgDwFinder<TClItem>.GetCode(clItem);
        }
    }





    public class ClYBHMcGgDwFinder<TClItem> : ElementFinder<TClItem>
        where TClItem : IBaseReadClInfo
    {
        public static string GetCode(TClItem clItem)
        {
            return clItem.YSDM + "|" + ClMcGgDwFinder<TClItem>.GetCode(clItem);
        }
    }
}
