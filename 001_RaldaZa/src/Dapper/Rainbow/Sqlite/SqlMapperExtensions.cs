using System;
using System.Data;
using System.Linq;

namespace Dapper.Rainbow.Sqlite
{
    /// <summary>Row writes on a SQLite connection, by the entity's own type.</summary>
    public static class SqlMapperExtensions
    {
        /// <summary>
        /// Inserts the entity into the table named after its type: every public readable property of a plain type
        /// except the key (Id), which SQLite assigns. Returns the new row's rowid.
        /// </summary>
        public static long Insert<T>(this IDbConnection connection, T entity, IDbTransaction transaction = null) where T : class
        {
            var columns = typeof(T).GetProperties()
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && !string.Equals(p.Name, "Id", StringComparison.OrdinalIgnoreCase) && IsPlain(p.PropertyType))
                .Select(p => p.Name).ToList();
            var sql = "INSERT INTO [" + typeof(T).Name + "] (" + string.Join(", ", columns.Select(c => "[" + c + "]")) + ") VALUES ("
                + string.Join(", ", columns.Select(c => "@" + c)) + "); SELECT last_insert_rowid()";
            return connection.ExecuteScalar<long>(sql, entity, transaction);
        }

        private static bool IsPlain(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(Guid) || type == typeof(byte[]);
        }
    }
}
