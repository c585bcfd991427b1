/*
 * Static holder of ZType, which names four compression kinds, None, Zlib1, Zlib2 and MyPack,
 * numbered zero to three.
 */
using System.IO.Compression;

namespace RaldaZa.Framework.Core
{
	public static class ZlibUtils
	{
		public enum ZType
		{
			None,
			Zlib1,
			Zlib2,
			MyPack
		}
	}
}
