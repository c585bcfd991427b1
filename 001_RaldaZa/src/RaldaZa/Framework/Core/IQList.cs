/*
 * A list contract for QObject items, with typed indexing, owner access, swapping two positions and
 * a per-property maximum lookup.
 */
using System;
using System.Collections;

namespace RaldaZa.Framework.Core
{
	public interface IQList : IList, ICollection, IEnumerable
	{
		QObject this[int index]
		{
			get; set; }

		Type GetItemType();

		object GetOwner();

		void SetOwner(object owner);

		bool Exchange(int idx1, int idx2);

		int GetMaxIdent(string propname);
	}
}
