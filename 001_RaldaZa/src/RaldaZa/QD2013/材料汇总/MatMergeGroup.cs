/*
 * One group of candidate rows. The list is created once and returned as is, so callers fill and
 * change it in place.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 合并材料窗口的一组待合并材料：组内各行的汇总项。
    /// </summary>
    public class MatMergeGroup
    {
        private readonly List<MatMergeItem> _items = new List<MatMergeItem>();

        public List<MatMergeItem> Items
        {
            get { return this._items; }
        }
    }
}
