/*
 * Closes DataCache over DataTable; the new() constraint allows parameterless creation of TCache
 * entries.
 */
using System.Data;
using RaldaZa.Framework.Core.Base;
using RaldaZa.Framework.Core.Xml;

namespace RaldaZa.Framework.Core.DB
{
	public abstract class DataTableCache<TCache> : DataCache<TCache, DataTable> where TCache : new()
	{
		internal static object syncRoot;
	}
}
