/*
 * Disposable wait-dialog control that sets caption and description text and closes;
 * AppUtils.WaitFactory returns one.
 */
using System;

namespace RaldaZa.Framework.Core
{
	public interface IWaitDialogChanger : IDisposable
	{
		void SetCaption(string caption);

		void SetDescription(string description);

		void Close();
	}
}
