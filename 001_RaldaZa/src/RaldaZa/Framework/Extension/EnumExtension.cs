/*
 * Reads names and DescriptionAttribute text from enum values by reflection and tests membership in
 * a list. GetDescription finds the field whose name equals the value's ToString and falls back to
 * that name. GetRemark does the same lookup but falls back to an empty string. The list methods
 * walk Enum.GetValues and apply GetDescription or ToString to each value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;


namespace RaldaZa.Framework.Extension
{
    public static class EnumExtension
    {
        /// <summary>
        /// 判断枚举值是否为所列值之一
        /// </summary>
        public static bool In<T>(this T value, params T[] values) where T : struct, Enum
        {
            // Uses default equality; an empty values list gives false.
            return Array.IndexOf(values, value) >= 0;
        }

        /// <summary>
        /// 获取描述信息
        /// </summary>
        /// <param name="enumName"></param>
        /// <returns></returns>
        public static string GetDescription(this Enum enumName)
        {
            Type type = enumName.GetType();
            string tempName = enumName.ToString();

            // The value must be one named member: a combined flag or an undefined number has no
            // field of that name.
            FieldInfo fieldInfo = type.GetField(tempName);//1.反射
            DescriptionAttribute[] attributes = fieldInfo.GetDescriptAttr();//2.获取描述信息

            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return enumName.ToString();
            }
        }

        /// <summary>
        /// 根据FieldInfo返回DescriptionAttribute[]
        /// </summary>
        /// <param name="fieldInfo"></param>
        /// <returns></returns>
        public static DescriptionAttribute[] GetDescriptAttr(this FieldInfo fieldInfo)
        {
            // GetCustomAttributes with a type returns an array of that attribute type, so the as
            // cast yields a DescriptionAttribute array, empty when none is applied.
            return fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true) as DescriptionAttribute[];
        }

        /// <summary>
        /// 获取传入类型的Description集合
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static List<string> GetEnumDescriptions(this Type enumType)
        {
            List<string> list = new List<string>();
            // Enum.GetValues throws ArgumentException when enumType is not an enum, and lists
            // values in order of their underlying value.
            Array Arrays = Enum.GetValues(enumType);
            foreach (var item in Arrays)
            {
                list.Add(((Enum)item).GetDescription());
            }
            return list;
        }
        /// <summary>
        /// 获取传入类型的名称
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static List<string> GetEnumNames(this Type enumType)
        {
            List<string> list = new List<string>();
            Array Arrays = Enum.GetValues(enumType);
            foreach (var item in Arrays)
            {
                list.Add(((Enum)item).ToString());
            }
            return list;
        }
        /// <summary>
        /// 获得枚举对象的注释.
        /// 得到枚举值后 通过本方法可以取得枚举值得描述
        /// </summary>
        /// <param name="em">枚举项</param>
        /// <returns>枚举的注释</returns>
        public static string GetRemark(this Enum em)
        {
            Type type = em.GetType();
            FieldInfo fd = type.GetField(em.ToString());
            if (fd != null)
            {
                DescriptionAttribute[] attributes = fd.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
                // Unlike GetDescription, a member without a description yields an empty string,
                // not its name.
                return attributes != null && attributes.Length > 0 ? attributes[0].Description : string.Empty;
            }
            return string.Empty;
        }
    }
}
