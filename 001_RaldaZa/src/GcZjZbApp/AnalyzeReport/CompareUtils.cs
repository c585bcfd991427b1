/*
 * Keeps one process-wide static dictionary that maps each GcCatalog to its ZbProjectHelper, and
 * creates it lazily on first access. Every other method goes through the parameterless GetGcDic,
 * so callers never see a null dictionary. The lookup overload returns null for a missing or null
 * catalog. SetGcDic adds or replaces an entry. ClearDic empties the entries but keeps the same
 * instance.
 */
using QdAnalyze;
using System.Collections.Generic;

namespace GcZjZbApp.AnalyzeReport
{
    /// <summary>
    /// 分析报告操作工具类
    /// </summary>
    public static class CompareUtils
    {
        #region 字段属性

        /// <summary>
        /// 每个工程的指标管理对象
        /// </summary>
        static Dictionary<RaldaZa.QD2013.Model.GcCatalog, ZbProjectHelper> GcHelperDic;

        #endregion

        #region 公共方法

        /// <summary>
        /// 获取工程对象与指标辅助工类对象之间的字典
        /// </summary>
        /// <returns></returns>
        public static Dictionary<RaldaZa.QD2013.Model.GcCatalog, ZbProjectHelper> GetGcDic()
        {
            // The dictionary is built only on the first call and then reused, so references
            // returned earlier stay valid.
            if (GcHelperDic == null)
                GcHelperDic = new Dictionary<RaldaZa.QD2013.Model.GcCatalog, ZbProjectHelper>();
            return GcHelperDic;
        }

        /// <summary>
        /// 根据工程对象获取对应的辅助类对象
        /// </summary>
        /// <param name="gc"></param>
        public static ZbProjectHelper GetGcDic(RaldaZa.QD2013.Model.GcCatalog gc)
        {
            if (gc == null)
                return null;
            ZbProjectHelper helper;
            // On a miss, TryGetValue leaves helper at its default null, which becomes the result.
            GetGcDic().TryGetValue(gc, out helper);
            return helper;
        }

        /// <summary>
        /// 设置工程对象对应的辅助类对象
        /// </summary>
        /// <param name="zpHelper"></param>
        /// <param name="gc"></param>
        public static Dictionary<RaldaZa.QD2013.Model.GcCatalog, ZbProjectHelper> SetGcDic(RaldaZa.QD2013.Model.GcCatalog gc, ZbProjectHelper zpHelper)
        {
            var dic = GetGcDic();
            // A null catalog is skipped because Dictionary throws on a null key; the unchanged
            // dictionary is still returned.
            if (gc != null)
                dic[gc] = zpHelper;
            return dic;
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        public static void ClearDic()
        {
            // The null-conditional call makes clearing before any access a no-op, and the instance
            // is kept for later use.
            GcHelperDic?.Clear();
        }

        #endregion

    }
}
