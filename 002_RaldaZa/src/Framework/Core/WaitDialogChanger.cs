/*
 * IWaitDialogChanger implementation that wraps one WaitDialogForm.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core
{
	public sealed partial class WaitDialogChanger : IWaitDialogChanger, IDisposable
	{
		private WaitDialogForm dialog;

		private static WaitDialogChanger instance;
	}
}
