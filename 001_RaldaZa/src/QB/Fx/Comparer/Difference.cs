namespace QB.Fx.Comparer
{
	/// <summary>
	/// One difference found by a comparer: the member path, both values as text and the kind of
	/// difference.
	/// </summary>
	public class Difference
	{
		public string MemberPath { get; private set; }

		public string Value1 { get; private set; }

		public string Value2 { get; private set; }

		public DifferenceTypes DifferenceType { get; private set; }

		public Difference(string memberPath, string value1, string value2, DifferenceTypes differenceType = DifferenceTypes.ValueMismatch)
		{
			MemberPath = memberPath;
			Value1 = value1;
			Value2 = value2;
			DifferenceType = differenceType;
		}

		public override string ToString()
		{
			return $"Difference: DifferenceType={DifferenceType}, MemberPath='{MemberPath}', Value1='{Value1}', Value2='{Value2}'.";
		}
	}
}
