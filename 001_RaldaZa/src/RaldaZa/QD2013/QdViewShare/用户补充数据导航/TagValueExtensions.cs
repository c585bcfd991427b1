/*
 * Reads values from a node's Tag by public property name, ignoring case, and gives catalog nodes
 * their Tag as a CustomDataCatalog.
 */
using System;
using System.Reflection;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 节点 Tag 上的取值：按属性名（不分大小写）读出并转换
    /// </summary>
    public static class TagValueExtensions
    {
        public static T Value<T>(this object tag, string name)
        {
            // A null tag or an unknown property name both lead to default(T).
            PropertyInfo property = tag == null ? null : tag.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            object value = property == null ? null : property.GetValue(tag, null);
            // A null value or an empty string also gives default(T). For example, T = int yields
            // 0.
            if (value == null || (value is string && (string)value == string.Empty))
                return default(T);
            // Otherwise Convert.ChangeType converts the value, so "12" read as int gives 12, and a
            // value it cannot convert throws.
            return (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// 目录节点的 Tag 作为目录
        /// </summary>
        public static CustomDataCatalog ParamObject(this object tag)
        {
            // A null Tag, or one of another type, gives a new empty catalog, never null.
            return tag as CustomDataCatalog ?? new CustomDataCatalog();
        }
    }
}
