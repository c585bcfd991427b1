/*
 * Holds the bill mode flags and the selected 2016 page name as static settings shared by the whole
 * process. The Is* methods ignore the catalog they receive and return the global flag, so every
 * catalog sees the same mode. QdMode and GcTemplet list region modes and template versions.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程的清单设置：统计(Tj)、计价(Jj)、明细统计清单(MxTjqd) 模式，及 2016 分项工程的类型选择页
    /// (Data2016FxgcTypeSelect 的成员名)。各项对所有分项工程一样，由设置写入。
    /// </summary>
    public static class QdOption
    {
        public static bool TjMode { get; set; }

        public static bool JjMode { get; set; }

        public static bool MxTjqdMode { get; set; }

        /// <summary>
        /// Data2016FxgcTypeSelect 的成员名；默认 BF
        /// </summary>
        public static string Data2016FxgcTypeSelectPageName { get; set; } = nameof(Data2016FxgcTypeSelect.BF);

        public static bool IsTjMode(GcCatalog catalog)
        {
            return TjMode;
        }

        public static bool IsJjMode(GcCatalog catalog)
        {
            return JjMode;
        }

        public static bool IsMxTjqd(GcCatalog catalog)
        {
            return MxTjqdMode;
        }
    }

    /// <summary>
    /// 暂估清单的地区模式
    /// </summary>
    public enum QdMode
    {
        Region1,
        Region2,
        Region3,
    }

    /// <summary>
    /// 工程模板的版本
    /// </summary>
    public enum GcTemplet
    {
        None,
        TJ2016Tmpl,
        TY2016Tmpl_SP,
    }
}
