using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.BillQuantity
{
    /// <summary>
    /// 可向其中复制其他工程项目的视图 (CopyProjectDataForm 的宿主)
    /// </summary>
    public interface IAddXmCopy
    {
        /// <summary>
        /// 接收复制项目的工程量视图
        /// </summary>
        BillQuantityForm IBillquantitform { get; }

        /// <summary>
        /// 复制时的匹配条件
        /// </summary>
        CopyToModel CopyToModel { get; }

        /// <summary>
        /// 复制来源的目录
        /// </summary>
        GcCatalog Catalog { get; set; }
    }
}
