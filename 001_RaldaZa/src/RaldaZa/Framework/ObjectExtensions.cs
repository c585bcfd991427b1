using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace RaldaZa.Framework
{
    /// <summary>
    /// Conversions and reflection helpers the framework's data readers share.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// The default value of a type: zero for value types, null for the others.
        /// </summary>
        public static object Default(this Type type)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// Whether the text has at least one character.
        /// </summary>
        public static bool NotEmpty(this string text)
        {
            return !string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// Whether the text has at least one character.
        /// </summary>
        public static bool HasNonEmptyStr(this string text)
        {
            return !string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// The text's UTF-8 bytes.
        /// </summary>
        public static byte[] GetBytes(this string text)
        {
            return System.Text.Encoding.UTF8.GetBytes(text);
        }

        /// <summary>
        /// Whether the type is a list (implements IList).
        /// </summary>
        public static bool IsList(this Type type)
        {
            return typeof(System.Collections.IList).IsAssignableFrom(type);
        }

        /// <summary>
        /// Whether the type implements the interface T.
        /// </summary>
        public static bool HasInterfaceType<T>(this Type type)
        {
            return typeof(T).IsInterface && type != typeof(T) && typeof(T).IsAssignableFrom(type);
        }

        /// <summary>
        /// Whether the value is of an integer type (signed or unsigned, 8 to 64 bits).
        /// </summary>
        public static bool IsNumberInt(this object value)
        {
            return value is sbyte || value is byte || value is short || value is ushort || value is int
                || value is uint || value is long || value is ulong;
        }

        /// <summary>
        /// The type of a field or property; null for other members.
        /// </summary>
        public static Type GetTypeByMember(this MemberInfo member)
        {
            var field = member as FieldInfo;
            if (field != null)
                return field.FieldType;
            var property = member as PropertyInfo;
            return property != null ? property.PropertyType : null;
        }

        /// <summary>
        /// The element's attributes.
        /// </summary>
        public static IEnumerable<System.Xml.Linq.XAttribute> GetAttributes(this System.Xml.Linq.XElement element)
        {
            return element.Attributes();
        }

        /// <summary>
        /// The items of both arrays in order, without nulls and without repeats.
        /// </summary>
        public static T[] CombineExcNull<T>(this T[] first, T[] second)
        {
            return (first ?? new T[0]).Concat(second ?? new T[0]).Where(x => x != null).Distinct().ToArray();
        }

        /// <summary>
        /// The object as T; the default of T when it is not one.
        /// </summary>
        public static T As<T>(this object value)
        {
            return value is T ? (T)value : default(T);
        }

        /// <summary>
        /// The object's text; "" for null.
        /// </summary>
        public static string AsString(this object value)
        {
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// The object as a whole number: an integer or whole-number text (invariant culture); 0 for
        /// null, empty text or anything that does not convert.
        /// </summary>
        public static int AsInt32(this object value)
        {
            if (value == null)
            {
                return 0;
            }
            if (value is int)
            {
                return (int)value;
            }
            int result;
            if (value is string)
            {
                return int.TryParse(((string)value).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
            }
            try
            {
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return 0;
            }
            catch (InvalidCastException)
            {
                return 0;
            }
            catch (OverflowException)
            {
                return 0;
            }
        }

        /// <summary>
        /// The text converted to T with the current culture; defValue when it is empty or does not
        /// convert.
        /// </summary>
        public static T As<T>(this string text, T defValue)
        {
            if (string.IsNullOrEmpty(text))
            {
                return defValue;
            }
            try
            {
                return (T)ChangeType(text, typeof(T));
            }
            catch (FormatException)
            {
                return defValue;
            }
            catch (InvalidCastException)
            {
                return defValue;
            }
            catch (OverflowException)
            {
                return defValue;
            }
        }

        /// <summary>
        /// Sets a public property by name, converting the value to the property's type; a DBNull or
        /// null value sets the type's default. A name that is no writable property changes nothing.
        /// </summary>
        public static void SetPropertyValue(this object model, string propName, object value)
        {
            PropertyInfo property = model.GetType().GetProperty(propName);
            if (property == null || !property.CanWrite)
            {
                return;
            }
            Type type = property.PropertyType;
            if (value == null || value is DBNull)
            {
                property.SetValue(model, type.Default(), null);
                return;
            }
            property.SetValue(model, ChangeType(value, type), null);
        }

        /// <summary>
        /// The names of the reader's columns, in order.
        /// </summary>
        public static IEnumerable<string> GetColumnNames(this IDataReader reader)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                yield return reader.GetName(i);
            }
        }

        /// <summary>
        /// The names of the table's columns, in order.
        /// </summary>
        public static IEnumerable<string> GetColumnNames(this DataTable table)
        {
            return table.Columns.Cast<DataColumn>().Select(c => c.ColumnName);
        }

        private static object ChangeType(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            if (target.IsEnum)
            {
                return value is string ? Enum.Parse(target, (string)value, true) : Enum.ToObject(target, value);
            }
            if (target == typeof(Guid))
            {
                return new Guid(value.ToString());
            }
            if (typeof(IConvertible).IsAssignableFrom(target))
            {
                return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
            }
            return TypeDescriptor.GetConverter(target).ConvertFrom(value);
        }
    }
}
