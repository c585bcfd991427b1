/*
 * Internal comparer that also decides whether it matches a type and pair, whether comparison
 * stops, and which members to skip.
 */
using System;
using System.Reflection;

namespace QB.Fx.Comparer.CustomComparers
{
	interface IComparerWithCondition : IComparer
	{
		bool IsMatch(Type type, object obj1, object obj2);

		bool IsStopComparison(Type type, object obj1, object obj2);

		bool SkipMember(Type type, MemberInfo member);
	}
}
