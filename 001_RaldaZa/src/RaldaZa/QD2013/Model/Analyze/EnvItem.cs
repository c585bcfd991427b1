using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// 计算公式
    /// </summary>
    public class EnvItem
    {
        string _id;

        /// <summary>
        /// 编号
        /// </summary>
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        string _caption;

        /// <summary>
        /// 名称
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        string _Key;
        /// <summary>
        /// 关键字
        /// </summary>
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        bool _canEdit;
        /// <summary>
        /// 是否可修改
        /// </summary>
        public bool CanEdit
        {
            get { return _canEdit; }
            set { _canEdit = value; }
        }

        bool _readonly;
        /// <summary>
        /// 是否只读
        /// </summary>
        public bool ReadOnly
        {
            get { return _readonly; }
            set { _readonly = value; }
        }

        bool _visible;
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        bool _hidden;
        /// <summary>
        /// 是否隐藏
        /// </summary>
        public bool Hidden
        {
            get { return _hidden; }
            set { _hidden = value; }
        }

        string _KeyValues;
        /// <summary>
        /// 关键字列表
        /// </summary>
        public string KeyValues
        {
            get { return _KeyValues; }
            set { _KeyValues = value; }
        }

        string _value;
        /// <summary>
        /// 当前值
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        bool _multi;
        /// <summary>
        /// 是否多重
        /// </summary>
        public bool Multi
        {
            get { return _multi; }
            set { _multi = value; }
        }

        /// <summary>
        /// 子项列表
        /// </summary>
        public List<EnvItem> EnvItemList;

        /// <summary>
        /// 构造函数
        /// </summary>
        public EnvItem()
        {
        }

        /// <summary>
        /// 根据键值查找
        /// </summary>
        /// <param name="aKey">键</param>
        /// <returns></returns>
        public EnvItem FindByKey(string aKey)
        {
            // The search is depth-first, checking this item before its children, and the first
            // match in child order is returned. Keys compare by ordinal equality, so a null aKey
            // matches an item whose Key is null.
            if (Key == aKey)
                return this;

            // A null child list is treated as a leaf. The items must form a tree, because a cycle
            // through EnvItemList would recurse without end.
            if (EnvItemList != null)
            {
                foreach (var item in EnvItemList)
                {
                    EnvItem result = item.FindByKey(aKey);

                    if (result != null)
                        return result;
                }
            }

            // Null means neither this item nor any descendant has the key.
            return null;
        }

        // Plain values the callers read and write; each keeps the value last set.
        public float ApplyFeeRate { get; set; }
    }
}
