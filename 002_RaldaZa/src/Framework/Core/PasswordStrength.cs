/*
 * Keeps a password string and a score DataTable.
 */
using System.Data;

namespace RaldaZa.Framework.Core
{
	public class PasswordStrength
	{
		private System.Data.DataTable scoreTable;

		private string password;

		internal static PasswordStrength instance;
	}
}
