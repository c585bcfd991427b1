using System;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
	/// <summary>
	/// Serializable list of ClValueStore entries. The owner goes straight to the ElementList base.
	/// </summary>
	[Serializable]
	public class ClValueStoreInfoList : ElementList<ClValueStore>
	{
		public ClValueStoreInfoList()
		{
		}

		public ClValueStoreInfoList(QObject owner) : base(owner)
		{
		}
	}
}
