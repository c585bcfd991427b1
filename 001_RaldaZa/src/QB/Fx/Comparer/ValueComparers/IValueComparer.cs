/*
 * Compares two values under the comparison settings and renders a value as text; the generic form
 * adds typed overloads.
 */
namespace QB.Fx.Comparer.ValueComparers
{
	public interface IValueComparer
	{
		bool Compare(object obj1, object obj2, ComparisonSettings settings);

		string ToString(object value);
	}

	public interface IValueComparer<in T> : IValueComparer
	{
		bool Compare(T obj1, T obj2, ComparisonSettings settings);

		string ToString(T value);
	}
}
