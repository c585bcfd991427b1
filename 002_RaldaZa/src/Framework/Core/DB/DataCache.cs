/*
 * Abstract cache whose subclasses fill the public Caches list by implementing ReadCaches for their
 * chosen reader type.
 */
using System.Collections.Generic;
using RaldaZa.Framework.Core.Security;

namespace RaldaZa.Framework.Core.DB
{
	public abstract class DataCache<TCache, TDbReader>
	{
		private static object syncRoot;

		public List<TCache> Caches;

		public abstract void ReadCaches(TDbReader dataReader);
	}
}
