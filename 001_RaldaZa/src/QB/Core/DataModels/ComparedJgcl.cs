namespace QB.Core.DataModels
{
    using System;
    using QB.Model;

    /// <summary>
    /// 采集项目零星工程用于对比的类
    /// </summary>
    [Serializable]
    public class ComparedJgcl
    {
        /// <summary>
        ///     初始化一个<see cref="ComparedJgcl"/>类型的新实例。
        /// </summary>
        /// <param name="xmItem">项目</param>
        /// <param name="catalog">目录</param>
        public ComparedJgcl(JgclItem xmItem, Catalog catalog)
        {
            // The order number starts at 0 until it is set. Both references are stored as given
            // with no null check, so XmItem or Catalog may be null.
            _orderNumber = 0;
            XmItem = xmItem;
            Catalog = catalog;
        }

        /// <summary>
        ///     获取或设置对比时用的序号。
        /// </summary>
        public int OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; }
        }
        /// <summary>
        ///     获取或设置项目。
        /// </summary>
        public JgclItem XmItem
        {
            get { return _xmItem; }
            set { _xmItem = value; }
        }
        /// <summary>
        ///     获取或设置目录。
        /// </summary>
        public Catalog Catalog
        {
            get { return _catalog; }
            set { _catalog = value; }
        }

        /// <summary>
        /// 对比时用
        /// </summary>
        private int _orderNumber;

        /// <summary>
        /// 项目 
        /// </summary>
        private JgclItem _xmItem;

        private Catalog _catalog;

        /// <summary>
        /// Only this class can set IsNull, and the constructor leaves it at the default false.
        /// </summary>
        public bool IsNull { get; private set; }
    }

}
