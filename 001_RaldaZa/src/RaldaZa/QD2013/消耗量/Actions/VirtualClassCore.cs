/*
 * Holds one shared map from category (LB) to the group object that category's rows hang under. The
 * chain is VirtualClassCore, then Structure, then OperatingObject.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.消耗量.Actions
{
    /// <summary>
    /// 消耗量树的虚拟分组: 各类别(人/材/机/主...)的工料机挂在哪个分组对象之下
    /// </summary>
    public class VirtualClassCore
    {
        /// <summary>
        /// Created once, so every CreateInstance call shares the same map.
        /// </summary>
        private static readonly VirtualClassCore instance = new VirtualClassCore();

        private readonly VirtualClassStructure structure = new VirtualClassStructure();

        /// <summary>
        /// 共用的一个实例
        /// </summary>
        public static VirtualClassCore CreateInstance()
        {
            return instance;
        }

        /// <summary>
        /// 分组结构
        /// </summary>
        public VirtualClassStructure Structure
        {
            get { return this.structure; }
        }
    }

    /// <summary>
    /// 分组结构: 类别到分组对象
    /// </summary>
    public class VirtualClassStructure
    {
        private readonly OperatingObjectMap operatingObject = new OperatingObjectMap();

        /// <summary>
        /// 按类别(LB)取分组对象
        /// </summary>
        public OperatingObjectMap OperatingObject
        {
            get { return this.operatingObject; }
        }
    }

    /// <summary>
    /// 类别到分组对象; 没有分组的类别为空(其工料机挂在树的根上)
    /// </summary>
    public class OperatingObjectMap
    {
        private readonly Dictionary<string, object> map = new Dictionary<string, object>();

        /// <summary>
        /// A null or unknown lb reads as null, which means the rows sit at the tree root. Setting a
        /// key overwrites its earlier entry. Setting with a null lb throws, because the dictionary
        /// accepts no null key. Keys are case-sensitive.
        /// </summary>
        public object this[string lb]
        {
            get
            {
                object value;
                return lb != null && this.map.TryGetValue(lb, out value) ? value : null;
            }
            set { this.map[lb] = value; }
        }
    }
}
