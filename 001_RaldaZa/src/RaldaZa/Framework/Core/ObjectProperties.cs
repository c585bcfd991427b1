/*
 * Reads and writes public instance properties of an object by name through reflection, with an
 * extension method to wrap any object. The property is looked up first, and reads and writes then
 * report missing, indexed, unreadable or read-only properties with null or false instead of
 * throwing.
 */
using System;
using System.Reflection;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 按名称读写对象的公共实例属性(QObject 的 GetPropertyValue/SetPropertyValue/HasProperty 经由此处)
    /// </summary>
    public class ObjectProperties
    {
        private readonly object _target;

        public ObjectProperties(object target)
        {
            _target = target;
        }

        /// <summary>
        /// 获得指定名称的公共实例属性，无此属性或名称为空时返回null
        /// </summary>
        public PropertyInfo GetProperty(string name)
        {
            if (_target == null || string.IsNullOrEmpty(name))
                return null;
            // 自派生类向基类查找，子类用 new 隐藏的同名属性优先
            for (var type = _target.GetType(); type != null; type = type.BaseType)
            {
                // Looking up one level at a time with DeclaredOnly avoids the
                // AmbiguousMatchException that a plain lookup throws when a derived class hides a
                // base property with new.
                var property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                    return property;
            }
            return null;
        }

        /// <summary>
        /// 获得指定名称的属性的值，无此属性或不可读时返回null
        /// </summary>
        public object GetPropertyValue(string name)
        {
            // Null comes back both for a missing property and for a property whose value is null;
            // the ref overload tells them apart.
            object ret = null;
            GetPropertyValue(name, ref ret);
            return ret;
        }

        /// <summary>
        /// 读到属性值时返回true，ret 为其值；否则返回false，ret 不变
        /// </summary>
        public bool GetPropertyValue(string name, ref object ret)
        {
            var property = GetProperty(name);
            // Indexers are excluded because this call passes no index arguments.
            if (property == null || !property.CanRead || property.GetIndexParameters().Length > 0)
                return false;
            ret = property.GetValue(_target, null);
            return true;
        }

        /// <summary>
        /// 设置指定名称的属性的值，无此属性或只读时返回false
        /// </summary>
        public bool SetPropertyValue(string name, object value)
        {
            var property = GetProperty(name);
            if (property == null || !property.CanWrite || property.GetIndexParameters().Length > 0)
                return false;
            // The value is not converted, so one of the wrong type makes reflection throw.
            property.SetValue(_target, value, null);
            return true;
        }
    }

    public static class ObjectPropertiesExtensions
    {
        /// <summary>
        /// Works on a null receiver too, giving a wrapper whose lookups all return null or false.
        /// </summary>
        public static ObjectProperties GetProperties(this object obj)
        {
            return new ObjectProperties(obj);
        }

        public static object GetPropertyValue(this object obj, string name)
        {
            return obj.GetProperties().GetPropertyValue(name);
        }
    }
}
