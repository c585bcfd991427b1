using System;
using System.Collections;

namespace RaldaZa.Framework.Core
{
	/// <summary>
	/// Indexer hides IList's object indexer with a typed QObject one.
	/// </summary>
	public interface IQList : IList, ICollection, IEnumerable
	{
		Type GetItemType();

		object GetOwner();

		void SetOwner(object owner);

		/// <summary>
		/// Returns whether the swap happened, so callers must check the result.
		/// </summary>
		bool Exchange(int idx1, int idx2);

		int GetMaxIdent(string propname);

		QObject this[int index]
		{
			get;
			set;
		}
	}
}
