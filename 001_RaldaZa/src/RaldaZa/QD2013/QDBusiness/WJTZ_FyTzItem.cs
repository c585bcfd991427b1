/*
 * Models fee adjustment entries as a tree. Wjtz_FyItems is the root and holds a list of
 * Wjtz_FyItem, and each Wjtz_FyItem carries code, name, base expression and rate strings plus its
 * own child list of the same type, so nesting can go to any depth.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness
{
    public class Wjtz_FyItems
    {
        public Wjtz_FyItems()
        {
            m_items = new List<Wjtz_FyItem>();
        }

        // 费用Items
        private List<Wjtz_FyItem> m_items;
        public List<Wjtz_FyItem> Items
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

    public class Wjtz_FyItem
    {
        public Wjtz_FyItem()
        {
            // Every node starts with an empty, non-null child list, so a leaf can be enumerated
            // directly unless the Items setter replaces the list with null.
            m_items = new List<Wjtz_FyItem>();
        }
        // 代码编号。
        private string m_bh;
        public string Bh
        {
            get
            {
                return m_bh;
            }
            set
            {
                m_bh = value;
            }
        }

        // 名称
        private string m_mc;
        public string Mc
        {
            get
            {
                return m_mc;
            }
            set
            {
                m_mc = value;
            }
        }

        // 计算式中新的基数计算式
        private string m_jss;
        public string Jss
        {
            get
            {
                return m_jss;
            }
            set
            {
                m_jss = value;
            }
        }

        // 费用大项调整费率。
        private string m_bl;
        /// <summary>
        /// The rate is kept as text rather than a number, and any parsing is left to the code that
        /// reads it.
        /// </summary>
        public string Bl
        {
            get
            {
                return m_bl;
            }
            set
            {
                m_bl = value;
            }
        }

        private List<Wjtz_FyItem> m_items;
        public List<Wjtz_FyItem> Items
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
}
