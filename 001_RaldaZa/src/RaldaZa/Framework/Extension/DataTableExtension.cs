/*
 * Turns a DataTable into XML text that includes its schema, and into a list of objects by copying
 * each row's cells into writable properties whose mapped names match column names. Unlike the
 * IDataReader ToList, the set of matched columns is fixed before the rows are read, and the table
 * is left as it was.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Xml;

namespace RaldaZa.Framework.Extension
{
    public static class DataTableExtension
    {
        /// <summary>
        /// 转换为Xml
        /// </summary>
        /// <returns></returns>
        public static string ToXml(this DataTable dataTable)
        {
            StringWriter stringwriter = new StringWriter();
            XmlTextWriter xmltextwriter = new XmlTextWriter(stringwriter);

            // When the table belongs to a DataSet, the whole DataSet is written, every table in it
            // included, not just this one.
            if (dataTable.DataSet == null)
                dataTable.WriteXml(xmltextwriter, XmlWriteMode.WriteSchema);
            else
                dataTable.DataSet.WriteXml(xmltextwriter, XmlWriteMode.WriteSchema);
            return stringwriter.ToString();
        }

        /// <summary>
        /// 实现 TResult 和 DataTable 转换 
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="dataTable"></param>
        /// <param name="field2PropFunc">字段表到属性的转换</param>
        /// <returns></returns>
        public static List<TResult> ToList<TResult>(this DataTable dataTable
            , Func<string, string> field2PropFunc = null
            , Func<TResult, bool> isCanAddFunc = null)
            where TResult : new()
        {
            var list = new List<TResult>();
            Type type = typeof(TResult);
            // Only top-level public types are accepted; a nested public class, which the
            // IDataReader version allows, gets an empty list here.
            if (type.IsPublic == false)
                return list;

            if (field2PropFunc == null)
                field2PropFunc = (k) => k;

            var props = new Dictionary<string, PropertyInfo>();

            foreach (var p in type.GetProperties().Where(p => p.CanWrite))
            {
                // Two properties mapping to the same key make Dictionary.Add throw
                // ArgumentException.
                props.Add(field2PropFunc(p.Name), p);
            }

            // Keys and column names are matched exactly, case included.
            List<string> fields = props.Keys.Intersect(dataTable.GetColumnNames()).ToList();

            foreach (DataRow dr in dataTable.Rows)
            {
                var record = new TResult();
                foreach (var field in fields)
                {
                    PropertyInfo prop = props[field];
                    object value = dr[field];
                    if (OpResultUtils.IsNullOrDBNULL(value))
                        continue;

                    Type propType = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                    // There is no enum step here: a number going into an enum property is handed
                    // to Convert.ChangeType like any other mismatched IConvertible.
                    if (propType == typeof(DateTime) && value is long)
                        value = new DateTime((long)value);
                    else if (!propType.IsInstanceOfType(value) && value is IConvertible)
                        value = Convert.ChangeType(value, propType);

                    prop.SetValue(record, value, null);
                }

                if (isCanAddFunc == null || isCanAddFunc(record))
                    list.Add(record);
            }
            return list;
        }
    }
}
