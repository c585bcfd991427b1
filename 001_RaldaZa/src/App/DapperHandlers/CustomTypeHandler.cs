using Dapper;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using CalcEngine;

namespace App.DapperHandlers
{
	internal sealed partial class CustomTypeHandler : SqlMapper.ITypeHandler
	{ 
		/// <summary>
		/// Writes the value as it is; null goes to the database as DBNull.
		/// </summary>
		public void SetValue(System.Data.IDbDataParameter parameter, object value)
		{
			parameter.Value = value ?? System.DBNull.Value;
		}

		/// <summary>
		/// Converts a column value to the member's type; DBNull gives null.
		/// </summary>
		public object Parse(System.Type destinationType, object value)
		{
			return value == null || value is System.DBNull ? null : System.Convert.ChangeType(value, destinationType);
		}
	}
}
