using System;

namespace QB.Fx.Comparer.ValueComparers
{
	/// <summary>
	/// Value comparer built from a compare function and, optionally, a text function.
	/// </summary>
	public class DynamicValueComparer<T> : IValueComparer<T>
	{
		private readonly Func<T, T, ComparisonSettings, bool> _compareFunction;
		private readonly Func<T, string> _toStringFunction;

		public DynamicValueComparer(Func<T, T, ComparisonSettings, bool> compareFunction, Func<T, string> toStringFunction = null)
		{
			if (compareFunction == null)
				throw new ArgumentNullException(nameof(compareFunction));
			_compareFunction = compareFunction;
			_toStringFunction = toStringFunction ?? (value => value?.ToString());
		}

		public bool Compare(object obj1, object obj2, ComparisonSettings settings)
		{
			return Compare((T)obj1, (T)obj2, settings);
		}

		public bool Compare(T obj1, T obj2, ComparisonSettings settings)
		{
			return _compareFunction(obj1, obj2, settings);
		}

		public string ToString(object value)
		{
			return ToString((T)value);
		}

		public string ToString(T value)
		{
			return _toStringFunction(value);
		}
	}
}
