/*
 * Four system icon kinds for dialogs.
 */
namespace RaldaZa.Framework.Controls
{
	public enum eSysIcons
	{
		Information,

		Question,

		Warning,

		Error
	}
}
