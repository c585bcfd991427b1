using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 取费信息 of a catalog's fee tables (FyTableList.GetListQfInfo): the specialty (Zy) and the
    /// default (Mr) they were taken for, whether fees were taken (Qf), and the index (SY) of the
    /// basic fee table the user chose.
    /// </summary>
    [Serializable]
    public class FyTableQfInfo
    {
        public string Zy { get; set; }
        public string Mr { get; set; }
        public bool Qf { get; set; }

        /// <summary>
        /// SY of the basic fee table chosen; 0 while none is.
        /// </summary>
        public long BasicFeesSy { get; set; }

        /// <summary>
        /// Gives the SY of the basic fee table chosen; false, sy untouched, while none is.
        /// </summary>
        public bool GetBasicFeesBySy(ref long sy)
        {
            if (BasicFeesSy == 0) return false;
            sy = BasicFeesSy;
            return true;
        }
    }

    /// <summary>
    /// The rules of the bill of quantities.
    /// </summary>
    public static class QdRule
    {
        /// <summary>
        /// The rule of the user's own (custom) fee tables: the rating system a catalog with its own
        /// rates is switched to (GcCatalog.FixedCustomFl20180101).
        /// </summary>
        public const string RULEGUID = "93C1F497-28E1-45D7-95BA-269DD22D0218";

        /// <summary>
        /// The rating system a rule stands for: the rule itself when its rules are known, else the
        /// program's rating system (as GcCatalog.GetRealRation).
        /// </summary>
        public static string GetRealRation(this string rule)
        {
            return QdQuery.GetQdrules(rule) ?? ProgMain.Program.RatingSystem;
        }
    }
}
