using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 材料汇总项列表
    /// </summary>
    public class ClHzItemList : List<ClHzItem>
    {
        /// <summary>
        /// 取汇总序号为 index 的第一项；没有时返回 false，item 为 null
        /// </summary>
        public bool TryGetValue(int index, out ClHzItem item)
        {
            item = this.Find(x => x != null && x.Index == index);
            return item != null;
        }
    }
}
