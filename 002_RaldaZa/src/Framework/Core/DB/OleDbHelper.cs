/*
 * OleDb helper whose connection string is readonly, so it is fixed at construction.
 */
using System.Data.OleDb;
using System.Web;
using RaldaZa.Framework.Core.Base;
using RaldaZa.Framework.Core.Security;

namespace RaldaZa.Framework.Core.DB
{
	public class OleDbHelper
	{
		private readonly string connectionString;

		internal static OleDbHelper instance;
	}
}
