/*
 * Task dialog buttons as bit flags; each value is one bit, so Yes | No gives 6.
 */
using System;

namespace RaldaZa.Framework.Controls
{
	[Flags]
	public enum VistaTaskDialogCommonButtons : int
	{
		None = 0,

		Ok = 1,

		Yes = 2,

		No = 4,

		Cancel = 8,

		Retry = 0x10,

		Close = 0x20
	}
}
