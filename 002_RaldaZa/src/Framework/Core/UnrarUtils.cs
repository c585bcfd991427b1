using System.Windows.Forms;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Common.Utility.Security1;
using RaldaZa.Framework.Core.Base;
using RaldaZa.Framework.Core.NORDAVEL;
using RaldaZa.Framework.Core.Security;
using RaldaZa.Win32;

namespace RaldaZa.Framework.Core
{
	public abstract class UnrarUtils
	{
		private static UnrarUtils instance;
	}
}
