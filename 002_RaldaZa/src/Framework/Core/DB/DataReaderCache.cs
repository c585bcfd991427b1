/*
 * Closes DataCache over IDataReader; the new() constraint lets TCache entries be created without
 * arguments.
 */
using System.Data;
using RaldaZa.Framework.Core.Base;
using RaldaZa.Framework.Core.Xml;

namespace RaldaZa.Framework.Core.DB
{
	public abstract class DataReaderCache<TCache> : DataCache<TCache, IDataReader> where TCache : new()
	{
		private static object syncRoot;
	}
}
