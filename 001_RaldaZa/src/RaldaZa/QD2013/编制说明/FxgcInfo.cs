/*
 * Holds the one summary section that DoucmentAudiReportHelper builds in FxgcInfos[0]: beside the
 * name, direction and difference inherited from GcCatalogInfo, it keeps the single-project and
 * unit names, the bill, measure and other-item lists, and, for the audit report, ordering, decimal
 * amounts, ratios and the contained bills. The helper uses the inherited IncreaseOrDecreaseJe as a
 * running signed total kept as text.
 */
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
            get;
            set;
        }
        /// <summary>审核报告：序号、项目名称、基本内容（阶段名）</summary>
        public int Sxh { get; set; }
        public string XmMc { get; set; }
        public string Jbnr { get; set; }
        /// <summary>审定金额、送审金额（万元）</summary>
        public decimal CheckedJe { get; set; }
        public decimal SentJe { get; set; }
        /// <summary>审定金额占工程审定金额之比、送审金额占工程送审金额之比</summary>
        public decimal CheckedRate { get; set; }
        public decimal JzRate { get; set; }
        /// <summary>所含清单</summary>
        public List<AuditQdInfo> ChildrenList { get; } = new List<AuditQdInfo>();
    }
}
