using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A unit (单位工程) as an item of 材料指引: the unit and the lines of its rations.
    /// </summary>
    public class DwGCItem : XmItem
    {
        public DwGCItem()
        {
            this.HlList = new List<HLItem>();
        }

        public Dwgc Dwgc { get; set; }

        /// <summary>The lines of the unit's rations.</summary>
        public List<HLItem> HlList { get; set; }

        /// <summary>
        /// Whether items of the kind hold other items (清单 and the kinds of 分部), so that their rations are
        /// looked for under them.
        /// </summary>
        public static bool IsGCLZcType(string curType)
        {
            return string.IsNullOrEmpty(curType) || curType == "清单" || curType == "分部";
        }
    }
}
