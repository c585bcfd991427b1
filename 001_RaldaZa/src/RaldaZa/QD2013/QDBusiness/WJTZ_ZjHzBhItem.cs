/*
 * Maps each Model.FyItem to a pair of integers, an old number and a new one, in a dictionary that
 * the constructor creates empty. ZjHzBhItems owns the dictionary, and ZjHzBhItem is the value
 * record.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness
{
    public class ZjHzBhItems
    {
        public ZjHzBhItems()
        {
            // Keys are FyItem instances compared with that type's default equality, so adding the
            // same key twice through Add throws ArgumentException.
            m_items = new Dictionary<Model.FyItem, ZjHzBhItem>();
        }

        /// <summary>
        /// 费用参数字典集合。
        /// </summary>
        private Dictionary<Model.FyItem, ZjHzBhItem> m_items;
        public Dictionary<Model.FyItem, ZjHzBhItem> Items
        {
            get
            {
                return m_items;
            }
            set
            {
                m_items = value;
            }
        }
    }

    public class ZjHzBhItem
    {
        /// <summary>
        /// 记录数量计算式的旧编号。
        /// </summary>
        private int m_oldBh;
        public int OldBh
        {
            get
            {
                return m_oldBh;
            }
            set
            {
                m_oldBh = value;
            }
        }

        /// <summary>
        /// 记录数量计算式的新编号
        /// </summary>
        private int m_newBh;
        public int NewBh
        {
            get
            {
                return m_newBh;
            }
            set
            {
                m_newBh = value;
            }
        }
    }
}
