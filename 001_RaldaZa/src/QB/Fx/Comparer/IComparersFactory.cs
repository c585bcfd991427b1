/*
 * Hands out typed or Type-keyed comparers, optionally with settings and a parent BaseComparer.
 */
using System;

namespace QB.Fx.Comparer
{
	public interface IComparersFactory
	{
		IComparer<T> GetObjectsComparer<T>(ComparisonSettings settings = null, BaseComparer parentComparer = null);

		IComparer GetObjectsComparer(Type type, ComparisonSettings settings = null, BaseComparer parentComparer = null);
	}
}
