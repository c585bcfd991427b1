/*
 * A read-only view over a private list of HLItem rows: callers can only enumerate it, and both
 * enumerators walk that same list.
 */
using System.Collections;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.基础单价
{
    /// <summary>
    /// 一次改价时的选中材料行（新建时为空）
    /// </summary>
    public class SelectedHlItemArgs : IEnumerable<HLItem>
    {
        private readonly List<HLItem> _items = new List<HLItem>();

        public IEnumerator<HLItem> GetEnumerator()
        {
            return this._items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
