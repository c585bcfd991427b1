/*
 * Declares comparers in two shapes: an untyped one, whose type is given either at call time or as
 * a generic argument, and a typed IComparer<T>. Each returns a bool, a bool plus the list of
 * differences, or only the differences.
 */
using System;
using System.Collections.Generic;

namespace QB.Fx.Comparer
{
	public interface IComparer : IBaseComparer
	{
		bool Compare(Type type, object obj1, object obj2, out IEnumerable<Difference> differences);

		bool Compare<T>(T obj1, T obj2, out IEnumerable<Difference> differences);

		bool Compare(Type type, object obj1, object obj2);

		bool Compare<T>(T obj1, T obj2);

		IEnumerable<Difference> CalculateDifferences(Type type, object obj1, object obj2);

		IEnumerable<Difference> CalculateDifferences<T>(T obj1, T obj2);
	}

	public interface IComparer<in T> : IBaseComparer
	{
		bool Compare(T obj1, T obj2, out IEnumerable<Difference> differences);

		bool Compare(T obj1, T obj2);

		IEnumerable<Difference> CalculateDifferences(T obj1, T obj2);
	}
}
