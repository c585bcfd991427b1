using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RaldaZa.Data
{
    /// <summary>
    /// A table's name and fields, from which the table is created when a file lacks it
    /// (AccuracySetting.LoadFromConfig: 精度设置 with SettingXml).
    /// </summary>
    public class TableEntity
    {
        private readonly List<Field> _fields = new List<Field>();

        public TableEntity(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public void AddField(Field field)
        {
            _fields.Add(field);
        }

        /// <summary>
        /// "create table if not exists NAME(FIELD TYPE, ...)"; each field's type follows its DbType.
        /// </summary>
        public string GetCreateSql()
        {
            return string.Format("create table if not exists {0}({1})", Name,
                string.Join(", ", _fields.Select(f => f.Name + " " + f.GetSqlType())));
        }
    }

    /// <summary>
    /// A field of a TableEntity: its name, type and the value a new row has.
    /// </summary>
    public class Field
    {
        public Field(string name, DbType type, object defaultValue)
        {
            Name = name;
            Type = type;
            DefaultValue = defaultValue;
        }

        public string Name { get; private set; }
        public DbType Type { get; private set; }
        public object DefaultValue { get; private set; }

        /// <summary>The SQLite column type of the field's DbType.</summary>
        public string GetSqlType()
        {
            switch (Type)
            {
                case DbType.Binary:
                    return "blob";
                case DbType.Boolean:
                case DbType.Byte:
                case DbType.Int16:
                case DbType.Int32:
                case DbType.Int64:
                    return "integer";
                case DbType.Currency:
                case DbType.Decimal:
                case DbType.Double:
                case DbType.Single:
                    return "real";
                default:
                    return "text";
            }
        }
    }
}
