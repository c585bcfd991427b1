/*
 * Wraps an IDataReader with a cache of column indexes and a positional indexer.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;

namespace RaldaZa.Framework.Extension
{
	public class DataReaderHelper
	{
		private Dictionary<string, int> columnIndexes;

		private readonly IDataReader reader;

		public object this[int i]
		{
			[MethodImpl(MethodImplOptions.NoInlining   )]
			get
			{
				object value = this.reader.GetValue(i);
				// The raw reader value goes through ToNullIfDbNull before it is returned, rather
				// than being handed back directly.
				return value.ToNullIfDbNull();
			}
		}
	}
}
