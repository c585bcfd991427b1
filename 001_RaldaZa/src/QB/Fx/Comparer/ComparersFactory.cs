using System;
using System.Collections.Generic;

namespace QB.Fx.Comparer
{
	/// <summary>
	/// Base of the comparer factories: each factory registers the comparers it creates by the type
	/// they compare; a later registration for a type replaces the earlier one.
	/// </summary>
	public class ComparersFactory
	{
		private readonly Dictionary<Type, BaseComparer> _comparers = new Dictionary<Type, BaseComparer>();

		protected void RegisterComparer(BaseComparer comparer, Type type)
		{
			if (comparer == null)
				throw new ArgumentNullException(nameof(comparer));
			if (type == null)
				throw new ArgumentNullException(nameof(type));
			_comparers[type] = comparer;
		}
	}
}
