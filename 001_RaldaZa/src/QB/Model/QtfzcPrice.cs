using System;

namespace QB.Model
{
    /// <summary>
    /// 其他费子项费用
    /// </summary>
    [Serializable]
    public class QtfzcItem
    {
        /// <summary>
        /// 编码
        /// </summary>
        public string BH { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public String MC { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal JE { get; set; }

        /// <summary>
        /// 其他费Id
        /// </summary>
        public long ParentId { get; set; }

        public long Id { get; set; }

        public string Name
        {
            get { return MC; }
        }

        /// <summary>The item's values as a row shows them: code, name, amount.</summary>
        public System.Collections.Generic.List<string> Values
        {
            get { return new System.Collections.Generic.List<string> { BH, MC, JE.ToString() }; }
        }

        /// <summary>The unit project the item is of.</summary>
        public Catalog ParentCatalog { get; set; }

        /// <summary>The item it lies under, null at the top.</summary>
        public QtfzcItem Parent { get; set; }
    }

    /// <summary>
    /// 其他费子项费用
    /// </summary>
    [Serializable]
    public class QtfItem : EntityBase
    {
        /// <summary>
        /// 编码
        /// </summary>
        public string BH { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public String MC { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal JE { get; set; }

        /// <summary>
        /// 项目费Id
        /// </summary>
        public long ParentId { get; set; }
    }

    /// <summary>
    /// Adds no members and only gives QtfItem rows a distinct type. SerializableAttribute is not
    /// inherited, so it must stay on each subclass for binary serialization to accept it.
    /// </summary>
    [Serializable]
    public class Qtfzc : QtfItem { }

    /// <summary>
    /// Same fields as QtfItem, as with Qtfzc above.
    /// </summary>
    [Serializable]
    public class Zljezc : QtfItem { }

    [Serializable]
    public class Zgjzc : QtfItem { }
}
