namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 调价分类（ItemSelectForm 按分类名、项名记下其各项）
    /// </summary>
    public class PriceAdjustCatalog
    {
        /// <summary>
        /// 调价分类中的一项
        /// </summary>
        public class CatalogEntry
        {
        }
    }
}
