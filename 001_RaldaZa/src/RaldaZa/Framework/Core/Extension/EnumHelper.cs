/*
 * Tests and sets enum flags for any integer underlying type, and reads DescriptionAttribute text
 * for enum members. GetDescription resolves a single named value through the int-keyed dictionary
 * from GetDescriptions(Type). That method reflects into the generic GetDescriptions<TEnum>.
 * Combined values are split bit by bit across the declared members, and their descriptions are
 * joined with commas.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using System.Linq.Expressions;

namespace RaldaZa.Framework.Core.Extension
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class EnumHelper
    {
        /// <summary>
        /// Both values are widened to ulong, with signed types sign-extended. The result is true
        /// when every bit of flag is set in value. Example: value 0b0110 with flag 0b0100 gives
        /// true, with flag 0b1100 gives false, and a zero flag always gives true.
        /// </summary>
        public static bool Has(this Enum value, Enum flag)
        {
            // Two different enum types are rejected even when they share an underlying type.
            if (value.GetType() != flag.GetType())
                throw new ArgumentException("Enum type mismatch!");

            var type = value.GetType().GetEnumUnderlyingType();
            ulong a = 0, b = 0;
            if (type == typeof(byte))
            {
                // A boxed enum unboxes to its underlying type, which is why each branch casts
                // through object.
                a = (byte)(object)value;
                b = (byte)(object)flag;
            }
            else if (type == typeof(sbyte))
            {
                a = (ulong)(sbyte)(object)value;
                b = (ulong)(sbyte)(object)flag;
            }
            else if (type == typeof(ushort))
            {
                a = (ushort)(object)value;
                b = (ushort)(object)flag;
            }
            else if (type == typeof(short))
            {
                a = (ulong)(short)(object)value;
                b = (ulong)(short)(object)flag;
            }
            else if (type == typeof(uint))
            {
                a = (uint)(object)value;
                b = (uint)(object)flag;
            }
            else if (type == typeof(int))
            {
                a = (ulong)(int)(object)value;
                b = (ulong)(int)(object)flag;
            }
            else if (type == typeof(ulong))
            {
                a = (ulong)(object)value;
                b = (ulong)(object)flag;
            }
            else if (type == typeof(long))
            {
                a = (ulong)(long)(object)value;
                b = (ulong)(long)(object)flag;
            }
            return (a & b) == b;
        }

        public static T Set<T>(this Enum source, T flag, bool value)
        {
            var type = Enum.GetUnderlyingType(typeof(T));
            // ulong-based enums go through ToUInt64, because values above long.MaxValue would
            // overflow ToInt64. Every other type is read as a long and reinterpreted unchecked.
            // Example: source 3, flag 2, value false gives 3 & ~2 = 1.
            Func<object, ulong> toBits = o => type == typeof(ulong) ? Convert.ToUInt64(o) : unchecked((ulong)Convert.ToInt64(o));
            var sourceValue = toBits(source);
            var flagValue = toBits(flag);
            var result = value ? (sourceValue | flagValue) : (sourceValue & ~flagValue);
            return (T)Enum.ToObject(typeof(T), result);
        }

        /// <summary>
        /// 获取对应枚举的Description
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDescription(this Enum value)
        {
            var type = value.GetType();

            // A name without a comma or "Or" is looked up directly. First throws when no declared
            // member has this value.
            if (value.ToString().IndexOf(',') == -1 && value.ToString().IndexOf("Or") == -1)
            {
                return GetDescriptions(type).First(x => x.Key == (int)(object)value).Value;
            }

            // Enum.GetNames and Enum.GetValues list members in the same order, so desc[n] names
            // the member whose value is enumValue[n].
            var desc = Enum.GetNames(value.GetType());
            //将对应的枚举转换成的int
            int len = desc.Length;
            Array enumValues = Enum.GetValues(type);
            int[] enumValue = new int[len];
            int j = 0;

            foreach (var i in enumValues)
            {
                enumValue[j] = (int)i;
                j++;
            }

            int n = 0;
            int selEnumValue = (int)(object)value;
            string result = "";
            // Members are walked in order, and the bits each one shares with the remainder are
            // subtracted. Example: with Read=1 and Write=2, value 3 matches Read (remainder 2) and
            // then Write (remainder 0), giving "ReadDesc,WriteDesc". A zero-valued member gives k
            // = 0 and is skipped.
            while (selEnumValue > 0)
            {
                int k = selEnumValue & enumValue[n];
                if (k > 0)
                {
                    selEnumValue -= k;
                    result += $",{type.GetField(desc[n]).GetCustomAttributes(typeof(DescriptionAttribute), false)[0].As<DescriptionAttribute>().Description}";
                }
                n++;
            }
            // Every description was appended with a leading comma, so only the first one needs
            // trimming.
            return result.TrimStart(',');
        }

        /// <summary>
        /// 从枚举获取值/描述的字典
        /// </summary>
        /// <typeparam name="TEnum"></typeparam>
        /// <returns></returns>
        public static Dictionary<TEnum, string> GetDescriptions<TEnum>()
        {
            var type = typeof(TEnum);
            var fields = type.GetFields(BindingFlags.Static | BindingFlags.Public);

            // An enum's public static fields are its members. A member without a Description falls
            // back to its name through ToString.
            var result = from f in fields
                         where f.FieldType == type || f.FieldType == type.GetEnumUnderlyingType()
                         let d = Attribute.GetCustomAttribute(f, typeof(DescriptionAttribute), false) as DescriptionAttribute
                         let value = (TEnum)f.GetValue(null)
                         select new
                         {
                             Value = value,
                             Description = d == null ? value.ToString() : d.Description
                         };

            // ToDictionary throws ArgumentException when two members share a value.
            return result.ToDictionary(k => k.Value, v => v.Description);
        }

        /// <summary>
        /// 从枚举获取值/描述的字典
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static Dictionary<int, string> GetDescriptions(Type enumType)
        {
            if (!enumType.IsEnum)
                throw new ArgumentException($"类型{enumType}不是一个Enum");

            var type = typeof(EnumHelper);
            // Both overloads share a name, so IsGenericMethodDefinition selects the generic one.
            // It is static and parameterless, hence Invoke(null, null).
            var  method = type.GetMethods().First(o => o.Name == nameof(GetDescriptions) && o.IsGenericMethodDefinition);
            var  generic = method.MakeGenericMethod(enumType.UnderlyingSystemType);
            var result = (IDictionary)generic.Invoke(null, null);
            // The keys are boxed enum values unboxed to int. This works for int-based enums; a
            // byte-based enum's keys would not unbox to int.
            return result.Cast<DictionaryEntry>().ToDictionary(k => (int)k.Key, v => (string)v.Value);
        }
    }
}
