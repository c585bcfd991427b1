/*
 * Gives enum values a readable label taken from the DescriptionAttribute on their field, found by
 * reflection. When there is no matching field or attribute, or reflection fails, the value's own
 * name is used.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace RaldaZa.QD2013.Data.Common
{
    /// <summary>
    /// 枚举扩展
    /// </summary>
    internal static class EnumExtension
    {
        /// <summary>
        /// 获取枚举的描诉
        /// </summary>
        /// <param name="enumName">枚举扩展对象</param>
        public static string GetDescription(this Enum enumName)
        {
            try
            {
                var type = enumName.GetType();
                // ToString gives the member name, which is then used to find the field. Combined
                // flags or undefined numbers give names that match no field.
                var mi = type.GetField(enumName.ToString());

                // For example, an undefined value 5 has no field, so "5" is returned.
                if (mi == null)
                    return enumName.ToString();

                var ad = mi.GetDescriptAttr();

                // Only the first attribute's text is used when more than one is present.
                return (ad != null) && (ad.Length > 0)
                    ? ad[0].Description
                    : enumName.ToString();
            }
            catch (Exception)
            {
                return enumName.ToString();
            }
        }

        /// <summary>
        /// 获取枚举的Description特性信息
        /// </summary>
        /// <param name="fieldInfo">枚举字段信息</param>
        public static DescriptionAttribute[] GetDescriptAttr(this FieldInfo fieldInfo)
        {
            if (fieldInfo == null)
                return null;

            // Returns null rather than an empty array when the field has no DescriptionAttribute,
            // so callers must check for null.
            var attr = (DescriptionAttribute[])Attribute.GetCustomAttributes(fieldInfo, typeof(DescriptionAttribute));

            if (attr.Length > 0)
                return attr;

            return null;
        }
    }
}
