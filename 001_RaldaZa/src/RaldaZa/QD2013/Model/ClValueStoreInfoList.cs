/*
 * An element list of ClValueStore entries. Its static helper pushes one project type onto every
 * store in the list.
 */
using System;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
	[Serializable]
	public class ClValueStoreInfoList : ElementList<ClValueStore>
	{
		public ClValueStoreInfoList()
		{
		}

		public ClValueStoreInfoList(QObject owner) : base(owner)
		{
		}

		/// <summary>
		/// 把分项工程的工程类型交给表中每个指标存储（它们按类型折算）；list 为 null 时不动
		/// </summary>
		public static void UpdateZgFactor(ClValueStoreInfoList list, GclxInt? gclx)
		{
			// A missing list is not an error: the call simply returns. An empty list also changes
			// nothing.
			if (list == null)
			{
				return;
			}
			foreach (var store in list)
			{
				store.Gclx = gclx;
			}
		}
	}
}
