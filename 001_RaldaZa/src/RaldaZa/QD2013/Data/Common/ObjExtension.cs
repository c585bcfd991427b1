/*
 * Null-tolerant helpers turn arbitrary objects into strings, doubles, enums or other convertible
 * types, and list a type's public property names. ToFloat builds on ToStr. ConvertBasicType uses
 * IsNullable to unwrap Nullable targets. Each GetPropertyNames overload ends in the Type overload
 * that reads IgnoreAttribute.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RaldaZa.QD2013.Data.Common
{
    static class ObjExtension
    {

        public static string ToStr(this object obj)
        {
            if (obj != null)
                return obj.ToString();
            else
                return "";
        }

        public static double ToFloat(this object obj)
        {
            if (obj != null)
            {
                double val = 0;
                // Parsing uses the current culture's number format. Text that fails, such as
                // "abc", yields 0 just like null, so 0 cannot tell a real zero from unreadable
                // input.
                if (double.TryParse(obj.ToStr(), out val))
                {
                    return val;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }


        public static bool IsNullable(Type type, out Type valueType)
        {
            valueType = Nullable.GetUnderlyingType(type);
            return valueType != null;
        }

        public static object ConvertBasicType(this object value, Type dstType)
        {
            if (dstType.IsEnum)
            {
                // Enum targets are matched through the value's string form, so a member name or a
                // numeric string both parse, and an unknown name makes Enum.Parse throw.
                return Enum.Parse(dstType, value.ToString());
            }
            else if (IsNullable(dstType, out Type nullableValueType))
            {
                // For a Nullable<int> target the value is converted to int, and the boxed int is
                // usable wherever an int? is expected.
                return (value as IConvertible).ToType(nullableValueType, null);
            }
            else
            {
                return (value as IConvertible).ToType(dstType, null);
            }
        }

        public static List<string> GetPropertyNames(this object source)
        {
            return source.GetType().GetPropertyNames();
        }

        public static List<string> GetPropertyNames(this Type source)
        {
            return source.GetPropertyNames(true);
        }

        public static List<string> GetPropertyNames(this Type source, bool declarationOrder)
        {
            var names = new List<string>();

            int i = 0;
            foreach (var property in source.GetProperties())
            {
                // A property carrying IgnoreAttribute is either dropped or listed under the
                // attribute's IndexName instead of its own name.
                if (Attribute.GetCustomAttribute(property, typeof(IgnoreAttribute)) is IgnoreAttribute attr)
                {
                    if (attr.Ignore)
                    {
                        continue;
                    }
                    // An unset Order (zero or negative) is filled from a counter that advances
                    // only for such properties, so the first gets 0 and the next 1. The attribute
                    // object itself is changed.
                    if (attr.Order <= 0)
                    {
                        attr.Order = i++;
                    }
                    names.Add(attr.IndexName);
                }
                else
                {
                    names.Add(property.Name);
                }
            }

            return names;
        }
    }

}
