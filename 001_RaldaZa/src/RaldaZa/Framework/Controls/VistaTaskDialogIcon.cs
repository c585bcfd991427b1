/*
 * Task dialog icons; None is 0 and each named icon counts down from 65535.
 */
namespace RaldaZa.Framework.Controls
{
	public enum VistaTaskDialogIcon : uint
	{
		None = 0u,

		Warning = 65535u,

		Error = 65534u,

		Information = 65533u,

		Shield = 65532u
	}
}
