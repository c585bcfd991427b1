using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 定额分组
    /// </summary>
    public class DeGroup : List<ZjDe>
    {
        /// <summary>
        /// 获取行号列表
        /// </summary>
        /// <returns></returns>
        public string GetLines()
        {
            // Joins the Idx of items whose Sl is above zero. For example, Idx 0 and 2 with Sl 1.5
            // and 3 give "0,2". Returns empty when there are none.
            string lines = "";
            var items = this.Where(p => p.Sl > 0);
            if (items.Count() > 0)
                lines = string.Join(",", (from item in items select item.Idx.ToString()).ToArray()).Trim();
            if (lines.Length <= 0) return "";
            return lines;
        }
        /// <summary>
        /// 得分
        /// </summary>
        public int Score { get; set; }
        /// <summary>
        /// 索引
        /// </summary>
        public int Idx { get; set; }

        /// <summary>
        /// 定额编号 the group is kept under.
        /// </summary>
        public string key { get; set; }

        /// <summary>
        /// The characteristic groups priced with this quota, one per characteristic code.
        /// </summary>
        public List<TzGroup> Items { get; set; } = new List<TzGroup>();

        #region 重写
        /// <summary>
        /// The hash is Idx alone. Equals is not overridden, so groups still compare by reference.
        /// </summary>
        public override int GetHashCode()
        {
            return Idx;
        }
        #endregion


        
    }
}
