using System.IO.Compression;
using System.Security.Cryptography;

namespace RaldaZa.Framework.Core
{
	/// <summary>
	/// Abstract type holding a static, read-only header byte array.
	/// </summary>
	public abstract class Cx2016File
	{
		private static readonly byte[] headerBytes;
	}
}
