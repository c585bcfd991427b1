namespace QB.Fx.Comparer
{
	/// <summary>
	/// Options shared by a comparer and its child comparers.
	/// </summary>
	public class ComparisonSettings
	{
		/// <summary>
		/// A value mismatch of one member, both values given as text (null stays null).
		/// </summary>
		public Difference DifferenceCreator(string memberPath, object value1, object value2)
		{
			return new Difference(memberPath, value1?.ToString(), value2?.ToString());
		}
	}
}
