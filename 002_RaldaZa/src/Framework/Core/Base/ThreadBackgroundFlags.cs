/*
 * Flags that select the background modes: Cpu is 1, IO is 2, and All (3) combines both.
 */
using System;

namespace RaldaZa.Framework.Core.Base
{
	[Flags]
	public enum ThreadBackgroundFlags
	{
		None = 0,
		Cpu = 1,
		IO = 2,
		All = 3
	}
}
