namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Saved state that can be pushed, popped, cleared or copied from another instance.
    /// </summary>
    public interface IBaseStoreInfo
    {
        void Push();
        void Pop();
        void Clear();
        void AssignValue(IBaseStoreInfo info);
        /// <summary>
        /// 规费项目 work data the store info carries (GcCatalog.ForEachStoreInfo renews it when
        /// each specialty sums its own items).
        /// </summary>
        GFXMWorkInfo GFXMWorkInfo { get; set; }
    }
}
