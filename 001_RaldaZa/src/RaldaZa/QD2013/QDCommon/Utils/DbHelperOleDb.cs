/*
 * Abstract holder of one static OLE DB connection string, shared across the whole process.
 */
using System.Data.Common;
using System.Data.OleDb;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDCommon.Utils
{
	public abstract class DbHelperOleDb
	{
		//数据库连接字符串
		public static string connectionString;
	}
}
