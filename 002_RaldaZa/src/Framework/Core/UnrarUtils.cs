/*
 * Abstract class holding one private static instance of itself.
 */
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Core.Base;
using RaldaZa.Framework.Core.Security;

namespace RaldaZa.Framework.Core
{
	public abstract class UnrarUtils
	{
		private static UnrarUtils instance;
	}
}
