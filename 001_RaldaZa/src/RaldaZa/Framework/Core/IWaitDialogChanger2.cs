using System;

namespace RaldaZa.Framework.Core
{
	/// <summary>
	/// A wait dialog that is closed by disposing it.
	/// </summary>
	public interface IWaitDialogChanger2 : IDisposable
	{
	}
}
