using System.Data.OleDb;
using System.Web;
using RaldaZa.Framework.Common.Utility.Security1;
using RaldaZa.Framework.Core.Base;
using RaldaZa.Framework.Core.Security;
using RaldaZa.Framework.ExceptionStore.Utility;
using RaldaZa.Framework.Services;
using RaldaZa.Framework.Services.Data;
using RaldaZa.Framework.Services.IO;
using RaldaZa.Framework.Services.Serialization;
using RaldaZa.Framework.Services.Xml;

namespace RaldaZa.Framework.Core.DB
{
	public class OleDbHelper
	{
		/// <summary>
		/// Fixed at construction, so one helper always targets a single database.
		/// </summary>
		private readonly string connectionString;

		internal static OleDbHelper instance;
	}
}
