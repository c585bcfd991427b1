using System.Collections.Generic;

namespace RaldaZa.QD2013.编制说明
{
    /// <summary>
    /// 附项工程的统计的对象
    /// </summary>
    public class FxgcInfo : GcCatalogInfo
    {

        /// <summary>
        /// 单项名称
        /// </summary>
        public string DxgcMc
        {
            get;
            set;
        }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string DwgcMc
        {
            get;
            set;
        }
        /// <summary>
        /// 清单定额列表
        /// </summary>
        public List<QdItem> QdDeZxList
        {
            // None of these lists is created here; each starts null until a caller assigns it.
            get;
            set;
        }
        /// <summary>
        /// 资金措施费用列表
        /// </summary>
        public List<ZjcsItem> ZjcsList
        {
            get;
            set;
        }
        /// <summary>
        /// 其它项目列表
        /// </summary>
        public List<QtxmItem> QtxmZxList
        {
            // GenerateQtxmInfoData replaces this list, while DoAction appends to it.
            get;
            set;
        }
    }
}
