using System.Runtime.InteropServices;

namespace QB.Fx.Applications.Services
{
	/// <summary>
	/// Provides extensions to the <see cref="IMessageService"/> interface: the messages without an owner window.
	/// </summary>
	[ComVisible(false)]
	public static class MessageServiceExtensions
	{
		public static void ShowMessage(this IMessageService service, string message)
		{
			service.ShowMessage(null, message);
		}

		public static void ShowWarning(this IMessageService service, string message)
		{
			service.ShowWarning(null, message);
		}

		public static void ShowError(this IMessageService service, string message)
		{
			service.ShowError(null, message);
		}
	}
}
