/*
 * Callback a task dialog invokes with itself, notification data and caller-supplied data,
 * returning a bool.
 */
namespace RaldaZa.Framework.Controls
{
	public delegate bool VistaTaskDialogCallback(VistaActiveTaskDialog taskDialog, VistaTaskDialogNotificationArgs args, object callbackData);
}
