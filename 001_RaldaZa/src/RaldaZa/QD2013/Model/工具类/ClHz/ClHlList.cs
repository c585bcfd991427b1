/*
 * A summary row named "辅材含量" whose consumption entries are added one at a time through AddNew.
 */
using System;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 汇总项的辅材含量：作为汇总项的下级显示，其消耗量为辅材含量的各条
    /// </summary>
    [Serializable]
    public class ClHlList : ClHzItem
    {
        public ClHlList()
        {
            this.MC = "辅材含量";
        }

        /// <summary> 新加一条消耗量并返回它 </summary>
        public HLItem AddNew()
        {
            var item = new HLItem();
            // The new entry is blank; callers fill it through the returned reference.
            this.hlItems.Add(item);
            return item;
        }
    }
}
