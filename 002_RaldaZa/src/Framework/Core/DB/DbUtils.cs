using System.Data.Common;
using System.Data.OleDb;
using RaldaZa.Core;
using RaldaZa.Framework.Common.SystemLayer;
using RaldaZa.Framework.Common.Utility.Security1;
using RaldaZa.Framework.Core.Base;
using RaldaZa.Framework.Core.NORDAVEL;
using RaldaZa.Framework.Core.ExceptionStore;
using RaldaZa.Framework.Core.Security;
using RaldaZa.Framework.ExceptionStore;
using RaldaZa.Framework.ExceptionStore.Utility;
using RaldaZa.Framework.Services.Data;
using RaldaZa.Framework.Services.IO;

namespace RaldaZa.Framework.Core.DB
{
	public enum DbProviderType
	{
		SqlServer2000,
		SqlServer,
		Oracle,
		SqLite,
		OleDb
	}

	public abstract class DbUtils
	{
		/// <summary>
		/// Public mutable format string; changing it affects every OleDb connection built
		/// afterwards.
		/// </summary>
		public static string OleDbConnectStrFormat;

		private static DbUtils instance;
	}
}
