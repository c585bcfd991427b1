namespace RaldaZa.Framework.Core
{
	/// <summary>
	/// Event data carrying a read-only byte array and a flag a handler can set.
	/// </summary>
	public class DataAvailableEventArgs
	{
		public readonly byte[] Data;

		public bool ContinueOperation;
	}
}
