/*
 * Button sets a task dialog can offer, from YesNo through None.
 */
namespace RaldaZa.Framework.Controls
{
	public enum eTaskDialogButtons
	{
		YesNo,

		YesNoCancel,

		OKCancel,

		OK,

		Close,

		Cancel,

		None
	}
}
