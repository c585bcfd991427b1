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
		/// <summary>
		/// Shows the message with the exception's own message as an error.
		/// </summary>
		public static void ShowExceptionMessage(this IMessageService service, string message, System.Exception exception)
		{
			service.ShowError(null, message + "：" + exception.Message);
		}
	}
}
