using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.QDBusiness.材料指引
{
    /// <summary>
    /// Input for ClGuideDataController.DoSearch. The search settings come from JgclItem first, then
    /// ZyclItem, then XmZyClMatchItem, so at least one of them must be set. SearchXhl only takes
    /// effect when JgclItem is set.
    /// </summary>
    public class GuideParam
    {
        /// <summary>
        /// 资源材料匹配范围，显示匹配的范围文字
        /// </summary>
        public ZyclMatchRange MatchedRange { get; set; }

        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string KeyWord { get; set; }

        /// <summary>
        /// 是否搜索材料名称
        /// </summary>
        public bool SearchClMc { get; set; }

        /// <summary>
        /// 是否搜索规格型号
        /// </summary>
        public bool SearchClGg { get; set; }


        /// <summary>
        /// 是否搜索清单特征
        /// </summary>
        public bool SearchQdTz { get; set; }

        /// <summary>
        /// 是否搜索消耗量
        /// </summary>
        public bool SearchXhl { get; set; }

        /// <summary>
        /// 是否搜索匹配的定额名称
        /// </summary>
        public bool SearchMatchedDeMode { get; set; }
        /// <summary>
        /// 暂估材料匹配定额用
        /// </summary>
        public JgclMatchItem JgclItem { get; set; }

        /// <summary>
        /// 暂估资源匹配定额用
        /// </summary>
        public ZyClMatchItem ZyclItem { get; set; }
        
        /// <summary>
        /// 预算资源匹配定额用
        /// </summary>
        public XmZyClMatchItem XmZyClMatchItem { get; set; }

        /// <summary>材料指引窗口's categories of the search (HLItem.LB values, or "甲供").</summary>
        public System.Collections.Generic.List<string> GuideTypes { get; set; }

        public ZyclMatchRange Range { get; set; }

        /// <summary>The unit searched.</summary>
        public Dwgc DwgcItem { get; set; }
    }
}
