using RaldaZa.QD2013.Model;

namespace xyLib.Db
{
    /// <summary>
    /// The kinds of the nodes of a project tree, as the centralized pricing (集中组价) selection sorts them.
    /// </summary>
    public enum GcType
    {
        其他,
        单位,
        合同项目,
        子单位,
        连接建筑物,
        单项工程,
        独立费,
        其他费用,
        分项工程,
        清单项,
        单价,
        定额项,
    }

    public static class GcTypes
    {
        /// <summary>
        /// The kind of a catalog: a unit project (Dwgc) is a 单位, a single project (Dxgc) a 单项工程, a sub-project
        /// (Fxgc) a 分项工程; any other (or none) is 其他.
        /// </summary>
        public static GcType Of(GcCatalog catalog)
        {
            if (catalog is Dwgc) return GcType.单位;
            if (catalog is Dxgc) return GcType.单项工程;
            if (catalog is Fxgc) return GcType.分项工程;
            return GcType.其他;
        }
    }
}
