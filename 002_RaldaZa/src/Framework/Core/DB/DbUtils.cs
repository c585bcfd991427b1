/*
 * Names the supported database providers and declares a helper with a static OleDb
 * connection-string format.
 */
using System.Data.Common;
using System.Data.OleDb;
using RaldaZa.Framework.Common.SystemLayer;
using RaldaZa.Framework.Core.Base;
using RaldaZa.Framework.Core.Security;

namespace RaldaZa.Framework.Core.DB
{
	public enum DbProviderType
	{
		SqlServer2000,
		SqlServer,
		Oracle,
		SqLite,
		OleDb,
		MySql,
		/// <summary>
		/// SqlLite is an alias with the same value as SqLite (3).
		/// </summary>
		SqlLite = SqLite
	}

	public abstract class DbUtils
	{
		public static string OleDbConnectStrFormat;

		private static DbUtils instance;
	}
}
