using System;
using System.Linq;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 通用List类,主框架中的List都应是这个类的子类
    /// 注意:这里序列化是用的主框架序列化,
    /// 不要在C::Var中定义子列表,应使用List或定义子QList
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable ]
    public class QList<T> : GList<T>, IQList, IGetOwner, ISetOwner where T : QObject,new()
    {
        private object _owner;

        ///构造函数(3个)
        /// <summary>
        /// 构造函数1
        /// </summary>
        public QList()
            : base()
        {}

        /// <summary>
        /// 构造函数2
        /// </summary>
        /// <param name="owner">List所属主人</param>
        public QList(object owner)
            : base()
        { _owner = owner; }

        /// <summary>
        /// 构造函数3
        /// </summary>
        /// <param name="capacity">初始容量</param>
        public QList(int capacity)
            : base(capacity)
        {}

        ///List覆盖的事件(2个)
        /// <summary>
        /// 添加之后
        /// </summary>
        /// <param name="item"></param>
        protected override void OnItemAdded(T item)
        {
            base.OnItemAdded(item);
            item.SetOwner(this);
        }
 

        /// <summary>
        /// 删除之后
        /// </summary>
        /// <param name="item"></param>
        protected override void OnAfterItemRemoved(T item)
        {
            base.OnAfterItemRemoved(item);
            item.SetOwner(null);
        }


        /// <summary>
        /// 设置主人
        /// </summary>
        /// <param name="owner">新主人</param>
        public void SetOwner(object owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// 获取主人
        /// </summary>
        /// <returns>主人</returns>
        public object GetOwner()
        {
            return _owner;
        }

        /// <summary>
        /// 获得主人的指定(强类型)引用，
        /// 如果无主人或主人不是指定类型，则返回null
        /// </summary>
        /// <typeparam name="TAsType"></typeparam>
        /// <returns>主人的指定(强类型)引用</returns>
        public TAsType OwnerAs<TAsType>() where TAsType : class
        {
            return _owner as TAsType;
        }

        /// <summary>
        /// 获取List所属的顶层父对象
        /// </summary>
        /// <returns></returns>
        public QObject OwnerAsQObject()
        {
            object P = this;
            while (P != null && P is ListProxy)
                P = Objs.Inh.FindInhParentExForm<IGetOwner>((ListProxy)P);

            if (P == null)
                return null;
            return (QObject)P;
        }

        /// <summary>
        /// 获取List所属的顶层父对象 不一定是QObject类型
        /// </summary>
        /// <returns></returns>
        public object GetRoot2()
        {
            object P = this;
            while (P != null && P is ListProxy)
                P = Objs.Inh.FindInhParentExForm<IGetOwner>((ListProxy)P);

            return P;
        }

        #region 继承自接口IQList的方法
        /// <summary>
        /// 获取或设置索引的对象
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        QObject IQList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = (T)value;
            }
        }

        /// <summary>
        /// 移除一项，返回它原来的位置；不在列表中时返回-1
        /// </summary>
        int IQList.Remove(IIdentProvider item)
        {
            int index = IndexOf(item as T);
            if (index >= 0)
                RemoveAt(index);
            return index;
        }

        /// <summary>
        /// 获取List项类型
        /// </summary>
        /// <returns>List项类型</returns>
        public virtual Type GetItemType()
        {
            return typeof(T);
        }
        #endregion// 继承自接口IQList的方法

        #region GetMaxIdent 获取最大名称值
        /// <summary>
        /// Add@2016-07-25 快速获取某种对象的最大名称
        /// </summary>
        /// <returns></returns>
        public int GetMaxIdent(string propname)
        {
            int MaxIdent = 0;
            ForEach(delegate(T item)
            {
                if (item.EditStatus == EditStatus.Deleted)
                    return;

                int temp = item.GetIdent();
                if (temp > MaxIdent)
                { MaxIdent = temp; }
            });

            return MaxIdent;
        }

        #endregion
        #region 跨版本的序列化
        private bool InternalSaveTo(System.IO.Stream stream)
        {
            return RaldaZa.SaveHelper.ToStream(this , stream); 
        }

        /// <summary>
        /// 额外添加一个可以跨版本的方法
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public virtual bool SaveTo(System.IO.Stream stream)
        {
            return InternalSaveTo(stream);
        }

        /// <summary>
        /// 写到string 然后用base64
        /// </summary>
        /// <param name="isBase64"></param>
        /// <returns></returns>
        public string WriteToString(bool isBase64=false)
        {
#if C_S
            System.IO.MemoryStream LStream = new System.IO.MemoryStream();
            SaveTo(LStream);
            LStream.Flush();
            string str = LStream.ToArray().BytesToString(isBase64);
            LStream.Dispose();
            return str;
#else
            if ( isBase64 )
                return QObjects.ToJson(this).BytesToString();
            return QObjects.ToJson(this);
#endif
        }

        private bool InternalReadFrom(System.IO.Stream stream)
        {
            return RaldaZa.SaveHelper.FromStream(stream, this);
        }

        /// <summary>
        /// 额外添加一个可以跨版本的方法
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public virtual bool ReadFrom(System.IO.Stream stream)
        {
                return InternalReadFrom(stream);
        }

        /// <summary>
        /// 反序列化之前
        /// </summary>
        public virtual void BeforeDeSerialize()
        { }

        public virtual void AfterDeSerialize()
        { }

        /// <summary>
        /// 从字符串中读取
        /// </summary>
        /// <param name="isBase64">保留参数</param>
        public bool ReadFromString(string str, bool isBase64=false)
        {
            {
                BeforeDeSerialize();
                bool b = (bool)QObjects.From(str, this);
                AfterDeSerialize();
                return b;
            }
        }

        public static object CrateFromString(string str , Type t)
        {
            object b = QObjects.From<object>(str, t);
            return b;
        }
        #endregion

    }
}
