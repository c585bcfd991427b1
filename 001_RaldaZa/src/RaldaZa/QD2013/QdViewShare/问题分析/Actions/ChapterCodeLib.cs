using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// The chapter (unit project) a conversion works in.
    /// </summary>
    public static class ChapterCodeLib
    {
        public static Dwgc CreateSampleInfo(Dwgc dwgc)
        {
            return dwgc;
        }
    }
}
