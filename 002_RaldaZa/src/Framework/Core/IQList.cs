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

		/// <summary>
		/// Removes the item and returns the index it had, -1 when it is not in the list.
		/// </summary>
		int Remove(IIdentProvider item);

		QObject this[int index]
		{
			get;
			set;
		}
	}
}
