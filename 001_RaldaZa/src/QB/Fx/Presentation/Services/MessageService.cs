namespace QB.Fx.Presentation.Services
{
	using System.ComponentModel.Composition;
	using System.Runtime.InteropServices;
	using System.Windows;
	using QB.Fx.Applications.Services;

	/// <summary>
	/// 消息服务
	/// </summary>
	[ComVisible(false)]
	[Export(typeof(IMessageService))]
	public class MessageService : IMessageService
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public MessageService()
		{
		}

		/// <summary>
		/// With no default result and default options, neither alters the standard box.
		/// </summary>
		private static MessageBoxResult MessageBoxResult
		{
			get
			{
				return MessageBoxResult.None;
			}
		}

		private static MessageBoxOptions MessageBoxOptions
		{
			get
			{
				return default(MessageBoxOptions);
			}
		}

		/// <summary>
		/// An owner is used only when it is a Window. Any other object, including null, gives an
		/// unowned box. The caption is always empty.
		/// </summary>
		private static MessageBoxResult Show(object owner, string message, MessageBoxButton button, MessageBoxImage icon)
		{
			var ownerWindow = owner as Window;
			if (ownerWindow != null)
				return MessageBox.Show(ownerWindow, message, string.Empty, button, icon, MessageBoxResult, MessageBoxOptions);
			return MessageBox.Show(message, string.Empty, button, icon, MessageBoxResult, MessageBoxOptions);
		}

		/// <summary>
		/// 信息通知
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="message"></param>
		public void ShowMessage(object owner, string message)
		{
			Show(owner, message, MessageBoxButton.OK, MessageBoxImage.None);
		}

		/// <summary>
		/// 信息通知
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="message"></param>
		public void ShowInformation(object owner, string message)
		{
			Show(owner, message, MessageBoxButton.OK, MessageBoxImage.Information);
		}

		/// <summary>
		/// 警告通知
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="message"></param>
		public void ShowWarning(object owner, string message)
		{
			Show(owner, message, MessageBoxButton.OK, MessageBoxImage.Warning);
		}

		/// <summary>
		/// 错误通知
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="message"></param>
		public void ShowError(object owner, string message)
		{
			Show(owner, message, MessageBoxButton.OK, MessageBoxImage.Error);
		}

		/// <summary>
		/// 提示
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		public bool? ShowQuestion(object owner, string message)
		{
			// Yes maps to true and No to false. Cancel or closing the box maps to null.
			var result = Show(owner, message, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
			if (result == MessageBoxResult.Yes)
				return true;
			if (result == MessageBoxResult.No)
				return false;
			return null;
		}

		/// <summary>
		/// 弹出YesNo
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		public bool ShowYesNoQuestion(object owner, string message)
		{
			// Anything but Yes, including closing the box, counts as false.
			return Show(owner, message, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
		}

		/// <summary>
		/// Shows a view window as a dialog, owned by owner when that is a Window, with dataContext as
		/// its data context when one is given; null for a view that is no window.
		/// </summary>
		public bool? Show(object view, object owner, object dataContext)
		{
			var window = view as Window;
			if (window == null)
				return null;
			var ownerWindow = owner as Window;
			if (ownerWindow != null)
				window.Owner = ownerWindow;
			if (dataContext != null)
				window.DataContext = dataContext;
			return window.ShowDialog();
		}
	}
}
