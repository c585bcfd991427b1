/*
 * Abstract class whose only member is an internal static instance field.
 */
using System.Windows.Forms;
using RaldaZa.Framework.Core.Base;

namespace RaldaZa.Framework.Core
{
	public abstract class TopMostMessageBox
	{
		internal static TopMostMessageBox instance;
	}
}
