using System.Collections.Generic;
using System.Linq;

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

        /// <summary>
        /// 键为 hashCode 的第一项；没有时为 null
        /// </summary>
        public ClHzItem FindByHashCode(string hashCode)
        {
            return this.Find(x => x != null && x.HashCode == hashCode);
        }

        /// <summary>
        /// 去掉重复的项（同一键只留第一项），返回留下各项的扩展信息
        /// </summary>
        public 材料.HzClExtendInfos DoHzRepeat()
        {
            var infos = new 材料.HzClExtendInfos();
            foreach (var item in this.Where(x => x != null).GroupBy(x => x.HashCode).Select(g => g.First()))
                infos.Add((材料.HzClExtendInfo)item);
            return infos;
        }
    }
}
