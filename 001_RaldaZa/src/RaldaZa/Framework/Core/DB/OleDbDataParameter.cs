/*
 * Wraps a provider-created DbParameter so that every DbParameter member reads and writes the
 * wrapped Inner instead of this object, which keeps no parameter state of its own. The
 * constructors set the name and type on Inner at once, so a null inner throws
 * NullReferenceException there.
 */
using System.Data;
using System.Data.Common;

namespace RaldaZa.Framework.Core.DB
{
    /// <summary>
    /// OleDb 的参数：名称、类型与值都交给工厂创建的参数(Inner)，OleDb 按位置绑定
    /// </summary>
    public class OleDbDataParameter : DbParameter
    {
        public OleDbDataParameter(DbParameter inner, string name, DbType dbType)
        {
            Inner = inner;
            Inner.ParameterName = name;
            Inner.DbType = dbType;
        }

        /// <summary>
        /// The type is set before the value, so the value goes to a parameter whose DbType is
        /// already fixed.
        /// </summary>
        public OleDbDataParameter(DbParameter inner, string name, DbType dbType, object value) : this(inner, name, dbType)
        {
            Inner.Value = value;
        }

        /// <summary>
        /// 工厂创建的参数
        /// </summary>
        public DbParameter Inner { get; private set; }

        public override DbType DbType { get { return Inner.DbType; } set { Inner.DbType = value; } }

        public override ParameterDirection Direction { get { return Inner.Direction; } set { Inner.Direction = value; } }

        public override bool IsNullable { get { return Inner.IsNullable; } set { Inner.IsNullable = value; } }

        public override string ParameterName { get { return Inner.ParameterName; } set { Inner.ParameterName = value; } }

        public override string SourceColumn { get { return Inner.SourceColumn; } set { Inner.SourceColumn = value; } }

        public override bool SourceColumnNullMapping { get { return Inner.SourceColumnNullMapping; } set { Inner.SourceColumnNullMapping = value; } }

        public override object Value { get { return Inner.Value; } set { Inner.Value = value; } }

        public override int Size { get { return Inner.Size; } set { Inner.Size = value; } }

        public override void ResetDbType()
        {
            Inner.ResetDbType();
        }
    }
}
