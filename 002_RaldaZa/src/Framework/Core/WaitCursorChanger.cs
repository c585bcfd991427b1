/*
 * Disposable class that keeps the previous Cursor in oldCursor.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core
{
	public sealed partial class WaitCursorChanger : IDisposable
	{
		private Cursor oldCursor;

		internal static WaitCursorChanger instance;
	}
}
