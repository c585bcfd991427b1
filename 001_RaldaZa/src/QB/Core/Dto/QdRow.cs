namespace QB.Core.Dto
{
	/// <summary>
	/// A row of the bill comparison's detail: a bill item of the exchange file (IRawXmData) or one of
	/// its materials (IRawClData). The detail template selector shows bill rows and material rows
	/// with their own templates.
	/// </summary>
	public class QdRow
	{
		public QdRow(object data)
		{
			this.Data = data;
		}

		public object Data { get; private set; }

		/// <summary>
		/// Whether the row is a bill item.
		/// </summary>
		public bool IsXm()
		{
			return this.Data is IRawXmData;
		}
	}
}
