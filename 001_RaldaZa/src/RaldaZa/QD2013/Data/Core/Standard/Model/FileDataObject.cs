/*
 * Gives library data objects static helpers that open a SQLite file for one call, run a query, a
 * scalar or a batch of writes, and close it again even when the work throws. Models map to tables
 * by reflection: readable and writable public properties of simple types become columns of the
 * same name. That mapping drives generated inserts, updates by ID, and reading rows back into
 * models. Parameter helpers bind null as DBNull and turn comma lists of numbers into an
 * in-condition.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Core.Standard.Model
{
    /// <summary>
    /// 库文件数据对象的公共部分：每次调用按给定的库文件路径打开 SQLite 库，查询出表或写入行后关闭，
    /// 不保留状态。查询结果可转成 JSON（一行一个对象，列名为键）。
    /// </summary>
    public abstract class FileDataObject
    {
        protected static DataTable Query(string path, string sql, params SQLiteParameter[] parameters)
        {
            return WithLibrary(path, helper => helper.ExecuteDataTable(sql, parameters));
        }

        protected static object Scalar(string path, string sql, params SQLiteParameter[] parameters)
        {
            return WithLibrary(path, helper => helper.ExecuteScalar(sql, parameters));
        }

        /// <summary>
        /// 在一个事务中执行全部语句，返回是否有行受影响
        /// </summary>
        protected static bool Execute(string path, IList<string> sqls, IList<IDataParameter[]> parameters)
        {
            // An empty batch returns false without opening the file, so callers with nothing to
            // write get the same answer as a write that changed no rows.
            if (sqls.Count == 0)
                return false;
            // True only when the count returned by the helper for the whole batch is above zero.
            return WithLibrary(path, helper => helper.ExecuteNonQuery(sqls, parameters) > 0);
        }

        /// <summary>
        /// Opens the library at path, runs work on it and closes it again.
        /// </summary>
        private static T WithLibrary<T>(string path, Func<SqLiteDbHelper, T> work)
        {
            SqLiteDbHelper helper = new SqLiteDbHelper(path);
            try
            {
                return work(helper);
            }
            finally
            {
                // Close runs in finally, so the file is released even when the query or write
                // throws; the exception still reaches the caller.
                helper.Close();
            }
        }

        protected static bool Execute(string path, string sql, params SQLiteParameter[] parameters)
        {
            // A single statement goes through the batch overload, so it shares the
            // false-on-no-rows result; with no parameters given, params supplies an empty array.
            return Execute(path, new List<string> { sql }, new List<IDataParameter[]> { parameters });
        }

        protected static string ToJson(DataTable table)
        {
            return JsonConvert.SerializeObject(table);
        }

        protected static SQLiteParameter Param(string name, object value)
        {
            // null is bound as DBNull.Value, so the column receives SQL NULL, e.g. a null int?
            // Sort writes NULL.
            return new SQLiteParameter(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// "1,2,3" 形式的编号串拆成参数；非数字的段落不取
        /// </summary>
        protected static string IdsCondition(string column, string idList, List<SQLiteParameter> parameters)
        {
            List<string> names = new List<string>();
            // Commas and semicolons both split, and blank parts are dropped, e.g. "3, x;7" keeps
            // "3" and "7" and gives "ID in (@id0,@id1)" with @id0=3 and @id1=7; when no part
            // parses, the result is null and callers must check for it.
            foreach (string part in (idList ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int id;
                if (!int.TryParse(part.Trim(), out id))
                    continue;
                // Names count only the kept parts, so they run @id0, @id1 and so on without gaps;
                // each call starts again at @id0.
                string name = "@id" + names.Count;
                names.Add(name);
                parameters.Add(Param(name, id));
            }
            return names.Count == 0 ? null : column + " in (" + string.Join(",", names) + ")";
        }

        /// <summary>
        /// 模型的可写简单属性（数字、文字、日期；标了 XmlIgnore 的不存），列名即属性名
        /// </summary>
        protected static List<PropertyInfo> ColumnProperties(Type type)
        {
            // Indexers and properties marked XmlIgnore, such as computed views, are left out, so
            // they are never written or read as columns.
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && IsColumnType(p.PropertyType)
                    && !p.IsDefined(typeof(System.Xml.Serialization.XmlIgnoreAttribute), true))
                .ToList();
        }

        private static bool IsColumnType(Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            // Nullable wrappers are unwrapped first, so int? and DateTime? count; enums, Guid,
            // byte[] and class types are not columns.
            return t.IsPrimitive || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime);
        }

        /// <summary>
        /// 模型插入（ID 为 0 时由库分配）
        /// </summary>
        protected static void AddInsert(string table, object model, List<string> sqls, List<IDataParameter[]> parameters)
        {
            // ID is left out only when it boxes to int 0, so the database assigns it; any other ID
            // value, including a long 0, is written as given.
            List<PropertyInfo> props = ColumnProperties(model.GetType())
                .Where(p => !(p.Name == "ID" && Equals(p.GetValue(model, null), 0))).ToList();
            sqls.Add("insert into " + table + " (" + string.Join(",", props.Select(p => p.Name)) + ") values ("
                + string.Join(",", props.Select(p => "@" + p.Name)) + ")");
            parameters.Add(props.Select(p => (IDataParameter)Param("@" + p.Name, p.GetValue(model, null))).ToArray());
        }

        /// <summary>
        /// 模型按 ID 更新其余各列（kept 中的列不动）
        /// </summary>
        protected static bool Update(string path, string table, object model, params string[] kept)
        {
            // Dropping kept columns here also keeps them out of the parameters; if ID is kept or
            // absent, nothing runs and false is returned.
            List<PropertyInfo> props = ColumnProperties(model.GetType()).Where(p => !kept.Contains(p.Name)).ToList();
            PropertyInfo id = props.FirstOrDefault(p => p.Name == "ID");
            if (id == null)
                return false;
            List<PropertyInfo> sets = props.Where(p => p != id).ToList();
            // For example, a model with ID, BH and Sort gives "update T set BH=@BH,Sort=@Sort
            // where ID=@ID", with all three bound.
            string sql = "update " + table + " set " + string.Join(",", sets.Select(p => p.Name + "=@" + p.Name)) + " where ID=@ID";
            return Execute(path, sql, props.Select(p => Param("@" + p.Name, p.GetValue(model, null))).ToArray());
        }

        /// <summary>
        /// 表中各行读成模型（列名与属性名相同的才取）
        /// </summary>
        protected static List<BaseModel> ReadModels<T>(DataTable table) where T : BaseModel, new()
        {
            return ReadRows<T>(table).Cast<BaseModel>().ToList();
        }

        protected static List<T> ReadRows<T>(DataTable table) where T : new()
        {
            List<PropertyInfo> props = ColumnProperties(typeof(T));
            List<T> models = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                T model = new T();
                foreach (PropertyInfo p in props)
                {
                    // Properties with no matching column, or NULL in this row, keep whatever new
                    // T() gave them, e.g. null for a string.
                    if (!table.Columns.Contains(p.Name) || row[p.Name] == DBNull.Value)
                        continue;
                    Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    // Convert.ChangeType converts to the unwrapped type, e.g. a long 7 into an
                    // int? property as 7; a value that cannot convert throws and stops the whole
                    // read.
                    p.SetValue(model, Convert.ChangeType(row[p.Name], t), null);
                }
                models.Add(model);
            }
            return models;
        }
    }
}
