using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.QdViewShare.智慧审核
{
    /// <summary>
    /// One compared field of a bill item, with its amount. The two colour flags are independent
    /// booleans, so nothing here stops both being set.
    /// </summary>
    public class CompareZbList
    {
        /// <summary>
        /// 字段名
        /// </summary>
        public string FiledName { get; set; }
        /// <summary>
        /// 当前字段值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 是否变红
        /// </summary>
        public bool IsChangeColorUp { get; set; }
        /// <summary>
        /// 是否变黄
        /// </summary>
        public bool IsChangeColorDown { get; set; }
        /// <summary>
        /// 清单信息
        /// </summary>
        public GcCatalog gcCatalog { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public double Je { get; set; }
    }
}
