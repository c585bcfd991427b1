/*
 * Keeps static reflection lookups per type, shared by every user of the class: field lists,
 * property lists and name-to-member maps.
 */
using System.Collections.Generic;
using System.Reflection;

namespace RaldaZa.Framework.Serialization
{
    /// <summary>
    /// 序列化读取缓存
    /// </summary>
    public abstract class SerializerRwCache
    {
        private static Dictionary<System.Type, IEnumerable<FieldInfo>> _fieldCache;
        private static Dictionary<System.Type, IEnumerable<PropertyInfo>> _propertyCache;
        /// <summary>
        /// Two levels: first by type, then by member name.
        /// </summary>
        private static Dictionary<System.Type, Dictionary<string, MemberInfo>> _memberCache;
    }
}
