using System;

namespace RaldaZa.Framework.Core.Base
{
	/// <summary>
	/// Tells a <see cref="ProgressEventHandler"/> that work has advanced.
	/// </summary>
	public class ProgressEventArgs : EventArgs
	{
	}
}
