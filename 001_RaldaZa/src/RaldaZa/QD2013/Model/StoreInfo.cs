/*
 * A StoreInfo that adds no members to BaseStoreInfo and only forwards the optional owner.
 */
using System;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
	[Serializable]
	public class StoreInfo : BaseStoreInfo
	{
		public StoreInfo()
		{
		}

		public StoreInfo(object owner) : base(owner)
		{
		}
	}
}
