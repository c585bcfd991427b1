/*
 * Abstract class whose only member is an internal static instance.
 */
using System.Windows.Forms;
using RaldaZa.Framework.Core.NORDAVEL;
using RaldaZa.Framework.Core.Security;

namespace RaldaZa.Framework.Core
{
	public abstract class XXmlReaderEx
	{
		internal static XXmlReaderEx instance;
	}
}
