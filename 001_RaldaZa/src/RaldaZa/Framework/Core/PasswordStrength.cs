/*
 * Keeps a password alongside a DataTable of scores.
 */
using System.Data;

namespace RaldaZa.Framework.Core
{
	public class PasswordStrength
	{
		private DataTable scoreTable;

		private string password;
	}
}
