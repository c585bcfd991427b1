using System;

namespace RaldaZa.Framework.Controls
{
	/// <summary>
	/// What a task dialog tells its <see cref="VistaTaskDialogCallback"/> when it notifies it.
	/// </summary>
	public class VistaTaskDialogNotificationArgs : EventArgs
	{
	}
}
