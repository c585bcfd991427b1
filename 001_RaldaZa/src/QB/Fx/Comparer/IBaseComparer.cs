/*
 * Configuration shared by comparers: a default value comparer, settings, and overrides that put
 * another value comparer in place for chosen members, types or names.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using QB.Fx.Comparer.ValueComparers;

namespace QB.Fx.Comparer
{
	public interface IBaseComparer
	{
		IValueComparer DefaultValueComparer { get; }

		ComparisonSettings Settings { get; }

		void SetDefaultComparer(IValueComparer valueComparer);

		/// <summary>
		/// The member is picked from a lambda such as () =&gt; x.Name, so the override is tied to
		/// that member at compile time.
		/// </summary>
		void AddComparerOverride<TProp>(Expression<Func<TProp>> memberLambda, IValueComparer valueComparer);

		void AddComparerOverride(MemberInfo memberInfo, IValueComparer valueComparer);

		/// <summary>
		/// Targets the members of the given type; the optional filter receives each MemberInfo.
		/// </summary>
		void AddComparerOverride(Type type, IValueComparer valueComparer, Func<MemberInfo, bool> filter = null);

		void AddComparerOverride<TType>(IValueComparer valueComparer, Func<MemberInfo, bool> filter = null);

		/// <summary>
		/// Builds the override from a function that compares two values under the settings, plus a
		/// function that turns a value into text; the next overload leaves out the text function.
		/// </summary>
		void AddComparerOverride<TProp>(Expression<Func<TProp>> memberLambda, Func<TProp, TProp, ComparisonSettings, bool> compareFunction, Func<TProp, string> toStringFunction);

		void AddComparerOverride<TProp>(Expression<Func<TProp>> memberLambda, Func<TProp, TProp, ComparisonSettings, bool> compareFunction);

		/// <summary>
		/// Targets members by their name instead of by MemberInfo or type.
		/// </summary>
		void AddComparerOverride(string memberName, IValueComparer valueComparer, Func<MemberInfo, bool> filter = null);
	}
}
