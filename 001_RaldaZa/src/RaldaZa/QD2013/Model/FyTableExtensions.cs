using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Keys to find fee tables by (GcCatalog.FindMbsyx).
    /// </summary>
    public static class FyTableExtensions
    {
        /// <summary>
        /// Matches the fee tables whose ZMbId (专业模板 id) is the id given.
        /// </summary>
        public static Func<FyTable, bool> ZMBID(this string mbid)
        {
            return p => p.ZMbId == mbid;
        }
    }
}
