/*
 * Abstract class with a static readonly file header byte array.
 */
using System.IO.Compression;
using RaldaZa.Framework.Core.Security;

namespace RaldaZa.Framework.Core
{
	public abstract class Cx2016File
	{
		private static readonly byte[] fileHeader;

		internal static Cx2016File instance;
	}
}
