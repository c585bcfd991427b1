namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The kind of a catalog by its level (GcCatalog.TypeEnum).
    /// </summary>
    public enum GcTypeEnum
    {
        Other,
        /// <summary>
        /// 建设项目 (the project)
        /// </summary>
        Xm,
        /// <summary>
        /// 单项工程
        /// </summary>
        Dx,
        /// <summary>
        /// 单位工程
        /// </summary>
        Dw,
        /// <summary>
        /// 分部分项工程
        /// </summary>
        Fbfx,
    }

    /// <summary>
    /// When a value kept for a property (keepPropertyTemporaryValue) is dropped.
    /// </summary>
    public enum TempValueClearType
    {
        /// <summary>
        /// Once the element is calculated again.
        /// </summary>
        HaveCalculate,
    }

    /// <summary>
    /// A safety-fee row of a catalog (GcCatalog.GetJxfyItems): the row (aqf), the row it is counted under (jx) and
    /// the catalog (js).
    /// </summary>
    public class JxfyItem
    {
        public JxfyItem(FyItem aqf, FyItem jx, GcCatalog js)
        {
            this.aqf = aqf;
            this.jx = jx;
            this.js = js;
        }

        public FyItem aqf { get; private set; }

        public FyItem jx { get; private set; }

        public GcCatalog js { get; private set; }
    }
}
