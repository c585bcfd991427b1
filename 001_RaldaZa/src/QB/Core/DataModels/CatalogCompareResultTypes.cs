/*
 * Kinds of catalog comparison finding, stored by name as ResultTypeName.
 */
namespace QB.Core.DataModels
{
    /// <summary>
    /// 分部项比较结果类型
    /// </summary>
    public enum CatalogCompareResultTypes
    {
        Valid,
        Conflict,
        Modified,
        Inserted,
        Deleted
    }
}
