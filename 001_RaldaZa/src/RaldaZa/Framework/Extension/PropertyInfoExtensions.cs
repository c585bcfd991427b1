/*
 * Converts text taken from a UI or a file into a value that can be assigned to a property through
 * reflection. When parsing fails, the result is the property type's default, not an exception.
 * Nullable properties are parsed as their underlying type but default to null.
 */
using System;
using System.Reflection;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// 属性的扩展方法
    /// </summary>
    public static class PropertyInfoExtensions
    {
        /// <summary>
        /// 把文本转成可以赋给该属性的值：文字原样，可转换的类型（数字、布尔、日期、枚举）按属性的类型转换，
        /// 转不了或文本为空时为该类型的默认值
        /// </summary>
        public static object GetSetableValue(this PropertyInfo property, string text)
        {
            // A Nullable<T> property is handled as T, so an int? is parsed as an int.
            var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (type == typeof(string) || type == typeof(object))
                return text;
            // Only non-nullable value types get a real instance; e.g. an int property with ""
            // gives 0, an int? gives null, and a reference type gives null.
            object defaultValue = type.IsValueType && Nullable.GetUnderlyingType(property.PropertyType) == null
                ? Activator.CreateInstance(type) : null;
            if (string.IsNullOrWhiteSpace(text))
                return defaultValue;
            try
            {
                if (type.IsEnum)
                    return Enum.Parse(type, text.Trim(), true);
                if (typeof(IConvertible).IsAssignableFrom(type))
                    return Convert.ChangeType(text.Trim(), type);
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            catch (ArgumentException)
            {
            }
            return defaultValue;
        }
    }
}
