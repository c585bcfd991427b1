using RaldaZa.Framework.Common.Writer;
using RaldaZa.Framework.Core.Security;

namespace App.PackReader
{
	internal partial class PackFileReader : IPackReader
	{ 
		/// <summary>
		/// The stream the pack data is read from.
		/// </summary>
		private object stream;
		/// <summary>
		/// Header read from the pack stream.
		/// </summary>
		private object header;
	}
}
