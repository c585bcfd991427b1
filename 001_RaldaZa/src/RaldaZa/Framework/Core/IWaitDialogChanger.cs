using System;

namespace RaldaZa.Framework.Core
{
	/// <summary>
	/// Being IDisposable, it can sit in a using block that disposes it even when the work throws,
	/// and Close is a separate member from Dispose.
	/// </summary>
	public interface IWaitDialogChanger : IDisposable
	{
		void SetCaption(string caption);

		void SetDescription(string description);

		void Close();
	}
}
