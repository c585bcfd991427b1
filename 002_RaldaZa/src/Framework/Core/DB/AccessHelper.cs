/*
 * Class whose only member is a private static instance of itself.
 */
using System.Data.OleDb;
using RaldaZa.Framework.Core.Base;
using RaldaZa.Framework.Core.Collections;

namespace RaldaZa.Framework.Core.DB
{
	public class AccessHelper
	{
		private static AccessHelper instance;
	}
}
