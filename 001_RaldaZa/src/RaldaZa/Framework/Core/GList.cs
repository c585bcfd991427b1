using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 通用List类,但它的序列化输出都会得到所有External=False的名字组成的List
    /// 注意:这里序列化是用的DataContractSerializer,和主框架的序列化不一样,
    /// 如果XX.Clear()后再执行序列化,会导致主框架反序列化出错
    /// 统一改为主框架的序列化
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public class GList<T> : IList<T>, IList
    {
        /// <summary>
        /// 获取或设置Items
        /// </summary>
        protected List<T> Items
        {
            // The setter is private, so only the constructors replace the backing list. Subclasses
            // read it but cannot swap it.
            get{return _items;}
            private set{_items = value;}
        }
        private List<T> _items;

        #region IEnumerator
        /// <summary>
        /// 获取IEnumerator 迭代器
        /// </summary>
        /// <returns></returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Changing the list while this enumerator is in use makes the next MoveNext throw
            // InvalidOperationException.
            return this.Items.GetEnumerator();
        }

        /// <summary>
        /// 交换两项
        /// </summary>
        /// <param name="idx1"></param>
        /// <param name="idx2"></param>
        /// <returns></returns>
        public bool Exchange(int idx1, int idx2)
        {
            // Order the indices so the checks below only need idx1 <= idx2. Equal indices, or
            // either one out of range, return false instead of throwing.
            if ( idx2 < idx1 )
                return Exchange(idx2 , idx1);

            if (idx1 < 0 || idx1 >= Items.Count)
                return false;
            if (idx2 <= idx1 || idx2 >= Items.Count)
                return false;

            T LObject = Items[idx1];
            Items[idx1] = Items[idx2];
            Items[idx2] = LObject;
            return true;
        }
        #endregion //IEnumerator

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #region 构造函数

        /// <summary>
        /// 构造函数1
        /// </summary>
        public GList()
        {
            this.Items = new List<T>();
        }

        /// <summary>
        /// 构造函数2
        /// </summary>
        /// <param name="capacity">初始容量</param>
        public GList(int capacity)
        {
            // A negative capacity makes List<T> throw ArgumentOutOfRangeException.
            this.Items = new List<T>(capacity);
        }
        #endregion
        #region IList
        /// <summary>
        /// 获取或设置某索引的源
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public T this[int index]
        {
            get
            {
                // An index outside 0..Count-1 throws ArgumentOutOfRangeException.
                return this.Items[index];
            }
            set
            {
                this.Items[index] = value;
            }
        }

        /// <summary>
        /// 检索项
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int IndexOf(T item)
        {
            return this.Items.IndexOf(item);
        }

        /// <summary>
        /// 在指定索引处插入项
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        public void Insert(int index, T item)
        {
            this.Items.Insert(index, item);
        }

        /// <summary>
        /// 这个转换没有考虑范围, 应该在外面限制
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int ToShijin2(int value)
        {
            // Each step adds one value from a repeating cycle of 100, 23, 11, starting with 23.
            // For example, value 3 gives 23 + 100 + 11 = 134. A value of zero or below skips the
            // loop and returns 0.
            int RC = 0;
            for (int i = 0; i < value; i++)
            {
                // i starts at 0, so the first step has M = 1 and the cycle runs 1, 2, 0.
                int M = (i + 1) % 3;
                if (M == 2)//百位
                    RC += 100;
                else if (M == 1)
                    RC += 23;
                else if (M == 0)
                    RC += 11;
            }

            return RC;
        }

        public static int ToShijin(int value)
        {
            int Rw;
            // Negative values fall into the first branch and return 11. For example, 150 returns
            // 23 and 500 returns 111. A value of 11200 or more throws.
            if (value < 100)//0-99
                    Rw = 11;
            else if (value <= 199)//100-199
                Rw = 23;
            else if (value <= 1099)//200-1099
                Rw = 11 + 100;
            else if (value <= 1199)//1100-1199
                Rw = 11 + 100 + 23;
            else if (value <= 10099)//1200-10099
                Rw = 2 * 11 + 100 + 23 + 100;
            else if (value <= 10199)//10000-10199
                Rw = 2 * 11 + 2 * 100 + 23 + 100;
            else if (value <= 11099)//10200-11099
                Rw = 2 * 11 + 2 * 100 + 23 + 2 * 100;
            else if (value <= 11199)//11000-11199
                Rw = 3 * 11 + 2 * 100 + 23 + 2 * 100;
            else
                throw new  Exception("Error.............ToShijin(" + value + ")");

            return Rw;
        }

        /// <summary>
        /// 移除index索引处的项
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            this.Items.RemoveAt(index);
        }
        #endregion // IList(T)
        #region IList (not the generic)
        /// <summary>
        /// 获取一只是否有限定大小
        /// </summary>
        bool System.Collections.IList.IsFixedSize
        {
            get { return false; }
        }

        /// <summary>
        /// 获取或设置Item 索引中的项
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        object System.Collections.IList.this[int index]
        {
            get
            {
                return this.Items[index];
            }
            set
            {
                // The value must be a T, or the cast throws.
                this.Items[index] = (T)value;
            }
        }

        /// <summary>
        /// 添加一只
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        int System.Collections.IList.Add(object item)
        {
            // The cast throws InvalidCastException when item is not a T.
            this.Items.Add((T)item);
            // The item was appended at the end, so its index is Count - 1. This path does not call
            // OnItemAdded.
            return this.Items.Count - 1;
        }

        /// <summary>
        /// 是否包含只
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool System.Collections.IList.Contains(object item)
        {
            return this.Items.Contains((T)item);
        }

        /// <summary>
        /// 只索引
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        int System.Collections.IList.IndexOf(object item)
        {
            return this.Items.IndexOf((T)item);
        }

        /// <summary>
        /// 插入源
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        void System.Collections.IList.Insert(int index, object item)
        {
            this.Items.Insert(index, (T)item);
        }

        /// <summary>
        ///  删除某只
        /// </summary>
        /// <param name="item"></param>
        void System.Collections.IList.Remove(object item)
        {
            this.Items.Remove((T)item);
        }
        #endregion // IList (not the generic)
        #region ICollection<T>

        /// <summary>
        /// 获取只数量
        /// </summary>
        [XmlIgnore]//不参加xml序列化,防止递归调用
        public int Count
        {
            get { return this.Items.Count; }
        }

        /// <summary>
        /// 集合是否只读
        /// </summary>
        bool System.Collections.Generic.ICollection<T>.IsReadOnly
        {
            get {
                // A List<T> is never read-only, so this is always false.
                return ((System.Collections.Generic.ICollection<T>)Items).IsReadOnly; 
            }
        }

        /// <summary>
        /// 集合是否只读
        /// </summary>
        bool System.Collections.IList.IsReadOnly
        {
            get { 
                return ((System.Collections.Generic.ICollection<T>)(this.Items)).IsReadOnly; 
            }
        }

        /// <summary>
        /// 添加只
        /// </summary>
        /// <param name="item"></param>
        public void Add(T item)
        {
            // The item is appended before OnItemAdded runs, so the hook sees it already in the
            // list. Only this add path calls the hook. Insert, the non-generic Add and the indexer
            // setter do not.
            this.Items.Add(item);
            this.OnItemAdded(item);
        }

        /// <summary>
        ///  清空
        /// </summary>
        public virtual void Clear()
        {
            // OnAfterClear runs after the list is already empty.
            this.Items.Clear();
            this.OnAfterClear();
        }


        /// <summary>
        /// 集合是否包含某只
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Contains(T item)
        {
            return Items.Contains(item);
        }

        /// <summary>
        /// 复制到某集合
        /// </summary>
        /// <param name="array"></param>
        /// <param name="arrayIndex"></param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            this.Items.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// 删除某只
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Remove(T item)
        {
            // Only the first equal item is removed. Returns false when none matches.
            // OnAfterItemRemoved is not called from here.
            return this.Items.Remove(item);
        }
        #endregion // ICollection<T>
        #region ICollection (not the generic)

        /// <summary>
        /// 获取一只是否同步
        /// </summary>
        bool System.Collections.ICollection.IsSynchronized
        {
            get { return false; }
        }

        /// <summary>
        /// 获取SyncRoot
        /// </summary>
        object System.Collections.ICollection.SyncRoot
        {
            get { return Items.GetType(); }
        }

        /// <summary>
        /// 复制到数组
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        public void CopyTo(Array array, int index)
        {
            ((ICollection)Items).CopyTo(array, index);
        }

        /// <summary>
        /// 遍历
        /// </summary>
        /// <param name="action"></param>
        public void ForEach(Action<T> action)
        {
            Items.ForEach(action);
        }

        /// <summary>
        /// 实体查找
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        public bool Exists(Predicate<T> match)
        {
            return this.Items.Exists(match);
        }

        /// <summary>
        ///  通过委托查找元素
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        public T Find(Predicate<T> match)
        {
            // Returns default(T) when nothing matches, which is null for reference types.
            return this.Items.Find(match);
        }

        /// <summary>
        /// 查找最后一只符合条件的源
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        public T FindLast(Predicate<T> match)
        {
            return this.Items.FindLast(match);
        }
        /// <summary>
        /// 通过委托查找所有符合条件的元素并返回List
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        public List<T> FindAll(Predicate<T> match)
        {
            // The result is a new List. Adding to it or removing from it leaves this list
            // unchanged.
            return this.Items.FindAll(match);
        }
        /// <summary>
        /// 倒序
        /// </summary>
        public void Reverse()
        {
            this.Items.Reverse();
        }

        /// <summary>
        /// 自动排序
        /// </summary>
        public void Sort()
        {
            // This uses Comparer<T>.Default, which throws InvalidOperationException when T has no
            // IComparable implementation. The sort is not stable, so equal items may change order.
            this.Items.Sort();
        }

        /// <summary>
        /// 指定排序策略对List进行排序
        /// </summary>
        /// <param name="comparison"></param>
        public void Sort(Comparison<T> comparison)
        {
            this.Items.Sort(comparison);
        }

        /// <summary>
        /// 接口排序
        /// </summary>
        /// <param name="comparer"></param>
        public void Sort(IComparer<T> comparer)
        {
            this.Items.Sort(comparer);
        }
        #endregion // ICollection
        #region 事件

        /// <summary>
        /// 添加之后
        /// </summary>
        /// <param name="item"></param>
        protected virtual void OnItemAdded(T item)
        { 
        }


        /// <summary>
        /// 添加之前
        /// </summary>
        /// <param name="item"></param>
        protected virtual void OnBeforeItemAdded(T item)
        { 
        }

        /// <summary>
        /// 删除之前
        /// </summary>
        /// <param name="item"></param>
        protected virtual void OnBeforeItemRemoved(T item)
        { 
        }

        /// <summary>
        /// 删除之后
        /// </summary>
        /// <param name="item"></param>
        protected virtual void OnAfterItemRemoved(T item)
        {
        }

        /// <summary>
        /// 清除之后
        /// </summary>
        protected virtual void OnAfterClear()
        {
        }

        #endregion
    }
}
