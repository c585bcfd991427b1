/*
 * QPackage subclass declared partial, with a private static instance.
 */
using RaldaZa.Framework.Core.Base;

namespace RaldaZa.Framework.Core
{
	public partial class QZipPackage : QPackage
	{
		private static QZipPackage instance;
	}
}
