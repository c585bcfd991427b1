namespace QB.Fx.Comparer.ValueComparers
{
	/// <summary>
	/// Compares with object.Equals and shows values with ToString.
	/// </summary>
	public class DefaultValueValueComparer : IValueComparer
	{
		public bool Compare(object obj1, object obj2, ComparisonSettings settings)
		{
			return obj1?.Equals(obj2) ?? obj2 == null;
		}

		public string ToString(object value)
		{
			return value?.ToString();
		}
	}
}
