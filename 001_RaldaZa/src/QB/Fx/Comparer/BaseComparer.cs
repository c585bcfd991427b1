using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using QB.Fx.Comparer.ValueComparers;

namespace QB.Fx.Comparer
{
	/// <summary>
	/// Settings, parent comparer and value-comparer overrides (by member, by type, by member name)
	/// that every comparer shares. A child comparer falls back to its parent's overrides.
	/// </summary>
	public abstract class BaseComparer : IBaseComparer
	{
		private ComparisonSettings _settings = new ComparisonSettings();
		private readonly List<ComparerOverride> _overrides = new List<ComparerOverride>();

		protected BaseComparer()
		{
			DefaultValueComparer = new DefaultValueValueComparer();
		}

		/// <summary>
		/// Never null: assigning null keeps default settings.
		/// </summary>
		public ComparisonSettings Settings
		{
			get { return _settings; }
			set { _settings = value ?? new ComparisonSettings(); }
		}

		public BaseComparer ParentComparer { get; set; }

		public IValueComparer DefaultValueComparer { get; private set; }

		public void SetDefaultComparer(IValueComparer valueComparer)
		{
			if (valueComparer == null)
				throw new ArgumentNullException(nameof(valueComparer));
			DefaultValueComparer = valueComparer;
		}

		public void AddComparerOverride<TProp>(Expression<Func<TProp>> memberLambda, IValueComparer valueComparer)
		{
			AddComparerOverride(GetMemberInfo(memberLambda), valueComparer);
		}

		public void AddComparerOverride(MemberInfo memberInfo, IValueComparer valueComparer)
		{
			if (memberInfo == null)
				throw new ArgumentNullException(nameof(memberInfo));
			if (valueComparer == null)
				throw new ArgumentNullException(nameof(valueComparer));
			_overrides.Add(new ComparerOverride { Member = memberInfo, ValueComparer = valueComparer });
		}

		public void AddComparerOverride(Type type, IValueComparer valueComparer, Func<MemberInfo, bool> filter = null)
		{
			if (type == null)
				throw new ArgumentNullException(nameof(type));
			if (valueComparer == null)
				throw new ArgumentNullException(nameof(valueComparer));
			_overrides.Add(new ComparerOverride { Type = type, ValueComparer = valueComparer, Filter = filter });
		}

		public void AddComparerOverride<TType>(IValueComparer valueComparer, Func<MemberInfo, bool> filter = null)
		{
			AddComparerOverride(typeof(TType), valueComparer, filter);
		}

		public void AddComparerOverride<TProp>(Expression<Func<TProp>> memberLambda, Func<TProp, TProp, ComparisonSettings, bool> compareFunction, Func<TProp, string> toStringFunction)
		{
			AddComparerOverride(memberLambda, new DynamicValueComparer<TProp>(compareFunction, toStringFunction));
		}

		public void AddComparerOverride<TProp>(Expression<Func<TProp>> memberLambda, Func<TProp, TProp, ComparisonSettings, bool> compareFunction)
		{
			AddComparerOverride(memberLambda, new DynamicValueComparer<TProp>(compareFunction));
		}

		public void AddComparerOverride(string memberName, IValueComparer valueComparer, Func<MemberInfo, bool> filter = null)
		{
			if (string.IsNullOrWhiteSpace(memberName))
				throw new ArgumentNullException(nameof(memberName));
			if (valueComparer == null)
				throw new ArgumentNullException(nameof(valueComparer));
			_overrides.Add(new ComparerOverride { MemberName = memberName, ValueComparer = valueComparer, Filter = filter });
		}

		/// <summary>
		/// The value comparer for a whole value of the given type.
		/// </summary>
		protected IValueComparer GetValueComparer(Type type)
		{
			var found = _overrides.FirstOrDefault(o => o.Type != null && o.Type == type && o.Filter == null);
			if (found != null)
				return found.ValueComparer;
			return ParentComparer != null ? ParentComparer.GetValueComparer(type) : DefaultValueComparer;
		}

		/// <summary>
		/// Similar when no difference was found.
		/// </summary>
		protected bool AreSimilar(IEnumerable<Difference> differences)
		{
			return differences == null || !differences.Any();
		}

		/// <summary>
		/// Similar when the value comparer chosen for the type says the two values are equal.
		/// </summary>
		protected bool AreSimilar(Type type, object obj1, object obj2)
		{
			return GetValueComparer(type).Compare(obj1, obj2, Settings);
		}

		private static MemberInfo GetMemberInfo<TProp>(Expression<Func<TProp>> memberLambda)
		{
			var memberExpression = memberLambda?.Body as MemberExpression;
			if (memberExpression == null)
				throw new ArgumentException("The lambda must name a property or field.", nameof(memberLambda));
			return memberExpression.Member;
		}

		private class ComparerOverride
		{
			public MemberInfo Member;
			public Type Type;
			public string MemberName;
			public Func<MemberInfo, bool> Filter;
			public IValueComparer ValueComparer;
		}
	}
}
