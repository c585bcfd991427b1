/*
 * Event data carrying a readonly byte array and a ContinueOperation flag that handlers can set,
 * plus its delegate.
 */
namespace RaldaZa.Framework.Core
{
	public class DataAvailableEventArgs
	{
		public bool ContinueOperation;

		public readonly byte[] Data;

		internal static DataAvailableEventArgs instance;
	}

	public delegate void DataAvailableHandler(object sender, DataAvailableEventArgs e);
}
