using System.Collections;

using DevExpress.XtraEditors.Repository;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 重写 DevExpress控件类中 为空的 RepositoryItemCollection 类。
    /// </summary>
    public class cxRepositoryItemCollection
        : CollectionBase
    {
        /// <summary>
        /// 无参数的构造函数
        /// </summary>
        public cxRepositoryItemCollection()
            : base()
        { }

        /// <summary>
        /// Clear disposes every item before removal, so items must not be shared with other owners.
        /// Remove and RemoveAt do not dispose.
        /// </summary>
        protected override void OnClear()
        {
            foreach (RepositoryItem item in this) item.Dispose();
            base.OnClear();
        }

        /// <summary>
        /// 获取指定位置处的集合项
        /// </summary>
        public virtual RepositoryItem this[int index]
        {
            // Add accepts only RepositoryItem, so the cast holds for items added through this
            // class.
            get { return (RepositoryItem)List[index]; }
        }

        /// <summary>
        /// 将集合项添加到集合的末尾
        /// </summary>
        public virtual int Add(RepositoryItem item)
        {
            return this.List.Add(item);
        }

        /// <summary>
        /// 确定某个元素是否在 CollectionBase.List 中
        /// </summary>
        /// <param name="item">要在 CollectionBase.List 中查找的项</param>
        /// <returns></returns>
        public virtual bool Contains(RepositoryItem item)
        {
            return List.Contains(item);
        }

        /// <summary>
        /// 检索指定对象在整个 System.Collections.ArrayList 中第一个匹配项的从零开始的索引
        /// </summary>
        /// <param name="item">要在 CollectionBase.List 中查找的项标</param>
        /// <returns></returns>
        public virtual int IndexOf(RepositoryItem item)
        {
            return this.List.IndexOf(item);
        }
    }
}
